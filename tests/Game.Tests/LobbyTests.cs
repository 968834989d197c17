using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Server;
using UnityEngine;
using Xunit;

// The game lobby (SCGameLobby) against the game server's stand-in: each test logs the player in as
// the channel check-in leaves it (login ID, session, the game server's address, the connection
// open) and loads the lobby; other users are second connections that speak the wire format.
[Collection("GameSocket")]
public class LobbyTests : IDisposable
{
	/// <summary>What the tests change of the shared state goes back: this build's game code, the server's settings.</summary>
	public void Dispose()
	{
		gPTBuffer.GAMECODE = 34;
		Server.Seed = -1;
		Server.AnswerPing = true;
		Server.CloseRooms();
		GameSocket.End();
	}

	static GameServer server;

	/// <summary>The game server of these tests (its own, on a free port), at full speed.</summary>
	public static GameServer Server
	{
		get
		{
			if (server == null) server = new GameServer(0) { Pace = 0.2, TurnTime = 15000, SetTime = 1500 };
			return server;
		}
	}

	public static Account NewAccount(string id, long gold = 1000000)
	{
		Account a = Accounts.Find(id) ?? Accounts.Add(id, "secret1", id + "@mail.example");
		a.Gold = gold;
		Accounts.NewSession(a);
		return a;
	}

	/// <summary>The player, logged in as id after the check-in of channel 1 (gPTBuffer as PP_ChannelCheckIn leaves it), enters the lobby.</summary>
	public static Account EnterLobby(string id, long gold = 1000000, int gameCode = 34)
	{
		Account a = NewAccount(id, gold);
		Engine.QuitRequested = false;
		GameSocket.End();
		gPTBuffer.GAMECODE = gameCode;
		gPTBuffer.bGameServerLogin = false;
		gPTBuffer._bIsJoinRoom = false;
		gPTBuffer.lastAnte = null;
		gPTBuffer.lastAnte99 = null;
		gPTBuffer.szLoginID = id;
		gPTBuffer.szLoginPW = a.Session;
		gPTBuffer.INFO_CONNECT = InfoConnect(a);
		gPTBuffer.stMyInfo.szHostIp = "127.0.0.1";
		gPTBuffer.stMyInfo.nPort = Server.Port;
		gPTBuffer.stMyInfo.nChannel = 1;
		Config.setInt(CONFIGIDX.OPTION_KEYBOARDCHANGE_PC, 1);		// the English keyboard, as the login screen leaves it
		Assert.True(GameSocket.Connect("127.0.0.1", Server.Port));
		// The scene history as gPTBuffer.SceneLobby leaves it when the main home checks in.
		gPTBuffer.QueueSceneName = new[] { "SCMainHome", "SCGameLobby" };
		Engine.SceneBuilder = Scenes.Build;
		Engine.LoadLevel("SCGameLobby");
		Player.Wait(1.5f);
		return a;
	}

	// What the info server's login reply (4003) leaves in gPTBuffer.INFO_CONNECT: no channels or
	// ranking, my nickname, options and notices.
	static R_INFO_CONNECTREQ InfoConnect(Account a)
	{
		ByteBuffer b = new ByteBuffer();
		PKMAKER.make_Long(b, 0);
		PKMAKER.make_Long(b, 0);
		new stINFO_MYINFO { szNICK = a.Nick, nCARDLV = a.Level }.get(b);
		new stINFO_MYLEVEL().get(b);
		new stINFO_MYOPTION { nRECMSG = 1, nRECINVITEFRIEND = 1 }.get(b);
		stINFO_NOTICEINFO notice = new stINFO_NOTICEINFO();
		notice.stSELFGOLDGIFTINFO.nAMOUNTLIMIT = 10000000;
		notice.stSELFGOLDGIFTINFO.szITEMARRAY = "10000,100000,1000000";
		notice.get(b);
		ByteBuffer r = new ByteBuffer();
		r.wrap(b.array()[..b._nAddPos]);
		return new R_INFO_CONNECTREQ(new[] { r });
	}

	public static string Shown()
	{
		StringWriter w = new StringWriter();
		Player.Show(w);
		return w.ToString();
	}

