/*
 * Confirmation popup for a withdrawal, used the same way as the deposit popup: P_GOLDBOX sets the
 * amount and bAllOut, and OK hides the panel and sends the withdraw request. Start registers the
 * static Instance before hiding the object, so P_GOLDBOX can reach it only after that first start.
 */
using UnityEngine;
using P31RestKit;

public class P_OUTGOLDBOXMSG : MonoBehaviour {
	public static P_OUTGOLDBOXMSG Instance;
	public UILabel			m_lbTItle;
	public UILabel			lGold;
	public UILabel			lMsg;

	public UILabel			lBtnOK;
	public UILabel			lBtnCancel;

	public stINFO_SAFEGOLDINFO	stOUTBOX;

	/// <summary>
	/// True only when the popup was opened through withdraw-all (OnAllOutGold) and false for a
	/// staged amount (OnTotalOK); it is passed unchanged to PP_ReqOUTMoney.
	/// </summary>
	public bool				bAllOut;

	public UISprite			sprMoneyBack;

	public UISprite			usGoldMark;
	public long nMoney;

    public UILabel lbText;
	//---------------------------------------------------------------------
	private void Start() {
		Instance = this;
		SetUIText();
		gameObject.SetActive(false);
	}
	//---------------------------------------------------------------------
	private void Update() {
	}
	//---------------------------------------------------------------------
	private void SetUIText()
	{
		m_lbTItle.text = LTEXTUI.get(LTEXTUIIDX.SAFE_CONFIRM);
		lMsg.text = LTEXTUI.get(LTEXTUIIDX.SAFE_OUTMSG);
		lBtnOK.text	= LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		lBtnCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);

        lbText.text 	= LTEXTUI.get(LTEXTUIIDX.SAFE_POPUPOUT);
	}
	//---------------------------------------------------------------------
	public void OnCancel()
	{
		// Depth -50 undoes the depth of 185 that P_GOLDBOX sets when it opens the panel.
		P_GOLDBOX.Instance.P_OutGoldBoxMsg.depth	 = -50;
		P_GOLDBOX.Instance.P_OutGoldBoxMsg.gameObject.SetActive(false);
	}
	//---------------------------------------------------------------------
	public void OnOk()
	{
		P_GOLDBOX.Instance.P_OutGoldBoxMsg.depth	 = -50;
		P_GOLDBOX.Instance.P_OutGoldBoxMsg.gameObject.SetActive(false);
		
		// Sends stOUTBOX with the last amount and bAllOut set by P_GOLDBOX, then shows the loading
		// overlay.
		SafeSocketProcess.Instance.PP_ReqOUTMoney(stOUTBOX,bAllOut,nMoney);
		PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);
	}
	//---------------------------------------------------------------------
	public void setMoneyBackWidth(UILabel lGold)
	{
		// The background is 60 pixels wider than the label; for example, a label 120 wide gives
		// 180.
		sprMoneyBack.width = lGold.width + 60;
	}
	//---------------------------------------------------------------------
	public void SetMoney(long money)
	{
		// Stores the amount OnOk will send and draws it in lGold.
		nMoney = money;
		gPTBuffer.SetGold(nMoney , lGold , usGoldMark , GOLD_SORT.CENTER, false, false, false);
		
	}
}
