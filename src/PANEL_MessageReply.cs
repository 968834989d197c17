/*
 * Shows a reply box for one received message and sends the typed text back to its sender. A caller
 * opens it with EnableWindow(true) and fills it with SetEnviroment, which keeps the message in
 * INFO. OnSend then picks a send path from the loaded scene name. Both OnSend and OnCancel close
 * the window, and closing drops INFO. The bCloseMessageView flag lets a cancel also close the
 * PANEL_MessageView that opened this reply.
 */
using UnityEngine;

public class PANEL_MessageReply : MonoBehaviour
{
	public	static	PANEL_MessageReply	Instance ;
	public	UITexture	utPhoto ;
	public	UILabel		ulIDNick ;
	public	UILabel		ulInfoMessage ;
	public	UIInput		uiMessage ;
	public	UILabel		ulTitle ;
	public	UILabel		ulBtnSend ;
	public	UILabel		ulBtnCancel ;
	public	UIButton	ubSend ;
	public	UILabel		ulWebInfo ;
	public	UISprite	sprWScreen ;

	private	stINFO_MESSAGE	INFO ;
	private bool		isVisiable ;
	private bool		bCloseMessageView ;

	void Awake() { Instance = this ; }

	void Start ()
	{
		SetUIText() ;
		EnableWindow(false) ;
		// The input's validator comes from cVietnam.Telex, and both OnSend and OnCancel call
		// cVietnam.ChatClear after closing.
		uiMessage.onValidate = cVietnam.Instance.Telex(2, uiMessage) ;
	}

	void SetUIText()
	{
		ulWebInfo.enabled		= false ;
		ulTitle.text	= LTEXTUI.get(LTEXTUIIDX.FRIENDS_T_MESSAGE) ;
		ulBtnSend.text	= LTEXTUI.get(LTEXTUIIDX.RECOMMEND_T_SEND) ;;
		ulBtnCancel.text= LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL) ;;
		ulInfoMessage.text = LTEXTUI.get(LTEXTUIIDX.REPLY_INPUT_INFO) ;
	}

	void Update()
	{
	}


	void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1.0f, 1.0f, 1.0f, blend);
	}
	//==================================================================================================
	// Public function
	//==================================================================================================
	public void EnableWindow(bool onOff)
	{
		if (onOff)
		{
			// 게임때 위치
			if (Application.loadedLevelName.Equals(gPTBuffer.GameSceneName))
			{
				switch(gPTBuffer.GAMECODE)
				{
				case (int)GAME_CODE.SC_KR_NORMAL :	// 카드류
					gameObject.GetComponent<UIPanel>().depth = 110;
					gameObject.transform.localPosition = new Vector3(512, -315, 0);
					break ;
				case (int)GAME_CODE.SC_KR_GOLD :	// 카드류
					gameObject.GetComponent<UIPanel>().depth = 110;
					break ;
				case (int)GAME_CODE.SC_KR_MAHJONG :	// 카드류
					gameObject.GetComponent<UIPanel>().depth = 110;
					gameObject.transform.localPosition = new Vector3(512, -315, 0);
					break ;
				case (int)GAME_CODE.SC_KR_KINGKONG :	// 카드류
					// KINGKONG gets depth 350, above the 110 used by every other game code.
					gameObject.GetComponent<UIPanel>().depth = 350;
					break ;
				default :
					gameObject.GetComponent<UIPanel>().depth = 110;
					break ;
				}
			}
			else	// Lobby에서
			{
				gameObject.GetComponent<UIPanel>().depth = 330;
			}

			SetBlendWallScreen(0.0f);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 30, 0.0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
		}
		else
		{
			gameObject.GetComponent<UIPanel>().depth = -300;
			// Because INFO is cleared here, OnSend must read every field it needs before it closes
			// the window.
			INFO = null ;
		}
		gameObject.SetActive(onOff) ;
		isVisiable = onOff ;
	}

	public bool isEnable()
	{
		return isVisiable ;
	}

	public void	SetEnviroment(stINFO_MESSAGE info, bool bCloseMsgView)
	{
		INFO = info ;
		// When true, OnCancel also closes PANEL_MessageView; MessageView passes true from OnReply
		// and false from OnGiftReq.
		bCloseMessageView = bCloseMsgView ;

		ulIDNick.text = INFO.stFROMPROFILE.szNICK ;
		uiMessage.value = string.Empty ;
		uiMessage.label.text = string.Empty ;

		// A gift request starts with a prefilled text instead of an empty input.
		if (info.nMSGTYPE == (int)MSG_TYPE.GIFTREQ)
		{
			uiMessage.value = LTEXTUI.get(LTEXTUIIDX.USERMESSAGE_GIFTREQ_MSG) ;
		}

		// The second argument is true only when the sender has a non-empty photo path.
		AvtDownloader.Instance.reqAvatar( false, INFO.stFROMPROFILE.szPHOTO.Length > 0 ? true : false, false, INFO.stFROMPROFILE.szPHOTO, null, utPhoto,
		                                 110, 110, false, false, INFO.stFROMPROFILE.nSEX) ;
	}

	//==================================================================================================
	// Private function
	//==================================================================================================
	void OnSend()
	{
		// SCFriends and SCMainHome each send through their own socket process and include the
		// message indexes. The game scene and SCGameLobby instead build an S_REQ_SENDMESSAGE
		// addressed by nickname. A scene matching none of these sends nothing but still closes the
		// window.
		if (Application.loadedLevelName.Equals("SCFriends"))
			FriendsSocketProcess.Instance.PP_SendMessage(INFO.stFROMPROFILE.szID, INFO.stFROMPROFILE.szNICK, INFO.nMSGTYPE, uiMessage.value, INFO.nHMSGIDX, INFO.nLMSGIDX) ;
		else if (Application.loadedLevelName.Equals("SCMainHome"))
			MainHomeSocketProcess.Instance.PP_SendMessage(INFO.stFROMPROFILE.szID, INFO.stFROMPROFILE.szNICK, INFO.nMSGTYPE, uiMessage.value, INFO.nHMSGIDX, INFO.nLMSGIDX) ;

		if (Application.loadedLevelName.Equals(gPTBuffer.GameSceneName) ||
			Application.loadedLevelName.Equals("SCGameLobby"))
		{
			S_REQ_SENDMESSAGE reqMsg = new S_REQ_SENDMESSAGE() ;
			reqMsg.szTOID	 = INFO.stFROMPROFILE.szNICK ;
			reqMsg.nMSGTYPE	 = INFO.nMSGTYPE ;
			reqMsg.szMSG	 = uiMessage.value ;
			reqMsg.send();
		}

		// The window closes only after sending, since closing sets INFO to null.
		EnableWindow(false) ;
		cVietnam.Instance.ChatClear() ;
	}

	void OnCancel()
	{
		EnableWindow(false) ;
		// The flag is cleared so it applies to a single cancel; in the game scene the message view
		// is left open.
		if (bCloseMessageView)
		{
			bCloseMessageView = false ;
			if (Application.loadedLevelName.Equals(gPTBuffer.GameSceneName))
				return ;
			PANEL_MessageView.Instance.EnableWindow(false) ;
		}

		cVietnam.Instance.ChatClear() ;
	}


	void	OnSubmit()
	{
		// The send button is enabled only when the input holds at least one character.
		if (uiMessage.value.Length > 0)
		{
			ubSend.isEnabled = true ;
		}
		else
		{
			ubSend.isEnabled = false ;
		}
	}

}
