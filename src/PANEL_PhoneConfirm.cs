using UnityEngine;

/// <summary>
/// Phone number confirmation: the player enters a phone number and asks for a code (the info
/// server sends it by SMS), then enters the code. When the server accepts it the account counts as
/// phone-confirmed, the dialog closes and the after-event goes to the object that opened it.
/// </summary>
public class PANEL_PhoneConfirm : MonoBehaviour
{
	public static PANEL_PhoneConfirm Instance;

	public UIInput		uiPhone;
	public UIInput		uiCode;
	public UILabel		ulTitle;
	public UILabel		ulGiftInfo;
	public UILabel		ulInMsg;
	public UILabel		ulInCode;
	public UILabel		ulBtnReq;
	public UILabel		ulBtnAuth;
	public UILabel		ulNotRec1;
	public UILabel		ulNotRec2;
	public UILabel		ulNotRec3;
	public UIImageButton ubAuth;
	public UISprite		sprWScreen;

	GameObject	ojAfterEvent;
	string		szAfterEvent;

	string		szReqPhone;		// 인증번호를 요청한 전화번호

	void Awake()
	{
		Instance = this;
		szReqPhone = string.Empty;
	}

	void Start()
	{
		EnableWindow(false);
	}

	void SetUIText()
	{
		ulTitle.text	= LTEXTUI.get(LTEXTUIIDX.PHONE_CHECK_TITLE);
		ulGiftInfo.text	= LTEXTUI.get(LTEXTUIIDX.PHONE_GIFT_INFO);
		ulInMsg.text	= LTEXTUI.get(LTEXTUIIDX.PHONE_CHECK_IN_MSG);
		ulInCode.text	= LTEXTUI.get(LTEXTUIIDX.PHONE_CHECK_IN_CODE);
		ulBtnReq.text	= LTEXTUI.get(LTEXTUIIDX.PHONE_CHECK_REQ);
		ulBtnAuth.text	= LTEXTUI.get(LTEXTUIIDX.PHONE_CHECK_AUTH);
		ulNotRec1.text	= LTEXTUI.get(LTEXTUIIDX.PHONE_CHECK_NOT_REC_1);
		ulNotRec2.text	= LTEXTUI.get(LTEXTUIIDX.PHONE_CHECK_NOT_REC_2);
		ulNotRec3.text	= LTEXTUI.get(LTEXTUIIDX.PHONE_CHECK_NOT_REC_3);
	}

	void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1f, 1f, 1f, blend);
	}

	public void EnableWindow(bool onOff)
	{
		if (onOff)
		{
			SetUIText();
			transform.localPosition = new Vector3(0f, 0f, -50f);
			gameObject.GetComponent<UIPanel>().depth = 300;

			SetBlendWallScreen(0f);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);

			// The code can be sent only after a code was asked for.
			uiPhone.value = string.Empty;
			uiCode.value = string.Empty;
			szReqPhone = string.Empty;
			ubAuth.isEnabled = false;
		}
		else
		{
			transform.localPosition = new Vector3(0f, 0f, 10f);
			gameObject.GetComponent<UIPanel>().depth = -100;
		}
		gameObject.SetActive(onOff);
	}

	/// <summary>
	/// The object and method told once the phone is confirmed.
	/// </summary>
	public void SetAfterEvent(GameObject target, string funcName)
	{
		ojAfterEvent = target;
		szAfterEvent = funcName;
	}

	void OnREQ()
	{
		if (gPTBuffer.InfoCheck(INFOCHECK.PHONE, uiPhone.value) == false)
		{
			PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_PHONE), false);
			return;
		}

		szReqPhone = uiPhone.value;
		MainHomeSocketProcess.Instance.PP_ReqAuthPhoneReady(szReqPhone);
	}

	void OnAUTH()
	{
		if (szReqPhone.Length == 0)
			return;

		// The code is digits only, like the phone number.
		if (gPTBuffer.InfoCheck(INFOCHECK.PHONE, uiCode.value) == false)
		{
			PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.R_AUTH_SMS_NUM_FAIL), false);
			return;
		}

		MainHomeSocketProcess.Instance.PP_ReqAuthPhone(szReqPhone, uiCode.value);
	}

	void OnCLOSE()
	{
		EnableWindow(false);
	}

	/// <summary>
	/// The server's answer to the code request: on success the code can be entered and the request
	/// button becomes "ask again".
	/// </summary>
	public void ResultAuthPhoneReady(bool bSuccess)
	{
		if (!bSuccess)
		{
			szReqPhone = string.Empty;
			return;
		}

		ulBtnReq.text = LTEXTUI.get(LTEXTUIIDX.PHONE_CHECK_RE_REQ);
		ubAuth.isEnabled = true;
	}

	/// <summary>
	/// The server's answer to the code: on success the account is phone-confirmed.
	/// </summary>
	public void ResultAuthPhone(bool bSuccess)
	{
		if (!bSuccess)
			return;

		gPTBuffer.INFO_CONNECT.stMYOPTION.nISCONFIRMPHONNUM = 1;
		EnableWindow(false);

		if (ojAfterEvent != null)
			ojAfterEvent.SendMessage(szAfterEvent);
	}
}
