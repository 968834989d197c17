// The part of the engine's scene files that the player stands in for: which scripts each scene holds
// (one object each, named after its class), the array lengths and prefabs that their fields hold, and
// what Resources paths hold. Engine scenes themselves are not written: fields that the table does not
// name are wired by the engine stand-in (Engine.Wire). Missing art is left blank.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	// Dialogs and services that every scene of the game uses.
	static readonly Type[] Common =
	{
		typeof(cVietnam), typeof(PANMsgBox), typeof(PANLoading), typeof(AniTickMgrMain), typeof(MAIN_SOUND),
		typeof(JavaCallTest), typeof(AvtDownloader), typeof(CSlangFilter), typeof(PANEL_ScrollMessage),
		typeof(PANEL_NetReconnector), typeof(PANExit), typeof(PANEL_Retry), typeof(PANEL_QA),
	};

	/// <summary>Scene name -> the scripts it holds (besides the common ones).</summary>
	public static readonly Dictionary<string, Type[]> Table = new Dictionary<string, Type[]>
	{
		{ "SCScreenSet", new[] { typeof(ScreenSet), typeof(ScreenMgr) } },
		{ "SCLogin", new[] { typeof(PANLogin), typeof(LoginSocketProcess), typeof(webServerSet), typeof(webLogin), typeof(webJoin),
			typeof(webSMSSignup), typeof(webAppInfos), typeof(webVersion), typeof(webInviteMsg), typeof(webFindPassword),
			typeof(PANRegister), typeof(PANFindPwd), typeof(PANFacebookLogin), typeof(FBPhotoUploader) } },
		{ "SCMainHome", new[] { typeof(MainHomeInterface), typeof(MainHomeChannelInfo), typeof(MainHomeRankingInfo), typeof(MainHomeGoldBox),
			typeof(MainHomeMenu), typeof(MainHomeSocketProcess), typeof(webShop), typeof(webContryCode),
			typeof(PANEL_Reconnection), typeof(PANEL_Recommend), typeof(PANEL_UserProfile), typeof(PANEL_UserProfile_DOMINO99),
			typeof(PANEL_MessageReply), typeof(PANEL_SetGiftGold), typeof(PANEL_GiftGoldConfirm), typeof(PANEL_SETBOXPASS),
			typeof(webSetBoxPass), typeof(webLoginBox), typeof(PANEL_QAWithPointer), typeof(PANEL_CydazoCheck),
			typeof(webCydazoCheckIn), typeof(PANEL_PhoneConfirm), typeof(PANEL_TakeGoldAni), typeof(FBUserManager),
			typeof(FacebookAddressManager) } },
		{ "SCMyInfo", new[] { typeof(MyInfoInterface), typeof(MyInfoSocketProcess), typeof(PANChangePW), typeof(webChangePassword),
			typeof(PANEL_Linkage), typeof(PANEL_CydazoCheck), typeof(webCydazoCheckIn), typeof(webShop) } },
		{ "SCFriends", new[] { typeof(FriendsInterface), typeof(FriendsSocketProcess), typeof(FriendsCatalogOfFriends),
			typeof(FriendsCatalogOfMessage), typeof(FriendsCatalogOfBlock), typeof(PANEL_FindFriend), typeof(PANEL_MessageView),
			typeof(PANEL_MessageReply), typeof(PANEL_UserProfile), typeof(PANEL_UserProfile_DOMINO99), typeof(PANEL_SetGiftGold),
			typeof(PANEL_GiftGoldConfirm), typeof(PANEL_QAWithPointer), typeof(PANEL_Recommend), typeof(FBShareManager),
			typeof(FBUserManager), typeof(FacebookAddressManager) } },
		{ "SCStore", new[] { typeof(StoreInterface), typeof(PANEL_SelectPayment), typeof(webShop), typeof(webPPCard) } },
		{ "SCNews", new[] { typeof(NewsInterface), typeof(NewsSocketProcess) } },
		{ "SCHelp", new Type[0] },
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
			typeof(PANEL_MessageReply), typeof(PANEL_SetGiftGold), typeof(PANEL_GiftGoldConfirm), typeof(webShop) } },
		{ "SCSms", new Type[0] },
		{ "Game", new[] { typeof(GameMain_02), typeof(UIManager_02), typeof(BetManager_02), typeof(CardManager_02),
			typeof(PositionManager_02), typeof(ActCoroutineMgr_02), typeof(GarnerelCoroutines), typeof(Sound_02),
			typeof(cSceneManager), typeof(ByInPad_02), typeof(RaisePadManager_02), typeof(CARD_SHUFFLE_DIVIDE),
			typeof(CARD_SUFFLE_ANI), typeof(Panel_Chat_02), typeof(Panel_EmoChat), typeof(Panel_Jokbo), typeof(PANEL_HISTORY),
			typeof(PANEL_INVITE), typeof(PANEL_UserProfile_DOMINO99), typeof(PANEL_MessageReply), typeof(FBShareManager) } },
	};

	/// <summary>Scripts that sit on another script's object (class -> that script's class).</summary>
	public static readonly Dictionary<Type, Type> SameObject = new Dictionary<Type, Type>
	{
		{ typeof(MainHomeGoldBox), typeof(MainHomeRankingInfo) },
	};

	/// <summary>"Class.field" -> the length of that array field (the length the code relies on).</summary>
	public static readonly Dictionary<string, int> Lengths = new Dictionary<string, int>
	{
	};

	/// <summary>"Class.field" -> the scripts on the prefab that field holds.</summary>
	public static readonly Dictionary<string, Type[]> Prefabs = new Dictionary<string, Type[]>
	{
	};

	/// <summary>Resources path -> the scripts on the prefab it holds.</summary>
	public static readonly Dictionary<string, Type[]> ResourcePrefabs = new Dictionary<string, Type[]>
	{
	};

	static int Length(FieldInfo f)
	{
		return Lengths.TryGetValue(f.DeclaringType.Name + "." + f.Name, out int n) ? n : 0;
	}

	/// <summary>Builds the named scene: its scripts, then their fields, before any Awake (Engine.Build).</summary>
	public static void Build(string scene)
	{
		if (!Table.TryGetValue(scene, out Type[] scripts)) { Debug.Log("no scene " + scene); return; }
		// The scripts kept from the last scene (DontDestroyOnLoad) stand for themselves in this one.
		List<Component> built = new List<Component>(Array.FindAll(UnityEngine.Object.FindObjectsOfType<MonoBehaviour>(), Scripted));
		Func<Type, Component> find = type => built.Find(c => type.IsInstanceOfType(c));
		foreach (Type type in scene == "SCScreenSet" ? scripts : Concat(Common, scripts))
			if (find(type) == null)
				built.Add((SameObject.TryGetValue(type, out Type host) ? find(host).gameObject : new GameObject(type.Name)).AddComponent(type));
		foreach (KeyValuePair<string, Type[]> r in ResourcePrefabs)
			if (Resources.Load(r.Key) == null) Resources.table[r.Key] = Engine.Prefab(r.Key, Length, find, r.Value);
		foreach (Component c in built)
		{
			// Each dialog and screen script sits on its own NGUI panel.
			if (c.GetComponent<UIPanel>() == null) c.gameObject.AddComponent<UIPanel>();
			SetPrefabs(c, find);
			Engine.Wire(c, Length, find);
		}
	}

	static bool Scripted(Component c)
	{
		foreach (Type[] scripts in Table.Values) if (Array.IndexOf(scripts, c.GetType()) >= 0) return true;
		return Array.IndexOf(Common, c.GetType()) >= 0;
	}

	static void SetPrefabs(Component c, Func<Type, Component> find)
	{
		foreach (KeyValuePair<string, Type[]> p in Prefabs)
		{
			string[] cf = p.Key.Split('.');
			if (cf[0] != c.GetType().Name) continue;
			FieldInfo f = c.GetType().GetField(cf[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			GameObject prefab = Engine.Prefab(cf[1], Length, find, p.Value);
			f.SetValue(c, f.FieldType == typeof(GameObject) ? (object)prefab : prefab.GetComponent(f.FieldType));
		}
	}

	static IEnumerable<Type> Concat(Type[] a, Type[] b)
	{
		foreach (Type t in a) yield return t;
		foreach (Type t in b) if (Array.IndexOf(a, t) < 0) yield return t;
	}
}
