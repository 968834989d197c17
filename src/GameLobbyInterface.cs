/*
 * Drives the lobby's heads-up display. It fills in the header labels and icons for the current
 * game code, and shows the player's level, experience bar, gold and silver money and webShop cash.
 * It also swaps hover and press covers on two buttons. Start runs once on scene entry: it sets the
 * webShop credentials, shows or requests cash, fills in localised text, then applies the login
 * info and one-shot flags held in gPTBuffer. Cash arrives later, so UpdateCashCheck either draws
 * it or calls Get_OnCash, and Update polls the webShop start and end flags to run it again. Other
 * scripts reach the live component through Instance to push level, money and signal updates.
 */
using UnityEngine;

public class GameLobbyInterface : MonoBehaviour
{
	/// <summary>
	/// Set in Awake to the live component; other scripts call UpdateMyInfo and SetSignalLevel
	/// through it.
	/// </summary>
	public static GameLobbyInterface Instance;

	public UISprite usLogo;

	
	/// <summary>
	/// Shown only outside Covua games; in Covua games usLevelMark takes its place, as chosen in
	/// SetUIText and written in SetMyLevel.
	/// </summary>
	public UILabel ulLevel;
	public UISprite usLevelExpBar;
	public UISprite usLevelExpBarGnd;
	public UISprite usLevelMark;
	
	public UILabel ulGoldVar;
	public UISprite usGoldVar;
	
	public UILabel ulSilverVar;
	public UISprite usSilverVar;
	
	/// <summary>
	/// SetSignalLevel lights these left to right, and never lights more than the first three.
	/// </summary>
	public UISprite[] usSignals;

	
	
	/// <summary>
	/// Room list header for every game except Covua; upStyleTypeANormal and upStyleTypeADomino99
	/// are alternatives inside it, with one active at a time.
	/// </summary>
	public GameObject upStyleTypeA;
		public GameObject upStyleTypeANormal;
		public GameObject upStyleTypeADomino99;
	
		public UILabel ulRoomTypeA_No;
		public UILabel ulRoomTypeA_Option;
		public UILabel ulRoomTypeA_Users;
		
		public UILabel ulRoomTypeA_Info_N;
		public UILabel ulRoomTypeA_Info_T;
		public UILabel ulRoomTypeA_Info_B;
		
		public UISprite usRoomTypeA_Info_B;
		public UISprite usRoomTypeA_Info_N;
		public UISprite usRoomTypeA_Info_T;
		
	/// <summary>
	/// Room list header used only when isGameCovua is true.
	/// </summary>
	public GameObject upStyleTypeB;
	
		public UILabel ulRoomTypeB_No;
		public UILabel ulRoomTypeB_Option;
		public UILabel ulRoomTypeB_State;
		public UILabel ulRoomTypeB_Users;
		
		public UILabel ulRoomTypeB_Info_Time;
		public UILabel ulRoomTypeB_Info_Return;
		
		public UISprite usRoomTypeB_Info_Time;
		public UISprite usRoomTypeB_Info_Return;

		
	
	public UILabel ulBtnMakeRoom;
	public UILabel ulBtnQuickJoin;

	//MainMoney Check (WebShop)
	public UISprite usCashVal;
	/// <summary>
	/// UpdateCashCheck places usCashVal just to the right of this label's text.
	/// </summary>
	public UILabel lbCashVal;

	
	public UILabel lbHelp;
	public UILabel lbChannel;
	public UILabel lbBtnAllUser;

	public UISprite sprBG;
	
	public UIButton m_btnJokbo;
	public UISprite m_sprJokboCover;
	public UISprite m_sprBackCover;
	
	
	void Awake()
	{
		Instance = this;
	}
	
