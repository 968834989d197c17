/*
 * Shows a received room invitation as a popup and turns acceptance into a join request. Awake
 * publishes Instance and records the panel's starting position, and Start hides the panel and
 * fills its fixed labels. EnableShow filters an invite, Show copies it into the labels and keeps
 * it in _stIn, and EnableWindow brings the panel forward behind a fading backdrop. OnOK reads the
 * kept invite, so Show must run before it.
 */
using UnityEngine;

public class PANInviteMsg : MonoBehaviour
{
	public static PANInviteMsg Instance;

	public UILabel 		_scId;
	public UILabel 		ulMGold;
	public UILabel 		ulMSilver;
	public UISprite 	usMGoldMark;
	public UISprite 	usMSilverMark;

	public UILabel 		_scLevel;
	public UISprite		sprLevel;

	public UILabel 		_scRecord;

	public UILabel 		ulRoomGold;
	public UILabel 		ulRoomSilver;
	public UISprite 	usRoomGoldMark;
	public UISprite 	usRoomSilverMark;

	public UILabel 		_scRule;
	public UISprite 	_scChar;
	public UITexture 	_scCharTexture;

	public UISprite 	sprWScreen;
	public UISprite 	sprGold;

	public UILabel 		ulTitle;
	public UILabel 		ulMsg;
	public UILabel 		ulProfile;
	public UILabel 		ulGold;
	public UILabel 		ulRecord;
	public UILabel 		ulLevel;
	public UILabel 		ulAnte;
	public UILabel		ulRule;
	public UILabel 		ulOk;
	public UILabel 		ulCancel;

	/// <summary>
	/// Starting position recorded in Awake. Hiding restores it, while showing keeps x and y but
	/// uses z -50.
	/// </summary>
	float orgX;
	float orgY;
	float orgZ;

	stINVITEMSG _stIn;

	public UILabel 		uLTitle;
	public UILabel 		uLProfile;
	public UILabel 		uLRule;
	public UISprite 	usLevelMark;

	void Awake()
	{
		Instance = this;

		orgX = transform.localPosition.x;
		orgY = transform.localPosition.y;
		orgZ = transform.localPosition.z;
	}

	void Start ()
	{
		EnableWindow(false);
		SetUIText();
	}

	void SetBlendWallScreen(float blend)
	{
		// 255f/255f is 1, so the backdrop stays white and only its alpha changes.
		sprWScreen.color = new Color(255f/255f, 255f/255f, 255f/255f, blend);
	}

	public void SetUIText()
	{
		ulTitle.text	= LTEXTUI.get(LTEXTUIIDX.INVITEMSG_T_TITLE);
		ulMsg.text		= LTEXTUI.get(LTEXTUIIDX.INVITEMSG_T_MSG);
		ulProfile.text	= LTEXTUI.get(LTEXTUIIDX.INVITEMSG_T_PROFILE);
		ulGold.text		= LTEXTUI.get(LTEXTUIIDX.COMMON_T_GOLD);
		ulRecord.text	= LTEXTUI.get(LTEXTUIIDX.INVITEMSG_T_GAMERECORD);

		ulLevel.text	= LTEXTUI.get(LTEXTUIIDX.COMMON_T_LEVEL);
		ulAnte.text		= LTEXTUI.get(LTEXTUIIDX.COMMON_T_ALLANTI);

		ulOk.text		= LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		ulCancel.text	= LTEXTUI.get(LTEXTUIIDX.COMMON_B_REFUSE);

		// Game codes 14 and 6 show the level as a sprite and disable the text label; Show uses the
		// same test to fill that sprite.
		if(gPTBuffer.GAMECODE == 14 || gPTBuffer.GAMECODE == 6)
		{
			ulRule.text 	= LTEXTUI.get(LTEXTUIIDX.INVITEMSG_T_RULE_2);

			_scLevel.enabled= false;
			sprLevel.enabled= true;
		}
		else
		{
			ulRule.text 	= LTEXTUI.get(LTEXTUIIDX.INVITEMSG_T_RULE);

			_scLevel.enabled= true;
			sprLevel.enabled= false;
		}
	}
	
	public void EnableWindow(bool onOff)
	{
		if(onOff)
		{
			transform.localPosition = new Vector3(orgX, orgY, -50);

			gameObject.GetComponent<UIPanel>().depth = 200;

			// Alpha is reset to zero first, so the blend handed to AniTickMgrMain starts from a
			// clear backdrop.
			SetBlendWallScreen(0f);

			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 30, 0f, 0.5f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
		}
		else
		{
			transform.localPosition = new Vector3(orgX, orgY, orgZ);

			gameObject.GetComponent<UIPanel>().depth = -200;
		}

		gameObject.SetActive(onOff);
	}
	