	internal static void Do(params string[] commands)
	{
		foreach (string c in commands)
		{
			if (c.StartsWith("wait ")) Player.Wait(float.Parse(c.Substring(5), System.Globalization.CultureInfo.InvariantCulture));
			else Player.Execute(c);
		}
	}

	/// <summary>Waits (running frames) until the shown text holds what, for at most seconds.</summary>
	public static string WaitFor(string what, float seconds = 10f)
	{
		for (float t = 0; t < seconds; t += 0.25f)
		{
			string shown = Shown();
			if (shown.Contains(what)) return shown;
			Player.Wait(0.25f);
		}
		return Shown();
	}

	/// <summary>The lobby's room rows as shown: "number stake" each, in list order.</summary>
	static List<string> Rows()
	{
		List<string> rows = new List<string>();
		foreach (GameLobbyRoomItemC row in GameLobbyRoomInfos.Instance.ugRoot.GetComponentsInChildren<GameLobbyRoomItemC>())
			rows.Add(row.ulNo.text + " " + row.ulMoney.text);
		return rows;
	}

	static void CloseRooms() { Server.CloseRooms(); }

	// Each game code's make-room dialog (its password input): this game's code 34 has none of its own.
	public static readonly object[][] Dialogs =
	{
		new object[] { 34, "REC_DLG_MAKEROOM", "uiPassword" }, new object[] { 15, "REC_DLG_MAKEROOM_XITO", "uiPassword" },
		new object[] { 1, "REC_DLG_MAKEROOM_PHOM", "uiPassword" }, new object[] { 14, "REC_DLG_MAKEROOM_JANG", "uiPassword" },
		new object[] { 32, "REC_DLG_MAKEROOM_DOMINO", "_inputPassword" },
	};

	[Theory]
	[MemberData(nameof(Dialogs))]
	public void Making_a_room_with_the_dialog_opens_the_table(int code, string dialog, string password)
	{
		CloseRooms();
		EnterLobby("maker" + code, 5000000, code);
		Do("send GameLobbyMenu OnMakeRoom", "send " + dialog + " OnSELECTANTI ITEM_ANTI", "type " + dialog + "." + password + " 1234");
		if (code == 34)
		{
			REC_DLG_MAKEROOM.Instance._scFilterUsers.value = "7";		// the players popup
			Do("send REC_DLG_MAKEROOM OnTRADITION");		// the normal rule, not the fast one
		}
		Do("send " + dialog + " OnOK");
		Assert.StartsWith("[Game]", WaitFor("[Game]", 5));
		Room room = Server.Rooms.Find(r => r.Users.Exists(u => u.Id == "maker" + code));
		Assert.Equal(50000, room.Stake);		// the first stake button, the highest of the channel
		Assert.Equal("1234", room.Password);
		Assert.Equal(room.No, gPTBuffer.intoRoomInfo.nNO);
		Assert.Equal(room.Max, GameMain_02.Instance.players.Length);
		Assert.EndsWith("/ 500 G", GameMain_02.Instance.lb_BGEnty.text);
		if (code == 34)
		{
			Assert.Equal(7, room.Max);
			Assert.Equal("Normal / 500 G", GameMain_02.Instance.lb_BGEnty.text);
		}
	}

	[Fact]
	public void A_room_password_of_letters_or_too_long_gets_the_dialogs_message()
	{
		CloseRooms();
		string error = "PANMsgBox/_scMsg: " + LTEXTMSG.get(LTEXTMSGIDX.ROOM_ERR_INPUT_PW);
		foreach (object[] d in Dialogs)
		{
			EnterLobby("pwchecker", 5000000, (int)d[0]);
			string input = d[1] + "." + d[2];
			foreach (string bad in new[] { "ab12", "12345" })
			{
				Do("send GameLobbyMenu OnMakeRoom", "type " + input + " " + bad, "send " + d[1] + " OnOK");
				Assert.Contains(error, Shown());
				Do("send PANMsgBox OnOk");
			}
			if ((int)d[0] == 14)
			{
				// The chess dialogs take exactly four digits.
				Do("send GameLobbyMenu OnMakeRoom", "type " + input + " 123", "send " + d[1] + " OnOK");
				Assert.Contains(error, Shown());
				Do("send PANMsgBox OnOk");
			}
			Assert.Empty(Server.Rooms);
		}
	}

