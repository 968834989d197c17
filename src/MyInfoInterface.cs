/*
 * Drives the player's profile screen. It fills the labels, level bar, gold and photo slots from
 * the static MYINFO record, lets the user edit the status message and the message and invite
 * options, and uploads a new profile photo. Start sets button states by platform, calls Show to
 * paint MYINFO, and issues a cash request. Update polls the result of that request through the
 * webShop oncashStart/oncashEnd flags. Photo uploads run as coroutines that only set activeMode,
 * and Update turns that value into a message box and, on success, a photo-info request. Option
 * toggles write straight into MYINFO.stMYOPTION, which OnBack sends together with the status text.
 */
using System;
using UnityEngine;
using System.Collections;
using System.IO;

public class MyInfoInterface : MonoBehaviour
{
	/// <summary>
	/// Set in Awake so other components can reach the live screen; each new instance replaces it.
	/// </summary>
	public static MyInfoInterface Instance = null;
	
	/// <summary>
	/// Shared profile record read by most methods here. Start, Show and the option handlers
	/// dereference it without a null check, so it must be filled before this component starts.
	/// </summary>
	public static R_INFO_MYPAGEREQ MYINFO = null;
	
	public UIInput uiMyMsg = null;
	public UILabel ulMyMsgInputHelp = null;
	public UILabel ulMyID = null;
	public UILabel ulMyLevel = null;
	public UISprite usLevelExpBar = null;
	public UISprite usLevelExpBarGnd = null;
	public UISprite usMyLevel = null;
	public UILabel ulMyGold = null;
	public UISprite usGoldMark = null;
	public UILabel ulMySilver = null;
	public UISprite usSilverMark = null;
	public UILabel ulMyCash = null;
	public UITexture utMyPhoto = null;
	public UITexture utTakePhoto = null;
	public UIButton ubRegistration = null;
	public UILabel ulStatus = null;
	public UIButton ubEditEmail = null;
	public UIButton m_btnPass = null;
	public UILabel ulBtnRegistration = null;
	public UILabel ulBtnLinkage = null;
	public UILabel ulBtnEditEmail = null;
	public UILabel ulBtnEditPW = null;
	public UILabel ulWebInfoMeg = null;
	public UISprite m_sprPhotoCover = null;
	
	public UIPanel upWarning = null;
	public UILabel ulWarningTitle = null;
	public UILabel ulWarningMsg = null;
	public UILabel ulWarningBtnTakePic = null;
	public UILabel ulWarningBtnTakeAlbum = null;
	public UILabel ulWarningBtnCancel = null;
	
	public UILabel ulMsgTitle = null;
	public UILabel ulAddFriendsTitle = null;
	
	public UIButton ubLogout = null;
	public UILabel ulLogoutText = null;
	public UILabel m_lbTitle = null;
	
	public UIToggle m_TogInviteOn = null;
	public UIToggle m_TogInviteOff = null;
	
	public UIToggle m_TogMessageOn = null;
	public UIToggle m_TogMessage = null;
	public UIToggle m_TogMessageOff = null;
	
	public UILabel m_lbInviteOn = null;
	public UILabel m_lbInviteOff = null;
	
	public UILabel m_lbMessageOn = null;
	public UILabel m_lbMessage = null;
	public UILabel m_lbMessageOff = null;

	public UISprite m_sprBackCover = null;
	public UISprite usMyCash = null;
	public UISprite usMyCashPad = null;
	
	/// <summary>
	/// Upload result handed from the coroutines to Update: 0 idle, 1 failed, 2 succeeded. Update
	/// resets it to 0 after showing the result, so each upload produces one message box.
	/// </summary>
	private int activeMode = 0;
	private string currentMsg = string.Empty;
	
	/// <summary>
	/// Number of failed cash checks since the last success or give-up; UpdateCashCheck resets it in
	/// both cases.
	/// </summary>
	private int nGetOnCashCnt = 0;
	
	/// <summary>
	/// While true, Update animates the cash label; SetCashMoney clears it.
	/// </summary>
	private bool downloadOnCash = false;
	private float cashLoadingTick = 0f;
	private int cashLoadingFrame = 0;
	
	/// <summary>
	/// Carries the path from wwwFileUpload to InvokeProcess, because Invoke cannot pass arguments.
	/// </summary>
	string szPictureFullPath = string.Empty;
	/// <summary>
	/// Text shown in the failure message box when activeMode becomes 1.
	/// </summary>
	string uploadFailMsg = null;
	
	bool bWebPlayerVersion = false;
	
