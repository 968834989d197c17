/*
 * Drives an options screen. On start it reads saved settings from Config and the connected user's
 * options, shows them in paired on/off toggles, sprites and label colors, and sends a version-info
 * request. Each button handler writes its setting back to Config, or hands it to a device, sound
 * or download service, and repaints the matching pair. Message and friend-request choices are kept
 * only in two int fields, and OnBack sends them to the server when the screen is left. While
 * aniVersion is set, Update blinks a new-version mark, and the same flag decides whether OnVersion
 * does anything.
 */
using UnityEngine;
using System;

public class OptionInterface : MonoBehaviour
{
	/// <summary>
	/// Set in Awake. It holds whichever instance woke last, so other code can reach the screen
	/// without a reference.
	/// </summary>
	public static OptionInterface Instance;
	
	public UISprite usLogo;
	public UILabel m_lbTitle;
	public UILabel ulVersion;
	public UILabel ulTLanguage;
	public UILabel ulSound;
	public UILabel ulVibration;
	public UILabel ulInvite;
	public UILabel ulPush;
	public UILabel ulSupport;
	
	public UILabel ulHighRes;
	public UILabel ul3GPhotoDown;
	
	public UILabel ulTel;
	public UILabel ulMessage;
	public UILabel ulFriendRequest;
	public UILabel ulPassword;
	public UILabel ulLogOut;

	public UISprite usVersionNew;
	public UILabel ulVersionVar;
	
	public UISlider uslSound;	
	
	public UISprite ussVibrationON;
	public UILabel ulVibrationON;
	public UISprite ussVibrationOFF;
	public UILabel ulVibrationOFF;
	
	public UISprite ussInviteON;
	public UILabel ulInviteON;
	public UISprite ussInviteOFF;
	public UILabel ulInviteOFF;
	
	public UISprite ussPushON;
	public UILabel ulPushON;
	public UISprite ussPushOFF;
	public UILabel ulPushOFF;
	
	public UILabel ulSupportWeb;
	public UILabel ulSupportTel;
	public UIButton ubSupportWeb;
	public UIButton ubSupportTel;
	
	public UISprite ussHighResON;
	public UILabel ulHighResON;
	public UISprite ussHighResOFF;
	public UILabel ulHighResOFF;
	
	public UISprite uss3GDownON;
	public UILabel ul3GDownON;
	public UISprite uss3GDownOFF;
	public UILabel ul3GDownOFF;
	
	public UISprite ussMessageON;
	public UILabel ulMessageON;
	public UISprite ussMessageOFF;
	public UILabel ulMessageOFF;
	
	public UISprite ussFriendRequsetON;
	public UILabel ulFriendRequsetON;
	public UISprite ussFriendRequsetOFF;
	public UILabel ulFriendRequsetOFF;
	
	public UILabel ulLanguage;
	
	public UILabel lbChangeFW;
	
	public UIImageButton btnInviteON;
	public UIImageButton btnInviteOFF;
	public UIImageButton btnMessageON;
	public UIImageButton btnMessageOFF;
	public UIImageButton btnFirendReqON;
	public UIImageButton btnFirendReqOFF;
	
	public UIImageButton btnChangePwd;
	
	public UIImageButton btnKeyboardChangeTelex;
	public UIImageButton btnKeyboardChangeEnglish;
	
	public UISprite sprKeyboardChagneTelex;
	public UISprite sprKeyboardChagneEnglish;
	
	public UILabel lbLanguageChagne;
	
	public GameObject objPC;
	public GameObject objWeb;

	/// <summary>
	/// Animation state for the version mark. aniVersion turns the blink on, the tick adds up frame
	/// time, and the blend runs from 2 down to 0 before wrapping, as traced in Update.
	/// </summary>
	bool aniVersion = false;
	float aniVersionTick = 0.0f;
	float aniVersionBlend = 1.0f;
	
	public UISprite m_sprBg;
	public GameObject m_objPush;
	public GameObject m_objHigh;
	public GameObject m_obj3G;
	public GameObject m_objSupport;
	
	public UIToggle		m_TogIndo;
	public UIToggle		m_TogEng;
	public UIToggle		m_TogInviteOn;
	public UIToggle		m_TogInviteOff;
	public UIToggle		m_TogPushOn;
	public UIToggle		m_TogPushOff;
	public UIToggle		m_TogHighOn;
	public UIToggle		m_TogHighOff;
	public UIToggle		m_Tog3GOn;
	public UIToggle		m_Tog3GOff;
	
	public UILabel 		m_lbIndo;
	public UILabel 		m_lbENG;
	
	public UILabel		m_lbInviteOn;
	public UILabel		m_lbInviteOff;
	public UILabel		m_lbPushOn;
	public UILabel		m_lbPushOff;
	public UILabel		m_lbHighOn;
	public UILabel		m_lbHighOff;
	public UILabel		m_lb3GOn;
	public UILabel		m_lb3GOff;
	
	public UISprite 	m_sprBackCover;
	
	public UILabel 		m_lbPolicy;
	
	public UILabel		m_lbShortcut;
	
	
	/// <summary>
	/// Stays false until Start has finished. This lets OnSliderChange ignore a slider change raised
	/// while Show sets the initial value.
	/// </summary>
	private bool		bStarted = false;
	/// <summary>
	/// Holds 1 or 0 to mirror the message and friend-request switches. Only SetSwitchMessage and
	/// SetSwitchFriendReq set these fields, and OnBack sends them to the server.
	/// </summary>
	private int			bMessage = 0;
	private int			bFriendReq = 0;
	
