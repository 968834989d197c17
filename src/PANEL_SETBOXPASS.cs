/*
 * Shows a dialog for setting a box password by entering it twice. OK checks that both fields
 * match, shows a loading spinner, sends the request through webSetBoxPass and disables the button.
 * Update polls that request every frame and, once it is done, restores the UI and shows either an
 * error or the success message box.
 */
using UnityEngine;

public class PANEL_SETBOXPASS : MonoBehaviour
{
	public static PANEL_SETBOXPASS Instance;

	public UIInput	_scPass;
	public UIInput	_scRePass;
	
	public UISprite	sprWScreen;

	public UILabel	ulTitle;
	public UILabel	ulMsg1;
	public UILabel	ulMsg2;
	public UILabel	ulOk;
	public UILabel	ulCancel;
	public UILabel ulPass;
	public UILabel ulRePass;

	public UIButton ubOK;

	void Awake()
	{
		Instance = this;
	}
	
	void Start ()
	{
		EnableWindow(false);
	}
	
	void Update ()
	{
		// Runs every frame while active. Reset clears the done state, so each finished request is
		// handled once.
		if (webSetBoxPass.Instance.isDone() == true)
		{
			PANLoading.Instance.EnableWindow(false);

			webSetBoxPass.Instance.Reset();
			ubOK.isEnabled = true;
			
			// A result code of 0 means failure; any other value is treated as success.
			if (webSetBoxPass.Instance.iResultCode == 0)
			{
				PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.CHANGE_ERRMSG), false);
			}
			else
			{
				OnSuccess();
			}
		}
	}

	public void SetUIText()
	{
		ulTitle.text = LTEXTUI.get(LTEXTUIIDX.SETBOXPASS_TITLE);
		ulMsg1.text = LTEXTUI.get(LTEXTUIIDX.SETBOXPASS_MSG1);
		ulMsg2.text = LTEXTUI.get(LTEXTUIIDX.SETBOXPASS_MSG2);
		ulPass.text = LTEXTUI.get(LTEXTUIIDX.SETBOXPASS_PASS);
		ulRePass.text = LTEXTUI.get(LTEXTUIIDX.SETBOXPASS_REPASS);
		ulOk.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		ulCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
        // Re-enabled each time the dialog opens, in case the previous request left it disabled.
        ubOK.isEnabled = true;
	}

	public void EnableWindow(bool onOff)
	{
		if (onOff == true)
		{
			this.transform.localPosition = new Vector3(0f, 0f, -10f);
			this.gameObject.GetComponent<UIPanel>().depth = 300;
			
			SetBlendWallScreen(0f);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);

			SetUIText();
		}
		else
		{
			this.transform.localPosition = new Vector3(0f, 0f, 10f);
			this.gameObject.GetComponent<UIPanel>().depth = -100;
		}
		
		this.gameObject.SetActive(onOff);
	}

	void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1f, 1f, 1f, blend);
	}
	
	void OnClose()
	{
		EnableWindow(false);
	}

	void OnOk()
	{
		
		// Only equality is checked, so two empty fields count as a match and are sent.
		if (_scPass.value.Equals(_scRePass.value) == false)
		{
			PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.CHANGE_ERRMSG), false);
			return;
		}

		PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);

		webSetBoxPass.Instance.Reset();
        webSetBoxPass.Instance.ReqSetPassword(_scPass.value);

        // Disabled until Update sees the request finish, which blocks duplicate submissions.
        ubOK.isEnabled = false;
	}
	//-------------------------------------------------------------------------------------------

	public void OnSuccess()
	{
		EnableWindow(false);
		
		PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.SETBOX);
		PANMsgBox.Instance.MessageBox(
			LTEXTMSG.get(LTEXTMSGIDX.ALL_WORD_NOTICE),
			LTEXTMSG.get(LTEXTMSGIDX.SETBOXPASS_SUCCESS),
			false);
	}
}
