/*
 * Confirmation popup for a deposit. P_GOLDBOX opens it and passes the amount through SetMoney; OK
 * hides it and sends the deposit request with that amount. Start registers the static Instance and
 * then hides the object, so the popup can be used only after it has started once.
 */
using UnityEngine;
using P31RestKit;

public class P_INGOLDBOXMSG : MonoBehaviour {
	public static P_INGOLDBOXMSG Instance;
	public UILabel			m_lbTitle;
	public UILabel			lGold;
	public UILabel			lMsg;
	
	public UILabel			lBtnOK;
	public UILabel			lBtnCancel;
	
	public stINFO_SAFEGOLDINFO	stINBOX;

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
		m_lbTitle.text = LTEXTUI.get(LTEXTUIIDX.SAFE_CONFIRM);
		lMsg.text 	= LTEXTUI.get(LTEXTUIIDX.SAFE_INMSG);
		lBtnOK.text	= LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		lBtnCancel.text 	= LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		lbText.text 	= LTEXTUI.get(LTEXTUIIDX.SAFE_POPUPIN);
	}
	//---------------------------------------------------------------------
	public void OnCancel()
	{
		// Depth -50 drops the panel back below the screen that raised it to 185.
		P_GOLDBOX.Instance.P_InGoldBoxMsg.depth	 = -50;
		P_GOLDBOX.Instance.P_InGoldBoxMsg.gameObject.SetActive(false);
	}
	//---------------------------------------------------------------------
	public void OnOk()
	{
		P_GOLDBOX.Instance.P_InGoldBoxMsg.depth	 = -50;
		P_GOLDBOX.Instance.P_InGoldBoxMsg.gameObject.SetActive(false);

		// Sends stINBOX with the amount last given to SetMoney, then shows the loading overlay.
		SafeSocketProcess.Instance.PP_ReqINMoney(stINBOX,nMoney);
		PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);

	}
	//---------------------------------------------------------------------
	public void SetMoney(long money)
	{
		// Stores the amount OnOk will send and draws it in lGold.
		nMoney = money;
		gPTBuffer.SetGold(nMoney , lGold , usGoldMark , GOLD_SORT.CENTER, false, false, false);
		
	}
}
