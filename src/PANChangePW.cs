/*
 * Runs a modal password-change panel. Start fills the localized labels, records the resting
 * position and hides the panel. EnableWindow(true) brings it forward, fades in a backdrop and
 * clears the fields. OnOK checks the input, sends it through webChangePassword and keeps the new
 * password, and Update polls that request: a nonzero result stores the saved password in
 * gPTBuffer.stMyInfo and closes the panel, while 0 shows an error and leaves it open. OnSafeOK
 * sends with the safe flag after checking only that the two new entries match.
 */
using UnityEngine;

public class PANChangePW : MonoBehaviour
{
	public static PANChangePW Instance;
	
	public UILabel ulTitle;
	public UILabel ulCur;
	public UILabel ulNew;
	public UILabel ulNewConfirm;
	public UISprite usPWInfo;
	public UILabel ulPWInfo;
	public UIInput uiCur;
	public UIInput uiNew;
	public UIInput uiNewConfirm;
	public UILabel ulOK;
	public UILabel ulCancel;
	public UIButton ubOK;
	public UISprite sprWScreen;
	
	public bool bSafe;
	
	/// <summary>
	/// Resting position saved in Start; EnableWindow uses it to move the panel forward and back.
	/// </summary>
	float[] orgPos;

	bool bShowError;
	float fShowErrorTick;

	string saveNewPassword = string.Empty;

	void Awake()
	{
		Instance = this;
	}
	
	// Use this for initialization
	void Start ()
	{
		orgPos = LogicHelper.ConvertToFloatArray(this.transform.localPosition);

		if(bSafe == true)
			ulTitle.text	= LTEXTUI.get(LTEXTUIIDX.AVATAR_T_CHGPW_TITLE_SAFE);
		else
			ulTitle.text	= LTEXTUI.get(LTEXTUIIDX.AVATAR_T_CHGPW_TITLE);
		ulCur.text			= LTEXTUI.get(LTEXTUIIDX.AVATAR_T_CHGPW_CUR);
		ulNew.text			= LTEXTUI.get(LTEXTUIIDX.AVATAR_T_CHGPW_NEW);
		ulNewConfirm.text	= LTEXTUI.get(LTEXTUIIDX.AVATAR_T_CHGPW_NEWC);
		ulPWInfo.text		= LTEXTUI.get(LTEXTUIIDX.AVATAR_T_CHGPW_INFO);
		ulOK.text			= LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		ulCancel.text		= LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		
		ubOK.isEnabled = true;
		
		EnableWindow(false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(webChangePassword.Instance.isDone())
		{
			webChangePassword.Instance.Reset();
			ubOK.isEnabled = true;

			// Result 0 counts as failure: the panel stays open and the stored password is not
			// changed.
			if(webChangePassword.Instance.iResultCode == 0) {
				PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.CHANGE_ERRMSG), false);
			} else {
				PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.SAFEBOX_CHANGEPWD), false);
				
				gPTBuffer.stMyInfo.szPwd = saveNewPassword;
				
				EnableWindow(false);
			}
			
			PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, false);
		}
		
		// Counts fShowErrorTick down by frame time and hides the info sprite and label once it
		// drops below zero.
		if(bShowError) {
			fShowErrorTick -= Time.deltaTime;
			if(fShowErrorTick < 0.0f) {
				bShowError = false;

				OnCheckPWInfo(0);
			}
		}
	}
	
	void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1.0f, 1.0f, 1.0f, blend);
	}

	public void EnableWindow(bool onOff)
	{
		if(onOff)
		{
			// z = -20 with panel depth 100 draws it in front; closing restores the saved z and
			// sets depth -100.
			this.transform.localPosition = new Vector3(orgPos[0], orgPos[1], -20.0f);
			this.gameObject.GetComponent<UIPanel>().depth = 100;

			SetBlendWallScreen(0.0f);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
			// Fades the backdrop alpha from 0 to 0.7 over 60 ticks, and the object is removed when
			// the animation ends.
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0.0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);

			// Clears both the value and the shown label of each input, so text from an earlier use
			// is gone.
			uiCur.value = string.Empty;
			uiCur.label.text = string.Empty;
			uiNew.value = string.Empty;
			uiNew.label.text = string.Empty;
			uiNewConfirm.value = string.Empty;
			uiNewConfirm.label.text = string.Empty;

			OnCheckPWInfo(0);
		}
		else
		{
			this.transform.localPosition = new Vector3(orgPos[0], orgPos[1], orgPos[2]);
			this.gameObject.GetComponent<UIPanel>().depth = -100;
		}
		
		this.gameObject.SetActive(onOff);
	}
	
	/// <summary>
	/// Only ID 0 has an effect: it hides the password rule sprite and label.
	/// </summary>
	void OnCheckPWInfo(int ID)
	{
		if(ID == 0)
		{
			usPWInfo.enabled = false;
			ulPWInfo.enabled = false;
		}
	}

	/// <summary>
	/// Checks in order: the new password is 6–12 characters, the confirmation matches, and it
	/// differs from the current one; the first failure shows its message and stops.
	/// </summary>
	void OnOK()
	{
		if(uiCur.value == null || uiNew.value == null || uiNewConfirm.value == null) {
			PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.PASSWORD_CHANGE_EMPTY), false);
			return;
		}

		if(CheckPWString(uiNew.value) == false) {
			PANEL_ScrollMessage.Instance.ShowMessage(LTEXTUI.get(LTEXTUIIDX.AVATAR_T_CHGPW_INFO), false);
			return;
		}

		if(uiNew.value.Equals(uiNewConfirm.value) == false) {
			PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_PWD), false);
			return;
		}

		if(uiCur.value.Equals(uiNew.value) == true) {
			PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.PASSWORD_CHANGE_SAME), false);
			return;
		}

		webChangePassword.Instance.Reset();
		webChangePassword.Instance.ReqChangePassword(gPTBuffer.szLoginID, uiCur.value, uiNew.value, false);

		// Kept so Update can store it only after the server reports success.
		saveNewPassword = uiNew.value;
		
		// OK stays disabled until Update sees the request finish, so a second request cannot start
		// meanwhile.
		ubOK.isEnabled = false;
		PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
	}

	void OnSafeOK()
	{
		if(uiNew.value.Equals(uiNewConfirm.value) == false) {
			PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.CHANGE_ERRMSG), false);
			return;
		}

		webChangePassword.Instance.Reset();
		webChangePassword.Instance.ReqChangePassword(gPTBuffer.szLoginID, uiCur.value, uiNew.value, true);

		saveNewPassword = uiNew.value;

		ubOK.isEnabled = false;
		PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
	}

	void OnCANCEL()
	{
		EnableWindow(false);
	}
	
	/// <summary>
	/// Length must be 6 to 12 inclusive: 5 characters fail, 12 pass, 13 fail. Null fails.
	/// </summary>
	bool CheckPWString(string pw)
	{
		if(pw == null)
			return false;
		
		if(pw.Length < 6 || pw.Length > 12)
			return false;
			
		return true;
	}
};
