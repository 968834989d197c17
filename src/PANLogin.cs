/*
 * Drives the login screen: it waits for a chain of web requests to finish, then starts a login
 * with an ID and password, a Facebook web flow, or a browser hand-off, and finally opens a socket
 * to the game server. Update polls each web helper's start and end flags in turn. The chain goes
 * server state, app list, version, then the SMS, email and Facebook invite texts. Login results
 * land in the shared gPTBuffer (ID, session, server IP, port and channel) before
 * GameSocket.Connect is called. Both OnOK and OnCapcha call webLogin.Login, and Update handles its
 * reply.
 */
using UnityEngine;

public class PANLogin : MonoBehaviour {
	public static PANLogin Instance;
	
	public GameObject pfAppIcon;
	public UIGrid ugAppGrid;
	public UIInput _scEditID;
	public UIInput _scEditPWD;
	public UILabel ulLogin;
	public UILabel ulFindPwd;
	public UILabel ulJoin;
	public UILabel ulFacebook;
	public UILabel ulLang;
	public UILabel ulFieldID;
	public UILabel ulFieldPW;
	public UILabel ulInfoForgot;
	public UILabel ulInfoOther;
	public UISprite sprWScreen;
	public UISprite usWebLogo;
	public UIButtonMessage m_btnFacebook;

	public UISprite usLogo;
	
	public UILabel ulCheckNet;

	public UILabel ulRuleInfo;
	public UILabel ulVerForWEB;
	public UILabel ulLanguageTitle;
	public UIToggle toggleCheckLogin;
	public UILabel lbToggle;

	// capcha
	public UILabel m_lbCapchaTitle;
	public UILabel m_lbCapchaOK;
	public UILabel m_lbCapchaCancle;
	public UILabel m_lbCapchaDefault;
	public UILabel[] m_lbCapcha;
	public UILabel m_lbErrMsg;
	public UILabel m_lbFailMsg;
	public UIPanel m_pCapcha;
	public UISprite m_sprCapchaScreen;
	public UIInput m_inputCapcha;
	string _strCaptcha = null;

	bool autoSaveFlag = false;
	
	bool _bFacebookProc = false;
	float _fFacebookTime = 0.0f;
	
	/// <summary>
	/// Login mode: Awake sets 2 for web builds and 0 otherwise. In mode 2, OnOK hands login to the
	/// hosting page instead of showing the ID and password form.
	/// </summary>
	public int _nWebLogin = 1;

	public bool bPushRegTest = true;
	/// <summary>
	/// Set in Start and read only when the Facebook invite text arrives in Update. bAutoLogin
	/// submits the saved ID and password, and bMobileAutoFBLoing restarts the Facebook flow.
	/// </summary>
	bool bAutoLogin = false;
	bool bMobileAutoFBLoing = false;
	public bool bTryFacebookLogin = false;

	private void Awake() {
		Instance = this;

        if ( gPTBuffer.isPlatformWeb() )
            _nWebLogin = 2;
        else if ( gPTBuffer.isPlatformMobile() )
            _nWebLogin = 0;
        else
            _nWebLogin = 0;

        if (gPTBuffer.isPlatformWeb())
            usWebLogo.enabled = true;
        else
            usWebLogo.enabled = false;

		// The stored language must be applied before ConfigSetup and SetUIText run, so the first
		// text lookups use it.
		gPTBuffer.curLanguage = (LANGUAGE) Config.getInt( CONFIGIDX.LANGUAGE );

		ConfigSetup();
		
		// Runs after ConfigSetup has filled the input fields from Config. Login state in gPTBuffer
		// starts fresh on each load of this screen.
		gPTBuffer.Initialize();
        AnyTexCache.TexListReset();
		PlayerPrefs.SetInt("FirstLogin", 1);
	}
	
	void Start () {
		gPTBuffer.bFacebookLogin 		= false;
		gPTBuffer.nCommonRefUserGold 	= 0;

		usLogo.spriteName = gPTBuffer.GetLogoSprName();
		usLogo.MakePixelPerfect();
		
		MAIN_SOUND.Instance.mute( Config.getInt(CONFIGIDX.SOUND)==0 ? true : false );
		
		// On the first run the wall screen covers the form at half opacity with a connecting
		// spinner until the request chain in Update finishes. Later runs show the form at once.
		if(webServerSet.runCount == 0){
			sprWScreen.gameObject.SetActive(true);
			sprWScreen.transform.localPosition = new Vector3(0, 0, -5f);
			SetBlendWallScreen(0.5f);

			PANLoading.Instance.EnableShow(LOADING_TYPE.CONNECTING, true);
		}else{
			sprWScreen.gameObject.SetActive(false);
		}
		
		gPTBuffer.bInfoLogin = false;
		gPTBuffer.INFO_CONNECT = null;

        // Web builds never show the form, so the wall screen is made fully opaque.
        if ( _nWebLogin == 2 )
        {
			SetBlendWallScreen(1);
            sprWScreen.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        }
		
		ulCheckNet.enabled = false;
		
		SetUIText();

        // Auto-login is only armed off the web and off Windows editor and player builds. The saved
        // method decides which path runs: FACEBOOKLOGIN_BEFORE is 0 with both fields filled for ID
        // login, or 1 for Facebook.
        if ( !gPTBuffer.isPlatformWeb()  && UnityEngine.Application.platform != RuntimePlatform.WindowsEditor && UnityEngine.Application.platform != RuntimePlatform.WindowsPlayer )
        {
			if( _scEditID.value.Length > 0 && _scEditPWD.value.Length > 0 && Config.getInt(CONFIGIDX.FACEBOOKLOGIN_BEFORE) == 0 ) {
			  	bAutoLogin = true;
			}
			if( Config.getInt(CONFIGIDX.FACEBOOKLOGIN_BEFORE) == 1 ) {
				bMobileAutoFBLoing = true;
			}
				
		}
		
		// The app list may already be loaded from an earlier visit. If it is empty, the icons are
		// built later, when webAppInfos finishes in Update.
		if(webAppInfos.appList.Count>0){
			IconSetup();
		}
		
		if( UnityEngine.Application.platform == RuntimePlatform.WindowsEditor ) {
			ScreenSet.nUserScreenSetX = Screen.width;
			ScreenSet.nUserScreenSetY = Screen.height;
		}

        if ( gPTBuffer.isPlatformMobile() ) {
			m_btnFacebook.functionName = "OnFacebook";
		}
    }

