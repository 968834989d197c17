using UnityEngine;

public class PANMsgBox : MonoBehaviour 
{
	private const uint modeTimer = (uint)(1u << 0);

	public static PANMsgBox Instance;
	public UILabel _scTitle;
	public UILabel _scMsg;
	public UISprite	sprWScreen;
	public UILabel uOkLabel;

	MSG_TYPE	_eMsgType = MSG_TYPE.NULL;
	float		_fHideTime = 0.0f;
	uint		activeMode = 0;
	bool		isVisiable = false;

	GameObject	ojAfterEvent = null;
	string		szAfterEvent = string.Empty;




	void Awake()
	{
		Instance = this;
	}

	void Start () 
	{	
		ojAfterEvent = null;
		szAfterEvent = string.Empty;
		_eMsgType = MSG_TYPE.NULL;

		EnableWindow(false);

		if (Application.platform == RuntimePlatform.WindowsPlayer && gPTBuffer.CurrentSceneName().Equals("SCLogin") && !gPTBuffer.isPlatformWeb())
		{			
			string[] args = System.Environment.GetCommandLineArgs();
			
			// NoLauncher
			if (args.Length <= 1)
			{
				PANLoading.Instance.EnableIAPShow(false);
				PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.QUIT);
				PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.LOGIN_LAUNCHER));
			}
			else if (args[1] != "LAUNCHER_SECRET_PLACEHOLDER")
			{
				PANLoading.Instance.EnableIAPShow(false);
				PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.QUIT);
				PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.LOGIN_LAUNCHER));
			}			
		}
	}

	public void SetUIText()
	{
		uOkLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
	}

	void Update () 
	{
		if (activeMode == 0)
			return;
		
		if ((activeMode & modeTimer) != 0)
		{
			_fHideTime -= Time.deltaTime;
			
			if (_fHideTime < 0)
			{
				OnOk ();
				return;
			}
		}
	}


	void OnOk()
	{
		EnableWindow(false);

		// 콜백필요할때
		if (ojAfterEvent != null && szAfterEvent.Length != 0)
		{
			ojAfterEvent.SendMessage(szAfterEvent);
		}

		switch (_eMsgType)
		{
		case (MSG_TYPE.LOGIN):
			// 연결종료
			GameSocket.End();
			GameSocket.m_bdisMessage = false;
			GameSocket.m_bfaileMsg = false;

			if (gPTBuffer.isPlatformWeb())
			{
				if (!gPTBuffer.isPlatformFBWeb())
				{
					Application.ExternalEval("webOpenMain();");
				}
			}
			else 
			{
				GameObject.Destroy(GameObject.Find("FullScreen"));
				// localLogin
				gPTBuffer.SceneLogin();
			}

			break;
		case (MSG_TYPE.QUIT):
		
			if (gPTBuffer.isPlatformWeb())
			{
				GameSocket.End();
				Application.ExternalEval("webPlayerClose();");
			}
			else
			{
				gPTBuffer.GameExit();	
			}

			break;		
		case (MSG_TYPE.MAIN_HOME):
			// 연결종료
			GameSocket.End();
			GameSocket.m_bdisMessage = false;
			GameSocket.m_bfaileMsg = false;
			MainHomeSocketProcess.bNeedActivityCheck = true;
			// 메인으로
			Application.LoadLevel(gPTBuffer.SetCurrentSceneName("SCMainHome"));

			break;
		case (MSG_TYPE.SETBOX):
			gPTBuffer.SceneSafe();
			break;

		case (MSG_TYPE.STORE):

			if (gPTBuffer.isPlatformWeb())
			{
				StoreInterface.Instance.CallPPCard();
				break;
			}


			string szURL = string.Format(webServerSet.Instance.Get_Url(WEBURL.REQ_PPCARD_PUBLIC) + "?userid={0}", gPTBuffer.szLoginID);

			if (Application.platform == RuntimePlatform.WindowsEditor ||
				Application.platform == RuntimePlatform.WindowsPlayer)
			{

				Application.OpenURL("http://www.gameportal.example/webplayer/PcMangoCharge.asp?usid=" + gPTBuffer.szLoginPW);
			}

			#if UNITY_ANDROID
			JavaCallTest.Instance.JavaOpenWeb(szURL);
			#endif

			break;

		default:
			break;
		}
		
		ojAfterEvent = null;
		szAfterEvent = string.Empty;
		_eMsgType = MSG_TYPE.NULL;
	}

	void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1, 1, 1, blend);
	}


	// ---------------------------------------------------------
	public void EnableWindow(bool onOff)
	{
		if (onOff)
		{
			if (Application.loadedLevelName.Equals(gPTBuffer.GameSceneName))
			{
				switch (gPTBuffer.GAMECODE) 
				{
					case 1:
						gameObject.GetComponent<UIPanel>().depth = 120;
						gameObject.transform.localPosition = new Vector3(512, -315, 0);
						break;
					case 13:
						gameObject.GetComponent<UIPanel>().depth = 120;
						break;
					case 2:
						gameObject.GetComponent<UIPanel>().depth = 120;
						gameObject.transform.localPosition = new Vector3(512, -315, 0);
						break;
                    case 6:
                        gameObject.GetComponent<UIPanel>().depth = 340;
                        break;
                    default:
						gameObject.GetComponent<UIPanel>().depth = 120;
						break;
				}
			}
			else
			{
				gameObject.GetComponent<UIPanel>().depth = 340;
			}
			

			SetBlendWallScreen(0);
			/////////////////////////////////////////////////////
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
            AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0.0f, 0.7f);
            AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);

			SetUIText();
		}
		else
		{
			gameObject.GetComponent<UIPanel>().depth = -100;
			activeMode = 0;
		}

		gameObject.SetActive(onOff);
		isVisiable = onOff;
	}

	public bool isEnable()
	{
		return isVisiable;
	}



    public void MessageBox(string title, string msg, bool bStore = false)
    {
        if (bStore)
        {
            if (Application.platform == RuntimePlatform.WindowsEditor ||
                Application.platform == RuntimePlatform.WindowsPlayer)
            {
                PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.STORE);
            }
        }

		ojAfterEvent = null;
		szAfterEvent = string.Empty;

		Show(title, msg);
		EnableWindow(true);
	}
	
	public void MessageBox(string title, string msg, GameObject ojfunc, string funcname)
	{
		ojAfterEvent = ojfunc;
		szAfterEvent = funcname;
		Show(title, msg);
		EnableWindow(true);
	}

	public void Show(string Title, string Msg)
	{
		if (Title.Equals(string.Empty))
		{
			_scTitle.text = LTEXTMSG.get(LTEXTMSGIDX.ALL_WORD_NOTICE);			
		}
		else
		{
			_scTitle.text = Title;
		}

		_scMsg.text = Msg;
	}

	
	public void Set_NetMsg(MSG_TYPE type)
	{
		_eMsgType = type;

		// 연결종료
		GameSocket.End();
	}

	public void SetAutoHide(float fTime)
	{
		activeMode |= modeTimer;
		_fHideTime = fTime;
	}

	public void SetMsgBoxTimer(string title, string msg, float delay)
	{
		MessageBox(title, msg);
		SetAutoHide(delay);
	}

    public void SetMsgBox(string title, string msg)
    {
        MessageBox(title, msg);
    }


	// ---------------------------------------------------------
}
