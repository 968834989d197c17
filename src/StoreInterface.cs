using UnityEngine;
using System.Collections;

/// <summary>
/// The store screen (SCStore): the player's cash balance (webShop), the gold items sold for cash
/// (the web shop's list), the payment choice for charging cash (PANEL_SelectPayment) and the
/// prepaid-card top-up (webPPCard). On the web player cash is charged on the charge page
/// (CallPPCard), which the message box's store prompt also opens.
/// The item list is REQ_CHARGING_ONCASH?userid&amp;sessionid, reply body "0|item|item...", each item
/// "index,code,gold,cash"; any other first value is a failure code.
/// </summary>
public class StoreInterface : MonoBehaviour
{
	public static StoreInterface Instance;

	public UILabel		ulTitle;
	public UILabel		ulCashVar;			// 내 캐시
	public UILabel		ulBtnCharge;		// 캐시 충전 (결제 방법 선택)
	public UIGrid		ugItems;
	public ITEM_ITEM	pfITEM;

	// 선불 카드 충전
	public UILabel		ulPPCardTitle;
	public UILabel		ulPPCardKind;
	public UILabel		ulPPCardNum;
	public UILabel		ulPPCardCode;
	public UILabel		ulPPCardInfo;
	public UILabel		ulBtnPPCard;
	public UILabel		ulKindOncash;
	public UILabel		ulKindMulti;
	public UISprite		usKindOncash;
	public UISprite		usKindMulti;
	public UIInput		uiPPCardNum;
	public UIInput		uiPPCardCode;

	/// <summary>The prepaid card's kind: the ONCASH card goes to the public top-up, any other card to the multi-card one.</summary>
	string szCardType = "ONCASH";
	bool bPPCardWait = false;
	int nGetOnCashCnt = 0;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		SetUIText();
		SetCardKind(true);

		webShop.Instance.userID = gPTBuffer.szLoginID;
		webShop.Instance.sessionID = gPTBuffer.szLoginPW;
		webShop.Instance.Get_OnCash();

