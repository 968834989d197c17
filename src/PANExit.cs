/*
 * Confirmation dialog for quitting the game or logging out. EnableWindow shows it with a fading
 * backdrop and picks the message from the OUT_TYPE passed in. OnOk then acts on the stored type,
 * and OnClose hides it. It starts hidden.
 */
using UnityEngine;




public class PANExit : MonoBehaviour
{
	public static PANExit Instance;

	public UILabel lMsg;

	public UILabel ulTitle;
	public UILabel ulOk;
	public UILabel ulCancel;

	public UISprite sprWScreen;
	
	/// <summary>
	/// Remembered when the window opens, so OnOk knows which action was confirmed.
	/// </summary>
	OUT_TYPE oType;
	void Awake()
	{
		Instance = this;
	}
	// Use this for initialization
	void Start()
	{
		EnableWindow(false, OUT_TYPE.LOGOUT);
	}
	
	void SetUIText()
	{
		lMsg.text	= LTEXTUI.get(LTEXTUIIDX.EXIT_T_EXITCONFIRM);
		ulOk.text	= LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		ulCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		ulTitle.text = LTEXTMSG.get(LTEXTMSGIDX.ALL_WORD_NOTICE);
	}

	void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1, 1, 1, blend);
	}

	/// <summary>
	/// Makes the backdrop fully opaque and moves it 120 units toward the camera at depth 120,
	/// covering the screen while exiting or changing scene.
	/// </summary>
	void ScreenOff()
	{
		SetBlendWallScreen(1f);
		sprWScreen.transform.localPosition = new Vector3(sprWScreen.transform.localPosition.x,
														 sprWScreen.transform.localPosition.y,
														 sprWScreen.transform.localPosition.z - 120);
		sprWScreen.depth = 120;
	}

	public void EnableWindow(bool onOff, OUT_TYPE ot)
	{
		if (onOff)
		{
			// Brings the panel forward and gives it depth 400 so it draws above other panels. The
			// backdrop fades from alpha 0 to 0.7.
			transform.localPosition = new Vector3( 0.0f, 0.0f, -120.0f );
			gameObject.GetComponent<UIPanel>().depth = 400;
			
			SetBlendWallScreen(0f);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
			// Sets all labels, then the lines below replace lMsg to match the requested type.
			SetUIText();
			oType = ot;
			if (ot == OUT_TYPE.QUIT)
			{
				lMsg.text	= LTEXTUI.get(LTEXTUIIDX.EXIT_T_EXITCONFIRM);
			}
			else
			{
				lMsg.text	= LTEXTUI.get(LTEXTUIIDX.EXIT_T_LOGOUTCONFIRM);
			}

		}
		else
		{
			// Pushes the panel back with negative depth before deactivating it.
			transform.localPosition = new Vector3(0.0f, 0.0f, 10.0f);
			gameObject.GetComponent<UIPanel>().depth = -100;
		}
		gameObject.SetActive(onOff);
	}

	void OnClose()
	{
		EnableWindow(false, OUT_TYPE.LOGOUT);
	}

	void OnOk()
	{
		if (oType == OUT_TYPE.QUIT)
		{
			ScreenOff();
			gPTBuffer.GameExit();
		}

		// Runs when oType holds the enum's zero value. It ends the socket, clears its two message
		// flags and returns to the login scene.
		if (oType == 0)
		{
			ScreenOff();
			GameSocket.End();
			GameSocket.m_bdisMessage = false;
			GameSocket.m_bfaileMsg = false;
			gPTBuffer.SceneLogin();
		}
	}
}