	// Use this for initialization
	void Start()
	{
		// Assigned before UpdateCashCheck, which may call Get_OnCash.
		webShop.Instance.userID = gPTBuffer.szLoginID;
		webShop.Instance.sessionID = gPTBuffer.szLoginPW;
		
		UpdateCashCheck();
		
		SetUIText();
		
		usLogo.spriteName = gPTBuffer.GetLogoSprName();
		usLogo.MakePixelPerfect();
		
		// A SOUND config value of 0 mutes; any other value unmutes.
		MAIN_SOUND.Instance.mute((Config.getInt(CONFIGIDX.SOUND) == 0) ? true : false);
		
		// Shows the common reference gold first; when game server login is already done,
		// UpdateMyInfo below replaces it with stMyInfo.n64Money.
		UpdateMoneyInfo(gPTBuffer.nCommonRefUserGold);
		
		if(gPTBuffer.bGameServerLogin)
		{
			UpdateMyInfo(gPTBuffer.stMyInfo);
			
			// On return from the help scene, which GameLobbyMenu.OnHelp enters after pausing the
			// socket process, the room list is requested again.
			if(gPTBuffer.LastSceneName().Equals("SCHelp"))
			{
				S_REQ_LISTINFO p = new S_REQ_LISTINFO();
				p.send();
			}
		}
		
		
		if(gPTBuffer.freeAllinFlag)
		{
			// With freeAllinFlag set, the player is sent straight back to the main home scene.
			GameLobbySocketProcess.Instance.GotoSceneMainHome();
		}
	
		// GET_ONCASH Failed
		if(gPTBuffer.bGetOncashFailed)
		{
			// Each flag is cleared right after its message box, so the message shows once per
			// event rather than on every lobby entry.
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CANTJOIN_SVR), false);
			gPTBuffer.bGetOncashFailed = false;
		}
		
		if(gPTBuffer.bKickOutByInput)
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_KICKOUTBYINPUT), false);
			gPTBuffer.bKickOutByInput = false;
		}
	
		if(gPTBuffer.LastSceneName().Equals("Game"))
		{
			// The channel name is restored only when coming back from the Game scene.
			Instance.lbChannel.text = gPTBuffer.stMyInfo.szChannelName;
		}
		if(gPTBuffer.isPlatformMobile())
		{
			// Jokbo button sits at x 500 on mobile and x 409 elsewhere, with y 320 in both cases.
			m_btnJokbo.transform.localPosition = new Vector3(500,320);
		}
		else
		{
			m_btnJokbo.transform.localPosition = new Vector3(409,320);
		}
		

	}
	
	//MainMoney Check (WebShop)
	void UpdateCashCheck()
	{
		// getOnCashOK equal to 1 means the cash value is loaded.
		if(webShop.Instance.getOnCashOK == 1)
		{
			lbCashVal.text = gPTBuffer.GetMoneyString(webShop.Instance.OnCash, false, true);
			
			// Label width in parent space is width times x scale; e.g. label x 100, width 60,
			// scale 1 and icon width 20 put the icon centre at 100+60+2+10 = 172, one unit above
			// the label.
			float textWidth = lbCashVal.width * lbCashVal.transform.localScale.x;
			usCashVal.transform.localPosition = new Vector3(lbCashVal.transform.localPosition.x + textWidth + 2 + (usCashVal.width/2f),lbCashVal.transform.localPosition.y+1);
			
		}
		else
		{
			// When webShop sets both oncashStart and oncashEnd, Update clears them and calls this
			// method again; if getOnCashOK is still not 1, another request goes out.
			webShop.Instance.Get_OnCash();
		}
	}
	
	
	
	void SetUIText()
	{
		ulBtnMakeRoom.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_B_MAKEROOM);
		ulBtnQuickJoin.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_B_QUICKJOIN);
		
		
		lbHelp.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_HELPNAME);
		lbBtnAllUser.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_ALLUSER);
		
		// Covua games use the type B header and a level mark sprite instead of the number and exp
		// bar; the time and return columns stay visible only for H_GAME_EUNCPA.
		if(gPTBuffer.isGameCovua())
		{
			ulRoomTypeB_No.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_T_ROOMA_NO);
			ulRoomTypeB_Option.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_T_ROOMA_OPTION);
			ulRoomTypeB_State.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_T_ROOMB_STATE);
			ulRoomTypeB_Users.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_T_ROOMB_USERS);
			
			ulRoomTypeB_Info_Time.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_T_ROOMB_I_TIME);
			ulRoomTypeB_Info_Return.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_T_ROOMB_I_RETU);
			
			
			
			usLevelMark.enabled = true;
			ulLevel.enabled = false;
			usLevelExpBar.enabled = false;
			usLevelExpBarGnd.enabled = false;
			
			upStyleTypeA.SetActive(false);
			upStyleTypeB.SetActive(true);
			if(gPTBuffer.GAMECODE != GAME_TYPE.H_GAME_EUNCPA)
			{
				ulRoomTypeB_Info_Return.enabled = false;
				usRoomTypeB_Info_Return.enabled = false;
				ulRoomTypeB_Info_Time.enabled = false;
				usRoomTypeB_Info_Time.enabled = false;
			}
		}
		else
		{
			ulRoomTypeA_No.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_T_ROOMA_NO);
			ulRoomTypeA_Option.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_T_ROOMA_OPTION);
			ulRoomTypeA_Users.text = LTEXTUI.get(LTEXTUIIDX.LOBBY_T_ROOMA_USERS);
			
			// The B info label and sprite are hidden for every type A game; the Domino branch
			// below still sets that sprite, but it stays disabled.
			ulRoomTypeA_Info_B.enabled = false;
			usRoomTypeA_Info_B.enabled = false;

			// Normal style by default; only H_GAME_99 swaps to the Domino99 style.
			upStyleTypeADomino99.SetActive(false);
			upStyleTypeANormal.SetActive(true);

			
			// Each listed game code sets its own N and T texts and sprites; unlisted codes get the
			// generic LOBBY_T_ROOMA_INFO texts and keep the sprites set in the scene.
			if(gPTBuffer.GAMECODE == GAME_TYPE.H_GAME_BIXA)
			{
				ulRoomTypeA_Info_N.text = ": " + LTEXTUI.get(LTEXTUIIDX.COMMON_T_MISSION_BIXA);
				ulRoomTypeA_Info_T.text = ": " + LTEXTUI.get(LTEXTUIIDX.COMMON_T_TRADITION_BIXA);
				usRoomTypeA_Info_N.spriteName = "i_n";
				usRoomTypeA_Info_N.transform.localScale = new Vector3(0.7f,0.7f);
			}
			else if(gPTBuffer.GAMECODE == GAME_TYPE.H_GAME_SETGAME)
			{
				ulRoomTypeA_Info_N.text = ": " + LTEXTUI.get(LTEXTUIIDX.COMMON_T_MISSION);
				ulRoomTypeA_Info_T.text = ": " + LTEXTUI.get(LTEXTUIIDX.COMMON_T_TRADITION);
				usRoomTypeA_Info_N.spriteName = "i_banting_m";
				
			}
			else if(gPTBuffer.GAMECODE == GAME_TYPE.H_GAME_PHOM)
			{
				ulRoomTypeA_Info_N.text = ": " + LTEXTUI.get(LTEXTUIIDX.COMMON_T_ATTACHALL_PHOM);
				ulRoomTypeA_Info_T.text = ": " + LTEXTUI.get(LTEXTUIIDX.COMMON_T_ATTACHMINE_PHOM);
				usRoomTypeA_Info_N.spriteName = "i_banting_m";
				usRoomTypeA_Info_N.transform.localScale = new Vector3(0.7f,0.7f);
			}
			else if(gPTBuffer.GAMECODE == GAME_TYPE.H_GAME_FAN)
			{
				ulRoomTypeA_Info_N.text = ": " + LTEXTUI.get(LTEXTUIIDX.COMMON_T_7POKER);
				ulRoomTypeA_Info_T.text = ": " + LTEXTUI.get(LTEXTUIIDX.COMMON_T_5POKER);
				usRoomTypeA_Info_N.spriteName = "i_7";
				usRoomTypeA_Info_T.spriteName = "i_5";
				usRoomTypeA_Info_N.transform.localScale = new Vector3(0.7f,0.7f);
				usRoomTypeA_Info_T.transform.localScale = new Vector3(0.7f,0.7f);
			}
			else if(gPTBuffer.GAMECODE == GAME_TYPE.H_GAME_DOMINO)
			{
				ulRoomTypeA_Info_N.text = ": " + LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE_DRAW);
				ulRoomTypeA_Info_T.text = ": " + LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE_BLOCK);
				usRoomTypeA_Info_B.spriteName = "i_b";
				usRoomTypeA_Info_N.spriteName = "i_d";
				usRoomTypeA_Info_T.spriteName = "i_b";
				usRoomTypeA_Info_B.transform.localScale = new Vector3(0.7f,0.7f);
				usRoomTypeA_Info_N.transform.localScale = new Vector3(0.7f,0.7f);
				usRoomTypeA_Info_T.transform.localScale = new Vector3(0.7f,0.7f);
			}
			else if(gPTBuffer.GAMECODE == GAME_TYPE.H_GAME_99)
			{
				upStyleTypeADomino99.SetActive(true);
				upStyleTypeANormal.SetActive(false);


				
				ulRoomTypeA_Info_N.text = ": " + LTEXTUI.get(LTEXTUIIDX.MAKEROOM99_NORMAL);
				ulRoomTypeA_Info_T.text = ": " + LTEXTUI.get(LTEXTUIIDX.MAKEROOM99_FAST);
				usRoomTypeA_Info_N.spriteName = "i_n";
				// For H_GAME_99, the sprites are sized by MakePixelPerfect instead of the 0.7
				// scale used by other games.
				usRoomTypeA_Info_N.MakePixelPerfect();
				usRoomTypeA_Info_T.spriteName = "i_f";
				usRoomTypeA_Info_T.MakePixelPerfect();
			}
			else
			{
				ulRoomTypeA_Info_N.text = ": " + LTEXTUI.get(LTEXTUIIDX.LOBBY_T_ROOMA_INFO_N);
				ulRoomTypeA_Info_T.text = ": " + LTEXTUI.get(LTEXTUIIDX.LOBBY_T_ROOMA_INFO_T);
			}
			
			// These must match SetMyLevel, which writes ulLevel outside Covua games.
			usLevelMark.enabled = false;
			ulLevel.enabled = true;
			usLevelExpBar.enabled = true;
			usLevelExpBarGnd.enabled = true;


			upStyleTypeA.SetActive(true);
			upStyleTypeB.SetActive(false);
		}
		
		
	}
	
	
	// Update is called once per frame
	void Update()
	{	
		//MainMoney Check(WebShop)
		if(webShop.Instance.oncashStart && webShop.Instance.oncashEnd)
		{
			// Both flags are cleared before the re-check, so one finished request triggers one
			// UpdateCashCheck.
			webShop.Instance.oncashStart = false;
			webShop.Instance.oncashEnd = false;
			UpdateCashCheck();
		}
		
	}
	
	
	public void UpdateMyInfo(stMYINFO stMyInfo)
	{
		//UpdateUserLevel
		SetMyLevel(stMyInfo.stLV.nLEVEL.ToString());
		
		//UpdateUserLevelExp
		long maxLvPoint = gPTBuffer.__INT64(stMyInfo.stLV.nMAX_POINT_H, stMyInfo.stLV.nMAX_POINT_L) - gPTBuffer.__INT64(stMyInfo.stLV.nMIN_POINT_H, stMyInfo.stLV.nMIN_POINT_L); 

		// Points are measured from the level's minimum; e.g. min 1000, max 3000 and points 1500
		// give a span of 2000 and a current value of 500.
		long myCurrLvPoint = gPTBuffer.__INT64(stMyInfo.stLV.nPOINT_H, stMyInfo.stLV.nPOINT_L) - gPTBuffer.__INT64(stMyInfo.stLV.nMIN_POINT_H, stMyInfo.stLV.nMIN_POINT_L);
		
		// Continuing the example: 500/2000*100 = 25 percent.
		float lv = ((float)myCurrLvPoint/(float)maxLvPoint) * 100;
		
		
		// Covua games hide the exp bar, so its width is left unchanged.
		if(!gPTBuffer.isGameCovua())
		{
			SetLevelExp((int)lv);		
		}
		
		//UpdateMoney
		UpdateMoneyInfo(stMyInfo.n64Money);
	}
	
	public void SetSignalLevel(int level)
	{
		// Clamped to 0..3, then the first `level` sprites are enabled; e.g. 2 lights indices 0 and
		// 1, and a value of 7 lights only three.
		if(level < 0)
			level = 0;
		if(level > 3)
			level = 3;
			
		for(int i = 0;i < usSignals.Length;i++)
		{
			if(i < level)
				usSignals[i].enabled = true;
			else
				usSignals[i].enabled = false;
		}
	}
	
	
	void UpdateMoneyInfo(long money)
	{
		// Both labels are reset to white before each money update.
		ulGoldVar.color = Color.white;
		ulSilverVar.color = Color.white;
	
		gPTBuffer.SetGoldSilver(money,ulGoldVar,usGoldVar,ulSilverVar,usSilverVar, GOLD_SORT.LEFT, false, false);
	}
	
	void SetLevelExp(int exp)
	{
		// Values outside 0..100 are logged and ignored, so the bar keeps its previous width.
		if(exp < 0 || exp > 100)
		{
			Debug.Log("GameLobbyInterface:SetLevelExp, #ERROR exp = " + exp);
			return;
		}
		
		// Scales 100 percent to width 96; e.g. 25 gives 24 and 99 gives 95, since 95.04 is
		// truncated.
		usLevelExpBar.width = (int)((float)exp * 0.96f);
	}
	
	void SetMyLevel(string level)
	{
		// In Covua games, the level number goes through Convert24LvTo11Lv to become the sprite
		// name "LV<n>"; an empty string gives "LV0".
		if(gPTBuffer.isGameCovua())
		{
			if(level.Length < 1)
			{
				usLevelMark.spriteName = "LV0";
			}
			else
			{
				usLevelMark.spriteName = "LV" + gPTBuffer.Convert24LvTo11Lv(int.Parse(level));
			}
		}
		else
		{
			ulLevel.text = level;
		}
	}
	
	//Show UI
	public void SetJokboOver()
	{
		// Hover shows the cover fully opaque, press shows it at half alpha, and leave hides it and
		// restores alpha to 1.
		m_sprJokboCover.enabled = true;
		m_sprJokboCover.alpha = 1f;
	}
	
	public void SetJokboLeave()
	{
		m_sprJokboCover.enabled = false;
		m_sprJokboCover.alpha = 1f;
	}
	
	public void SetJokboPress()
	{
		m_sprJokboCover.enabled = true;
		m_sprJokboCover.alpha = 0.5f;
	}
	
	public void SetBackOver()
	{
		// Same three-state cover behaviour as the Jokbo button, applied to the back button.
		m_sprBackCover.enabled = true;
		m_sprBackCover.alpha = 1f;
	}
	
	public void SetBackLeave()
	{
		m_sprBackCover.enabled = false;
		m_sprBackCover.alpha = 1f;
	}
	
	public void SetBackPress()
	{
		m_sprBackCover.enabled = true;
		m_sprBackCover.alpha = 0.5f;
	}
	
	
}