	void SetBlendWallScreen(float blend) {
		sprWScreen.color = new Color(1.0f, 1.0f, 1.0f, blend);
    }
	void SetBlendWallScreenCapcha(float blend) {
		m_sprCapchaScreen.color = new Color(1.0f, 1.0f, 1.0f, blend);
	}
	void SetUIText() {
		ulLogin.text					= LTEXTUI.get(LTEXTUIIDX.LOGIN_B_LOGIN);
		ulJoin.text						= LTEXTUI.get(LTEXTUIIDX.LOGIN_B_JOIN);
		ulFacebook.text					= LTEXTUI.get(LTEXTUIIDX.LOGIN_B_FACEBOOK);
		ulFindPwd.text					= LTEXTUI.get(LTEXTUIIDX.LOGIN_B_FINDPWD);
		ulRuleInfo.text					= LTEXTUI.get(LTEXTUIIDX.LOGIN_T_RULE_INFO);
		ulCheckNet.text					= LTEXTUI.get(LTEXTUIIDX.CHECK_WIFI_3G_NET);
		ulVerForWEB.text				= LTEXTUI.get(LTEXTUIIDX.COMMON_T_VERSION) + " " + gPTBuffer.thisVer;
		// The label names the language a tap on it will switch to, which is not the current one.
		ulLanguageTitle.text			= gPTBuffer.GetNextLanguage();
		if(ulLanguageTitle.text.Equals("VIETNAM"))
			ulLanguageTitle.text		= "VIETNAMESE";
		
		ulFieldID.text					= LTEXTUI.get(LTEXTUIIDX.LOGIN_T_ID);
		ulFieldPW.text					= LTEXTUI.get(LTEXTUIIDX.LOGIN_T_PW);
		ulInfoForgot.text				= LTEXTUI.get(LTEXTUIIDX.LOGIN_T_FORGOT_INFO);
		ulInfoOther.text				= LTEXTUI.get(LTEXTUIIDX.LOGIN_T_OTHER_GAMES);
		lbToggle.text					= LTEXTUI.get(LTEXTUIIDX.LOGIN_AUTOSAVE);
		m_lbCapchaTitle.text			= LTEXTUI.get(LTEXTUIIDX.CAPCHA_TITLE);
		m_lbCapchaOK.text				= LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		m_lbCapchaCancle.text			= LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		m_lbCapchaDefault.text			= LTEXTUI.get(LTEXTUIIDX.CAPCHA_TEXT);
		m_inputCapcha.defaultText		= LTEXTUI.get(LTEXTUIIDX.CAPCHA_TEXT);
		m_lbErrMsg.text					= LTEXTUI.get(LTEXTUIIDX.CAPCHA_ERR);
		m_lbFailMsg.text				= LTEXTMSG.get(LTEXTMSGIDX.LOGIN_CAPCHAFAIL);
	}
	