	void Awake()
	{
		// Assigned in Awake, so Instance is ready before this object's Start runs.
		Instance = this;
	}
	void Start ()
	{
	
		// Places the web panel at the origin and hides the PC panel, so only the web variant is
		// visible.
		objWeb.transform.localPosition = new Vector3(0.0f, 0.0f);
		objPC.SetActive(false);
		usLogo.spriteName = gPTBuffer.GetLogoSprName();
		usLogo.MakePixelPerfect();
	
		// A stored SOUND value of 0 mutes the main sound; any other value unmutes it.
		MAIN_SOUND.Instance.mute((Config.getInt((int)CONFIGIDX.SOUND))==0? true : false);
		
		// Off mobile, disables the button that holds the new-version mark and the phone support
		// button. On mobile, the phone button is set back to enabled.
		if(! gPTBuffer.isPlatformMobile())
		{
			usVersionNew.transform.parent.gameObject.GetComponent<UIButton>().isEnabled = false;
			ubSupportTel.isEnabled = false;
		}
		else
		{
			ubSupportTel.isEnabled = true;
		}
	
		// SetUIText runs before Show, so the labels hold localized text before the switches are
		// colored and the version request goes out.
		SetUIText();
		
		Show();

		
		
		bStarted = true;
	}
	
	/// <summary>
	/// Fills the labels from the LTEXTUI table for the current language, plus the version string,
	/// the support address and the support number from the web server settings. It runs again after
	/// every language change, so everything it sets is refreshed then.
	/// </summary>
	void SetUIText()
	{
		m_lbTitle.text		= LTEXTUI.get ((int)LTEXTUIIDX.MAINHOME_BTN_OPTION);
		ulVersion.text		= LTEXTUI.get ((int)LTEXTUIIDX.OPTION_T_BAR_VERSION);
		ulVersionVar .text	= gPTBuffer.thisVer;
		ulTLanguage.text	= LTEXTUI.get ((int)LTEXTUIIDX.OPTION_T_BAR_LANGUAGE);
		ulSound.text		= LTEXTUI.get ((int)LTEXTUIIDX.OPTION_T_VOLUME);
		ulVibration.text	= LTEXTUI.get ((int)LTEXTUIIDX.OPTION_T_VIBE);
		ulInvite.text		= LTEXTUI.get ((int)LTEXTUIIDX.OPTION_T_BAR_INVITE);
		ulPush.text			= LTEXTUI.get ((int)LTEXTUIIDX.OPTION_T_BAR_PUSH);
		ulSupport.text		= LTEXTUI.get ((int)LTEXTUIIDX.OPTION_T_BAR_SUPPORT);
		ulHighRes.text		= LTEXTUI.get ((int)LTEXTUIIDX.OPTION_T_BAR_HIGHRES);
		ul3GPhotoDown.text	= LTEXTUI.get ((int)LTEXTUIIDX.OPTION_T_BAR_3GPHOTODOWN);
		ulTel.text			= LTEXTUI.get ((int)LTEXTUIIDX.OPTION_T_BAR_TEL);
		ulMessage.text		= LTEXTUI.get ((int)LTEXTUIIDX.MYINFO_SW_MESSAGE);
		ulFriendRequest.text= LTEXTUI.get ((int)LTEXTUIIDX.MYINFO_SW_ADDFRIENDS);
		ulLogOut.text	 	= LTEXTUI.get ((int)LTEXTUIIDX.MYINFO_BTN_LOGOUT);
		lbChangeFW.text		= LTEXTUI.get ((int)LTEXTUIIDX.AVATAR_B_CHANGE_PW) ;
		
		ulPassword.text 	= LTEXTUI.get ((int)LTEXTUIIDX.COMMON_B_OK);
		
		ulSupportWeb.text 	= "http://support.games.example";
		ulSupportTel.text 	= webServerSet.Instance.Get_Url(WEBURL.REQ_SUPPORT_PHONENUMBER);
		ulVibrationON.text 	= LTEXTUI.get ((int)LTEXTUIIDX.COMMON_T_ON);
		ulVibrationOFF.text = LTEXTUI.get ((int)LTEXTUIIDX.COMMON_T_OFF);
		ulInviteON.text 	= LTEXTUI.get ((int)LTEXTUIIDX.COMMON_T_ON);
		ulInviteOFF.text 	= LTEXTUI.get ((int)LTEXTUIIDX.COMMON_T_OFF);
		ulPushON.text 		= LTEXTUI.get ((int)LTEXTUIIDX.COMMON_T_ON);
		ulPushOFF.text 		= LTEXTUI.get ((int)LTEXTUIIDX.COMMON_T_OFF);
		
		ulHighResON.text	= LTEXTUI.get ((int)LTEXTUIIDX.COMMON_T_ON);
		ulHighResOFF.text 	= LTEXTUI.get ((int)LTEXTUIIDX.COMMON_T_OFF);
		
		ul3GDownON.text	 	= LTEXTUI.get ((int)LTEXTUIIDX.COMMON_T_ON);
		ul3GDownOFF.text 	= LTEXTUI.get ((int)LTEXTUIIDX.COMMON_T_OFF);
		
		ulMessageON.text 	= LTEXTUI.get ((int)LTEXTUIIDX.COMMON_T_ON);
		ulMessageOFF.text 	= LTEXTUI.get ((int)LTEXTUIIDX.COMMON_T_OFF);
		
		ulFriendRequsetON.text 	= LTEXTUI.get ((int)LTEXTUIIDX.COMMON_T_ON);
		ulFriendRequsetOFF.text = LTEXTUI.get ((int)LTEXTUIIDX.COMMON_T_OFF);
		
		// Shows the name of the language the language button would switch to. The value VIETNAM is
		// displayed as VIETNAMESE.
		ulLanguage.text = gPTBuffer.GetNextLanguage();
		if( ulLanguage.text.Equals("VIETNAM")) ulLanguage.text = "VIETNAMESE";
		
		lbLanguageChagne.text = LTEXTUI.get ((int)LTEXTUIIDX.OPTION_KEYBOARDCHANGE);
		
		
		m_lbInviteOn.text = LTEXTUI.get ((int)LTEXTUIIDX.COMMON_T_ON);
		m_lbInviteOff.text = LTEXTUI.get ((int)LTEXTUIIDX.COMMON_T_OFF);
		m_lbPushOn.text = LTEXTUI.get ((int)LTEXTUIIDX.COMMON_T_ON);
		m_lbPushOff.text = LTEXTUI.get ((int)LTEXTUIIDX.COMMON_T_OFF);
		m_lbHighOn.text = LTEXTUI.get ((int)LTEXTUIIDX.COMMON_T_ON);
		m_lbHighOff.text = LTEXTUI.get ((int)LTEXTUIIDX.COMMON_T_OFF);
		m_lb3GOn.text = LTEXTUI.get ((int)LTEXTUIIDX.COMMON_T_ON);
		m_lb3GOff.text = LTEXTUI.get ((int)LTEXTUIIDX.COMMON_T_OFF);
		m_lbPolicy.text = LTEXTUI.get ((int)LTEXTUIIDX.OPTION_POLICY);
		m_lbShortcut.text = LTEXTUI.get ((int)LTEXTUIIDX.OPTION_SHORTCUT);
		
	}

	
	// Update is called once per frame
	void Update ()
	{
		// Escape, which is also the Android back key, leaves the screen through OnBack, just like
		// the back button, so the option change is sent either way.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			OnBack();
		}
		