	static GameLobbyRoomItemC Row(int no)
	{
		return Array.Find(GameLobbyRoomInfos.Instance.ugRoot.GetComponentsInChildren<GameLobbyRoomItemC>(), r => r.INFO.nNO == no);
	}

	[Fact]
	public void Joining_a_room_from_the_list_opens_its_table_and_a_locked_one_says_the_password_is_wrong()
	{
		CloseRooms();
		using Peer a = Peer.Login("hosta"), b = Peer.Login("hostb");
		a.MakeRoom(5000, "77");
		b.MakeRoom(5000);
		EnterLobby("joiner");
		Do("click " + Player.Path(Row(0).transform));
		Assert.Contains("PANMsgBox/_scMsg: The password is wrong.", WaitFor("PANMsgBox/_scMsg"));
		Assert.Equal("SCGameLobby", Application.loadedLevelName);
		Do("send PANMsgBox OnOk");
		Do("click " + Player.Path(Row(1).transform));		// the second row
		Assert.StartsWith("[Game]", WaitFor("[Game]", 5));
		Assert.Equal(1, gPTBuffer.intoRoomInfo.nNO);
		Assert.Contains(Server.Rooms.Find(r => r.No == 1).Users, u => u.Id == "joiner");
	}

	[Fact]
	public void Quick_join_enters_the_fullest_open_room()
	{
		CloseRooms();
		using Peer a = Peer.Login("quicka"), b = Peer.Login("quickb"), c = Peer.Login("quickc");
		a.MakeRoom(5000);
		b.MakeRoom(5000);
		b.Sit(1, 50000);
		c.MakeRoom(5000, "1");
		c.Sit(1, 50000);
		EnterLobby("quickjoiner");
		Do("send GameLobbyMenu OnQuickJoin");
		Assert.StartsWith("[Game]", WaitFor("[Game]", 5));
		Assert.Equal(1, gPTBuffer.intoRoomInfo.nNO);
	}

	[Fact]
	public void All_users_list_where_everyone_is_and_sorts_by_name_level_and_place()
	{
		CloseRooms();
		using Peer a = Peer.Login("trailb"), b = Peer.Login("traila");
		Accounts.Find("traila").Level = 7;
		a.MakeRoom(5000);
		EnterLobby("trailc");
		Do("send GameLobbyMenu OnAllUser", "wait 0.5");
		List<IvUserItem> rows = new List<IvUserItem>(cPanelAllUser.Instance.objGrid.GetComponentsInChildren<IvUserItem>());
		Assert.Equal(3, rows.Count);
		string lobby = LTEXTUI.get(LTEXTUIIDX.LOBBY_ALLUSERITEMLOBBY);
		Assert.Contains(rows, r => r.ulID.text == "trailb" && r.ulWhere.text == "1");
		Assert.Contains(rows, r => r.ulID.text == "traila" && r.ulLevel.text == "7" && r.ulWhere.text == lobby);
		// The grid lines the rows up by their names, which the sorts set.
		Func<Func<IvUserItem, string>, string> order = f =>
		{
			rows.Sort((x, y) => string.CompareOrdinal(x.gameObject.name, y.gameObject.name));
			return string.Join(",", rows.ConvertAll(r => f(r)));
		};
		Do("send cPanelAllUser OnName");
		Assert.Equal("traila,trailb,trailc", order(r => r.ulID.text));
		Do("send cPanelAllUser OnName");
		Assert.Equal("trailc,trailb,traila", order(r => r.ulID.text));
		Do("send cPanelAllUser OnLevel");
		Assert.Equal("1,1,7", order(r => r.ulLevel.text));
		Do("send cPanelAllUser OnLevel");
		Assert.Equal("7,1,1", order(r => r.ulLevel.text));
		Do("send cPanelAllUser OnNo");
		Assert.Equal(lobby + "," + lobby + ",1", order(r => r.ulWhere.text));
		Do("send cPanelAllUser OnCancel");
		Assert.Empty(cPanelAllUser.Instance.objGrid.GetComponentsInChildren<IvUserItem>());
	}