	public void Show(stINVITEMSG stIn)
	{
		_stIn				= stIn;

		_scId.text 			= stIn.szID;

		if(gPTBuffer.GAMECODE == 14 || gPTBuffer.GAMECODE == 6)
		{
			// The level goes through Convert24LvTo11Lv and names a sprite, so a converted level of
			// 5 selects "LV5".
			int level = gPTBuffer.Convert24LvTo11Lv(int.Parse(stIn.stLV.nLEVEL.ToString()));
			sprLevel.spriteName = "LV" + level;
		}
		else {
			_scLevel.text		= "Lv. " + stIn.stLV.nLEVEL;

			_scLevel.AssumeNaturalSize();
		}

		long nGold 			= gPTBuffer.__INT64(stIn.nHPOINT, stIn.nLPOINT);

		// 소지금 표시
		ulMGold.color = Color.white;
		gPTBuffer.SetGoldSilver(nGold, ulMGold, usMGoldMark, ulMSilver, usMSilverMark, GOLD_SORT.CENTER, false, false);

		string szRecord;
		// The record reads as win count, W, loss count, L, with NGUI color tags around the
		// letters.
		szRecord  = gPTBuffer.GetMoneyString(stIn.nWIN, true, true)   + "[FFD000]W";
		szRecord += " [FFFFFF]"+gPTBuffer.GetMoneyString(stIn.nLOSE, true, true)  + "[FFD000]L";
		_scRecord.text 		= szRecord;

		// 방 금액
		long nRoomMoney		= gPTBuffer.__INT64(stIn.nHIPANMONEY, stIn.nLOPANMONEY);

		// A zero room amount hides the gold label and mark and reuses the silver label, with its
		// mark hidden, for the zero-ante text.
		if(nRoomMoney == 0)		// 0원일 경우
		{
			ulRoomGold.enabled		= false;
			usRoomGoldMark.enabled	= false;

			ulRoomSilver.text 		= LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
			ulRoomSilver.enabled	= true;
			usRoomSilverMark.enabled= false;
		}
		else
		{
			ulRoomGold.enabled		= true;
			usRoomGoldMark.enabled	= true;

			ulRoomGold.color = Color.white;
			gPTBuffer.SetGold(nRoomMoney, ulRoomGold, usRoomGoldMark, GOLD_SORT.CENTER, false, false, false);

			ulRoomSilver.enabled	= false;
			usRoomSilverMark.enabled= false;
		}

		// 룰 정의
		if(gPTBuffer.GAMECODE == 15)
		{
			// Each game code reads its own rule field. Codes not handled here leave _scRule with
			// the previous invite's text.
			if(stIn.nRULE4 == 0)
				_scRule.text 	= LTEXTUI.get(LTEXTUIIDX.COMMON_T_5POKER);
			else
				_scRule.text 	= LTEXTUI.get(LTEXTUIIDX.COMMON_T_7POKER);
		}
		else if(gPTBuffer.GAMECODE == 1)
		{
			if(stIn.nRULE2 == 0)
				_scRule.text 	= LTEXTUI.get(LTEXTUIIDX.COMMON_T_CLASSIC_PHOM);
			else
				_scRule.text 	= LTEXTUI.get(LTEXTUIIDX.COMMON_T_HEART_PHOM);
		}
		else if(gPTBuffer.GAMECODE == 2)
		{
			if(stIn.nRULE1 == 0)
				_scRule.text 	= LTEXTUI.get(LTEXTUIIDX.COMMON_T_TRADITION);
			else
				_scRule.text 	= LTEXTUI.get(LTEXTUIIDX.COMMON_T_MISSION);
		}
		else if(gPTBuffer.GAMECODE == 13)
		{
			if(stIn.nRULE1 == 0)
				_scRule.text 	= LTEXTUI.get(LTEXTUIIDX.COMMON_T_TRADITION_BIXA);
			else
				_scRule.text 	= LTEXTUI.get(LTEXTUIIDX.COMMON_T_MISSION_BIXA);
		}
		else if(gPTBuffer.GAMECODE == 14 || gPTBuffer.GAMECODE == 6)
		{
			_scRule.text 	= stIn.nRULE4.ToString();
		}
		else if(gPTBuffer.GAMECODE == 32)
		{
			// Any value other than 0 or 1 falls through to the block rule.
			if(stIn.nRULE1 == 0)
				_scRule.text 	= LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE_DRAW);
			else if(stIn.nRULE1 == 1)
				_scRule.text 	= LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE_MUGGINS);
			else
				_scRule.text 	= LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE_BLOCK);
		}
		else if(gPTBuffer.GAMECODE == 34)
		{
			if(stIn.nRULE1 == 1)
				_scRule.text 	= LTEXTUI.get(LTEXTUIIDX.MAKEROOM99_FAST);
			else if(stIn.nRULE1 == 0)
				_scRule.text 	= LTEXTUI.get(LTEXTUIIDX.MAKEROOM99_NORMAL);
			else
				_scRule.text 	= LTEXTUI.get(LTEXTUIIDX.MAKEROOM99_NORMAL);
		}

		// 캐릭터
		_scChar.enabled 	= false;
		// The avatar loads into the texture, with a flag for whether the invite carries a photo
		// name; the sprite stays disabled.
		AvtDownloader.Instance.set_OtherAvt(stIn.stPHOTO.szPHOTO, _scCharTexture, (stIn.stPHOTO.szPHOTO.Length>0)? true:false, stIn.nSEX);
	}

	public void EnableShow(stINVITEMSG stIn) // 초대 메시지 표시
	{
		// An invite with a password is dropped without showing when the player's own level is
		// below 30. A null password also differs from string.Empty, so it counts as set.
		if(stIn.szPWD != string.Empty && gPTBuffer.stMyInfo.nLevel < 30)
			return;

		Show(stIn);
		EnableWindow(true);
	}

	// 리턴정보에 대한 초대메시지 응답 처리
	void OnCANCEL()
	{
		EnableWindow(false);
	}

	void OnOK()
	{
		EnableWindow(false);
		// The window closes, then the join request goes out with the stored invite's room number
		// and password, and the loading overlay appears.
		GameLobbySocketProcess.Instance.Req_JoinRoom(_stIn.nNO, _stIn.szPWD);
		PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);
	}

	public void SetLevel(int Level)
	{
		// Integer division groups levels by tens: Level 25 gives 25/10 + 1 = 3, selecting
		// "Level3", and levels 0 to 9 give "Level1".
		usLevelMark.spriteName = "Level" + (Level/10 + 1);
	}
}
