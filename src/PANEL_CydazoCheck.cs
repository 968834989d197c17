using UnityEngine;

/// <summary>
/// Account check before linking: the player types the ID and password of the portal account, the
/// dialog checks them with the web login (webCydazoCheckIn) and, when they are right, closes and
/// sends the confirm event to the object that opened it, which then reads the checked ID, password
/// and the account's nickname.
/// </summary>
public class PANEL_CydazoCheck : MonoBehaviour
{
	public static PANEL_CydazoCheck Instance;

	public UIInput		uiID;
	public UIInput		uiPassword;
	public UILabel		ulTitle;
	public UILabel		ulInfo;
	public UILabel		ulID;
	public UILabel		ulPassword;
	public UILabel		ulOk;
	public UILabel		ulCancel;
	public UISprite		sprWScreen;

	GameObject	ojConfirmEvent;
	string		szConfirmEvent;

	string		szCheckedID;
	string		szCheckedPassword;
	string		szCheckedNick;

	bool		bChecking;

	void Awake()
	{
		Instance = this;
		szCheckedID = string.Empty;
		szCheckedPassword = string.Empty;
		szCheckedNick = string.Empty;
	}

	void Start()
	{
		EnableWindow(false);
	}

	void Update()
	{
		if (!bChecking)
			return;

		// 0 while the web check runs; 1 when the account is right; -1 when the request failed or
		// timed out; any other code when the ID or password is wrong.
		int nResult = webCydazoCheckIn.Instance.GetResultCode();
		if (nResult == 0)
			return;

		bChecking = false;
		webCydazoCheckIn.Instance.SetResultCode(0);
		PANLoading.Instance.EnableWindow(false);

		if (nResult == 1)
		{
			szCheckedID = uiID.value;
			szCheckedPassword = uiPassword.value;
			szCheckedNick = webCydazoCheckIn.Instance.GetCydazoNickName();

			EnableWindow(false);

			if (ojConfirmEvent != null)
				ojConfirmEvent.SendMessage(szConfirmEvent);
		}
		else if (nResult == -1)
		{
			PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CHKNET_REJOIN), false);
		}
		else
		{
			PANEL_ScrollMessage.Instance.ShowMessage(LTEXTUI.get(LTEXTUIIDX.LINKAGE_CYDAZO_IDPW_ERR), false);
		}
	}

	void SetUIText()
	{
		ulTitle.text	= LTEXTUI.get(LTEXTUIIDX.LINKAGE_BTN_OG);
		ulInfo.text		= LTEXTUI.get(LTEXTUIIDX.LINKAGE_CYDAZO_INFO);
		ulID.text		= LTEXTUI.get(LTEXTUIIDX.COMMON_T_ID);
		ulPassword.text	= LTEXTUI.get(LTEXTUIIDX.COMMON_T_PWD);
		ulOk.text		= LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		ulCancel.text	= LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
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

			// Every opening starts with empty fields.
			uiID.value = string.Empty;
			uiPassword.value = string.Empty;
		}
		else
		{
			transform.localPosition = new Vector3(0f, 0f, 10f);
			gameObject.GetComponent<UIPanel>().depth = -100;

			// A check still running when the dialog closes is no longer waited for.
			bChecking = false;
		}
		gameObject.SetActive(onOff);
	}

	/// <summary>
	/// The object and method told when an account has been checked.
	/// </summary>
	public void SetConfirmEvent(GameObject target, string funcName)
	{
		ojConfirmEvent = target;
		szConfirmEvent = funcName;
	}

	public string GetCheckedID()
	{
		return szCheckedID;
	}

	public string GetCheckedPassword()
	{
		return szCheckedPassword;
	}

	public string GetCheckedReturnNick()
	{
		return szCheckedNick;
	}

	void OnOK()
	{
		if (bChecking)
			return;

		if (uiID.value.Length == 0 || uiPassword.value.Length == 0)
		{
			PANEL_ScrollMessage.Instance.ShowMessage(LTEXTUI.get(LTEXTUIIDX.LINKAGE_CYDAZO_IDPW_ERR), false);
			return;
		}

		PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
		webCydazoCheckIn.Instance.Login(uiID.value, uiPassword.value);
		bChecking = true;
	}

	void OnCANCEL()
	{
		EnableWindow(false);
	}
}