	[Fact]
	public void Lobby_chat_reaches_everyone_and_the_users_get_pads()
	{
		CloseRooms();
		EnterLobby("chatter");
		using Peer pal = Peer.Login("chatpal");
		Peer passer = Peer.Login("chatpasser");
		Player.Wait(0.5f);
		Assert.Contains(ChatPad.Instance.objPad, p => p.bOn && p.lbUserID.text == "chatpasser");
		passer.Dispose();
		Player.Wait(0.5f);
		Assert.DoesNotContain(ChatPad.Instance.objPad, p => p.bOn && p.lbUserID.text == "chatpasser");
		CHATPADITEM pad = Array.Find(ChatPad.Instance.objPad, p => p.lbUserID.text == "chatpal");
		Assert.False(pad.bLock);
		Do("type Panel_Chat_Lobby.mInput hello all", "send Panel_Chat_Lobby OnSubmit", "wait 0.5");
		Assert.Contains("chatter[-] : hello all", Panel_Chat_Lobby.Instance.ulChatList.text);
		ByteBuffer[] heard = pal.Wait(1045);
		Assert.Equal("chatter", PKMAKER.get_String(heard));
		Assert.Equal("hello all", PKMAKER.get_String(heard));
		pal.Send(1044, b => { PKMAKER.make_String(b, "hi there"); PKMAKER.make_String(b, "chatpal"); });
		Player.Wait(0.5f);
		Assert.Contains("chatpal[-] : hi there", Panel_Chat_Lobby.Instance.ulChatList.text);
		Assert.True(pad.bLock);		// a speaker's pad stays a while
	}

	[Fact]
	public void A_users_profile_from_the_lobby_takes_a_like_a_message_and_gold()
	{
		CloseRooms();
		EnterLobby("fan", 5000000);
		using Peer first = Peer.Login("starfirst"), star = Peer.Login("star");
		Account a = Accounts.Find("star");
		int likes = a.Likes, messages = a.Messages.Count;
		Player.Wait(0.5f);
		CHATPADITEM pad = Array.Find(ChatPad.Instance.objPad, p => p.lbUserID.text == "star");		// the second user's pad
		Do("click " + Player.Path(pad.transform));
		Player.Wait(0.5f);
		PANEL_UserProfile_DOMINO99 profile = PANEL_UserProfile_DOMINO99.Instance;
		Assert.Equal("star", profile.ulID.text);
		Assert.Equal("Lv. 1", profile.ulLevel.text);
		Do("send PANEL_UserProfile_DOMINO99 OnLike", "wait 0.5");
		Assert.Equal(likes + 1, a.Likes);
		Assert.Equal((likes + 1).ToString(), profile.ulLikeCount.text);
		Assert.Contains("PANEL_ScrollMessage", WaitFor("You liked star."));
		Do("send PANEL_UserProfile_DOMINO99 OnMessage", "type PANEL_MessageReply.uiMessage hi at the table", "send PANEL_MessageReply OnSend", "wait 0.5");
		Assert.Equal("hi at the table", a.Messages[messages].Text);		// (the reply box types Vietnamese when the keyboard option says so: no doubled vowels here)
		Assert.Contains("Your message was sent to star.", WaitFor("Your message was sent to star."));

		int gifts = a.Gifts.Count;
		Do("send PANEL_UserProfile_DOMINO99 OnGift", "wait 0.3", "send PANEL_SetGiftGold OnBtn1", "send PANEL_SetGiftGold OnOk");
		Assert.Equal(10000, PANEL_GiftGoldConfirm.Instance.Get_GiftGold());		// the first preset: 100 gold
		Do("send PANEL_GiftGoldConfirm OnOk", "wait 0.5");
		Assert.Equal(gifts + 1, a.Gifts.Count);
		Assert.Equal(10000, a.Gifts[gifts].Gold);
		Assert.Equal(4990000, Accounts.Find("fan").Gold);
		Assert.Contains("GameLobbyInterface/ulGoldVar: [fe9a2f]49,900", WaitFor("100 gold was sent to star."));
	}

