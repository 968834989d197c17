// The part of the engine's scene files that the player stands in for: which scripts each scene holds
// (one object each, named after its class), the array lengths and prefabs that their fields hold, what
// Resources paths hold, and the few objects, components and values of the scene files that the code
// relies on. Engine scenes themselves are not written: fields that the table does not name are wired
// by the engine stand-in (Engine.Wire). Missing art is left blank.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	// Dialogs and services that (nearly) every scene of the game uses. cVietnam is reached on every
	// scene change (gPTBuffer.SetCurrentSceneName).
	static readonly Type[] Common =
	{
		typeof(cVietnam), typeof(PANMsgBox), typeof(PANLoading), typeof(AniTickMgrMain), typeof(MAIN_SOUND),
		typeof(JavaCallTest), typeof(AvtDownloader), typeof(PANEL_ScrollMessage), typeof(PANEL_NetReconnector),
	};

	/// <summary>Scene name -> the scripts it holds (besides the common ones).</summary>
	public static readonly Dictionary<string, Type[]> Table = new Dictionary<string, Type[]>
	{
		{ "SCScreenSet", new[] { typeof(ScreenSet), typeof(ScreenMgr) } },
		{ "SCLogin", new[] { typeof(PANLogin), typeof(LoginSocketProcess), typeof(webServerSet), typeof(webLogin), typeof(webJoin),
			typeof(webSMSSignup), typeof(webAppInfos), typeof(webVersion), typeof(webInviteMsg), typeof(webFindPassword),
			typeof(PANRegister), typeof(PANFindPwd), typeof(PANFacebookLogin), typeof(FBPhotoUploader), typeof(PANExit),
			typeof(PANEL_Retry), typeof(PANEL_QAWithPointer) } },
		{ "SCMainHome", new[] { typeof(MainHomeInterface), typeof(MainHomeChannelInfo), typeof(MainHomeRankingInfo), typeof(MainHomeGoldBox),
			typeof(MainHomeMenu), typeof(MainHomeSocketProcess), typeof(webShop), typeof(webContryCode),
			typeof(PANEL_Reconnection), typeof(PANEL_Recommend), typeof(PANEL_UserProfile), typeof(PANEL_UserProfile_DOMINO99),
			typeof(PANEL_MessageReply), typeof(PANEL_SetGiftGold), typeof(PANEL_GiftGoldConfirm), typeof(PANEL_SETBOXPASS),
			typeof(webSetBoxPass), typeof(webLoginBox), typeof(PANEL_QA), typeof(PANEL_QAWithPointer), typeof(PANEL_CydazoCheck),
			typeof(webCydazoCheckIn), typeof(PANEL_PhoneConfirm), typeof(PANEL_TakeGoldAni), typeof(FBUserManager),
			typeof(FacebookAddressManager), typeof(CSlangFilter), typeof(PANExit), typeof(PANEL_Retry) } },
		{ "SCMyInfo", new[] { typeof(MyInfoInterface), typeof(MyInfoSocketProcess), typeof(PANChangePW), typeof(webChangePassword),
			typeof(PANEL_Linkage), typeof(PANEL_CydazoCheck), typeof(webCydazoCheckIn), typeof(PANEL_QA), typeof(webShop),
			typeof(CSlangFilter) } },
		{ "SCFriends", new[] { typeof(FriendsInterface), typeof(FriendsSocketProcess), typeof(FriendsCatalogOfFriends),
			typeof(FriendsCatalogOfMessage), typeof(FriendsCatalogOfBlock), typeof(PANEL_FindFriend), typeof(PANEL_MessageView),
			typeof(PANEL_MessageReply), typeof(PANEL_UserProfile), typeof(PANEL_UserProfile_DOMINO99), typeof(PANEL_SetGiftGold),
			typeof(PANEL_GiftGoldConfirm), typeof(PANEL_QA), typeof(PANEL_QAWithPointer), typeof(PANEL_Recommend), typeof(FBShareManager),
			typeof(FBUserManager), typeof(FacebookAddressManager), typeof(CSlangFilter) } },
		{ "SCStore", new[] { typeof(StoreInterface), typeof(PANEL_SelectPayment), typeof(webShop), typeof(webPPCard) } },
		{ "SCNews", new[] { typeof(NewsInterface), typeof(NewsSocketProcess) } },
		{ "SCHelp", new[] { typeof(HelpInterface) } },
		{ "SCOption", new[] { typeof(OptionInterface), typeof(OptionSocketProcess), typeof(PANChangePW), typeof(webChangePassword),
			typeof(webAppInfos) } },
		{ "SCSafe", new[] { typeof(P_GOLDBOX), typeof(P_INGOLDBOXMSG), typeof(P_OUTGOLDBOXMSG), typeof(SafeSocketProcess),
			typeof(PANChangePW), typeof(webChangePassword), typeof(PANFindPwd), typeof(webFindPassword) } },
		{ "SCOtherGames", new[] { typeof(OtherGamesInterface), typeof(OtherGamesSocketProcess), typeof(webAppInfos) } },
		{ "SCGameLobby", new[] { typeof(GameLobbyInterface), typeof(GameLobbyMenu), typeof(GameLobbySocketProcess),
			typeof(GameLobbyRoomInfos), typeof(GameLobbyOptionFilter), typeof(GameLobbyEffectTrailer), typeof(ChatPad),
			typeof(Panel_Chat_Lobby), typeof(cPanelAllUser), typeof(cPanelGameUser), typeof(REC_DLG_MAKEROOM),
			typeof(REC_DLG_MAKEROOM_DOMINO), typeof(REC_DLG_MAKEROOM_JANG), typeof(REC_DLG_MAKEROOM_PHOM),
			typeof(REC_DLG_MAKEROOM_XITO), typeof(PANInviteMsg), typeof(PANEL_UserProfile), typeof(PANEL_UserProfile_DOMINO99),
			typeof(PANEL_MessageReply), typeof(PANEL_SetGiftGold), typeof(PANEL_GiftGoldConfirm), typeof(PANEL_QAWithPointer),
			typeof(webShop), typeof(CSlangFilter) } },
		{ "SCSms", new Type[0] },
		{ "Game", new[] { typeof(GameMain_02), typeof(UIManager_02), typeof(BetManager_02), typeof(CardManager_02),
			typeof(PositionManager_02), typeof(ActCoroutineMgr_02), typeof(GarnerelCoroutines), typeof(Sound_02),
			typeof(ByInPad_02), typeof(RaisePadManager_02), typeof(CARD_SHUFFLE_DIVIDE), typeof(CARD_SUFFLE_ANI),
			typeof(Panel_Chat_02), typeof(Panel_EmoChat), typeof(Panel_Jokbo), typeof(PANEL_HISTORY), typeof(PANEL_INVITE),
			typeof(PANEL_UserProfile_DOMINO99), typeof(PANEL_MessageReply), typeof(FBShareManager), typeof(FacebookAddressManager),
			typeof(CSlangFilter) } },
	};

	/// <summary>Scripts that sit on another script's object (class -> that script's class).</summary>
	public static readonly Dictionary<Type, Type> SameObject = new Dictionary<Type, Type>
	{
		// The ranking list and the gift box are two modes of one list: both take its row clicks.
		{ typeof(MainHomeGoldBox), typeof(MainHomeRankingInfo) },
	};

	/// <summary>Scene name -> objects of the scene that hold no script (name -> components).</summary>
	public static readonly Dictionary<string, Part[]> SceneObjects = new Dictionary<string, Part[]>
	{
		{ "Game", new[] { new Part("Camera", typeof(Camera)) } },	// UIManager_02.TogleFullScrBtn finds it by name
	};

	/// <summary>
	/// "Class.field" -> the length of that array field (the length the code relies on). Arrays that the
	/// code makes itself stay empty: GameMain_02.players (IntoRoomInfoSet, nMAXCNT seats),
	/// CardManager_02.cardDummy/cardInfo/Mycard (its Start), Player_02's (its Start).
	/// </summary>
	public static readonly Dictionary<string, int> Lengths = new Dictionary<string, int>
	{
		{ "BetManager_02.wg_BetObj", 3 }, { "BetManager_02.spr_BetBox", 3 },		// 0 fold, 1 check/call, 2 raise/any-call
		{ "BetManager_02.lb_BetLabel", 3 }, { "BetManager_02.spr_BetBook", 3 },
		{ "CARD_SHUFFLE_DIVIDE.m_Card", 28 },										// the deck of dominoes
		{ "ChatPad.objPad", 10 },													// 0 the player's own, 1..9 the others
		{ "cPanelGameUser.lvGameItem", 7 },											// a room's most players
		{ "FriendsInterface.FieldFocus", 3 }, { "FriendsInterface.FieldTitle", 3 },	// 0 friends, 1 messages, 2 blocked
		{ "FriendsInterface.btnTitle", 3 }, { "FriendsInterface.m_sprBtnCover", 3 },
		{ "GameLobbyInterface.usSignals", 3 },										// signal level 0..3
		{ "GameLobbyRoomItemA.ubUsers", 5 }, { "GameLobbyRoomItemA.utPhotos", 5 }, { "GameLobbyRoomItemA.usUsersFrame", 5 },
		{ "GameLobbyRoomItemB.ubUsers", 2 }, { "GameLobbyRoomItemB.utPhotos", 2 },
		{ "GameLobbyRoomItemC.usUsersFrame", 7 },									// up to nMAXCNT seats
		{ "P_GOLDBOX.CMoney", 6 },													// as stInMoney / stOutMoney
		{ "PANEL_Linkage.ubLinks", 4 }, { "PANEL_Linkage.ulBtnLinkTitle", 4 },		// buttons 0..3
		{ "PANEL_Linkage.usBtnLinkIcon", 4 }, { "PANEL_Linkage.ulBtnLinkMessage", 4 },
		{ "PANEL_NetReconnector.ubYesNoOK", 3 },										// yes, no, ok
		{ "PANEL_SetGiftGold.rollNum1", 9 }, { "PANEL_SetGiftGold.rollNum2", 9 }, { "PANEL_SetGiftGold.rollNum3", 9 },		// digits 1..9
		{ "PANEL_SetGiftGold.rollZero1", 5 }, { "PANEL_SetGiftGold.rollZero2", 5 }, { "PANEL_SetGiftGold.rollZero3", 5 },	// 10 .. 100000
		{ "PANLogin.m_lbCapcha", 5 }, { "PANRegister.lbCaptcha", 5 },				// the captcha's characters
		{ "PositionManager_02.tr_playerPos", 7 }, { "PositionManager_02.tr_cardPos", 7 },		// a seven-seat table
		{ "PositionManager_02.tr_moneyPos", 7 }, { "PositionManager_02.tr_betPos", 7 },
		{ "PositionManager_02.tr_playerSixPos", 5 }, { "PositionManager_02.tr_cardSixPos", 5 },	// a five-seat table
		{ "PositionManager_02.tr_moneySixPos", 5 }, { "PositionManager_02.tr_betSixPos", 5 },
		{ "PositionManager_02.tr_MyCardPos", 4 },									// the player's four dominoes
		{ "REC_DLG_MAKEROOM_DOMINO.imgbtn_BD", 2 },
		{ "REC_DLG_MAKEROOM_JANG.ubTimes", 3 }, { "REC_DLG_MAKEROOM_JANG.lbTimer", 3 },
		{ "REC_DLG_MAKEROOM_JANG.ubChances", 3 }, { "REC_DLG_MAKEROOM_JANG.lbChance", 3 },
		{ "REC_DLG_MAKEROOM_XITO.ubAutoBets", 2 }, { "REC_DLG_MAKEROOM_XITO.ussAutoBets", 2 },
		{ "UIManager_02.spr_MacroBoxs", 5 }, { "UIManager_02.lb_MacroLabels", 5 },	// macro slots 1..5
		{ "UIManager_02.m_sprBtnCover", 7 },
	};

	/// <summary>"Class.field" -> the components on the root of the prefab that field holds.</summary>
	public static readonly Dictionary<string, Type[]> Prefabs = new Dictionary<string, Type[]>
	{
		{ "ScreenMgr.m_objBackScissor", new[] { typeof(Camera) } },
		{ "PANLogin.pfAppIcon", new[] { typeof(APPInfoIcon), typeof(UIButtonMessage), typeof(BoxCollider) } },
		{ "MainHomeChannelInfo.pfITEM", new[] { typeof(MainHomeServerInfoItem), typeof(UIDragScrollView), typeof(UIButtonMessage) } },
		{ "MainHomeRankingInfo.pfITEM", new[] { typeof(MainHomeRankingInfoItem), typeof(UIDragScrollView) } },
		{ "MainHomeGoldBox.pfITEM", new[] { typeof(MainHomeRankingInfoItem), typeof(UIDragScrollView) } },
		{ "MainHomeGoldBox.pfMSGITEM", new[] { typeof(UILabel) } },
		{ "PANEL_Recommend.objpfInviteStat", new[] { typeof(FBInviteStatItem), typeof(UIDragScrollView) } },
		{ "PANEL_SetGiftGold.pfBtnItem", new[] { typeof(RollNumberItem), typeof(UISprite), typeof(UIDragScrollView), typeof(UIButtonMessage) } },
		{ "FriendsCatalogOfFriends.pfITEM", new[] { typeof(UILabel), typeof(UIButtonMessage) } },
		{ "FriendsCatalogOfMessage.pfITEM", new[] { typeof(FriendsInfoMessageItem) } },
		{ "FriendsCatalogOfBlock.pfITEM", new[] { typeof(UILabel), typeof(UIButtonMessage) } },
		{ "PANEL_FindFriend.pfITEM", new[] { typeof(UILabel), typeof(UIButtonMessage) } },
		{ "NewsInterface.pfITEM", new[] { typeof(NewsPagePosItem) } },
		{ "OtherGamesInterface.pfITEM", new[] { typeof(OtherGamesItem) } },
		{ "GameLobbyRoomInfos.pfITEM_A", new[] { typeof(GameLobbyRoomItemA), typeof(UIDragScrollView) } },
		{ "GameLobbyRoomInfos.pfITEM_B", new[] { typeof(GameLobbyRoomItemB) } },
		{ "GameLobbyRoomInfos.pfITEM_C", new[] { typeof(GameLobbyRoomItemC), typeof(UIDragScrollView) } },
		{ "cPanelAllUser.pfIvUser", new[] { typeof(IvUserItem) } },
		{ "ChatPad.pfPAD", new Type[0] },
		{ "REC_DLG_MAKEROOM.pfITEM", new[] { typeof(ITEM_ANTI), typeof(UIButtonMessage), typeof(UIImageButton) } },
		{ "GameMain_02.playerPrefab", new[] { typeof(Player_02) } },
		{ "CardManager_02.card", new[] { typeof(Card_02), typeof(UISprite), typeof(Animation), typeof(UIButtonMessage) } },
		{ "Player_02.pf_BetAction", new[] { typeof(UISprite) } },
		{ "Player_02.pf_BetGoldAction", new[] { typeof(PF_BETTING_GOLD), typeof(UISprite) } },
		{ "Player_02.objEffEmoticon", new[] { typeof(UISprite) } },
		{ "PANEL_INVITE.pfInviteUser", new[] { typeof(lvGameUserItem), typeof(BoxCollider), typeof(UIButtonMessage) } },
	};

	/// <summary>Resources path -> the components on the root of the prefab it holds.</summary>
	public static readonly Dictionary<string, Type[]> ResourcePrefabs = new Dictionary<string, Type[]>
	{
		{ "Prefab/ITEM_ANTI", new[] { typeof(ITEM_ANTI), typeof(UIButtonMessage), typeof(UIImageButton) } },
	};

	/// <summary>Resources paths that hold a texture (a blank one: the art is not here).</summary>
	public static readonly string[] Textures = { "K_FACEBOOK_MSG" };

	/// <summary>
	/// "Class.field" -> where that field's object sits below the script's object ("" the script's own
	/// object; "{0}" the index of an array element), where the code relies on it: a path that it finds
	/// by name, a parent that it reads, or one object that two fields share.
	/// </summary>
	public static readonly Dictionary<string, string> Paths = new Dictionary<string, string>
	{
		{ "MainHomeRankingInfo.ugRoot", "ugRoot" }, { "MainHomeGoldBox.ugRoot", "ugRoot" },
		{ "MainHomeRankingInfo.usbRankList", "usbRankList" }, { "MainHomeGoldBox.usbRankList", "usbRankList" },
		{ "OptionInterface.usVersionNew", "VersionButton/usVersionNew" },
		{ "PANEL_SetGiftGold.ulOk", "OkButton/ulOk" },
		{ "REC_DLG_MAKEROOM_DOMINO._gridRoomMoney", "PANEL_ANTILIST/Grid" },
		{ "REC_DLG_MAKEROOM_PHOM._scAntiGrid", "PANEL_ANTILIST/Grid" },
		{ "REC_DLG_MAKEROOM_XITO._scAntiGrid", "PANEL_ANTILIST/Grid" },
		{ "REC_DLG_MAKEROOM_JANG._ojMakeRoom", "" },			// its stake buttons send OnSELECTANTI there
		{ "REC_DLG_MAKEROOM_JANG._scAntiGrid", "PANEL_ANTILIST/Grid" },
		// A domino is its own sprite, collider and tweens (its swap and drag move the domino itself).
		{ "Card_02.sprMySpr", "" }, { "Card_02.boxCollider", "" }, { "Card_02._twPos", "" }, { "Card_02._twRotate", "" },
		{ "Player_02.m_lbShuffle", "m_btnShuffle/m_lbShuffle" }, { "Player_02.m_sprShuffleCover", "m_btnShuffle/m_sprShuffleCover" },
		{ "SHUFFLE_CARD.m_sprCard", "" },		// a card of the shuffle's row is its sprite: a click on it picks it
		// UIManager_02.BtnSet takes a side button as its sprite's parent and turns the collider below it.
		{ "UIManager_02.spr_MenuBox", "MenuButton/spr_MenuBox" }, { "UIManager_02.spr_OutBox", "OutButton/spr_OutBox" },
		{ "UIManager_02.spr_JokboBox", "JokboButton/spr_JokboBox" }, { "UIManager_02.spr_MuteBox", "MuteButton/spr_MuteBox" },
		{ "UIManager_02.spr_StandUpBox", "StandUpButton/spr_StandUpBox" },
		{ "UIManager_02.spr_EmoticonBox", "EmoticonButton/spr_EmoticonBox" },
		{ "UIManager_02.spr_ChatBox", "ChatButton/spr_ChatBox" },
		{ "UIManager_02.spr_FullScrBox", "FullScrButton/spr_FullScrBox" },	// its parent is hidden outside the web player
		{ "UIManager_02.spr_MacroBoxs", "MacroButton{0}/spr_MacroBoxs{0}" },
		// The captcha's parts sit on its panel, which hides them all.
		{ "PANLogin.m_pCapcha", "Capcha" }, { "PANLogin.m_lbCapchaTitle", "Capcha/m_lbCapchaTitle" },
		{ "PANLogin.m_lbCapchaOK", "Capcha/m_lbCapchaOK" }, { "PANLogin.m_lbCapchaCancle", "Capcha/m_lbCapchaCancle" },
		{ "PANLogin.m_lbCapchaDefault", "Capcha/m_lbCapchaDefault" }, { "PANLogin.m_lbCapcha", "Capcha/m_lbCapcha{0}" },
		{ "PANLogin.m_lbErrMsg", "Capcha/m_lbErrMsg" }, { "PANLogin.m_lbFailMsg", "Capcha/m_lbFailMsg" },
		{ "PANLogin.m_sprCapchaScreen", "Capcha/m_sprCapchaScreen" }, { "PANLogin.m_inputCapcha", "Capcha/m_inputCapcha" },
		{ "PANRegister._pCapcha", "Capcha" }, { "PANRegister.ulCapchaTitle", "Capcha/ulCapchaTitle" },
		{ "PANRegister.lbCaptcha", "Capcha/lbCaptcha{0}" }, { "PANRegister.inputCapcha", "Capcha/inputCapcha" },
		{ "PANRegister.lbCapchaDefult", "Capcha/lbCapchaDefult" }, { "PANRegister.sprWScreenCapcha", "Capcha/sprWScreenCapcha" },
		{ "PANRegister.ulbCapchaOk", "Capcha/ulbCapchaOk" }, { "PANRegister.ulbCapchaCancel", "Capcha/ulbCapchaCancel" },
		{ "MainHomeMenu.ulGiftBoxCount", "objGiftBoxCount/ulGiftBoxCount" }, { "MainHomeMenu.objGiftBoxCount", "objGiftBoxCount" },
		// A ranking row's buttons take their own clicks.
		{ "MainHomeRankingInfoItem.ubmLinkFriend", "ubLinkFriend" }, { "MainHomeRankingInfoItem.ubmUserInfo", "ubUserInfo" },
		{ "MainHomeRankingInfoItem.ubmTake", "ubTake" },
		// A popup's labels sit on its panel, which hides them.
		{ "PANRegister.m_lbFailMsg", "Capcha/m_lbFailMsg" },
		{ "UIManager_02.p_GoShopReqMsg", "p_GoShopReqMsg" }, { "UIManager_02.m_lbGoShop", "p_GoShopReqMsg/m_lbGoShop" },
		{ "UIManager_02.p_FoldOutReqMsg", "p_FoldOutReqMsg" }, { "UIManager_02.m_lbOut", "p_FoldOutReqMsg/m_lbOut" },
		{ "UIManager_02.lb_FoldOutBtnOk", "p_FoldOutReqMsg/lb_FoldOutBtnOk" }, { "UIManager_02.lb_FoldOutBtnCancel", "p_FoldOutReqMsg/lb_FoldOutBtnCancel" },
		{ "UIManager_02.p_FoldStandUpReqMsg", "p_FoldStandUpReqMsg" }, { "UIManager_02.m_lbStandUp", "p_FoldStandUpReqMsg/m_lbStandUp" },
		{ "UIManager_02.p_DisconnectMsg", "p_DisconnectMsg" }, { "UIManager_02.m_lbDisconnet", "p_DisconnectMsg/m_lbDisconnet" },
		{ "MyInfoInterface.upWarning", "upWarning" }, { "MyInfoInterface.ulWarningTitle", "upWarning/ulWarningTitle" },
		{ "MyInfoInterface.ulWarningMsg", "upWarning/ulWarningMsg" }, { "MyInfoInterface.ulWarningBtnTakePic", "upWarning/ulWarningBtnTakePic" },
		{ "MyInfoInterface.ulWarningBtnTakeAlbum", "upWarning/ulWarningBtnTakeAlbum" },
		{ "MyInfoInterface.ulWarningBtnCancel", "upWarning/ulWarningBtnCancel" },
		{ "cPanelAllUser.mPanel", "mPanel" }, { "cPanelAllUser.ulTitle", "mPanel/ulTitle" }, { "cPanelAllUser.ulID", "mPanel/ulID" },
		{ "cPanelAllUser.ulLevel", "mPanel/ulLevel" }, { "cPanelAllUser.ulWhere", "mPanel/ulWhere" },
		{ "cPanelAllUser.ulBtnCancel", "mPanel/ulBtnCancel" },
		{ "FriendsInfoMessageItem.ulShare", "ubShare/ulShare" },
		// A table pad is its own panel: hiding it hides its labels.
		{ "ByInPad_02.p_ByInPad", "" }, { "RaisePadManager_02.p_RaisePad", "" }, { "Panel_Jokbo.p_Jokbo", "" },
		{ "PANEL_INVITE.p_Invite", "" },
	};

	/// <summary>"Class.field" -> components that the code reads from that field's object (each element's, for an array).</summary>
	public static readonly Dictionary<string, Type[]> Extra = new Dictionary<string, Type[]>
	{
		{ "BetManager_02.spr_BetBox", new[] { typeof(UIButton), typeof(BoxCollider) } },
		{ "BetManager_02.m_objPotGold", new[] { typeof(UISprite) } },
		{ "BetManager_02.m_objSidePotGold", new[] { typeof(UISprite) } },
		{ "CardManager_02.m_btnMix", new[] { typeof(BoxCollider) } },
		{ "OptionInterface.uslSound", new[] { typeof(BoxCollider) } },
		{ "ByInPad_02.sld_ByIn", new[] { typeof(BoxCollider) } },
		{ "RaisePadManager_02.sld_RaiseGage", new[] { typeof(BoxCollider) } },
		{ "SHUFFLE_CARD.m_sprCard", new[] { typeof(BoxCollider) } },
		{ "RaisePadManager_02.spr_AllinBtn", new[] { typeof(UIButton) } },
		{ "RaisePadManager_02.spr_PotBtn", new[] { typeof(UIButton) } },
		{ "RaisePadManager_02.spr_Pot34Btn", new[] { typeof(UIButton) } },
		{ "RaisePadManager_02.spr_Pot12Btn", new[] { typeof(UIButton) } },
		{ "UIManager_02.spr_MenuBox", new[] { typeof(BoxCollider) } },
		{ "UIManager_02.spr_OutBox", new[] { typeof(BoxCollider) } },
		{ "UIManager_02.spr_JokboBox", new[] { typeof(BoxCollider) } },
		{ "UIManager_02.spr_MuteBox", new[] { typeof(UIButton), typeof(BoxCollider) } },
		{ "UIManager_02.spr_StandUpBox", new[] { typeof(UIButton), typeof(BoxCollider) } },
		{ "UIManager_02.spr_EmoticonBox", new[] { typeof(UIButton), typeof(BoxCollider) } },
		{ "UIManager_02.spr_ChatBox", new[] { typeof(BoxCollider) } },
		{ "UIManager_02.spr_MacroBoxs", new[] { typeof(BoxCollider) } },
		{ "UIManager_02.spr_FullScrBox", new[] { typeof(UIButton) } },
		{ "UIManager_02.spr_MenucloseCollider", new[] { typeof(BoxCollider) } },
		{ "Player_02.m_sprSitBG", new[] { typeof(TweenRotation) } },
		{ "Player_02.m_sprInviteBG", new[] { typeof(TweenRotation) } },
		{ "MainHomeRankingInfoItem.ubTake", new[] { typeof(UISprite) } },
		{ "cPanelAllUser.m_ListPanel", new[] { typeof(UIScrollView) } },
		{ "PANEL_Recommend.ugFBInviteStat", new[] { typeof(UIScrollView) } },
		{ "PANEL_SetGiftGold.ugBtnList", new[] { typeof(UIScrollView) } },
		{ "REC_DLG_MAKEROOM.upAntiLIst", new[] { typeof(UIScrollView) } },
		{ "REC_DLG_MAKEROOM_JANG.upAntiLIst", new[] { typeof(UIScrollView) } },
		{ "REC_DLG_MAKEROOM_PHOM.upAntiLIst", new[] { typeof(UIScrollView) } },
		{ "REC_DLG_MAKEROOM_XITO.upAntiLIst", new[] { typeof(UIScrollView) } },
		{ "REC_DLG_MAKEROOM_JANG.ubTimes", new[] { typeof(UISprite) } },
		{ "REC_DLG_MAKEROOM_JANG.ubChances", new[] { typeof(UISprite) } },
	};

	/// <summary>
	/// "Class" (the object holding that script) or "Class.field" (that field's object or prefab) ->
	/// objects below it that the code finds by name or reads, with their components.
	/// </summary>
	public static readonly Dictionary<string, Part[]> Children = new Dictionary<string, Part[]>
	{
		{ "ITEM_ANTI", new[] { new Part("K_GOLD", typeof(UISprite)) } },
		{ "Player_02", new[] { new Part("UserInfo"), new Part("EffInfo") } },
		{ "Player_02.pf_BetAction", new[] { new Part("L_BETACTIONGOLD", typeof(UILabel)), new Part("S_BETACTIONGOLD", typeof(UISprite)),
			new Part("L_BETACTIONSILVER", typeof(UILabel)), new Part("S_BETACTIONSILVER", typeof(UISprite)),
			new Part("L_betActionMoney", typeof(UILabel)) } },
		{ "PANEL_SetGiftGold.pfBtnItem", new[] { new Part("Label", typeof(UILabel)) } },
		{ "FriendsCatalogOfMessage.pfITEM", new[] { new Part("ubDelete", typeof(UIButton)) } },
		{ "UIManager_02.p_PublicMsg", new[] { new Part("L_Title", typeof(UILabel)), new Part("L_Message", typeof(UILabel)) } },
		{ "OptionInterface", new[] { new Part("VersionButton", typeof(UIButton)) } },
		{ "PANEL_SetGiftGold", new[] { new Part("OkButton", typeof(UIButton), typeof(UIButtonMessage)) } },
	};

	/// <summary>Class -> the values of its scene (or prefab) that the code relies on, set on each such script.</summary>
	public static readonly Dictionary<string, Action<Component>> Values = new Dictionary<string, Action<Component>>
	{
		// Rows whose click target the code sets: the message each row's button sends.
		{ "APPInfoIcon", c => Message(c, "OnAppIcon") },
		{ "MainHomeServerInfoItem", c => Message(c, "OnSelectedServer") },
		{ "ITEM_ANTI", c => Message(c, "OnSELECTANTI") },
		{ "RollNumberItem", c => Message(c, "OnSelectItem") },
		{ "lvGameUserItem", c => Message(c, "OnSelectUser") },
		{ "GameLobbyRoomItemA", RoomRow }, { "GameLobbyRoomItemB", RoomRow }, { "GameLobbyRoomItemC", RoomRow },
		// A message row reads its message on a click; its buttons act on its message.
		{ "FriendsInfoMessageItem", c =>
			{
				FriendsInfoMessageItem row = (FriendsInfoMessageItem)c;
				Button(row.gameObject, "OnMessageBody");
				Button(row.transform.FindChild("ubDelete").gameObject, "OnMessageDelete", row.gameObject);
				Button(row.utPhoto.gameObject, "OnMessagePhoto", row.gameObject);
				Button(row.ubAddFriend.gameObject, "OnAddFriend", row.gameObject);
				Button(row.ubBlockFriend.gameObject, "OnBlockFriend", row.gameObject);
				Button(row.ubShare.gameObject, "OnShare", row.gameObject);
			} },
		{ "MainHomeRankingInfoItem", c =>
			{
				MainHomeRankingInfoItem row = (MainHomeRankingInfoItem)c;
				row.ubmLinkFriend.functionName = "OnBtnLinkFriend";
				row.ubmUserInfo.functionName = "OnBtnUserInfo";
				row.ubmTake.functionName = "OnBtnTake";
			} },
		// Each pad knows its place: 0 shows the player, the others wait for a user (a click opens that user's profile).
		{ "ChatPad", c =>
			{
				CHATPADITEM[] pads = ((ChatPad)c).objPad;
				for (int i = 0; i < pads.Length; i++) pads[i].nPAD = i;
				for (int i = 1; i < pads.Length; i++) Button(pads[i].gameObject, "OnPhotoClick");
			} },
		// A domino's tweens wait until a swap or a drag starts them; letting go of a dragged one drops it.
		{ "Card_02", c =>
			{
				Card_02 card = (Card_02)c;
				card._twPos.enabled = false;
				card._twRotate.enabled = false;
				card.boxCollider.size = new Vector3(50f, 80f, 1f);
				card.GetComponent<UIButtonMessage>().trigger = UIButtonMessage.Trigger.OnRelease;
				Message(c, "OffDrage");
			} },
		// The player's four dominoes lie in a row, two pairs, where a dragged one moves (card_02's -70 to 220).
		{ "PositionManager_02", c =>
			{
				float[] x = { -50f, 20f, 130f, 200f };
				for (int i = 0; i < x.Length; i++) ((PositionManager_02)c).tr_MyCardPos[i].localPosition = new Vector3(x[i], -210f, 0f);
			} },
		// The mix and shuffle buttons show only when the hand offers them.
		{ "CardManager_02", c => ((CardManager_02)c).m_btnMix.gameObject.SetActive(false) },
		// A seat's sit and invite buttons and its player's picture.
		{ "Player_02", c =>
			{
				Player_02 p = (Player_02)c;
				p.m_btnShuffle.gameObject.SetActive(false);
				Button(p.m_btnShuffle.gameObject, "OnShuffle", p.gameObject);
				Button(p.btnSit.gameObject, "SitDownCall", p.gameObject);
				Button(p.texProfile.gameObject, "UserInfoCall", p.gameObject);
				Button(p.m_btnInvite.gameObject, "OnInvite", p.gameObject);
			} },
		// The table's questions start hidden.
		{ "UIManager_02", c =>
			{
				UIManager_02 u = (UIManager_02)c;
				foreach (UIPanel popup in new[] { u.p_GoShopReqMsg, u.p_FoldOutReqMsg, u.p_FoldStandUpReqMsg, u.p_DisconnectMsg }) popup.depth = -100;
			} },
		// The volume slider is 300 wide with its caption at its left end; a change of its value is OnSliderChange.
		{ "OptionInterface", c =>
			{
				OptionInterface o = (OptionInterface)c;
				o.uslSound.GetComponent<BoxCollider>().size = new Vector3(300f, 30f, 1f);
				o.ulSound.transform.localPosition = new Vector3(-150f, 0f, 0f);
				o.uslSound.onChange = o.OnSliderChange;
			} },
		// The buy-in slider is 300 wide, the least and most buy-in shown beyond its ends; a change of its value is OnByInSlider.
		{ "ByInPad_02", c =>
			{
				ByInPad_02 pad = (ByInPad_02)c;
				pad.sld_ByIn.GetComponent<BoxCollider>().size = new Vector3(300f, 30f, 1f);
				pad.lb_MinGold.transform.localPosition = new Vector3(-250f, 0f, 0f);
				pad.lb_MaxGold.transform.localPosition = new Vector3(250f, 0f, 0f);
				pad.sld_ByIn.onChange = pad.OnByInSlider;
			} },
		// The raise gauge is 300 wide; a change of its value is OnGageChange.
		{ "RaisePadManager_02", c =>
			{
				RaisePadManager_02 pad = (RaisePadManager_02)c;
				pad.sld_RaiseGage.GetComponent<BoxCollider>().size = new Vector3(300f, 30f, 1f);
				pad.sld_RaiseGage.onChange = pad.OnGageChange;
			} },
		// The gift dialog of this version uses its preset buttons (mode 1), not the number rollers.
		{ "PANEL_SetGiftGold", c => ((PANEL_SetGiftGold)c).nUIMode = 1 },
		// The safe's confirm pop-ups are the deposit and withdrawal panels; its chips carry amounts.
		{ "P_GOLDBOX", c =>
			{
				P_GOLDBOX box = (P_GOLDBOX)c;
				box.P_InGoldBoxMsg = UnityEngine.Object.FindObjectsOfType<P_INGOLDBOXMSG>()[0].GetComponent<UIPanel>();
				box.P_OutGoldBoxMsg = UnityEngine.Object.FindObjectsOfType<P_OUTGOLDBOXMSG>()[0].GetComponent<UIPanel>();
				long[] chips = { 10000, 50000, 100000, 500000, 1000000, 5000000 };
				for (int i = 0; i < box.CMoney.Length; i++) box.CMoney[i].SetMoney(chips[i]);
			} },
		// In the safe, the password dialogs are the box password's.
		{ "PANChangePW", c => ((PANChangePW)c).bSafe = Application.loadedLevelName == "SCSafe" },
		{ "PANFindPwd", c => ((PANFindPwd)c).BSafe = Application.loadedLevelName == "SCSafe" },
		// The login captcha starts hidden; the remember-login box tells the login screen when it turns.
		{ "PANLogin", c =>
			{
				PANLogin login = (PANLogin)c;
				login.m_pCapcha.depth = -100;
				login.toggleCheckLogin.eventReceiver = login.gameObject;
				login.toggleCheckLogin.functionName = "CheckLogin";
			} },
		// Tab goes round the register dialog's own inputs.
		{ "PANRegister", c =>
			{
				PANRegister r = (PANRegister)c;
				r.uiInputList = new[] { r._scEditID, r._scEditPWD, r._scEditPWDConfirm, r._scEditEMAIL };
			} },
	};

	/// <summary>An object of the scene file: its name (or a path a/b) and its components.</summary>
	public class Part
	{
		public readonly string path;
		public readonly Type[] components;
		public Part(string path, params Type[] components) { this.path = path; this.components = components; }
	}

	static void Message(Component c, string functionName)
	{
		UIButtonMessage button = c.GetComponent<UIButtonMessage>();
		if (button != null) button.functionName = functionName;
	}

	// A button of the scene: the message that the object sends to target (its own object when null) on the trigger.
	static void Button(GameObject go, string functionName, GameObject target = null, UIButtonMessage.Trigger trigger = UIButtonMessage.Trigger.OnClick)
	{
		UIButtonMessage button = go.AddComponent<UIButtonMessage>();
		button.target = target;
		button.functionName = functionName;
		button.trigger = trigger;
	}

	// A lobby row joins its room on a click, and shows who plays there while the pointer is over it.
	static void RoomRow(Component c)
	{
		Button(c.gameObject, "OnRoom");
		Button(c.gameObject, "OverMouse", null, UIButtonMessage.Trigger.OnMouseOver);
		Button(c.gameObject, "OutMouse", null, UIButtonMessage.Trigger.OnMouseOut);
	}

	static int Length(FieldInfo f)
	{
		return Lengths.TryGetValue(f.DeclaringType.Name + "." + f.Name, out int n) ? n : 0;
	}

	/// <summary>Builds the named scene: its scripts, then their fields, before any Awake (Engine.Build).</summary>
	public static void Build(string scene)
	{
		if (!Table.TryGetValue(scene, out Type[] scripts)) { Debug.Log("no scene " + scene); return; }
		// The scripts kept from the last scene (DontDestroyOnLoad) stand for themselves in this one.
		List<Component> kept = new List<Component>(Array.FindAll(UnityEngine.Object.FindObjectsOfType<MonoBehaviour>(), Scripted));
		List<Component> built = new List<Component>(kept);
		Func<Type, Component> find = type => built.Find(c => type.IsInstanceOfType(c));
		foreach (Type type in scene == "SCScreenSet" ? scripts : Concat(Common, scripts))
			if (find(type) == null)
				built.Add((SameObject.TryGetValue(type, out Type host) ? find(host).gameObject : new GameObject(type.Name)).AddComponent(type));
		if (SceneObjects.TryGetValue(scene, out Part[] objects))
			foreach (Part part in objects) Add(new GameObject(part.path), part.components, false, find);
		foreach (KeyValuePair<string, Type[]> r in ResourcePrefabs)
			if (Resources.Load(r.Key) == null) Resources.table[r.Key] = MakePrefab(r.Key, r.Value, find);
		foreach (string path in Textures)
			if (Resources.Load(path) == null) Resources.table[path] = new Texture2D(1, 1, TextureFormat.RGB24, false);
		foreach (Component c in built)
		{
			// Each dialog and screen script sits on its own NGUI panel.
			if (c.GetComponent<UIPanel>() == null) c.gameObject.AddComponent<UIPanel>();
			if (!kept.Contains(c)) Place(c, find);
			SetPrefabs(c, find);
			Engine.Wire(c, Length, find);
		}
		HashSet<Component> done = new HashSet<Component>();
		foreach (Component c in built)
			if (!kept.Contains(c)) Finish(c.gameObject, false, find, done);
	}

	static bool Scripted(Component c)
	{
		foreach (Type[] scripts in Table.Values) if (Array.IndexOf(scripts, c.GetType()) >= 0) return true;
		return Array.IndexOf(Common, c.GetType()) >= 0;
	}

	// The fields of the script and its base classes that the scene file wires (as Engine.Wire reads them).
	static IEnumerable<FieldInfo> Fields(Type type)
	{
		for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if ((f.IsPublic || f.GetCustomAttribute<SerializeField>() != null) && !f.IsInitOnly) yield return f;
	}

	static string Key(FieldInfo f) { return f.DeclaringType.Name + "." + f.Name; }

	// Paths: the field's object is put at its place below the script's object before the rest is wired.
	static void Place(Component c, Func<Type, Component> find)
	{
		foreach (FieldInfo f in Fields(c.GetType()))
			if (Paths.TryGetValue(Key(f), out string path) && f.GetValue(c) == null) Place(c, f, path, false, find);
	}

	static void Place(Component c, FieldInfo f, string path, bool asset, Func<Type, Component> find)
	{
		if (!f.FieldType.IsArray) { f.SetValue(c, At(c.transform, path, f.FieldType, asset, find)); return; }
		Array a = Array.CreateInstance(f.FieldType.GetElementType(), Length(f));
		for (int i = 0; i < a.Length; i++) a.SetValue(At(c.transform, string.Format(path, i), f.FieldType.GetElementType(), asset, find), i);
		f.SetValue(c, a);
	}

	// The object at path below root (made when missing), or its component of the type (added when missing).
	static object At(Transform root, string path, Type type, bool asset, Func<Type, Component> find)
	{
		GameObject go = Ensure(root, path, asset, find);
		if (type == typeof(GameObject)) return go;
		if (type == typeof(Transform)) return go.transform;
		Component c = go.GetComponent(type);
		if (c == null) { c = go.AddComponent(type); if (!asset) Engine.Wire(c, Length, find); }
		return c;
	}

	// The children that the engine wired for a field (named after it) where the table has other objects.
	static bool Placeholders(Component c, FieldInfo f, string path, out List<GameObject> found)
	{
		found = new List<GameObject>(Objects(f.GetValue(c)));
		for (int i = 0; i < found.Count; i++)
		{
			Transform t = found[i].transform;
			if (t.parent != c.transform || !t.name.StartsWith(f.Name)) return false;
			if (path != null && t.name == string.Format(path, i)) return false;
		}
		return found.Count > 0;
	}

	static GameObject Ensure(Transform root, string path, bool asset, Func<Type, Component> find)
	{
		Transform t = root;
		if (path.Length > 0)
			foreach (string name in path.Split('/'))
			{
				Transform next = t.FindChild(name);
				if (next == null)
				{
					// Below a prefab the new object is an asset too.
					next = (asset ? Engine.Prefab(name, Length, find) : new GameObject(name)).transform;
					next.parent = t;
				}
				t = next;
			}
		return t.gameObject;
	}

	// Components the table names for an object; on a scene object they are wired as the scene's are.
	static void Add(GameObject go, Type[] components, bool asset, Func<Type, Component> find)
	{
		foreach (Type type in components)
		{
			if (go.GetComponent(type) != null) continue;
			Component c = go.AddComponent(type);
			if (!asset) Engine.Wire(c, Length, find);
		}
	}

	static void SetPrefabs(Component c, Func<Type, Component> find)
	{
		foreach (FieldInfo f in Fields(c.GetType()))
			if (Prefabs.TryGetValue(Key(f), out Type[] components))
				f.SetValue(c, Prefab(f, MakePrefab(Key(f), components, find)));
	}

	static object Prefab(FieldInfo f, GameObject prefab)
	{
		return f.FieldType == typeof(GameObject) ? (object)prefab : prefab.GetComponent(f.FieldType);
	}

	// A prefab asset (Engine.Prefab) with what the table says about it and the objects below it.
	static GameObject MakePrefab(string key, Type[] components, Func<Type, Component> find)
	{
		GameObject go = Engine.Prefab(key.Substring(key.LastIndexOfAny(new[] { '.', '/' }) + 1), Length, find, components);
		if (Children.TryGetValue(key, out Part[] parts))
			foreach (Part part in parts) Add(Ensure(go.transform, part.path, true, find), part.components, true, find);
		Finish(go, true, find, new HashSet<Component>());
		return go;
	}

	/// <summary>
	/// What the table says about the scripts and fields under go (a scene object, or a prefab's when
	/// asset): prefabs held by fields of scripts under a prefab, extra components, named children and
	/// values.
	/// </summary>
	static void Finish(GameObject go, bool asset, Func<Type, Component> find, HashSet<Component> done)
	{
		foreach (MonoBehaviour c in go.GetComponentsInChildren<MonoBehaviour>(true))
		{
			if (!done.Add(c)) continue;
			foreach (FieldInfo f in Fields(c.GetType()))
			{
				string key = Key(f);
				// A script that the engine wired (under a prefab, or below a scene script) has placeholder
				// children for fields that the table puts elsewhere.
				bool prefab = Prefabs.TryGetValue(key, out Type[] components), placed = Paths.TryGetValue(key, out string path);
				if ((prefab || placed) && Placeholders(c, f, path, out List<GameObject> placeholders))
				{
					foreach (GameObject placeholder in placeholders) UnityEngine.Object.DestroyImmediate(placeholder);
					if (prefab) f.SetValue(c, Prefab(f, MakePrefab(key, components, find)));
					else Place(c, f, path, asset, find);
				}
				if (prefab) continue;
				bool extra = Extra.TryGetValue(key, out Type[] types), named = Children.TryGetValue(key, out Part[] parts);
				if (!extra && !named) continue;
				foreach (GameObject target in Objects(f.GetValue(c)))
				{
					if (extra) Add(target, types, asset, find);
					if (named) foreach (Part part in parts) Add(Ensure(target.transform, part.path, asset, find), part.components, asset, find);
				}
			}
			for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				if (Children.TryGetValue(t.Name, out Part[] parts))
					foreach (Part part in parts) Add(Ensure(c.transform, part.path, asset, find), part.components, asset, find);
				if (Values.TryGetValue(t.Name, out Action<Component> set)) set(c);
			}
		}
	}

	// The objects a field holds: its object, or each element's.
	static IEnumerable<GameObject> Objects(object value)
	{
		if (value is GameObject go) yield return go;
		else if (value is Component c) yield return c.gameObject;
		else if (value is Array a)
			foreach (object e in a)
				foreach (GameObject g in Objects(e)) yield return g;
	}

	static IEnumerable<Type> Concat(Type[] a, Type[] b)
	{
		foreach (Type t in a) yield return t;
		foreach (Type t in b) if (Array.IndexOf(a, t) < 0) yield return t;
	}
}