		if(aniVersion)
		{
			// The early return below skips only the blink, because the Escape check has already
			// run. The blend drops by 0.05 at most once per 0.02 seconds of accumulated time, so
			// one full cycle from 2 to 0 takes 40 steps.
			aniVersionTick += Time.deltaTime;
			if(aniVersionTick < 0.02f) return;
			
			aniVersionTick = 0.0f;
			aniVersionBlend -= 0.05f;
			if(aniVersionBlend < 0.0f) aniVersionBlend = 0.0f;
			
			// While the blend is above 1, the mark fades out: 1.95 gives alpha 0.95 and 1.05 gives
			// 0.05. At or below 1, it fades back in: 0.95 gives 0.05 and 0 gives 1. Reaching 0
			// wraps the blend to 2, so the mark keeps blinking.
			if(aniVersionBlend > 1.0f)
				usVersionNew.color = new Color(1.0f, 1.0f, 1.0f, aniVersionBlend-1.0f);
			else
				usVersionNew.color = new Color(1.0f, 1.0f, 1.0f, 1.0f-aniVersionBlend);
			
			if(aniVersionBlend <= 0.0f)
				aniVersionBlend = 2.0f;
		}
	}
	
	/// <summary>
	/// Copies stored settings into the switches. Language is Indonesian when LANGUAGE is 1, and
	/// invite is on when DIS_INVITE is 0, since that value means disabled. Push, high resolution
	/// and 3G download are on when their value is 1. Message and friend request come from the
	/// connected user's options, which also seeds bMessage and bFriendReq.
	/// </summary>
	void Show()
	{
		// Language입니다.
		UnityEngine.Debug.Log("Language : " + Config.getInt((int)CONFIGIDX.LANGUAGE));
		SetSwitchLanguage(Config.getInt((int)CONFIGIDX.LANGUAGE)==1? true : false);
		
		// invite
		SetSwitchInvite (Config.getInt ((int)CONFIGIDX.DIS_INVITE) == 0? true : false);
		
		// push
		SetSwitchPush (Config.getInt ((int)CONFIGIDX.OPTION_PUSH) == 1 ? true : false);

		
		// High resolution
		SetSwitchHighRes (Config.getInt ((int)CONFIGIDX.OPTION_HIGHRES) == 1 ? true : false);
		
		// 3G Down
		SetSwitch3GDown (Config.getInt ((int)CONFIGIDX.OPTION_3GPHOTODOWN) == 1 ? true : false);

		// message, friend request
		SetSwitchMessage (gPTBuffer.INFO_CONNECT.stMYOPTION.nRECMSG == 1 ? true : false);
		SetSwitchFriendReq (gPTBuffer.INFO_CONNECT.stMYOPTION.nRECINVITEFRIEND == 1 ? true : false);

		// Setting Panel
		SetPanel();
		
		// Volume is stored as an integer in thousandths, so a stored 750 becomes slider value
		// 0.75. OnSliderChange writes it back the same way.
		float val = Config.getInt((int)CONFIGIDX.OPTION_VOLUME) / 1000f;
		uslSound.value = val;
		
		// The new-version mark starts hidden and still. The request sent next carries 'S', the
		// game code, a dot and the current version, so game code AB with version 1.2 gives
		// SAB.1.2.
		EnableVersionMark(false);
		OptionSocketProcess.Instance.PP_VersionInfoReq("S" + gPTBuffer.GetGameCode() + "." + gPTBuffer.thisVer);
		
		// Accounts logged in through Facebook get the change-password button disabled.
		if(gPTBuffer.bFacebookLogin)
			btnChangePwd.isEnabled = false;
		else
			btnChangePwd.isEnabled = true;
		
	}
	
	/// <summary>
	/// On mobile, shows the push, high-resolution and 3G rows with a 654-high background and the
	/// support block at the origin. Other platforms hide those rows, shrink the background to 495
	/// and move the support block to y 241.
	/// </summary>
	void SetPanel()
	{
		if(gPTBuffer.isPlatformMobile())
		{
			m_objPush.SetActive(true);
			m_objHigh.SetActive(true);
			m_obj3G.SetActive(true);
			m_sprBg.height = 654;
			m_objSupport.transform.localPosition = new Vector3(0.0f, 0.0f);
		}
		else
		{
			m_objPush.SetActive(false);
			m_objHigh.SetActive(false);
			m_obj3G.SetActive(false);
			m_sprBg.height = 495;
			m_objSupport.transform.localPosition = new Vector3(0.0f, 241.0f);
		}
		
	}
	
	
	
	
	
	
	/// <summary>
	/// True selects the Indonesian toggle and paints its label in the highlight green (148, 255,
	/// 119), while the English label goes white; false does the reverse. The invite, push,
	/// high-resolution and 3G switches below follow the same pattern.
	/// </summary>
	void SetSwitchLanguage(bool bCheck)
	{	
		if(bCheck)
		{
			m_TogIndo.value = true;
			m_TogEng.value = false;
			
			m_lbIndo.color = new Color(148.0f/255.0f, 255.0f/255.0f, 119.0f/255.0f);
			m_lbENG.color = new Color(1.0f, 1.0f, 1.0f);
		}
		else
		{
			m_TogIndo.value = false;
			m_TogEng.value = true;
			
			m_lbIndo.color = new Color(1.0f, 1.0f, 1.0f);
			m_lbENG.color = new Color(148.0f/255.0f, 255.0f/255.0f, 119.0f/255.0f);
		}
		
		
	}
	
	/// <summary>
	/// Swaps which of the two vibration sprites shows the 'on' image. Only the sprite names change;
	/// nothing is written to Config here.
	/// </summary>
	void SetSwitchVibration(bool onOff)
	{
		if(onOff)
		{
			ussVibrationON.spriteName = "b_blue_on";
			ussVibrationOFF.spriteName = "b_blue_off";
		}
		else
		{
			ussVibrationON.spriteName = "b_blue_off";
			ussVibrationOFF.spriteName = "b_blue_on";
		}
	}
	
	void SetSwitchInvite(bool onOff)
	{
		if(onOff)
		{
			m_TogInviteOn.value = true;
			m_TogInviteOff.value = false;
			
			m_lbInviteOn.color = new Color(148.0f/255.0f, 255.0f/255.0f, 119.0f/255.0f);
			m_lbInviteOff.color = new Color(1.0f, 1.0f, 1.0f);
			
		}
		else
		{
			m_TogInviteOn.value = false;
			m_TogInviteOff.value = true;
			
			m_lbInviteOn.color = new Color(1.0f, 1.0f, 1.0f);
			m_lbInviteOff.color = new Color(148.0f/255.0f, 255.0f/255.0f, 119.0f/255.0f);
		}
	}
	
	/// <summary>
	/// True marks Telex as selected and English as not, by swapping the static sprites and the
	/// normal, hover and pressed sprites of both buttons; false does the reverse.
	/// </summary>
	void SetSwitchKeyboardChange(bool onOff)
	{
		if(onOff)
		{
			sprKeyboardChagneTelex.spriteName = "btn_on";
			sprKeyboardChagneEnglish.spriteName = "btn_off";
			
			btnKeyboardChangeTelex.normalSprite = "btn_on";
			btnKeyboardChangeTelex.hoverSprite  = "btn_on_over";
			btnKeyboardChangeTelex.pressedSprite  = "btn_on_down";
			btnKeyboardChangeEnglish.normalSprite  = "btn_off";
			btnKeyboardChangeEnglish.hoverSprite  = "btn_off_over";
			btnKeyboardChangeEnglish.pressedSprite  = "btn_off_down";
			
		}
		else
		{
			sprKeyboardChagneEnglish.spriteName = "btn_on";
			sprKeyboardChagneTelex.spriteName = "btn_off";
			
			btnKeyboardChangeEnglish.normalSprite = "btn_on";
			btnKeyboardChangeEnglish.hoverSprite  = "btn_on_over";
			btnKeyboardChangeEnglish.pressedSprite  = "btn_on_down";
			
			btnKeyboardChangeTelex.normalSprite  = "btn_off";
			btnKeyboardChangeTelex.hoverSprite  = "btn_off_over";
			btnKeyboardChangeTelex.pressedSprite  = "btn_off_down";
		}
	}
	
	public void SetSwitchPush(bool onOff)
	{
		if(onOff)
		{
			m_TogPushOn.value = true;
			m_TogPushOff.value = false;
			
			m_lbPushOn.color = new Color(148.0f/255.0f, 255.0f/255.0f, 119.0f/255.0f);
			m_lbPushOff.color = new Color(1.0f, 1.0f, 1.0f);
		}
		else
		{
			m_TogPushOn.value = false;
			m_TogPushOff.value = true;
			
			m_lbPushOn.color = new Color(1.0f, 1.0f, 1.0f);
			m_lbPushOff.color = new Color(148.0f/255.0f, 255.0f/255.0f, 119.0f/255.0f);
		}
	}
	
	public void SetSwitchHighRes(bool onOff)
	{
		if(onOff)
		{
			m_TogHighOn.value = true;
			m_TogHighOff.value = false;
			
			m_lbHighOn.color = new Color(148.0f/255.0f, 255.0f/255.0f, 119.0f/255.0f);
			m_lbHighOff.color = new Color(1.0f, 1.0f, 1.0f);
		}
		else
		{
			m_TogHighOn.value = false;
			m_TogHighOff.value = true;
			
			m_lbHighOn.color = new Color(1.0f, 1.0f, 1.0f);
			m_lbHighOff.color = new Color(148.0f/255.0f, 255.0f/255.0f, 119.0f/255.0f);
		}
	}
	
	public void SetSwitch3GDown(bool onOff)
	{
		if(onOff)
		{
			m_Tog3GOn.value = true;
			m_Tog3GOff.value = false;
			
			m_lb3GOn.color = new Color(148.0f/255.0f, 255.0f/255.0f, 119.0f/255.0f);
			m_lb3GOff.color = new Color(1.0f, 1.0f, 1.0f);
		}
		else
		{
			m_Tog3GOn.value = false;
			m_Tog3GOff.value = true;
			
			m_lb3GOn.color = new Color(1.0f, 1.0f, 1.0f);
			m_lb3GOff.color = new Color(148.0f/255.0f, 255.0f/255.0f, 119.0f/255.0f);
		}
	}
	
	
	/// <summary>
	/// Repaints the message pair the same way as SetSwitchKeyboardChange and records the choice in
	/// bMessage as 1 or 0. Nothing is sent until OnBack.
	/// </summary>
	public void SetSwitchMessage(bool onOff)
	{
		if(onOff)
		{
			ussMessageON.spriteName = "btn_on";
			ussMessageOFF.spriteName = "btn_off";
			
			btnMessageON.normalSprite = "btn_on";
			btnMessageON.hoverSprite  = "btn_on_over";
			btnMessageON.pressedSprite  = "btn_on_down";
			btnMessageOFF.normalSprite  = "btn_off";
			btnMessageOFF.hoverSprite  = "btn_off_over";
			btnMessageOFF.pressedSprite  = "btn_off_down";
			
			bMessage = 1;
		}
		else
		{
			ussMessageOFF.spriteName = "btn_on";
			ussMessageON.spriteName = "btn_off";
			
			btnMessageOFF.normalSprite = "btn_on";
			btnMessageOFF.hoverSprite  = "btn_on_over";
			btnMessageOFF.pressedSprite  = "btn_on_down";
			
			btnMessageON.normalSprite  = "btn_off";
			btnMessageON.hoverSprite  = "btn_off_over";
			btnMessageON.pressedSprite  = "btn_off_down";
			
			bMessage = 0;
		}
	}
	
	/// <summary>
	/// Works like SetSwitchMessage for friend requests, recording the choice in bFriendReq.
	/// </summary>
	public void SetSwitchFriendReq(bool onOff)
	{
		if(onOff)
		{
			ussFriendRequsetON.spriteName = "btn_on";
			ussFriendRequsetOFF.spriteName = "btn_off";
			btnFirendReqON.normalSprite = "btn_on";
			btnFirendReqON.hoverSprite  = "btn_on_over";
			btnFirendReqON.pressedSprite  = "btn_on_down";
			btnFirendReqOFF.normalSprite  = "btn_off";
			btnFirendReqOFF.hoverSprite  = "btn_off_over";
			btnFirendReqOFF.pressedSprite  = "btn_off_down";
			
			bFriendReq = 1;
		}
		else
		{
			ussFriendRequsetOFF.spriteName = "btn_on";
			ussFriendRequsetON.spriteName = "btn_off";
			
			btnFirendReqOFF.normalSprite = "btn_on";
			btnFirendReqOFF.hoverSprite  = "btn_on_over";
			btnFirendReqOFF.pressedSprite  = "btn_on_down";
			
			btnFirendReqON.normalSprite  = "btn_off";
			btnFirendReqON.hoverSprite  = "btn_off_over";
			btnFirendReqON.pressedSprite  = "btn_off_down";
			
			bFriendReq = 0;
		}
	}
	
	/// <summary>
	/// Turning the mark on restarts the blink at blend 2 with the sprite fully opaque. Turning it
	/// off hides the sprite and stops Update from animating it, and OnVersion then does nothing.
	/// </summary>
	public void EnableVersionMark(bool onOff)
	{
		if(onOff)
		{
			aniVersionBlend = 2.0f;
			usVersionNew.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		}
		
		usVersionNew.enabled = onOff;
		aniVersion = onOff;
	}
	
	
	public void OnBack()
	{
		// Sends the current message and friend-request choices along with the user's existing
		// status message, then goes to the main home scene. Both the back button and Escape in
		// Update end up here.
		OptionSocketProcess.Instance.PP_OptionChange(bMessage, bFriendReq, gPTBuffer.INFO_CONNECT.stMYOPTION.szSTATUSMSG);
		OptionSocketProcess.Instance.GotoSceneMainHome();
	}
	
	/// <summary>
	/// Works only on mobile, and only while the new-version mark is blinking. It opens the Android
	/// URL of the first app-list entry whose game code matches this game, or shows a pre-service
	/// message when no entry matches.
	/// </summary>
	void OnVersion()
	{
		if( !gPTBuffer.isPlatformMobile())
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get((int)LTEXTMSGIDX.ALL_ERR_ONLY_SMARTPHONE), false);
			return;
		}
		
		
		
		UnityEngine.Debug.Log("OnVERSION click .");
		
		if(aniVersion)
		{
			for(int i = 0; i < webAppInfos.appList.Count; i++)
			{
				APP_STATE tmp = (APP_STATE) webAppInfos.appList[i];
				if(tmp.szGameCode.Equals(gPTBuffer.GetGameCode()))
				{
					Application.OpenURL(tmp.szAndroidUrl);
					return;
				}
			}
			
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get((int)LTEXTMSGIDX.ALL_ERR_PRE_SERVICE), false);
		}
	}
	
	public void OnSliderChange()	// 슬라이드
	{
		// Ignored until Start finishes, so the initial value set by Show is not written back.
		if(! bStarted) return;
		
		// The 0 to 1 slider value is stored in thousandths and truncated, so 0.7519 is saved as
		// 751. The same slider value is also passed to the main sound and to NGUI's own sound
		// volume.
		Config.setInt((int)CONFIGIDX.OPTION_VOLUME, (int)(uslSound.value*1000f));
		MAIN_SOUND.Instance.volume(uslSound.value);
		NGUITools.soundVolume = uslSound.value;
		
						
	}
	
	void OnVibrationON()
	{
		if( !gPTBuffer.isPlatformMobile())
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get((int)LTEXTMSGIDX.ALL_ERR_ONLY_SMARTPHONE), false);
			return;
			
		}
		
		// On mobile, turning vibration on vibrates once, then saves 1 under OPTION_VIB.
		iPhoneUtils.Vibrate();
		
		Config.setInt((int)CONFIGIDX.OPTION_VIB, 1);
		SetSwitchVibration(true);
		
		
	}
	
	void OnVibrationOFF()
	{
		if( !gPTBuffer.isPlatformMobile())
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get((int)LTEXTMSGIDX.ALL_ERR_ONLY_SMARTPHONE), false);
			return;
			
		}
		
		Config.setInt((int)CONFIGIDX.OPTION_VIB, 0 );
		SetSwitchVibration(false);
	}
	
	/// <summary>
	/// Stores 0 under DIS_INVITE, meaning invites are not disabled, and repaints the pair as
	/// SetSwitchInvite(true) does. OnInviteOFF stores 1 and repaints the opposite way.
	/// </summary>
	public void OnInviteON()
	{
		Config.setInt ((int)CONFIGIDX.DIS_INVITE, 0);
		m_TogInviteOn.value = true;
		m_TogInviteOff.value = false;
			
		m_lbInviteOn.color = new Color(148.0f/255.0f, 255.0f/255.0f, 119.0f/255.0f);
		m_lbInviteOff.color = new Color(1.0f, 1.0f, 1.0f);
	}
	
	public void OnInviteOFF ()
	{
		Config.setInt ((int)CONFIGIDX.DIS_INVITE, 1);
		m_TogInviteOn.value = false;
		m_TogInviteOff.value = true;
			
		m_lbInviteOn.color = new Color(1.0f, 1.0f, 1.0f);
		m_lbInviteOff.color = new Color(148.0f/255.0f, 255.0f/255.0f, 119.0f/255.0f);
	}
	
	/// <summary>
	/// Telex is saved as 0 and English as 1. The web platform uses its own key and every other
	/// platform uses the PC key, so each keeps a separate choice.
	/// </summary>
	void OnTelex()
	{
		if(gPTBuffer.isPlatformWeb())
			Config.setInt((int)CONFIGIDX.OPTION_KEYBOARDCHANGE_WEB, 0);
		else
			Config.setInt((int)CONFIGIDX.OPTION_KEYBOARDCHANGE_PC, 0);
		
		SetSwitchKeyboardChange(true);
	}
	
	void OnEnglish()
	{
		if(gPTBuffer.isPlatformWeb())
			Config.setInt((int)CONFIGIDX.OPTION_KEYBOARDCHANGE_WEB, 1);
		else
			Config.setInt((int)CONFIGIDX.OPTION_KEYBOARDCHANGE_PC, 1);
		
		SetSwitchKeyboardChange(false);
	}
	
	/// <summary>
	/// Mobile only. Shows a loading circle, saves 1 under OPTION_PUSH, repaints the pair and
	/// registers for push messages through the Java bridge.
	/// </summary>
	public void OnPushAlertON()
	{
		if( !gPTBuffer.isPlatformMobile())
		{
			return;
		}
		else if(gPTBuffer.isPlatformMobile())
		{
			PANLoading.Instance.EnableShow( LOADING_TYPE.ONLY_CIRCLE, true);
			Config.setInt((int)CONFIGIDX.OPTION_PUSH, 1);
			
			m_TogPushOn.value = true;
			m_TogPushOff.value = false;
			
			m_lbPushOn.color = new Color(148.0f/255.0f, 255.0f/255.0f, 119.0f/255.0f);
			m_lbPushOff.color = new Color(1.0f, 1.0f, 1.0f);
			
			JavaCallTest.Instance.RegPushMsg(true);
		}
	}
	
	/// <summary>
	/// Mobile only. Shows the loading circle, saves 0, repaints the pair and reports the change
	/// through the option socket rather than the Java bridge.
	/// </summary>
	public void OnPushAlertOFF()
	{
		if( !gPTBuffer.isPlatformMobile())
		{
			return;
		}
		else if(gPTBuffer.isPlatformMobile())
		{
		
			PANLoading.Instance.EnableShow( LOADING_TYPE.ONLY_CIRCLE, true);
			Config.setInt((int)CONFIGIDX.OPTION_PUSH, 0);
			
			m_TogPushOn.value = false;
			m_TogPushOff.value = true;
			
			m_lbPushOn.color = new Color(1.0f, 1.0f, 1.0f);
			m_lbPushOff.color = new Color(148.0f/255.0f, 255.0f/255.0f, 119.0f/255.0f);
			
			OptionSocketProcess.Instance.PP_SetPushMessage();
		}
	}
	
	/// <summary>
	/// Android only. Returns early when high resolution is already on, so the resolution is not
	/// reapplied. Otherwise it saves 1, repaints, sets the target size to 1280 by 720 and applies
	/// it half a second later.
	/// </summary>
	public void OnHighResON()
	{
		if(! gPTBuffer.isPlatformAndroid())
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get((int)LTEXTMSGIDX.ALL_IS_ONLY_ANDROID), false);
			return;
		}
		
		if( Config.getInt((int)CONFIGIDX.OPTION_HIGHRES) == 1) return;
		
		Config.setInt((int)CONFIGIDX.OPTION_HIGHRES, 1);
		m_TogHighOn.value = true;
		m_TogHighOff.value = false;
		
		m_lbHighOn.color = new Color(148.0f/255.0f, 255.0f/255.0f, 119.0f/255.0f);
		m_lbHighOff.color = new Color(1.0f, 1.0f, 1.0f);
		
		ScreenSet.nUserScreenSetX = 1280;
		ScreenSet.nUserScreenSetY = 720;
		
		// Invoke looks the method up by its name string, so renaming ChangeResolution would
		// quietly stop the resolution change.
		Invoke("ChangeResolution", 0.5f);
	}
	
	/// <summary>
	/// Mirror of OnHighResON: it returns early when already off, saves 0 and targets 640 by 360.
	/// </summary>
	public void OnHighResOFF()
	{
		if(! gPTBuffer.isPlatformAndroid())
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get((int)LTEXTMSGIDX.ALL_IS_ONLY_ANDROID), false);
			return;
		}
		
		if( Config.getInt((int)CONFIGIDX.OPTION_HIGHRES) == 0) return;
		
		Config.setInt((int)CONFIGIDX.OPTION_HIGHRES, 0);
		m_TogHighOn.value = false;
		m_TogHighOff.value = true;
		
		m_lbHighOn.color = new Color(1.0f, 1.0f, 1.0f);
		m_lbHighOff.color = new Color(148.0f/255.0f, 255.0f/255.0f, 119.0f/255.0f);
		
		
		ScreenSet.nUserScreenSetX = 640;
		ScreenSet.nUserScreenSetY = 360;
		
		Invoke("ChangeResolution", 0.5f);
	}
	
	/// <summary>
	/// Applies the size chosen by the high-resolution handlers in full screen, then calls the
	/// Android activity's callTest method with 'screen set'.
	/// </summary>
	void ChangeResolution()
	{
		Screen.SetResolution(ScreenSet.nUserScreenSetX, ScreenSet.nUserScreenSetY, true);
		JavaCallTest.Instance.activity.Call("callTest", new object[]{"screen set"});
	}
	
	/// <summary>
	/// Mobile only. Repaints the 3G pair and hands the choice to the avatar downloader; this
	/// handler writes no Config value itself.
	/// </summary>
	public void On3GDownON()
	{
		if( !gPTBuffer.isPlatformMobile())
		{
			return;
		}
		
		m_Tog3GOn.value = true;
		m_Tog3GOff.value = false;
		
		m_lb3GOn.color = new Color(148.0f/255.0f, 255.0f/255.0f, 119.0f/255.0f);
		m_lb3GOff.color = new Color(1.0f, 1.0f, 1.0f);
		
		AvtDownloader.Instance.Set_3GPhotoDownload(true);
	}
	
	public void On3GDownOFF()
	{
		if( !gPTBuffer.isPlatformMobile())
		{
			return;
		}
		
		m_Tog3GOn.value = false;
		m_Tog3GOff.value = true;
		
		m_lb3GOn.color = new Color(1.0f, 1.0f, 1.0f);
		m_lb3GOff.color = new Color(148.0f/255.0f, 255.0f/255.0f, 119.0f/255.0f);
		
		AvtDownloader.Instance.Set_3GPhotoDownload(false);
	}
	
	/// <summary>
	/// The message and friend-request handlers only change the switches and fields; the server
	/// receives the choices in OnBack.
	/// </summary>
	void OnMessageON()
	{
		SetSwitchMessage(true);
	}
	
	void OnMessageOFF ()
	{
		SetSwitchMessage(false);
	}
	
	void OnFriendReqON ()
	{
		SetSwitchFriendReq(true);
	}
	
	void OnFriendReqOFF ()
	{
		SetSwitchFriendReq(false);
	}
	
	/// <summary>
	/// On the web and Facebook web platforms, opens a fixed page in a new browser window through
	/// JavaScript run by the hosting page. Elsewhere it opens the support address shown in
	/// ulSupportWeb.
	/// </summary>
	void OnSupportWeb()
	{
		if(gPTBuffer.isPlatformWeb() || gPTBuffer.isPlatformFBWeb())
			Application.ExternalEval("window.open('https://www.facebook.com/examplegames','_blank')");
		else
			Application.OpenURL(ulSupportWeb.text);
	}
	
	
	
	/// <summary>
	/// Mobile only. Passes the support number shown in ulSupportTel, which SetUIText filled from
	/// the web server settings, to the Java bridge.
	/// </summary>
	void OnSupportTel()
	{
		if( !gPTBuffer.isPlatformMobile())
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get((int)LTEXTMSGIDX.ALL_ERR_ONLY_SMARTPHONE), false);
			return;
		}
		
		JavaCallTest.Instance.JavaCALL(ulSupportTel.text);
	}
	
	/// <summary>
	/// Flips between Indonesian and English; any language other than Indonesian switches to
	/// Indonesian. The new value is saved, the text tables are reset, and then SetUIText re-reads
	/// every label, in that order so the labels pick up the new language.
	/// </summary>
	void OnLanguage()
	{
		if (gPTBuffer.curLanguage == LANGUAGE.INDONESIA) gPTBuffer.curLanguage = LANGUAGE.ENGLISH;
		else gPTBuffer.curLanguage = LANGUAGE.INDONESIA;
		
		
		Config.setInt ((int)CONFIGIDX.LANGUAGE, (int)gPTBuffer.curLanguage);
		
		LTEXTUI.Reset ();
		LTEXTMSG.Reset ();
	
		SetUIText ();
	}
	
	/// <summary>
	/// Selects Indonesian in the toggles, saves it and reloads the text the same way as OnLanguage.
	/// OnENG does the same for English.
	/// </summary>
	public void OnIndo()
	{
		
		m_TogIndo.value = true;
		m_TogEng.value = false;
		
		m_lbIndo.color = new Color(148.0f/255.0f, 255.0f/255.0f, 119.0f/255.0f);
		m_lbENG.color = new Color(1.0f, 1.0f, 1.0f);
		
		gPTBuffer.curLanguage = LANGUAGE.INDONESIA;
		
		
		Config.setInt ((int)CONFIGIDX.LANGUAGE, (int)gPTBuffer.curLanguage);
		
		LTEXTUI.Reset ();
		LTEXTMSG.Reset ();
	
		SetUIText ();
	}
	
	public void OnENG()
	{
		m_TogIndo.value = false;
		m_TogEng.value = true;
		
		m_lbIndo.color = new Color(1.0f, 1.0f, 1.0f);
		m_lbENG.color = new Color(148.0f/255.0f, 255.0f/255.0f, 119.0f/255.0f);
		
		gPTBuffer.curLanguage = LANGUAGE.ENGLISH;
		
		
		Config.setInt ((int)CONFIGIDX.LANGUAGE, (int)gPTBuffer.curLanguage);
		
		LTEXTUI.Reset ();
		LTEXTMSG.Reset ();
	
		SetUIText ();
	}
	
	void OnEditPassword()
	{
		PANChangePW.Instance.EnableWindow(true);
	}
	
	/// <summary>
	/// On mobile, clears the Java-side cookies first, then returns to the login scene.
	/// </summary>
	void OnLogout()
	{
		OnFACEBOOKLOGOUT();
		
		
		
		gPTBuffer.SceneLogin();
	}
	
	void OnFACEBOOKLOGOUT()
	{
		if( !gPTBuffer.isPlatformMobile())
		{
			return;
			
		}
		
		JavaCallTest.Instance.JavaCookieReset();
	}
	
	/// <summary>
	/// Hover, leave and press states for the back button's cover sprite: opaque on hover, hidden on
	/// leave, half transparent while pressed. Leave also restores full alpha, so the next hover
	/// starts opaque.
	/// </summary>
	public void SetBackOver()
	{
		m_sprBackCover.enabled = true;
		m_sprBackCover.alpha = 1.0f;
	}
	
	public void SetBackLeave()
	{
		m_sprBackCover.enabled = false;
		m_sprBackCover.alpha = 1.0f;
	}
	
	public void SetBackPress()
	{
		m_sprBackCover.enabled = true;
		m_sprBackCover.alpha = 0.5f;
	}
	
	/// <summary>
	/// On mobile, opens the policy page through the Java bridge; other platforms use
	/// Application.OpenURL.
	/// </summary>
	void OnPolicy()
	{
		if(gPTBuffer.isPlatformMobile())
			JavaCallTest.Instance.JavaOpenWeb("http://www.games.example/id_member/member_eula.asp");
		else
			Application.OpenURL("http://www.games.example/id_member/member_eula.asp");
	}
}