	[Fact]
	public void An_invitation_shows_and_OK_joins_the_room_CANCEL_refuses()
	{
		CloseRooms();
		using Peer host = Peer.Login("inviter");
		host.MakeRoom(5000);
		EnterLobby("invitee");
		host.Send(1511, b => { PKMAKER.make_Long(b, 0); PKMAKER.make_String(b, "invitee"); });
		Assert.Contains("PANInviteMsg/_scId: inviter", WaitFor("PANInviteMsg/_scId"));
		Do("send PANInviteMsg OnCANCEL");
		Assert.False(PANInviteMsg.Instance.gameObject.activeSelf);
		Player.Wait(0.5f);
		Assert.Equal("SCGameLobby", Application.loadedLevelName);
		host.Send(1511, b => { PKMAKER.make_Long(b, 0); PKMAKER.make_String(b, "invitee"); });
		Player.Wait(0.5f);
		Assert.True(PANInviteMsg.Instance.gameObject.activeSelf);
		Do("send PANInviteMsg OnOK");
		Assert.StartsWith("[Game]", WaitFor("[Game]", 5));
		Assert.Equal(host.Room(), gPTBuffer.intoRoomInfo.nNO);
	}

	[Fact]
	public void Help_turns_its_pages_and_goes_back_to_the_lobby_and_back_and_escape_go_to_the_main_home()
	{
		CloseRooms();
		EnterLobby("helpseeker");
		Do("send GameLobbyMenu OnHelp", "wait 0.5");
		Assert.Equal("SCHelp", Application.loadedLevelName);
		Assert.Contains("HelpInterface/ulTitle: PG1_TITLE\nHelpInterface/ulMessage: PG1_MSG1\nPG1_MSG2", Shown());
		Do("send HelpInterface OnRight", "send HelpInterface OnRight");
		Assert.Contains("HelpInterface/ulTitle: PG2_TITLE\nHelpInterface/ulMessage: PG2_MSG1\nPG2_MSG2\nPG2_MSG3\nPG2_MSG4\nPG2_MSG5\n", Shown());
		using Peer host = Peer.Login("helphost");
		host.MakeRoom(5000);		// made while the lobby is away: the list asked for on return holds it
		Do("key Escape", "wait 1");
		Assert.Equal("SCGameLobby", Application.loadedLevelName);
		Assert.Single(Rows());
		EnterLobby("helpseeker");
		Do("send GameLobbyMenu OnBack", "wait 0.5");
		Assert.Equal("SCMainHome", Application.loadedLevelName);
		Assert.Null(Server.FindUser("helpseeker"));		// the game server's connection has ended
		EnterLobby("helpseeker");
		Do("key Escape", "wait 0.5");
		Assert.Equal("SCMainHome", Application.loadedLevelName);
	}

	[Fact]
	public void Peeking_at_a_room_shows_its_players_and_the_rooms_sort()
	{
		CloseRooms();
		using Peer a = Peer.Login("peeka"), b = Peer.Login("peekb");
		a.MakeRoom(10000);
		b.MakeRoom(5000);
		b.Sit(0, 100000);
		EnterLobby("peeker");
		Do("point " + Player.Path(Row(1).transform));		// the second row
		Assert.True(cPanelGameUser.Instance.objUser.activeSelf);
		Assert.Equal("peekb", cPanelGameUser.Instance.lvGameItem[0].m_lbId.text);
		Assert.Equal("[fe9a2f]1,000", cPanelGameUser.Instance.lvGameItem[0].m_lbGold.text);
		Assert.Equal("NPC2", cPanelGameUser.Instance.lvGameItem[1].m_lbId.text);
		Assert.False(cPanelGameUser.Instance.lvGameItem[2].gameObject.activeSelf);
		Do("point GameLobbyInterface");
		Assert.False(cPanelGameUser.Instance.objUser.activeSelf);

		Do("send GameLobbyMenu OnSortTypeC_RoomNo");		// the first click sorts from the highest
		Assert.Equal(new List<string> { "2 [fe9a2f]50", "1 [fe9a2f]100" }, Rows());
		Do("send GameLobbyMenu OnSortTypeC_RoomNo");
		Assert.Equal(new List<string> { "1 [fe9a2f]100", "2 [fe9a2f]50" }, Rows());
		Do("send GameLobbyMenu OnSortTypeC_Option");
		Assert.Equal(new List<string> { "1 [fe9a2f]100", "2 [fe9a2f]50" }, Rows());
		Do("send GameLobbyMenu OnSortTypeC_Option");
		Assert.Equal(new List<string> { "2 [fe9a2f]50", "1 [fe9a2f]100" }, Rows());
		Do("send GameLobbyMenu OnSortTypeC_User");
		Assert.Equal(new List<string> { "2 [fe9a2f]50", "1 [fe9a2f]100" }, Rows());
	}