		StartCoroutine(ItemListCallback());
	}

	void SetUIText()
	{
		ulTitle.text		= LTEXTUI.get(LTEXTUIIDX.STORE_T_TITLE);
		ulBtnCharge.text	= LTEXTUI.get(LTEXTUIIDX.STORE_B_CHARGE_ONCASH);
		ulPPCardTitle.text	= LTEXTUI.get(LTEXTUIIDX.STORE_T_PPCARD);
		ulPPCardKind.text	= LTEXTUI.get(LTEXTUIIDX.STORE_T_PPCARD_KIND);
		ulPPCardNum.text	= LTEXTUI.get(LTEXTUIIDX.STORE_T_PPCARD_NUM);
		ulPPCardCode.text	= LTEXTUI.get(LTEXTUIIDX.STORE_T_PPCARD_CODE);
		ulBtnPPCard.text	= LTEXTUI.get(LTEXTUIIDX.STORE_B_PPCARD);
		ulKindOncash.text	= LTEXTUI.get(LTEXTUIIDX.STORE_T_VND_ONCASHCARD);
		ulKindMulti.text	= LTEXTUI.get(LTEXTUIIDX.STORE_T_VND_MULTICARD);
	}

	void Update()
	{
		//Back when Android
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			OnBack();
		}

		if (webShop.Instance.oncashStart && webShop.Instance.oncashEnd)
		{
			webShop.Instance.oncashStart = false;
			webShop.Instance.oncashEnd = false;
			UpdateCashCheck();
		}

		if (bPPCardWait && !webPPCard.Instance.isChecking())
		{
			bPPCardWait = false;
			PANLoading.Instance.EnableWindow(false);
			PPCardResult(webPPCard.Instance.GetResultCode());
		}
	}

	// The balance, or up to 3 more tries.
	void UpdateCashCheck()
	{
		if (webShop.Instance.getOnCashOK == 1)
		{
			nGetOnCashCnt = 0;
			gPTBuffer.myCashMoney = webShop.Instance.OnCash;
			ulCashVar.text = gPTBuffer.GetMoneyString(webShop.Instance.OnCash, false, true);
			return;
		}

		if (++nGetOnCashCnt > 3)
		{
			nGetOnCashCnt = 0;
			gPTBuffer.bGetOncashFailed = true;
			return;
		}

		webShop.Instance.Get_OnCash();
	}

	IEnumerator ItemListCallback()
	{
		string url = string.Format(webServerSet.Get_UrlStatic(WEBURL.REQ_CHARGING_ONCASH) + "?userid={0}&sessionid={1}", WWW.EscapeURL(gPTBuffer.szLoginID), WWW.EscapeURL(gPTBuffer.szLoginPW));

		WWW www = new WWW(url);
		yield return www;

		if (www.error != null)
		{
			Debug.Log(www.error);
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.IAP_FAILED_REC_ITEMLIST));
			yield break;
		}

		string[] token1 = www.text.Split(new string[] { "<body>", "</body>", "<BODY>", "</BODY>" }, System.StringSplitOptions.None);
		string[] token = (token1.Length > 1 ? token1[1] : string.Empty).Replace("\n", string.Empty).Replace("\r", string.Empty).Split('|');

		if (!token[0].Trim().Equals("0"))
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.IAP_FAILED_REC_ITEMLIST));
			yield break;
		}

		for (int i = 1; i < token.Length; i++)
		{
			string[] field = token[i].Split(',');
			if (field.Length < 4) continue;

			long gold = long.Parse(field[2]);
			ITEM_ITEM item = NGUITools.AddChild(ugItems.gameObject, pfITEM.gameObject).GetComponent<ITEM_ITEM>();
			item._nIndex	= int.Parse(field[0]);
			item._szCode	= field[1];
			item._nGoldHi	= gPTBuffer.__HI(gold);
			item._nGoldLo	= gPTBuffer.__LOW(gold);
			item._nOnCash	= int.Parse(field[3]);
			item.ulGold.text = gPTBuffer.GetMoneyString(gold, true, true);
			item.ulCash.text = gPTBuffer.GetMoneyString(item._nOnCash, false, true);
		}
		ugItems.Reposition();
	}

	public void OnBack()
	{
		gPTBuffer.SceneMainHome();
	}

	/// <summary>
	/// Charging cash: the web player charges on its charge page; elsewhere the payment is chosen
	/// first (in-app or local).
	/// </summary>
	void OnCharge()
	{
		if (gPTBuffer.isPlatformWeb())
		{
			CallPPCard();
			return;
		}

		PANEL_SelectPayment.Instance.ulTitle.text = LTEXTUI.get(LTEXTUIIDX.STORE_B_CHARGE_ONCASH);
		PANEL_SelectPayment.Instance.ulInApp.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_PAYMENT_INAPP);
		PANEL_SelectPayment.Instance.ulLocal.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_PAYMENT_LOCAL);
		PANEL_SelectPayment.Instance.EnableWindow(true);
	}

	void OnKindOncash()
	{
		SetCardKind(true);
	}

	void OnKindMulti()
	{
		SetCardKind(false);
	}

	void SetCardKind(bool bOncash)
	{
		szCardType = bOncash ? "ONCASH" : string.Empty;
		usKindOncash.spriteName = bOncash ? "C_CHECKMARK" : "C_CHECKBACK";
		usKindMulti.spriteName = bOncash ? "C_CHECKBACK" : "C_CHECKMARK";
		ulPPCardInfo.text = LTEXTUI.get(bOncash ? LTEXTUIIDX.STORE_T_ONCASH_ONCASHCARD : LTEXTUIIDX.STORE_T_ONCASH_MULTICARD);
	}

	/// <summary>
	/// Tops the cash up with a prepaid card: its number and code are both needed.
	/// </summary>
	void OnPPCard()
	{
		if (bPPCardWait)
			return;

		string szSerial = uiPPCardNum.value.Trim();
		string szCode = uiPPCardCode.value.Trim();

		if (szSerial.Length == 0 || szCode.Length == 0)
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.T_DON_INPUT));
			return;
		}

		bPPCardWait = true;
		PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
		webPPCard.Instance.ReqPPCardPay(szCardType, gPTBuffer.szLoginID, szSerial, szCode);
	}

	// 0 the card is charged; 1 and 2 the card is refused (the charge page is offered where there
	// is one); below 0 no answer.
	void PPCardResult(int nResult)
	{
		switch (nResult)
		{
		case 0:
			uiPPCardNum.value = string.Empty;
			uiPPCardCode.value = string.Empty;
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTUI.get(LTEXTUIIDX.PPCARD_T_VALUE));
			webShop.Instance.Get_OnCash();
			break;
		case 1:
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTUI.get(LTEXTUIIDX.PPCARD_RESULT_ERR_1), true);
			break;
		case 2:
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTUI.get(LTEXTUIIDX.PPCARD_RESULT_ERR_2), true);
			break;
		default:
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(nResult < 0 ? LTEXTMSGIDX.ALL_ERR_CHKNET_REJOIN : LTEXTMSGIDX.ALL_ERR_WEBPAGE_ERROR));
			break;
		}
	}

	/// <summary>
	/// Opens the prepaid-card charge page for this account in a new browser window (the web
	/// player's page does the charging).
	/// </summary>
	public void CallPPCard()
	{
		string szURL = string.Format(webServerSet.Instance.Get_Url(WEBURL.REQ_PPCARD_PUBLIC) + "?userid={0}", gPTBuffer.szLoginID);
		Application.ExternalEval("window.open('" + szURL + "','_blank')");
	}
}