	private void Awake()
	{
		Instance = this;
		// Cached once here because Start and EnableLogoutButton both branch on it.
		if (gPTBuffer.isPlatformWeb() == true)
		{
			bWebPlayerVersion = true;
		}
		else
		{
			bWebPlayerVersion = false;
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		// Hides the photo-source popup first, which also pushes it behind the screen at depth
		// -100.
		EnableWarning( false );
		
		if(Config.getInt(CONFIGIDX.SOUND) == 0)
			MAIN_SOUND.Instance.mute(true);
		else
			MAIN_SOUND.Instance.mute(false);
		
		// Which level widgets are visible is decided here by GAMECODE, while UpdateMyInfo picks
		// the widget to fill with isGameCovua. The two tests must agree, or the filled widget may
		// be the hidden one.
		if (gPTBuffer.GAMECODE == 14 || gPTBuffer.GAMECODE == 6)
		{ // 대전맞고, 대전벌떡
			ulMyLevel.enabled = false;
			
			usLevelExpBar.enabled = false;
			usLevelExpBarGnd.enabled = false;
			
			usMyLevel.enabled = true;
		}
		else
		{
			ulMyLevel.enabled = true;
			
			usLevelExpBar.enabled = true;
			usLevelExpBarGnd.enabled = true;

			usMyLevel.enabled = false;
		}

		SetUIText();

		// Off mobile, the photo button is disabled and then re-enabled for web.
		// EnableTakePhotoButton still forces it off on FB web and on non-web desktop platforms.
		if (gPTBuffer.isPlatformMobile() == false)
		{
			EnableTakePhotoButton( false );
			ubEditEmail.isEnabled = false;
			
			if (gPTBuffer.isPlatformWeb() == true)
			{
				EnableTakePhotoButton( true );
			}
		}
		else
		{
			if (FBPhotoUploader.bFacebookId == true)
			{
				EnableTakePhotoButton( false );
			}
			else
			{
				EnableTakePhotoButton( true );
			}
		}
		
		// EnableUploadButton acts only on true, so this call starts no upload.
		EnableUploadButton( false );
		
		// Show reads MYINFO, so MYINFO must already be filled when it runs, after the widget setup
		// above.
		Show();
		
		if (bWebPlayerVersion == true)
		{
			// On web, the password button takes the logout button's x and y (z becomes 0) and
			// logout is hidden; EnableLogoutButton then ignores its calls.
			m_btnPass.transform.localPosition = new Vector3(ubLogout.transform.localPosition.x, ubLogout.transform.localPosition.y);
			ubLogout.gameObject.SetActive(false);
		}
		
		// Starts the cash request. UpdateCashCheck hides the loading circle shown next through
		// PANLoading.EnableWindow(false), on success or when it gives up.
		ProcessCashInfoReq();
		PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
		
		return;
	}
	
	void SetUIText()
	{
		m_lbTitle.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_BTN_MYINFO);
		
		uiMyMsg.defaultText = LTEXTUI.get(LTEXTUIIDX.MYINFO_ENTER_INFO);
		ulMyMsgInputHelp.text = LTEXTUI.get(LTEXTUIIDX.MYINFO_IN_MAX_40);
		ulWarningTitle.text = LTEXTUI.get(LTEXTUIIDX.AVATAR_WARNING_T_TITLE);
		ulWarningMsg.text = LTEXTUI.get(LTEXTUIIDX.AVATAR_WARNING_T_INFO);
		ulWarningBtnTakePic.text = LTEXTUI.get(LTEXTUIIDX.AVATAR_WARNING_B_TAKEPHOTO);
		ulWarningBtnTakeAlbum.text = LTEXTUI.get(LTEXTUIIDX.AVATAR_WARNING_B_TAKEALBUM);
		ulWarningBtnCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		
		ulStatus.text = LTEXTUI.get(LTEXTUIIDX.AVATAR_T_MINITITLE_PHOTOUPLOAD);
		ulBtnRegistration.text = LTEXTUI.get(LTEXTUIIDX.AVATAR_B_SELECT_PHOTO);
		ulBtnLinkage.text = LTEXTUI.get(LTEXTUIIDX.MYINFO_BTN_LINKAGE);
		
		ulBtnEditPW.text = LTEXTUI.get(LTEXTUIIDX.AVATAR_B_CHANGE_PW);
		ulBtnEditEmail.text = LTEXTUI.get(LTEXTUIIDX.AVATAR_B_CHANGE_EMAIL);
		
		// The info message and photo cover mark photo changes as blocked. They are shown for FB
		// web, the editor and accounts with bFacebookId, and hidden for other web and mobile
		// cases.
		if (gPTBuffer.isPlatformWeb() == true)
		{
			if (gPTBuffer.isPlatformFBWeb() == true)
			{
				ulWebInfoMeg.text = LTEXTUI.get(LTEXTUIIDX.SET_PHOTO_INFO_FBWEB);
				
				ulWebInfoMeg.enabled = true;
				m_sprPhotoCover.enabled = true;
			}
			else
			{
				ulWebInfoMeg.text = LTEXTUI.get(LTEXTUIIDX.SET_PHOTO_INFO_WEB);
				
				ulWebInfoMeg.enabled = false;
				m_sprPhotoCover.enabled = false;
			}
		}
		else if (Application.platform == RuntimePlatform.WindowsEditor
			|| Application.platform == RuntimePlatform.OSXEditor)
		{
			ulWebInfoMeg.text = LTEXTUI.get(LTEXTUIIDX.SET_PHOTO_INFO_PC);
			
			ulWebInfoMeg.enabled = true;
			m_sprPhotoCover.enabled = true;
			
			// In the editor the upload status label is hidden as well.
			ulStatus.enabled = false;
		}
		else if (FBPhotoUploader.bFacebookId == true)
		{ // FB계정은 사진바꾸기 불가
			ulWebInfoMeg.text = LTEXTUI.get(LTEXTUIIDX.SET_PHOTO_INFO_FBWEB);
			
			ulWebInfoMeg.enabled = true;
			m_sprPhotoCover.enabled = true;
		}
		else
		{
			ulWebInfoMeg.enabled = false;
			m_sprPhotoCover.enabled = false;
		}
		
		// Accounts with bFacebookId lose the password button on every platform.
		if (FBPhotoUploader.bFacebookId == true)
		{
			m_btnPass.gameObject.SetActive(false);
		}
		
		ulMsgTitle.text = LTEXTUI.get(LTEXTUIIDX.MYINFO_SW_MESSAGE);
		ulAddFriendsTitle.text = LTEXTUI.get(LTEXTUIIDX.MYINFO_SW_ADDFRIENDS);
		ulLogoutText.text = LTEXTUI.get(LTEXTUIIDX.MYINFO_BTN_LOGOUT);
		
		
		m_lbInviteOn.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_ON);
		m_lbInviteOff.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_OFF);
		
		m_lbMessageOn.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_ON);
		m_lbMessage.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_FRIEND);
		m_lbMessageOff.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_OFF);
	}
	
	void Update()
	{
		// Every 0.4 s the frame advances 0→1→2→3→0, so the label cycles from zero to three dots.
		// The first visible change is "Loading." after 0.4 s.
		if (downloadOnCash == true)
		{
			cashLoadingTick += Time.deltaTime;
			if (cashLoadingTick > 0.4f)
			{
				cashLoadingTick = 0f;
				
				if (cashLoadingFrame < 3)
				{
					cashLoadingFrame++;
				}
				else
				{
					cashLoadingFrame = 0;
				}
				
				switch( cashLoadingFrame )
				{
				case 0:
					ulMyCash.text = "Loading";
					break;
				case 1:
					ulMyCash.text = "Loading.";
					break;
				case 2:
					ulMyCash.text = "Loading..";
					break;
				case 3:
					ulMyCash.text = "Loading...";
					break;
				}
			}
		}
			
		// Both flags must be set before the response is handled. Clearing them first handles each
		// response once, and UpdateCashCheck may then raise a new request.
		if (webShop.Instance.oncashStart && webShop.Instance.oncashEnd)
		{
			webShop.Instance.oncashStart = false;
			webShop.Instance.oncashEnd = false;
			
			UpdateCashCheck();
		}
		
		// Escape is checked before the activeMode early return, so back works while no upload
		// result is pending.
		if (Input.GetKeyUp(KeyCode.Escape) == true)
		{
			OnBack();
		}
		
		if (activeMode == 0)
			return;
		
		// Consumes the upload result once. A value of 1 shows the failure text and re-enables the
		// photo button. A value of 2 shows the success message, marks the photo as waiting for
		// approval and requests fresh photo info.
		if (activeMode > 0)
		{
			if (activeMode == 1)
			{ // FAIL
				PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, false);
				PANMsgBox.Instance.MessageBox("Upload FAIL", uploadFailMsg, false);
				
				ulStatus.text = LTEXTUI.get(LTEXTUIIDX.AVATAR_T_MINITITLE_PHOTOUPLOAD);
				
				EnableTakePhotoButton( true );
			}
			else
			{ // OK
				PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, false);
				PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.AVATAR_MSG_UPLOADOK), false);
				
				ulStatus.text = LTEXTUI.get(LTEXTUIIDX.AVATAR_T_WAIT_APPROVED);
				
				MyInfoSocketProcess.Instance.PP_PhotoInfoReq();
			}
			
			activeMode = 0;
		}
		
		return;
	}
	
	void UpdateMyInfo()
	{
		// currentMsg keeps the server's status message so OnBack can restore it when the edited
		// text is rejected.
		currentMsg = MYINFO.stMYINFO.stPROFILE.szSTATUSMSG;
		uiMyMsg.value = currentMsg;
		ulMyID.text = MYINFO.stMYINFO.stPROFILE.szNICK;
		
		uiMyMsg.defaultText = LTEXTUI.get(LTEXTUIIDX.MYINFO_ENTER_INFO);
		// Sends OnSelect(false) to the input as if it lost focus, so it leaves editing showing the
		// loaded value; DontRequireReceiver keeps this silent if nothing handles it.
		uiMyMsg.gameObject.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
		
		if (gPTBuffer.isGameCovua() == true)
		{
			usMyLevel.spriteName = "LV" + gPTBuffer.Convert24LvTo11Lv(MYINFO.stMYINFO.stPROFILE.nGRADE).ToString();
		}
		else
		{
			ulMyLevel.text = "Lv. " + MYINFO.stMYINFO.stPROFILE.nCARDLV.ToString();
			
			// Progress is measured inside the current level: MAX is the next threshold minus the
			// level start, HAVE is current points minus the level start. Example: start 1000, next
			// 2000, current 1500 gives 500/1000, so 50 is passed to SetLevelExp.
			long MAX = gPTBuffer.__INT64(MYINFO.stMYLEVEL.nNEXTLVPOINT_H, MYINFO.stMYLEVEL.nNEXTLVPOINT_L) - gPTBuffer.__INT64(MYINFO.stMYLEVEL.nCURLVSTARTPOINT_H, MYINFO.stMYLEVEL.nCURLVSTARTPOINT_L);
			
			long HAVE = gPTBuffer.__INT64(MYINFO.stMYLEVEL.nCURLVPOINT_H, MYINFO.stMYLEVEL.nCURLVPOINT_L) - gPTBuffer.__INT64(MYINFO.stMYLEVEL.nCURLVSTARTPOINT_H, MYINFO.stMYLEVEL.nCURLVSTARTPOINT_L);
			
			
			float exp = (HAVE / (float)MAX) * 100f;
			
			SetLevelExp((int)exp);
		}

		long GOLD = gPTBuffer.__INT64(MYINFO.stMYINFO.stPROFILE.nHGOLD, MYINFO.stMYINFO.stPROFILE.nLGOLD);
		
		long SILVER = GOLD / (long)100;
		
		// Gold is displayed from the 64-bit value rebuilt from the nHGOLD/nLGOLD pair.
		gPTBuffer.SetGoldSilver(GOLD, ulMyGold, usGoldMark, ulMySilver, usSilverMark, GOLD_SORT.CENTER, false, false);
		
		return;
	}
	
	/// <summary>
	/// Maps a 0–100 percentage onto a bar up to 96 units wide, so 50 gives 48 and 100 gives 96.
	/// Values outside the range are logged and leave the bar unchanged.
	/// </summary>
	void SetLevelExp(int exp)
	{
		if(exp < 0 || exp > 100 )
		{
			Debug.Log("MyInfoInterface:SetLevelExp, #ERROR exp = " + exp.ToString() );
			
			return;
		}
		
		usLevelExpBar.width = (int)( exp * 0.96f );
		
		return;
	}
	
	/// <summary>
	/// True (approval, state 3) clears the pending-photo slot. False (rejection) reloads the
	/// current profile photo into utMyPhoto. Either way the photo button is re-enabled so another
	/// photo can be picked.
	/// </summary>
	void ConfirmChangeAvatar(bool onOff)
	{
		if (onOff == true)
		{
			ulStatus.text = LTEXTUI.get(LTEXTUIIDX.AVATAR_T_MINITITLE_PHOTOUPLOAD);
			ResetPhoto();
		}
		else
		{
			ulStatus.text = LTEXTUI.get(LTEXTUIIDX.AVATAR_T_REJECTED);
			
			AvtDownloader.Instance.reqAvatar(  false,
											(MYINFO.stMYINFO.stPROFILE.szPHOTO.Length > 0)? true: false
											,false
											, MYINFO.stMYINFO.stPROFILE.szPHOTO
											, null
											, utMyPhoto
											, 180, 180, false, false, MYINFO.stMYINFO.stPROFILE.nSEX, false);
		}
		
		EnableTakePhotoButton( true );
		
		return;
	}
	
	/// <summary>
	/// Requests an empty path into the profile slot; ResetPhoto below does the same for the
	/// pending-photo slot utTakePhoto.
	/// </summary>
	void ResetAvatar()
	{
		AvtDownloader.Instance.reqAvatar(  false, false, false, string.Empty, null, utMyPhoto, 180, 180, false, false, MYINFO.stMYINFO.stPROFILE.nSEX, false);
		
		return;
	}
	
	void ResetPhoto()
	{
		AvtDownloader.Instance.reqAvatar(  false, false, false, string.Empty, null, utTakePhoto, 180, 180, false, false, MYINFO.stMYINFO.stPROFILE.nSEX, false);
		
		return;
	}

	void ProcessCashInfoReq()
	{
		// The shop request uses the login ID and the stored szLoginPW as session ID; the result
		// arrives later through the webShop flags polled in Update.
		webShop.Instance.userID = gPTBuffer.szLoginID;
		webShop.Instance.sessionID = gPTBuffer.szLoginPW;
		webShop.Instance.Get_OnCash();

		downloadOnCash = true;
		
		return;
	}
	
	/// <summary>
	/// A getOnCashOK value of 1 is success. Each failure increments the count and re-requests until
	/// the count passes 3, which makes the first request plus three retries, four in all. After
	/// that bGetOncashFailed is set and the loading window closes.
	/// </summary>
	void UpdateCashCheck()
	{
		if (webShop.Instance.getOnCashOK == 1)
		{
			nGetOnCashCnt = 0;
			
			PANLoading.Instance.EnableWindow(false);
			
			SetCashMoney(webShop.Instance.OnCash);
						
			return;
		}
		
		// 재시도.
		
		nGetOnCashCnt++;
		
		if (nGetOnCashCnt > 3)
		{
			gPTBuffer.bGetOncashFailed = true;
			nGetOnCashCnt = 0;
			
			PANLoading.Instance.EnableWindow(false);
			
			return;
		}
		
		webShop.Instance.Get_OnCash();
		
		return;
	}
	
	void SetCashMoney(long cash)
	{
		downloadOnCash = false;
		
		// Stores the balance in gPTBuffer.myCashMoney and stops the loading animation by clearing
		// downloadOnCash first.
		gPTBuffer.myCashMoney = cash;
		ulMyCash.text = gPTBuffer.GetMoneyString(cash, true, true);
		
		//cash 보이는처리.
		if (gPTBuffer.countryCode.Equals(gPTBuffer.NATIONAL_CODE) == false 
			&& (gPTBuffer.isPlatformAndroid() == true
			&& MYINFO.stMYINFO.stPROFILE.nCARDLV < 10))
		{
			// Reached only when the country code differs from NATIONAL_CODE, on Android, with card
			// level below 10. For example, level 9 hides the cash widgets and level 10 keeps them.
			// Nothing in this screen shows them again.
			ulMyCash.gameObject.SetActive(false);
			usMyCash.gameObject.SetActive(false);
			usMyCashPad.gameObject.SetActive(false);
		}
		
		return;
	}
	
	void UploadSelectPhoto()
	{
		// The status is set to waiting for approval before the path is checked, so an empty
		// pictureLocalPath leaves that text with no upload started.
		ulStatus.text = LTEXTUI.get(LTEXTUIIDX.AVATAR_T_WAIT_APPROVED);
		
        if(JavaCallTest.Instance.pictureLocalPath.Length == 0)
			return;
		
		wwwFileUpload(JavaCallTest.Instance.pictureLocalPath);
	}

	/// <summary>
	/// Besides toggling the popup, moves it in front (depth 100, z -10) or behind (depth -100, z
	/// 10) while keeping its x and y.
	/// </summary>
	void EnableWarning(bool onOff)
	{
		upWarning.gameObject.SetActive(onOff);
		
		float x = upWarning.transform.localPosition.x;
		float y = upWarning.transform.localPosition.y;
		
		if (onOff == true)
		{
			upWarning.GetComponent<UIPanel>().depth = 100;
			upWarning.transform.localPosition = new Vector3(x, y, -10f);
		}
		else
		{
			upWarning.GetComponent<UIPanel>().depth = -100;
			upWarning.transform.localPosition = new Vector3(x, y, 10f);
		}
	}
	
	/// <summary>
	/// onOff is honoured only on mobile without bFacebookId and on non-FB web. FB web and all other
	/// cases force the button off with the grey label. The sprite set switches between the photo
	/// sprites and BTN_MENU_OFF together with isEnabled.
	/// </summary>
	private void EnableTakePhotoButton( bool onOff )
	{
		if ((gPTBuffer.isPlatformMobile() == true) && (FBPhotoUploader.bFacebookId == false))
		{
			ubRegistration.isEnabled = onOff;
			if (onOff == true)
			{
				ubRegistration.normalSprite = "BTN_PHOTO";
				ubRegistration.hoverSprite = "BTN_PHOTO_OVER";
				ubRegistration.pressedSprite = "BTN_PHOTO_DOWN";
			}
			else
			{
				ubRegistration.normalSprite = "BTN_MENU_OFF";
				ubRegistration.hoverSprite = "BTN_MENU_OFF";
				ubRegistration.pressedSprite = "BTN_MENU_OFF";

			}
			
			ulBtnRegistration.color = new Color( 1f, 1f, 1f );
		}
		else
		{			
			if (gPTBuffer.isPlatformWeb() == true)
			{
				if (gPTBuffer.isPlatformFBWeb() == true)
				{
					ubRegistration.isEnabled = false;
					ubRegistration.normalSprite = "BTN_MENU_OFF";
					ubRegistration.hoverSprite = "BTN_MENU_OFF";
					ubRegistration.pressedSprite = "BTN_MENU_OFF";
					
					ulBtnRegistration.color = new Color( (152f / 255f), (152f / 255f), (152 / 255f) );
				}
				else
				{
					ubRegistration.isEnabled = onOff;
					if (onOff == true)
					{
						ubRegistration.normalSprite = "BTN_PHOTO";
						ubRegistration.hoverSprite = "BTN_PHOTO_OVER";
						ubRegistration.pressedSprite = "BTN_PHOTO_DOWN";
					}
					else
					{
						ubRegistration.normalSprite = "BTN_MENU_OFF";
						ubRegistration.hoverSprite = "BTN_MENU_OFF";
						ubRegistration.pressedSprite = "BTN_MENU_OFF";

					}

					ulBtnRegistration.color = new Color( 1f, 1f, 1f );
				}
			}
			else
			{
				ubRegistration.isEnabled = false;
				ubRegistration.normalSprite = "BTN_MENU_OFF";
				ubRegistration.hoverSprite = "BTN_MENU_OFF";
				ubRegistration.pressedSprite = "BTN_MENU_OFF";

				ulBtnRegistration.color = new Color( (152f / 255f), (152f / 255f), (152 / 255f) );
			}
		}
		
		return;
	}

	// 메시지 on off
	private void UpdateMessageOption()
	{
		// nRECMSG 0 is off, 1 is on, 2 is the friend option. Exactly one toggle is set and its
		// label gets the highlight colour; any other value leaves the widgets as they were.
		if (MYINFO.stMYOPTION.nRECMSG == 0)
		{
			m_TogMessageOn.value = false;
			m_TogMessage.value = false;
			m_TogMessageOff.value = true;
			
			m_lbMessageOn.color = new Color( 1f, 1f, 1f);
			m_lbMessage.color = new Color( 1f, 1f, 1f);
			m_lbMessageOff.color = new Color( 148f/255f, 1f, 119f/255f);
		}
		else
		{
			if (MYINFO.stMYOPTION.nRECMSG == 1)
			{
				m_TogMessageOn.value = true;
				m_TogMessage.value = false;
				m_TogMessageOff.value = false;
				
				m_lbMessageOn.color = new Color( 148f/255f, 1f, 119f/255f);
				m_lbMessage.color = new Color( 1f, 1f, 1f);
				m_lbMessageOff.color = new Color( 1f, 1f, 1f);
			}
			else if (MYINFO.stMYOPTION.nRECMSG == 2)
			{
				m_TogMessageOn.value = false;
				m_TogMessage.value = true;
				m_TogMessageOff.value = false;
				
				m_lbMessageOn.color = new Color( 1f, 1f, 1f);
				m_lbMessage.color = new Color( 148f/255f, 1f, 119f/255f);
				m_lbMessageOff.color = new Color( 1f, 1f, 1f);
			}
		}
		
	}
		
	// 초대 on off
	private void UpdateInviteOption()
	{
		// Any non-zero nRECINVITEFRIEND is shown as on.
		if (MYINFO.stMYOPTION.nRECINVITEFRIEND == 0)
		{
			m_TogInviteOn.value = false;
			m_TogInviteOff.value = true;
			
			m_lbInviteOn.color = new Color( 1f, 1f, 1f);
			m_lbInviteOff.color = new Color( 148f/255f, 1f, 119f/255f);
		}
		else
		{
			m_TogInviteOn.value = true;
			m_TogInviteOff.value = false;
			
			m_lbInviteOn.color = new Color( 148f/255f, 1f, 119f/255f);
			m_lbInviteOff.color = new Color( 1f, 1f, 1f);
		}
	}

	public void EnableUploadButton( bool onOff )
	{
        // Only true does anything, by starting UploadSelectPhoto; false returns at once.
        if(onOff == true)
        {
            UploadSelectPhoto();
        }
		return;
	}
	
	// Network //////////////////////////////////////////////////////////////
	
	public void Show()
	{
		// Repaints photo, profile and both options from MYINFO, so it can be called again after
		// MYINFO changes.
		UpdatePhoto();
				
		UpdateMyInfo();
		UpdateMessageOption();
		UpdateInviteOption();

		return;
	}
	
	public void UpdatePhoto()
	{
		// With nUSE 1 and an empty szPHOTO, utMyPhoto is left unchanged; any other nUSE loads the
		// empty-path avatar.
		if (MYINFO.stMYPHOTO.nUSE == 1)
		{
			// 바꾸기 아바타
			if (MYINFO.stMYPHOTO.szPHOTO.Length > 0)
			{
				AvtDownloader.Instance.reqAvatar(  false,
												(MYINFO.stMYPHOTO.szPHOTO.Length > 0)? true: false
												,true
												, MYINFO.stMYPHOTO.szPHOTO
												, null
												, utMyPhoto
												, 180, 180, false, false, MYINFO.stMYINFO.stPROFILE.nSEX, false);
			}
		}
		else
		{
			ResetAvatar();
		}
		
		// nWAITSTATE drives the pending-photo slot: 2 shows the submitted photo as waiting, 3 is
		// treated as approved, 4 as rejected, and any other value resets the slot.
		if (MYINFO.stMYPHOTO.nWAITSTATE == 2)
		{
			ulStatus.text = LTEXTUI.get(LTEXTUIIDX.AVATAR_T_WAIT_APPROVED);
			
			if (MYINFO.stMYPHOTO.szPHOTO.Length > 0)
			{
				Debug.Log( "MYINFO.stMYPHOTO.nWAITSTATE == 2");
				
				AvtDownloader.Instance.reqAvatar(  false,
												(MYINFO.stMYPHOTO.szPHOTO.Length > 0)? true: false
												,true
												, MYINFO.stMYPHOTO.szPHOTO
												, null
												, utTakePhoto
												, 180, 180, true, false, MYINFO.stMYINFO.stPROFILE.nSEX, false);
			}
		}
		else if (MYINFO.stMYPHOTO.nWAITSTATE == 3)
		{
			ConfirmChangeAvatar(true);
		}
		else if (MYINFO.stMYPHOTO.nWAITSTATE == 4)
		{ // 승인거절
			
			ulStatus.text = LTEXTUI.get(LTEXTUIIDX.AVATAR_T_REJECTED);
			
			// ConfirmChangeAvatar(false) reloads the profile photo; the request after it fills the
			// pending slot with the rejected photo.
			ConfirmChangeAvatar(false);
			
			Debug.Log( "MYINFO.stMYPHOTO.nWAITSTATE == 4");
			
			AvtDownloader.Instance.reqAvatar(  false,
											(MYINFO.stMYPHOTO.szPHOTO.Length > 0)? true: false
											,true
											, MYINFO.stMYPHOTO.szPHOTO
											, null
											, utTakePhoto
			                                , 180, 180, true, false, MYINFO.stMYINFO.stPROFILE.nSEX, false);
		}
		else
		{
			ResetPhoto();
		}
		
		return;
	}
	
	public void EnableLogoutButton( bool bEnable )
	{
		// Ignored on web, where Start has already hidden the logout button.
		if (bWebPlayerVersion == true)
		{
			return;
		}
		
		ubLogout.enabled = bEnable;
	}
		
	// Event ////////////////////////////////////////////////////////////////
	
	void OnCallCamera()
	{
		// The popup is closed before handing over to the native camera or album call.
		EnableWarning( false );
		
		JavaCallTest.Instance.JavaTakePhotoAction(gPTBuffer.szLoginID);

		return;
	}
	
	void OnCallAlbum()
	{
		EnableWarning( false );
		
		JavaCallTest.Instance.JavaSelectPicture(gPTBuffer.szLoginID);

		return;
	}
	
	void OnWarningClose()
	{
		EnableWarning( false );

		return;
	}
	
	public void OnBack()
	{
		// Does nothing while MyInfoSocketProcess reports a ready connection.
		if (MyInfoSocketProcess.Instance.isReadyConnection() == true)
		{
			return;
		}
		
		if (MYINFO != null)
		{
			if ( MYINFO.stMYPHOTO.szPHOTO.Length > 0 )
			{
				AnyTexCache.TexListDelete(gPTBuffer.INFO_CONNECT.stMYINFO.szPHOTO);				
			}
		}
		// Slang in the status text restores the last accepted message and shows an error without
		// sending anything; otherwise the text becomes currentMsg and is sent with both options.
		if(CSlangFilter.Instance.hasSlang(uiMyMsg.value))
		{
			uiMyMsg.value = currentMsg;
			PANMsgBox.Instance.SetMsgBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.STATUS_MESSAGE_ERR));
			return;
		}
		
		
		currentMsg = uiMyMsg.value;
		// The options sent come from MYINFO, where the option toggles store the user's choices.
		MyInfoSocketProcess.Instance.PP_OptionChange(MYINFO.stMYOPTION.nRECMSG, MYINFO.stMYOPTION.nRECINVITEFRIEND, currentMsg);
		
		return;
	}

	void OnLinkage()
	{
		PANEL_Linkage.Instance.AutoOpenWindow(null, string.Empty);
	}
	
	void OnEditEmail()
	{
		// The login ID is appended as the userid query value to the change-email URL, which is
		// opened through JavaCallTest.JavaOpenWeb.
		string url = string.Format(webServerSet.Instance.Get_Url(WEBURL.REQ_CHANGE_EMAIL) + "?userid={0}"
                                                , gPTBuffer.szLoginID);

		JavaCallTest.Instance.JavaOpenWeb(url);

		return;
	}

	void OnEditPassword()
	{
		PANChangePW.Instance.EnableWindow(true);
		
		return;
	}

	void OnRegistration()
	{
		if (gPTBuffer.isPlatformWeb() == true)
		{
			// On web, the page's JavaScript function uploadmyphoto is called with szLoginPW; on
			// other platforms the camera/album popup opens instead.
			Application.ExternalCall(@"uploadmyphoto", gPTBuffer.szLoginPW);
            return;
		}

		EnableWarning( true );
		return;
	}
	
	// !! 실험용
	void OnUpload()
	{
		UploadSelectPhoto();
		return;
	}
	
	void OnMessageSwitch()
	{
		// Cycles 0 → 1 → 2 → 0, then repaints the toggles.
		if(MYINFO.stMYOPTION.nRECMSG < 2)
			MYINFO.stMYOPTION.nRECMSG++;
		else
			MYINFO.stMYOPTION.nRECMSG = 0;
		
		UpdateMessageOption();

		return;
	}
	
	public void OnMessageOn()
	{
		m_TogMessageOn.value = true;
		m_TogMessage.value = false;
		m_TogMessageOff.value = false;
		
		m_lbMessageOn.color = new Color( 148f/255f, 1f, 119f/255f);
		m_lbMessage.color = new Color( 1f, 1f, 1f);
		m_lbMessageOff.color = new Color( 1f, 1f, 1f);
		
		// Matches UpdateMessageOption's state for value 1; the stored choice is sent later by
		// OnBack.
		MYINFO.stMYOPTION.nRECMSG = 1;
	}
	
	public void OnMessage()
	{
		m_TogMessageOn.value = false;
		m_TogMessage.value = true;
		m_TogMessageOff.value = false;
		
		m_lbMessageOn.color = new Color( 1f, 1f, 1f);
		m_lbMessage.color = new Color( 148f/255f, 1f, 119f/255f);
		m_lbMessageOff.color = new Color( 1f, 1f, 1f);
		
		MYINFO.stMYOPTION.nRECMSG = 2;
	}
	public void OnMessageOff()
	{
		m_TogMessageOn.value = false;
		m_TogMessage.value = false;
		m_TogMessageOff.value = true;
		
		m_lbMessageOn.color = new Color( 1f, 1f, 1f);
		m_lbMessage.color = new Color( 1f, 1f, 1f);
		m_lbMessageOff.color = new Color( 148f/255f, 1f, 119f/255f);
		
		MYINFO.stMYOPTION.nRECMSG = 0;
	}
	
	void OnInviteSwitch()
	{
		// Flips between 0 and 1; any non-zero value becomes 0.
		if (MYINFO.stMYOPTION.nRECINVITEFRIEND == 0)
		{
			MYINFO.stMYOPTION.nRECINVITEFRIEND = 1;
		}
		else
		{
			MYINFO.stMYOPTION.nRECINVITEFRIEND = 0;
		}

		UpdateInviteOption();

		return;
	}
	
	public void OnInviteOn()
	{
		m_TogInviteOn.value = true;
		m_TogInviteOff.value = false;
		
		m_lbInviteOn.color = new Color( 148f/255f, 1f, 119f/255f);
		m_lbInviteOff.color = new Color( 1f, 1f, 1f);

		MYINFO.stMYOPTION.nRECINVITEFRIEND = 1;
	}
	
	public void OnInviteOff()
	{
		m_TogInviteOn.value = false;
		m_TogInviteOff.value = true;
		
		m_lbInviteOn.color = new Color( 1f, 1f, 1f);
		m_lbInviteOff.color = new Color( 148f/255f, 1f, 119f/255f);

		MYINFO.stMYOPTION.nRECINVITEFRIEND = 0;
	}
	
	void OnCachePhoto()
	{
		return;
	}
	
	void OnMessageEdit()
	{
		return;
	}
	
	void OnMyMsgSubmit()
	{
		return;
	}
	
	void OnLogout()
	{
		// On mobile the cookie login is reset before the scene switches to login.
		OnFACEBOOKLOGOUT();
		
		gPTBuffer.SceneLogin();
		return;
	}
	
	void OnFACEBOOKLOGOUT()
	{
		if(gPTBuffer.isPlatformMobile() == false)
			return;

        // FACEBOOK(쿠키로그인) 계정일 경우 로그아웃 처리
		JavaCallTest.Instance.JavaCookieReset();

		return;
	}
	
	public void wwwFileUpload(string fullPath)
	{
		szPictureFullPath = fullPath;
		
		if(fullPath.Length == 0 )
		{
			PANMsgBox.Instance.MessageBox("FileUpload No Path error", "......", false);
			return;
		}
		
		// The photo button stays disabled during the upload. Update re-enables it on failure, and
		// ConfirmChangeAvatar re-enables it after an approval or rejection. The file read is
		// delayed 1 s through Invoke.
		EnableTakePhotoButton(false);
		
		Invoke("InvokeProcess", 1f);
	}
	
	void InvokeProcess()
	{		
		// Reads the whole file into a MemoryStream sized to the file length and uploads its buffer
		// as the login ID plus ".png". An empty file shows an error with the path instead.
		FileStream fs = File.OpenRead(szPictureFullPath);
		
		int len = (int)fs.Length;	
	
		byte[] buff;
		
		if(len > 0)
		{
			MemoryStream ms = new MemoryStream();
			ms.SetLength(fs.Length);
			
			fs.Read(ms.GetBuffer(), 0, (int)fs.Length);
			
			buff = ms.GetBuffer();
			
			StartCoroutine(FileUploadProcess(gPTBuffer.szLoginID + ".png", buff));
		}
		else
		{
			PANMsgBox.Instance.MessageBox("OpenRead ERROR", szPictureFullPath, false);			
		}
		
		
		fs.Close();
	}
	
	/// <summary>
	/// Posts the bytes as the multipart field fileupload, typed image/png, to the REQ_UPLOAD_PHOTO
	/// URL. Only activeMode and uploadFailMsg are set here, so Update shows the result on a later
	/// frame.
	/// </summary>
	public IEnumerator FileUploadProcess(string fname, byte[] buf)
	{
        PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
		
		string url = webServerSet.Instance.Get_Url(WEBURL.REQ_UPLOAD_PHOTO);
		
		WWWForm form = new WWWForm();

		form.AddBinaryData("fileupload", buf, fname, @"image/png");
		
		WWW w = new WWW(url, form);

		yield return w;
		
		if(w.error != null)
		{
			Debug.Log(" Upload ERROR ");
			uploadFailMsg = w.error + ", NAME=" + fname;
			
			activeMode = 1;
		}
		else
		{
			Debug.Log(" Upload OK ");
			
			activeMode = 2;
		}
	}

	/// <summary>
	/// Posts only the path string as the field file, not the file contents. On success
	/// uploadFailMsg receives the response body.
	/// </summary>
	public IEnumerator FileUploadDirectProcess(string fullPath)
	{		
		string url = "http://test.photo-upload.example/sitecmd/file/phoneupload.html";
		
		WWWForm form = new WWWForm();
		
		form.AddField("file", fullPath);
		form.AddField("submit", "upload");
		
		WWW w = new WWW(url, form);
		
		yield return w;
		
		if(w.error != null)
		{
			Debug.Log(" Upload ERROR ");
			uploadFailMsg = w.error;
			
			activeMode = 1;
		}
		else
		{
			Debug.Log(" Upload OK ");
			uploadFailMsg = w.text;
			
			activeMode = 2;
		}
	}
	
	public IEnumerator FileUploadIIProcess(string fullPath, string fname)
	{		
		string url = string.Format( @"http://test.photo-upload.example/sitecmd/file/phoneupload.html" );

		// The file is loaded through WWW first, so fullPath must be a location WWW can open. Its
		// bytes are then posted as UploadFile.
		WWW localFile = new WWW(fullPath);

		yield return localFile;
		
		WWWForm form = new WWWForm();

		form.AddBinaryData("UploadFile", localFile.bytes, fname, @"image/png");
		
		WWW w = new WWW(url, form);

		yield return w;
		
		if(w.error != null)
		{
			Debug.Log(" Upload ERROR ");
			uploadFailMsg = w.error;
			
			activeMode = 1;
		}
		else
		{
			Debug.Log(" Upload OK : " + w.text);
			uploadFailMsg = w.text;
			
			activeMode = 2;
		}
	}
	
	/// <summary>
	/// Cover states for the back button: hover shows it fully opaque, press at half alpha, and
	/// leave hides it.
	/// </summary>
	public void SetBackOver()
	{
		m_sprBackCover.enabled = true;
		m_sprBackCover.alpha = 1f;
		
		return;
	}
	
	public void SetBackLeave()
	{
		m_sprBackCover.enabled = false;
		m_sprBackCover.alpha = 1f;
		
		return;
	}

	public void SetBackPress()
	{
		m_sprBackCover.enabled = true;
		m_sprBackCover.alpha = 0.5f;
		
		return;
	}
}