	[Fact]
	public void Login_shows_the_rooms_and_the_header_and_others_rooms_come_change_and_go()
	{
		CloseRooms();
		using Peer other = Peer.Login("lobbyother");
		other.MakeRoom(5000);
		EnterLobby("lobbyone", 2345600);
		string shown = Shown();
		Assert.StartsWith("[SCGameLobby]", shown);
		Assert.Contains("GameLobbyInterface/ulLevel: 1", shown);
		Assert.Contains("GameLobbyInterface/lbChannel: Channel 1", shown);
		Assert.Contains("GameLobbyInterface/ulGoldVar: [fe9a2f]23,456", shown);
		Assert.Equal(new List<string> { "1 [fe9a2f]50" }, Rows());

		using Peer third = Peer.Login("lobbythird");
		third.MakeRoom(10000);
		Player.Wait(0.5f);
		Assert.Equal(new List<string> { "1 [fe9a2f]50", "2 [fe9a2f]100" }, Rows());
		other.Sit(0, 50000);
		Player.Wait(0.5f);
		GameLobbyRoomItemC first = GameLobbyRoomInfos.Instance.ugRoot.GetComponentInChildren<GameLobbyRoomItemC>();
		Assert.Equal(2, first.INFO.lUSERS.Count);	// the player and the stand-in's own player
		Assert.Equal("icon_player1", first.usUsersFrame[0].spriteName);
		third.Leave();
		Player.Wait(0.5f);
		Assert.Equal(new List<string> { "1 [fe9a2f]50" }, Rows());
	}
}

/// <summary>Another user of the game server: a second connection that speaks the wire format.</summary>
public class Peer : IDisposable
{
	readonly TcpClient client;
	string id;
	readonly NetworkStream stream;
	readonly List<KeyValuePair<int, byte[]>> got = new List<KeyValuePair<int, byte[]>>();

	public Peer(int port)
	{
		client = new TcpClient("127.0.0.1", port);
		stream = client.GetStream();
		new Thread(Read) { IsBackground = true }.Start();
	}

	/// <summary>Connects and logs in as id (channel 1, game code 34).</summary>
	public static Peer Login(string id, long gold = 1000000)
	{
		Account a = LobbyTests.NewAccount(id, gold);
		Peer p = new Peer(LobbyTests.Server.Port) { id = id };
		p.Send(1002, b =>
		{
			PKMAKER.make_String(b, id); PKMAKER.make_String(b, a.Session);
			PKMAKER.make_Long(b, 1); PKMAKER.make_Long(b, 1); PKMAKER.make_Long(b, 0); PKMAKER.make_Long(b, 0); PKMAKER.make_Long(b, 0); PKMAKER.make_Long(b, 5);
			PKMAKER.make_String(b, ""); PKMAKER.make_String(b, ""); PKMAKER.make_String(b, "S34.1.3.5");
		});
		Assert.NotNull(p.Wait(1003));
		return p;
	}

	void Read()
	{
		byte[] head = new byte[8];
		try
		{
			while (Fill(head))
			{
				byte[] payload = new byte[BitConverter.ToInt32(head, 4)];
				if (!Fill(payload)) break;
				lock (got) got.Add(new KeyValuePair<int, byte[]>(BitConverter.ToInt32(head, 0), payload));
			}
		}
		catch (Exception) { }
	}

	bool Fill(byte[] buf)
	{
		for (int n = 0; n < buf.Length;)
		{
			int r = stream.Read(buf, n, buf.Length - n);
			if (r <= 0) return false;
			n += r;
		}
		return true;
	}

	public void Send(int code, Action<ByteBuffer> fill = null)
	{
		ByteBuffer b = new ByteBuffer();
		fill?.Invoke(b);
		byte[] frame = new byte[8 + b._nAddPos];
		BitConverter.TryWriteBytes(new Span<byte>(frame, 0, 4), code);
		BitConverter.TryWriteBytes(new Span<byte>(frame, 4, 4), b._nAddPos);
		Array.Copy(b.array(), 0, frame, 8, b._nAddPos);
		stream.Write(frame, 0, frame.Length);
	}