	/// <summary>
	/// Each block below waits until a request has both started and ended, then clears both flags
	/// first so the reply is handled in exactly one frame. Each handler then starts the next
	/// request, so over several frames the blocks run in the order server state, app list, version,
	/// invite texts. The login reply block runs whenever a login request finishes.
	/// </summary>
	void Update() {
		if( UnityEngine.Input.GetKeyUp(KeyCode.Escape) ) {
			OnQUIT();
			return;
		}
		
		// While the info login is in progress, none of the request flags are checked, so any
		// finished replies stay pending until it clears.
		if(gPTBuffer.bInfoLogin)return;
		
		if(webServerSet.Instance.serverSetStart && webServerSet.Instance.serverSetEnd){
			webServerSet.Instance.serverSetStart = false;
			webServerSet.Instance.serverSetEnd = false;
			
			// getStateOK shows whether the request succeeded, and serverState 0 means the server
			// is open. Any other state shows the server's own message and quits. A failed request
			// shows the network warning and offers a retry of Get_ServerState.
			if(webServerSet.Instance.getStateOK == 1){
				if(webServerSet.Instance.serverState == 0){
                    if ( _nWebLogin == 2 )
                    {
                        webAppInfos.Instance.Get_AppInfosCheck();
                    }
                    else
                    {
					webAppInfos.Instance.Get_AppInfosCheck();
						webSMSSignup.Instance.Get_SMSMessage();
                    }
				}else{
					PANLoading.Instance.EnableWindow( false );
					PANMsgBox.Instance.Set_NetMsg( MSG_TYPE.QUIT );
					PANMsgBox.Instance.MessageBox( string.Empty, webServerSet.Instance.serverMsg, false );
				}
			}else{
				PANLoading.Instance.EnableWindow( false );
				PANEL_Retry.Instance.Retry(webServerSet.Instance.gameObject, "Get_ServerState", true);
				ulCheckNet.enabled = true;
			}
		}
		if( webAppInfos.Instance.bStart && webAppInfos.Instance.bEnd) {
			webAppInfos.Instance.bStart = false;
			webAppInfos.Instance.bEnd = false;

			IconSetup();

            // The web flow skips the version and invite steps and goes straight to the browser
            // hand-off in OnOK.
            if ( _nWebLogin == 2 )
                OnOK();
            else
                webVersion.Instance.Get_VersionCheck();
		}
        if ( webVersion.Instance.versionStart && webVersion.Instance.versionEnd )
        {
			webVersion.Instance.versionStart = false;
			webVersion.Instance.versionEnd = false;
			
			if(webVersion.Instance.getVersionOK == 1){
				// Only "Y" lets the client continue. Any other answer shows the outdated-version
				// message with connectAppDownload as the callback, and return skips the rest of
				// this frame's checks.
				if(webVersion.Instance.versionConfirm.Equals("Y")){
					if(gPTBuffer.FACEBOOKmsg.Length > 0){
						PANLoading.Instance.EnableWindow(false);
					}
                    if ( _nWebLogin == 2 )
                        OnOK();
                    else
                    {
					webInviteMsg.Instance.Get_InviteMsg(WEB_MSG.SMS);
						sprWScreen.gameObject.SetActive(false);
						sprWScreen.transform.localPosition = new Vector3(0, 0, 10f);
                    }
				}else{
					PANLoading.Instance.EnableWindow( false );
					PANMsgBox.Instance.MessageBox( string.Empty, LTEXTMSG.get(LTEXTMSGIDX.T_DIS_VERSION), gameObject, "connectAppDownload");
					
						return;
				}
			}else{
				PANLoading.Instance.EnableWindow( false );
				PANMsgBox.Instance.Set_NetMsg( MSG_TYPE.QUIT );
				PANMsgBox.Instance.MessageBox( string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CANTJOIN_SVR) ,false);
			}
		}
		
		if( webInviteMsg.Instance.msgStart && webInviteMsg.Instance.msgEnd) {
			webInviteMsg.Instance.msgStart = false;
			webInviteMsg.Instance.msgEnd = false;
			
			if(webInviteMsg.Instance.getMsgOK == 1){
				// The invite texts are fetched one after another, and each reply requests the
				// next: SMS, then EMAIL, then FACEBOOK.
				if(webInviteMsg.Instance._eMsg == WEB_MSG.SMS) {
					gPTBuffer.SMSmsg = webInviteMsg.Instance.szSuccessMsg;
					
					webInviteMsg.Instance.Get_InviteMsg(WEB_MSG.EMAIL);
				} else if(webInviteMsg.Instance._eMsg == WEB_MSG.EMAIL) {
					string Emsg;
					Emsg = webInviteMsg.Instance.szSuccessMsg;
					
					// An email text of the form "title|body" splits into two tokens, which become
					// the title and the body. A text with no '|' is the body only. Three or more
					// tokens leave both the title and the body as they were.
					string[] tokens = Emsg.Split(new char[]{'|'});
					if(tokens.Length == 0 || tokens.Length == 1) {
						gPTBuffer.EMAILmsg = Emsg;
					} else if(tokens.Length == 2) {
						gPTBuffer.EMAILtitle = tokens[0];
						gPTBuffer.EMAILmsg = tokens[1];
					}					webInviteMsg.Instance.Get_InviteMsg(WEB_MSG.FACEBOOK);
				} else if(webInviteMsg.Instance._eMsg == WEB_MSG.FACEBOOK) {
					gPTBuffer.FACEBOOKmsg = webInviteMsg.Instance.szSuccessMsg;
					
					// The spinner is closed and auto-login is tried only if no version request is
					// in flight. Otherwise the flow waits.
					if( !webVersion.Instance.versionStart && !webVersion.Instance.versionEnd) {
						PANLoading.Instance.EnableWindow( false );
						
						if(bAutoLogin) {
							OnOK();
						}
						else if (bMobileAutoFBLoing)
						{
							OnFacebook();
						}
					}
				}
			}
		}
		