	/// <summary>The payload of the first packet of that code not yet taken (waiting up to seconds, running the player's frames meanwhile), or null.</summary>
	/// <summary>Makes a room of that stake (and password) and enters it.</summary>
	public void MakeRoom(long stake, string pwd = "", int max = 5)
	{
		Send(1010, b =>
		{
			PKMAKER.make_String(b, "room"); PKMAKER.make_String(b, pwd); PKMAKER.make_Long(b, max); PKMAKER.make_Long(b, pwd.Length == 0 ? 1 : 0);
			for (int i = 0; i < 5; i++) PKMAKER.make_Long(b, 0);
			PKMAKER.make_Long(b, 0); PKMAKER.make_Long(b, (int)(stake / 100000000)); PKMAKER.make_Long(b, (int)(stake % 100000000));
		});
		Assert.NotNull(Wait(1502));
	}

	/// <summary>Sits at the seat with that buy-in.</summary>
	public void Sit(int seat, long money)
	{
		Send(1535, b => { PKMAKER.make_Long(b, 0); PKMAKER.make_Long(b, seat); });
		Assert.NotNull(Wait(1536));
		Send(1537, b => { PKMAKER.make_Long(b, 0); PKMAKER.make_Long(b, seat); PKMAKER.make_Long(b, 0); PKMAKER.make_Long(b, (int)money); PKMAKER.make_Long(b, 0); });
		Assert.NotNull(Wait(1524));
	}

	/// <summary>Logs in as id and enters room no.</summary>
	public void Join(string id, int no, long gold = 1000000)
	{
		this.id = id;
		Account a = LobbyTests.NewAccount(id, gold);
		Send(1002, b =>
		{
			PKMAKER.make_String(b, id); PKMAKER.make_String(b, a.Session);
			PKMAKER.make_Long(b, 1); PKMAKER.make_Long(b, 1); PKMAKER.make_Long(b, 0); PKMAKER.make_Long(b, 0); PKMAKER.make_Long(b, 0); PKMAKER.make_Long(b, 5);
			PKMAKER.make_String(b, ""); PKMAKER.make_String(b, ""); PKMAKER.make_String(b, "S34.1.3.5");
		});
		Assert.NotNull(Wait(1003));
		Send(1501, b => { PKMAKER.make_Long(b, 0); PKMAKER.make_Long(b, no); PKMAKER.make_String(b, ""); });
		Assert.NotNull(Wait(1502));
	}

	/// <summary>Waits for this user's turn and bets.</summary>
	public void Bet(int button, long money)
	{
		for (int n = 0; n < 50; n++)
		{
			ByteBuffer[] turn = Wait(1542, 20f);
			Assert.NotNull(turn);
			PKMAKER.get_Byte(turn);
			PKMAKER.get_Byte(turn);
			if (PKMAKER.get_String(turn) != id) continue;
			Send(1544, b => { PKMAKER.make_Long(b, 0); PKMAKER.make_Byte(b, button); PKMAKER.make_Long(b, 0); PKMAKER.make_Long(b, (int)money); });
			return;
		}
	}

	/// <summary>The number of the room this user is in.</summary>
	public int Room() { return LobbyTests.Server.Users.Find(u => u.S.Account != null && u.A == LobbyTests.Server.Users.Find(x => x.Id == id).A).Room.No; }

	public void Leave()
	{
		Send(1507, b => PKMAKER.make_Long(b, 0));
		Assert.NotNull(Wait(1506));
	}

	public ByteBuffer[] Wait(int code, float seconds = 5f)
	{
		for (float t = 0; t <= seconds; t += 0.1f)
		{
			lock (got)
			{
				int i = got.FindIndex(p => p.Key == code);
				if (i >= 0)
				{
					ByteBuffer b = new ByteBuffer();
					b.wrap(got[i].Value);
					got.RemoveRange(0, i + 1);
					return new[] { b };
				}
			}
			Player.Wait(0.1f);
		}
		return null;
	}

	public void Dispose() { client.Close(); }
}