		if( webLogin.Instance.loginStart && webLogin.Instance.loginEnd) {
			webLogin.Instance.loginStart = false;
			webLogin.Instance.loginEnd = false;
			
			if(webLogin.Instance.loginOK==1){
				// A successful ID login clears the Facebook flag, so the next Start arms ID
				// auto-login rather than Facebook.
				Config.setInt(CONFIGIDX.FACEBOOKLOGIN_BEFORE, 0);
				gPTBuffer.szLoginID 				= webLogin.Instance.userID;
				gPTBuffer.szLoginID 	= gPTBuffer.szLoginID.ToLower();
				gPTBuffer.szLoginPW 				= webLogin.Instance.sessionID;
				
				PANLoading.Instance.EnableShow(LOADING_TYPE.CONNECTING, true);
				
				// chnPORT and channel arrive as strings, and Int32.Parse throws if either is not a
				// whole number.
				int port = System.Int32.Parse(webLogin.Instance.chnPORT);
				gPTBuffer.stMyInfo.nChannel	 		= System.Int32.Parse(webLogin.Instance.channel);

				// The fixed info server overrides the address the login reply gave. The override
				// is written back into webLogin, so the stored serverIP matches what was dialed.
				if(gPTBuffer.bFixConnectInfoServer){
					webLogin.Instance.chnIP = gPTBuffer.szInfoFixIP;
					port = gPTBuffer.nInfoFixPort;
				}
				
				if(GameSocket.Connect(webLogin.Instance.chnIP, port)){
					gPTBuffer.serverIP			= webLogin.Instance.chnIP;
					gPTBuffer.serverPort			= port;
				}else {
					PANLoading.Instance.EnableWindow( false );
					PANMsgBox.Instance.MessageBox( string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CHKNET_REJOIN), false );
				}
			}else{
				PANLoading.Instance.EnableWindow( false );
            }
        }
        // Tab only moves focus between the two fields when one of them already has focus.
        // Otherwise it does nothing.
        if (UnityEngine.Input.GetKeyUp(KeyCode.Tab))
        {
            if ( _scEditID.isSelected ) {
                _scEditPWD.isSelected = true;
                _scEditID.isSelected = false;
            } else if ( _scEditPWD.isSelected )
            {
                _scEditID.isSelected = true;
                _scEditPWD.isSelected = false;
            }
        }
	}
	
	/// <summary>
	/// Toggles between INDONESIA and ENGLISH only. Any other current language switches to
	/// INDONESIA. The text tables are reset so the next lookups use the new language, and then the
	/// labels and icon captions are rebuilt.
	/// </summary>
	void OnLanguage() {
        if (gPTBuffer.curLanguage == LANGUAGE.INDONESIA) {
			gPTBuffer.curLanguage = LANGUAGE.ENGLISH;	
		} else {
			gPTBuffer.curLanguage = LANGUAGE.INDONESIA;
		}
		Config.setInt(CONFIGIDX.LANGUAGE, (int) gPTBuffer.curLanguage);
		LTEXTUI.Reset();
		LTEXTMSG.Reset();
		
		SetUIText();
		RefreshIconSetup();
	}

	void OnCapcha() {
		// Exact, case-sensitive match against the characters StartCaptcha drew. On a match, the
		// same save-and-login steps as in OnOK run, except that the LOGINFAILED count is not
		// checked again.
		if( _strCaptcha == m_inputCapcha.value ) {
			// 일치하면 로그인 진행
			EnableCapcha(false);

			gPTBuffer.szRealPW								= _scEditPWD.value;

			Config.setString(CONFIGIDX.LOGIN_ID,			_scEditID.value);
			// The password is saved only when the remember toggle is on. Otherwise an empty string
			// overwrites any saved one.
			Config.setString(CONFIGIDX.LOGIN_PASS,			toggleCheckLogin.value ? _scEditPWD.value : string.Empty);
			Config.setString(CONFIGIDX.IDSAVE,				_scEditID.value);

			if(!gPTBuffer.bFixConnectInfoServer) {
				if( !webLogin.Instance.loginStart){
					
					PANLoading.Instance.EnableShow(LOADING_TYPE.CONNECTING, true);
					
					webLogin.Instance.Login(_scEditID.value, _scEditPWD.value);
					gPTBuffer.szRealPW							= _scEditPWD.value;
				}
			}else{
				// In fixed-server mode no web login request is made. The buffer is reset and the
				// typed ID and password go straight to the socket login.
				gPTBuffer.Initialize();

				gPTBuffer.szLoginID							= _scEditID.value;
				gPTBuffer.szLoginID 			= gPTBuffer.szLoginID.ToLower();
				gPTBuffer.szLoginPW							= _scEditPWD.value;
				gPTBuffer.serverIP							= gPTBuffer.szInfoFixIP;
				gPTBuffer.serverPort						= gPTBuffer.nInfoFixPort;
				
				PANLoading.Instance.EnableShow(LOADING_TYPE.CONNECTING, true);
				
				gPTBuffer.stMyInfo.nChannel		 			= gPTBuffer.loginChannel;
				
				if(GameSocket.Connect(gPTBuffer.szInfoFixIP, gPTBuffer.nInfoFixPort)){
				}else {
					PANLoading.Instance.EnableWindow( false );
					PANMsgBox.Instance.MessageBox( string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CHKNET_REJOIN), false );
				}
			}
			
		} else {
			// 일치하지않으면 다시 입력 요구
			m_inputCapcha.value = string.Empty;
			m_lbFailMsg.enabled = true;
			StartCaptcha();
		}
	}

	void OnExit() {
		EnableCapcha(false);
	}
	
	/// <summary>
	/// Looks up this game's own entry in the app list, opens its Android store URL, then quits. If
	/// no entry matches, the app quits without opening anything.
	/// </summary>
	void connectAppDownload(){
		for (int i=0; i < webAppInfos.appList.Count; i++)
		{
			APP_STATE appSt = (webAppInfos.appList[i] as APP_STATE);
			
			if(appSt.szGameCode.Equals(gPTBuffer.GetGameCode())){
				Application.OpenURL(appSt.szAndroidUrl);
				Application.Quit();
				return;
			}
		}
		Application.Quit();
	}

	/// <summary>
	/// Turning the captcha on raises the panel to depth 101 and fades its backdrop from 0.0 to 0.7
	/// alpha through AniTickMgrMain, then draws a new code. Turning it off clears the answer and
	/// sends the panel to depth -100 behind the form.
	/// </summary>
	public void EnableCapcha(bool onOff) {
		if(onOff) {
			m_pCapcha.depth								= 101;
			m_pCapcha.enabled							= true;
			m_lbFailMsg.enabled							= false;
			SetBlendWallScreenCapcha(0.0f);
			AniTickMgrMain.Instance.AddAniObject( m_sprCapchaScreen.gameObject, false );
			AniTickMgrMain.Instance.SetAniBlend( m_sprCapchaScreen.gameObject, m_sprCapchaScreen, 60, 0.0f, 0.7f );
			AniTickMgrMain.Instance.EnableActiveMode( m_sprCapchaScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel );
			
			// 캡챠 이미지 생성 호출
			StartCaptcha();
		} else {
			m_inputCapcha.value							= string.Empty;
			_strCaptcha									= string.Empty;
			m_lbFailMsg.enabled							= false;
			m_pCapcha.depth								= -100;
			m_pCapcha.enabled							= true;
		}
	}
	
	/// <summary>
	/// One random character is drawn for each label in m_lbCapcha, and the expected answer is built
	/// from the same characters in the same order. Random.Range on ints excludes its upper bound.
	/// 97 to 123 gives 'a' to 'z' and 48 to 58 gives '0' to '9'. Scales are 1 or 2, rotation runs
	/// from -70 to 69 degrees, and y runs from 20 to 29. For example, three labels drawing 'k', '7'
	/// and 'q' give "k7q".
	/// </summary>
	void StartCaptcha() {
		_strCaptcha									= string.Empty;
		
		for(int i = 0; i < m_lbCapcha.Length; i++) {
			int tmpScaleX							= UnityEngine.Random.Range(1, 3);
			int tmpScaleY							= UnityEngine.Random.Range(1, 3);
			int tmpRotation							= UnityEngine.Random.Range(-70, 70);
			int tmpFontStyle						= UnityEngine.Random.Range(0, 3);
			int tmpPositionY						= UnityEngine.Random.Range(20, 30);
			int tmpColorR							= UnityEngine.Random.Range(0, 255);
			int tmpColorG							= UnityEngine.Random.Range(0, 255);
			int tmpColorB							= UnityEngine.Random.Range(0, 255);
			int alphabetOrNum						= UnityEngine.Random.Range(0, 2);
			int tmpAlphaBet							= 0;
			
			// 소문자 or 숫자
			if(alphabetOrNum == 0) {
				tmpAlphaBet							= UnityEngine.Random.Range(97, 123); 	// 소문자 아스키코드
			} else {
				tmpAlphaBet							= UnityEngine.Random.Range(48, 58); 	// 숫자 아스키코드
			}
			
			m_lbCapcha[i].transform.localScale			= new Vector3(tmpScaleX, tmpScaleY, 1.0f);
			m_lbCapcha[i].transform.localEulerAngles	= new Vector3(0, 0, tmpRotation);
			// Only y is randomized, so each character keeps its x slot and the order on screen
			// matches the order in _strCaptcha.
			m_lbCapcha[i].transform.localPosition		= new Vector3(m_lbCapcha[i].transform.localPosition.x, tmpPositionY, 0);
			m_lbCapcha[i].color							= new Color(tmpColorR / 255.0f, tmpColorG / 255.0f, tmpColorB / 255.0f);
			m_lbCapcha[i].text							= ((char)tmpAlphaBet).ToString();
	
			switch(tmpFontStyle) {
			case 0:	m_lbCapcha[i].fontStyle				= FontStyle.Normal;	break;
			case 1:	m_lbCapcha[i].fontStyle				= FontStyle.Bold;	break;
			case 2:	m_lbCapcha[i].fontStyle				= FontStyle.Italic;	break;
			case 3:	m_lbCapcha[i].fontStyle				= FontStyle.BoldAndItalic;	break;
			default:														break;
			}
			_strCaptcha									+= m_lbCapcha[i].text;
		}
	}
	
	/// <summary>
	/// With AUTO_LOGIN on, the saved ID is restored, but the saved password is restored only on
	/// mobile. Other platforms leave the password field empty, so Start's auto-login cannot fire
	/// there.
	/// </summary>
	void ConfigSetup() {
		 autoSaveFlag = true;
		
		if( Config.getInt(CONFIGIDX.AUTO_LOGIN)==1 ) {
			_scEditID.value								= Config.getString(CONFIGIDX.LOGIN_ID);

            if (gPTBuffer.isPlatformMobile())
				_scEditPWD.value						= Config.getString(CONFIGIDX.LOGIN_PASS);
			else
				_scEditPWD.value						= string.Empty;
			toggleCheckLogin.value						= true;
		} else {
			_scEditID.value								= string.Empty;
			_scEditPWD.value							= string.Empty;
			toggleCheckLogin.value						= false;
		}
		
		Config.setInt(CONFIGIDX.OPTION_KEYBOARDCHANGE_PC, 1);
		Config.setInt(CONFIGIDX.OPTION_KEYBOARDCHANGE_WEB, 1);
	}
	
	/// <summary>
	/// An empty argument leaves the matching field unchanged, so a caller can update only one of
	/// the two.
	/// </summary>
	public void SetID_PWD(string id, string pwd) {
		if(id.Length > 0) {
			_scEditID.value								= id;
		}
		
		if(pwd.Length > 0) {
			_scEditPWD.value							= pwd;
		}
	}
	
	public void SetID(string id) {
		if(id.Length > 0) {
			_scEditID.value								= id;
		}
	}
	public void SetFailAppInfos(){
		ulCheckNet.enabled = true;
	}
	
	public void CheckLogin() {
		Config.setInt(CONFIGIDX.AUTO_LOGIN, toggleCheckLogin.value ? 1 : 0);
	}
	
	/// <summary>
	/// Called after a language change. Only icons for apps that are not open yet have a label set
	/// here, and it is rewritten in the new language.
	/// </summary>
	void RefreshIconSetup() {
		APPInfoIcon[] ctrlIcon	= ugAppGrid.gameObject.GetComponentsInChildren<APPInfoIcon>();
		if ( ctrlIcon.Length == 0 )
			return;
		
		for ( int i=0; i<ctrlIcon.Length; ++i ) {
			if ( !ctrlIcon[i].bOpen ) {
				UILabel lbl = ctrlIcon[i].gameObject.GetComponentInChildren<UILabel>();
				lbl.text = LTEXTMSG.get(LTEXTMSGIDX.ALL_NOT_YET_SERVICE);
			}
		}
	}
	
	/// <summary>
	/// Adds one icon under the grid for each entry in webAppInfos.appList and copies that app's
	/// codes and URLs into it. Existing children are not removed first. Reposition lays out the
	/// grid after all the icons are added.
	/// </summary>
	void IconSetup(){
		ulCheckNet.enabled = false;
		
		int appCount = webAppInfos.appList.Count;
		
		Debug.Log("App Icons ENTRY = " + appCount);
		for(int i=0; i < appCount; i++) {
			GameObject appIcon = NGUITools.AddChild(ugAppGrid.gameObject, pfAppIcon) as GameObject;
			UIButtonMessage btnApp	= appIcon.GetComponent<UIButtonMessage>();
			btnApp.target		= this.gameObject;

			APPInfoIcon appSc = appIcon.GetComponent<APPInfoIcon>();
			
			APP_STATE appSt = (webAppInfos.appList[i] as APP_STATE);

			appSc.gameCode = appSt.szGameCode;
			appSc.iconURL = appSt.iconURL;
			appSc.identifier	= appSt.execAndroid;
			appSc.marketURL		= appSt.szAndroidUrl;

			appSc.linkShareApp = appSt.execIOS;
			appSc.iTuneURL		= appSt.szIOSUrl;

				appSc.bOpen	= appSt.bOpen;

			// The icon image is fetched at 85 by 85, and webAppInfos receives the callback rather
			// than this panel.
			AvtDownloader.Instance.reqAvatar(false,true,false, appSc.iconURL, null,appSc.utAppIcon, 85, 85, false, true, 0, true,
							webAppInfos.Instance.gameObject, "OnAppIconTexture");

			// Apps that are not open lose their collider, so they cannot be tapped. Their first
			// texture is dimmed to 0.4 grey at half alpha, and their first label shows the
			// not-yet-in-service text.
			if(!appSc.bOpen) {
				appIcon.GetComponent<BoxCollider>().enabled = false;

				UITexture [] ut = appIcon.GetComponentsInChildren<UITexture>(true);
				ut[0].color = new Color(0.4f, 0.4f, 0.4f, 0.5f);

				UILabel [] ul = appIcon.GetComponentsInChildren<UILabel>(true);
				ul[0].color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				ul[0].text = LTEXTMSG.get(LTEXTMSGIDX.ALL_NOT_YET_SERVICE);
				ul[0].enabled = true;

			}
		}
		
		ugAppGrid.Reposition();
	}
	
	void OnID() {
	}

	/// <summary>
	/// Submitting from the password field logs in only when a password has been typed.
	/// </summary>
	public void OnPWD() {
        if ( _scEditPWD.value.Length > 0 )
			OnOK();
	}

	public void OnOK() {	
		// On the first run, login is blocked until the server state reply has reported the server
		// open (state 0).
		if(webServerSet.runCount == 0 && webServerSet.Instance.serverState != 0){
			return;
		}

        if ( _nWebLogin == 2 )
        {
            // In web mode the game code is passed to the page's RecFromUnity function. The page
            // later answers through RecFromWeb.
            UnityEngine.Application.ExternalCall("RecFromUnity", gPTBuffer.GetGameCode());
            return;
        }

		if( _scEditID.value.Length < 1 ) {
			PANMsgBox.Instance.MessageBox( string.Empty, LTEXTMSG.get(LTEXTMSGIDX.LOGIN_ERR_INPUT_ID), false );
			return;
		}

		if( _scEditPWD.value.Length < 1 ) {
			PANMsgBox.Instance.MessageBox( string.Empty, LTEXTMSG.get(LTEXTMSGIDX.LOGIN_ERR_INPUT_PW), false );
			return;
		}

		// From the third recorded failure on (LOGINFAILED of 3 or more), the captcha must be
		// passed first, and OnCapcha carries out the rest of the login.
		if( Config.getInt(CONFIGIDX.LOGINFAILED) > 2 ) {
			EnableCapcha(true);
			return;
		}

		gPTBuffer.szRealPW								= _scEditPWD.value;
		
		Config.setString(CONFIGIDX.LOGIN_ID,			_scEditID.value);
		Config.setString(CONFIGIDX.LOGIN_PASS,			toggleCheckLogin.value ? _scEditPWD.value : string.Empty);
		Config.setString(CONFIGIDX.IDSAVE,				_scEditID.value);

		if(!gPTBuffer.bFixConnectInfoServer) {
			if( !webLogin.Instance.loginStart){
				
				PANLoading.Instance.EnableShow(LOADING_TYPE.CONNECTING, true);
				
				webLogin.Instance.Login(_scEditID.value, _scEditPWD.value);
				gPTBuffer.szRealPW							= _scEditPWD.value;
			}
		}else{
			gPTBuffer.Initialize();

			gPTBuffer.szLoginID							= _scEditID.value;
			gPTBuffer.szLoginID 			= gPTBuffer.szLoginID.ToLower();
			gPTBuffer.szLoginPW							= _scEditPWD.value;
			gPTBuffer.serverIP							= gPTBuffer.szInfoFixIP;
			gPTBuffer.serverPort						= gPTBuffer.nInfoFixPort;
			
			PANLoading.Instance.EnableShow(LOADING_TYPE.CONNECTING, true);

			gPTBuffer.stMyInfo.nChannel		 			= gPTBuffer.loginChannel;
			
			if(GameSocket.Connect(gPTBuffer.szInfoFixIP, gPTBuffer.nInfoFixPort)){
			}else {
				PANLoading.Instance.EnableWindow( false );
				PANMsgBox.Instance.MessageBox( string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CHKNET_REJOIN), false );
			}
		}
	}
	
	/// <summary>
	/// Receives the pipe-separated Facebook login result. A string shorter than 2 characters counts
	/// as a failure. The field order depends on the platform. On mobile, index 2 is the ID, 1 the
	/// password, 3 the IP, 4 the port and 5 the channel, so at least six fields are needed.
	/// Elsewhere, indices 0 to 4 hold the ID, password, IP, port and channel.
	/// </summary>
	public void FacebookIdConnection(string szMsg) {

		if(szMsg.Length < 2)
		{
			PANMsgBox.Instance.MessageBox( string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CHKNET_REJOIN), false );
			return;
		}
		
		if(gPTBuffer.isPlatformMobile()) {
			// Marks Facebook as the last method used, so the next Start on mobile sets
			// bMobileAutoFBLoing.
			Config.setInt(CONFIGIDX.FACEBOOKLOGIN_BEFORE, 1);
			string[] tokens = szMsg.Split(new char[]{'|'});
			gPTBuffer.szLoginID = tokens[2];
			gPTBuffer.szLoginPW = tokens[1];
			gPTBuffer.szLoginID = gPTBuffer.szLoginID.ToLower();
			gPTBuffer.serverIP = tokens[3];
			gPTBuffer.serverPort = int.Parse(tokens[4]);
			gPTBuffer.stMyInfo.nChannel = int.Parse(tokens[5]);
			
			if( gPTBuffer.bFixConnectInfoServer ){
				gPTBuffer.serverIP	= gPTBuffer.szInfoFixIP;
				gPTBuffer.serverPort = gPTBuffer.nInfoFixPort;
			}			
			
			PANLoading.Instance.EnableShow(LOADING_TYPE.CONNECTING, true);
			
			// bFacebookLogin is set only when the socket connects. On a failed connect it keeps
			// the false value that Start gave it.
			if(GameSocket.Connect(gPTBuffer.serverIP, gPTBuffer.serverPort)) {
				gPTBuffer.bFacebookLogin = true;
			} else {
				PANLoading.Instance.EnableWindow( false );
				PANMsgBox.Instance.MessageBox( string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CHKNET_REJOIN), false );
			}
		}else {
			bTryFacebookLogin = true; // 접속실패시 FB 정보 삭제
			string[] tokens = szMsg.Split(new char[]{'|'});
			gPTBuffer.szLoginID = tokens[0];
			gPTBuffer.szLoginID = gPTBuffer.szLoginID.ToLower();
			gPTBuffer.szLoginPW = tokens[1];
			gPTBuffer.serverIP = tokens[2];
			gPTBuffer.serverPort = int.Parse(tokens[3]);
			gPTBuffer.stMyInfo.nChannel = int.Parse(tokens[4]);
			
			// Infomation server connect character string save
			if( gPTBuffer.bFixConnectInfoServer ){
				gPTBuffer.serverIP	= gPTBuffer.szInfoFixIP;
				gPTBuffer.serverPort = gPTBuffer.nInfoFixPort;
			}			
			
			PANLoading.Instance.EnableShow(LOADING_TYPE.CONNECTING, true);
			
			if(GameSocket.Connect(gPTBuffer.serverIP, gPTBuffer.serverPort)) {
				gPTBuffer.bFacebookLogin = true;
			} else {
				PANLoading.Instance.EnableWindow( false );
				PANMsgBox.Instance.MessageBox(  string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CHKNET_REJOIN), false );
			}
		}

	}
	
	/// <summary>
	/// Takes the page's login reply as exactly five pipe-separated fields: ID, password, IP, port
	/// and channel. Any other count shows a parse error with the raw string, and nothing is stored.
	/// </summary>
	public void RecFromWeb(string obj) {
		string[] tokens	= obj.Split(new char[]{'|'});
		if ( tokens.Length != 5 )
		{
			UnityEngine.Debug.Log("RecFromWeb : parse error, tokens = " + tokens.Length);
			PANMsgBox.Instance.MessageBox("RecFromWeb", "ERROR# : Parse\n" + obj, false);
			return;
		}
		gPTBuffer.szLoginID					= tokens[0];
		gPTBuffer.szLoginID		= gPTBuffer.szLoginID.ToLower();
		gPTBuffer.szLoginPW					= tokens[1];
		gPTBuffer.serverIP					= tokens[2];
		gPTBuffer.serverPort				= int.Parse(tokens[3]);
		gPTBuffer.stMyInfo.nChannel			= int.Parse(tokens[4]);
		
		// Infomation server connect character string save
		if( gPTBuffer.bFixConnectInfoServer ){
			gPTBuffer.serverIP	= gPTBuffer.szInfoFixIP;
			gPTBuffer.serverPort = gPTBuffer.nInfoFixPort;
		}
		
		PANLoading.Instance.EnableShow(LOADING_TYPE.CONNECTING, true);
		
		if(GameSocket.Connect(gPTBuffer.serverIP, gPTBuffer.serverPort)) {
			
		} else {
			PANLoading.Instance.EnableWindow( false );
			PANMsgBox.Instance.MessageBox(  string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CHKNET_REJOIN), false );
		}
	}
	
	void OnQUIT() {
		PANExit.Instance.EnableWindow(true, global::OUT_TYPE.QUIT);
	}
	
	/// <summary>
	/// Taps on objects without an APPInfoIcon are ignored. Otherwise the icon's app data is passed
	/// to JavaCallTest to open that app.
	/// </summary>
	void OnAppIcon(GameObject obj) {
		
		APPInfoIcon appSc = obj.GetComponent<APPInfoIcon>();
		
		if(appSc == null) 		return;
		
		JavaCallTest.Instance.OpenOtherApp(appSc);
	}
	
	void OnJOIN(){
		PANRegister.Instance.EnableWindow(true);
	}
	
	void OnFINDPWD() {
		PANFindPwd.Instance.EnableWindow(true);
		PANFindPwd.Instance.SetID(_scEditID.value);
	}
	
	/// <summary>
	/// Uses the same Facebook login URL as OnFacebook but without the version parameter, and then
	/// calls JavaWebShow with false.
	/// </summary>
	public void OnGateOpen() {
		string url	= webServerSet.Instance.Get_Url(WEBURL.REQ_FACEBOOK_LOGIN) + "&gcode=" + gPTBuffer.GetGameCode();

		PANLoading.Instance.EnableShow(LOADING_TYPE.CONNECTING, true);
		
		JavaCallTest.Instance.JavaOpenWeb(url);
		JavaCallTest.Instance.JavaWebShow( false );
	}
	
	void OnFacebook() {
		PANLoading.Instance.EnableShow(LOADING_TYPE.CONNECTING, true);
		
		// The game code and client version are appended to the Facebook login URL from
		// webServerSet before it is opened through JavaCallTest.
		string url	= webServerSet.Instance.Get_Url(WEBURL.REQ_FACEBOOK_LOGIN) + "&gcode=" + gPTBuffer.GetGameCode() + "&gversion=" + gPTBuffer.thisVer;
		JavaCallTest.Instance.JavaOpenWeb(url)	;
	}

    void OnWebLogo()
    {
        Application.OpenURL(webServerSet.Instance.Get_Url(WEBURL.REQ_SUPPORT_URL));
    }
}
