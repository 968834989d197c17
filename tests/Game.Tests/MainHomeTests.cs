using System;
using System.Collections.Generic;
using Server;
using UnityEngine;
using Xunit;

// The main home's jobs (SCMainHome), each from the program's start and a login through the player's
// scene table and the stand-in servers.
[Collection("GameSocket")]
public class MainHomeTests
{

	/// <summary>The ranking row of that user, or null.</summary>
	static MainHomeRankingInfoItem RankRow(string id)
	{
		foreach (MainHomeRankingInfoItem row in LoginRun.Find<MainHomeRankingInfo>().ugRoot.GetComponentsInChildren<MainHomeRankingInfoItem>())
			if (row.GetBarMode() == RankingBarMode.RankingInfo && row.GetRankingInfo().szID == id) return row;
		return null;
	}

	/// <summary>The link-request row of that kind, or null.</summary>
	static MainHomeRankingInfoItem LinkRow(FriendLinkKind kind)
	{
		foreach (MainHomeRankingInfoItem row in LoginRun.Find<MainHomeRankingInfo>().ugRoot.GetComponentsInChildren<MainHomeRankingInfoItem>())
			if (row.GetBarMode() == RankingBarMode.ReqLinkMessage && row.GetLinkageKind() == kind) return row;
		return null;
	}

	static List<MainHomeRankingInfoItem> GiftRows()
	{
		List<MainHomeRankingInfoItem> rows = new List<MainHomeRankingInfoItem>();
		foreach (MainHomeRankingInfoItem row in LoginRun.Find<MainHomeGoldBox>().ugRoot.GetComponentsInChildren<MainHomeRankingInfoItem>())
			if (row.GetBarMode() == RankingBarMode.GoldBox) rows.Add(row);
		return rows;
	}

	static string Scroll() { return LoginRun.Find<PANEL_ScrollMessage>().ulMessage.text; }

	[Fact]
	public void Profile_summary_shows_level_exp_bar_gold_silver_and_cash()
	{
		Account a = LoginRun.NewAccount("profl");
		a.Gold = 123456;
		a.Level = 3;
		a.Exp = 250;
		a.Cash = 4200;
		LoginRun.Start();
		LoginRun.LogIn(a.Id, a.Password);
		Player.Wait(1.5f);
		MainHomeInterface home = LoginRun.Find<MainHomeInterface>();
		Assert.Equal("Lv. 3", home.ulLevel.text);
		Assert.Equal((int)(25 * 0.96f), home.usLevelExpBar.width);
		Assert.Equal("[fe9a2f]1,234", home.ulGoldVar.text);
		Assert.True(home.ulSilverVar.enabled);
		Assert.EndsWith("56", home.ulSilverVar.text);
		Assert.Equal(gPTBuffer.GetMoneyString(4200, false, true), home.ulCashVar.text);
		Assert.Equal(4200, webShop.Instance.OnCash);
	}

	[Fact]
	public void Channels_show_their_load_a_closed_one_is_dimmed_and_ignored_and_a_chosen_one_opens_the_lobby()
	{
		List<InfoChannel> kept = new List<InfoChannel>(Servers.Info.Channels);
		Servers.Info.Channels.Clear();
		Servers.Info.Channels.Add(new InfoChannel { No = 201, Name = "Quiet", MaxUsers = 10, Open = true });
		Servers.Info.Channels.Add(new InfoChannel { No = 202, Name = "Busy", MaxUsers = 10, Open = true });
		Servers.Info.Channels.Add(new InfoChannel { No = 203, Name = "Closed", MaxUsers = 10, Open = false });
		try
		{
			for (int i = 0; i < 3; i++) { Account o = LoginRun.NewAccount("chbsy"); o.Channel = 202; Accounts.NewSession(o); }
			Account a = LoginRun.StartLoggedIn("chanl");
			MainHomeServerInfoItem[] rows = LoginRun.Find<MainHomeChannelInfo>().ugRoot.GetComponentsInChildren<MainHomeServerInfoItem>();
			Assert.Equal(new[] { "Quiet", "Busy", "Closed" }, Array.ConvertAll(rows, r => r.ulServerInfo.text));
			Assert.False(rows[0].usBar.enabled);
			Assert.Equal(283, rows[1].usBar.width);
			Assert.False(rows[2].bEnabled);
			Assert.Equal(0.2f, rows[2].ulServerInfo.color.a, 3);

			rows[2].gameObject.SendMessage("OnClick");
			Player.Wait(1f);
			Assert.StartsWith("[SCMainHome]", LoginRun.Shown());
			Assert.Equal(0, a.Channel);

			rows[0].gameObject.SendMessage("OnClick");
			Player.Wait(2f);
			Assert.StartsWith("[SCGameLobby]", LoginRun.Shown());
			Assert.Equal(201, a.Channel);
			Assert.Equal("127.0.0.1", gPTBuffer.stMyInfo.szHostIp);
			Assert.Equal(Servers.GamePort, gPTBuffer.stMyInfo.nPort);
			Assert.Equal(201, gPTBuffer.stMyInfo.nChannel);
		}
		finally
		{
			Servers.Info.Channels.Clear();
			Servers.Info.Channels.AddRange(kept);
		}
	}

	[Fact]
	public void Ring_game_and_sit_and_go_buttons_swap_their_marks_and_list_the_channels_again()
	{
		LoginRun.StartLoggedIn("rings");
		MainHomeChannelInfo channels = LoginRun.Find<MainHomeChannelInfo>();
		LoginRun.Do("send MainHomeChannelInfo OnSitAndGoBtn");
		Assert.Equal("C_CHECKMARK", channels.SitAndGoBtn.spriteName);
		Assert.Equal("C_CHECKBACK", channels.RingGameBtn.spriteName);
		Assert.Equal(1, channels.channelType);
		Assert.Equal(Servers.Info.Channels.Count, channels.ugRoot.GetComponentsInChildren<MainHomeServerInfoItem>().Length);
		LoginRun.Do("send MainHomeChannelInfo OnRingGameBtn");
		Assert.Equal("C_CHECKMARK", channels.RingGameBtn.spriteName);
		Assert.Equal("C_CHECKBACK", channels.SitAndGoBtn.spriteName);
		Assert.Equal(0, channels.channelType);
		Assert.Equal(Servers.Info.Channels.Count, channels.ugRoot.GetComponentsInChildren<MainHomeServerInfoItem>().Length);
	}

	[Fact]
	public void The_ranking_lists_users_by_gold_and_a_ranked_users_profile_opens()
	{
		Account rich = LoginRun.NewAccount("rankr");
		rich.Gold = 900000000;
		rich.Nick = "RichOne";
		rich.Likes = 7;
		Account a = LoginRun.StartLoggedIn("rankm");
		MainHomeRankingInfoItem row = RankRow(rich.Id);
		MainHomeRankingInfoItem mine = RankRow(a.Id);
		Assert.Equal("RichOne", row.ulRankID.text);
		Assert.True(row.GetRankingInfo().nGOLDRANK < mine.GetRankingInfo().nGOLDRANK);
		Assert.True(mine.usFocus.enabled);
		Assert.NotNull(LinkRow(FriendLinkKind.PhoneConfirm));

		LoginRun.Do("click " + Player.Path(row.ubUserInfo.transform));
		Player.Wait(1f);
		string shown = LoginRun.Shown();
		Assert.Contains("PANEL_UserProfile_DOMINO99/ulID: RichOne", shown);
		Assert.Contains("PANEL_UserProfile_DOMINO99/ulLikeCount: 7", shown);
	}

	[Fact]
	public void Gold_sent_to_a_ranked_user_takes_the_rows_button_and_the_receiver_collects_it()
	{
		Account to = LoginRun.NewAccount("sendt");
		to.Gold = 800000000;
		Account from = LoginRun.NewAccount("sendf");
		from.Level = 30;
		LoginRun.Start();
		LoginRun.LogIn(from.Id, from.Password);
		Player.Wait(1.5f);
		MainHomeRankingInfoItem row = RankRow(to.Id);
		Assert.True(row.ubTake.gameObject.activeSelf);
		LoginRun.Do("click " + Player.Path(row.ubTake.transform));
		Player.Wait(1f);
		Assert.Equal("You sent 100 gold to " + to.Nick + ".", Scroll());
		Assert.False(row.ubTake.gameObject.activeSelf);
		Assert.Equal("[fe9a2f]9,900", LoginRun.Find<MainHomeInterface>().ulGoldVar.text);
		Assert.Equal(1000000 - 10000, from.Gold);

		Player.Wait(1f);
		LoginRun.Do("send MainHomeMenu OnLogout", "send PANExit OnOk");
		Player.Wait(1f);
		LoginRun.LogIn(to.Id, to.Password);
		Player.Wait(1.5f);
		LoginRun.Do("send MainHomeMenu OnGoldBox");
		Player.Wait(1.5f);
		MainHomeRankingInfoItem gift = GiftRows()[0];
		Assert.Equal(from.Nick + " sent you 100 gold.", gift.ulRankID.text);
		LoginRun.Do("click " + Player.Path(gift.ubTake.transform));
		Player.Wait(1f);
		Assert.Equal(800000000 + 10000, to.Gold);
		Assert.Equal("[fe9a2f]8,000,100", LoginRun.Find<MainHomeInterface>().ulGoldVar.text);
	}

	[Fact]
	public void The_gold_box_collects_one_gift_then_all_the_counter_falls_and_it_says_empty()
	{
		Account a = LoginRun.NewAccount("boxes");
		for (int i = 0; i < 3; i++) Accounts.AddGift(a, "friend" + i, 10000 * (i + 1), "friend" + i + " sent you " + (100 * (i + 1)) + " gold.");
		LoginRun.Start();
		LoginRun.LogIn(a.Id, a.Password);
		Player.Wait(1.5f);
		MainHomeMenu menu = LoginRun.Find<MainHomeMenu>();
		LoginRun.Until(() => menu.ulGiftBoxCount.text == "3" && !GameSocket.isActive);
		LoginRun.Do("send MainHomeMenu OnGoldBox");
		LoginRun.Until(() => GiftRows().Count == 3 && !GameSocket.isActive);
		List<MainHomeRankingInfoItem> rows = GiftRows();

		LoginRun.Do("click " + Player.Path(rows[1].ubTake.transform));
		LoginRun.Until(() => GiftRows().Count == 2 && !GameSocket.isActive);
		Assert.Equal("2", menu.ulGiftBoxCount.text);
		Assert.Equal(1000000 + 20000, a.Gold);
		Assert.Equal("+200", LoginRun.Find<PANEL_TakeGoldAni>().ulGold.text);

		LoginRun.Do("send MainHomeGoldBox GoldBoxReceiveAllReq");
		LoginRun.Until(() => GiftRows().Count == 0);
		Assert.Equal("0", menu.ulGiftBoxCount.text);
		Assert.True(LoginRun.Find<MainHomeGoldBox>().ulGoldBoxEmpty.enabled);
		Assert.Equal(1000000 + 60000, a.Gold);
		Assert.Empty(a.Gifts);
	}

	[Fact]
	public void Linking_a_phone_checks_the_number_sends_a_code_and_takes_the_link_row_away()
	{
		Account a = LoginRun.StartLoggedIn("phone");
		LoginRun.Do("click " + Player.Path(LinkRow(FriendLinkKind.PhoneConfirm).ubLinkFriend.transform));
		LoginRun.Do("type PANEL_PhoneConfirm.uiPhone 0812-555", "send PANEL_PhoneConfirm OnREQ");
		Assert.Equal(LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_PHONE), Scroll());
		LoginRun.Do("type PANEL_PhoneConfirm.uiPhone 0812555", "send PANEL_PhoneConfirm OnREQ");
		LoginRun.Until(() => Scroll() == "A code was sent by SMS to 0812555." && !GameSocket.isActive);
		LoginRun.Do("type PANEL_PhoneConfirm.uiCode " + a.PhoneCode, "send PANEL_PhoneConfirm OnAUTH");
		LoginRun.Until(() => !LoginRun.Shown().Contains("PANEL_PhoneConfirm/"));
		Assert.True(a.PhoneConfirmed);
		LoginRun.Until(() => LinkRow(FriendLinkKind.PhoneConfirm) == null);
	}

	[Fact]
	public void A_Facebook_account_links_a_portal_ID_after_checking_it()
	{
		Account portal = LoginRun.NewAccount("portl");
		string kept = Servers.Web.FacebookUserId;
		Servers.Web.FacebookUserId = "1000" + LoginRun.NewId("");
		try
		{
			LoginRun.Start();
			LoginRun.Do("send PANFacebookLogin OnFacebookLogin");
			Player.Wait(5f);
			Account fb = Accounts.ByFacebook(Servers.Web.FacebookUserId);
			LoginRun.Do("click " + Player.Path(LinkRow(FriendLinkKind.Cydazo).ubLinkFriend.transform));
			LoginRun.Do("type PANEL_CydazoCheck.uiID " + portal.Id, "type PANEL_CydazoCheck.uiPassword wrong1", "send PANEL_CydazoCheck OnOK");
			Player.Wait(1f);
			Assert.Equal(LTEXTUI.get(LTEXTUIIDX.LINKAGE_CYDAZO_IDPW_ERR), Scroll());
			LoginRun.Do("type PANEL_CydazoCheck.uiPassword " + portal.Password, "send PANEL_CydazoCheck OnOK");
			Player.Wait(1f);
			Assert.Contains("PANEL_QA/", LoginRun.Shown());
			LoginRun.Do("send PANEL_QA OnYES");
			Player.Wait(1f);
			Assert.Equal(portal.Id, fb.LinkedId);
			Assert.Null(LinkRow(FriendLinkKind.Cydazo));

			// A portal account with no nickname is linked at once, with the ID and password just checked.
			Account bare = LoginRun.NewAccount("portn");
			bare.Nick = "";
			Servers.Web.FacebookUserId = "1000" + LoginRun.NewId("");
			LoginRun.Start();
			LoginRun.Do("send PANFacebookLogin OnFacebookLogin");
			Player.Wait(5f);
			LoginRun.Do("click " + Player.Path(LinkRow(FriendLinkKind.Cydazo).ubLinkFriend.transform));
			LoginRun.Do("type PANEL_CydazoCheck.uiID " + bare.Id, "type PANEL_CydazoCheck.uiPassword " + bare.Password, "send PANEL_CydazoCheck OnOK");
			Player.Wait(1f);
			Assert.Equal(bare.Id, Accounts.ByFacebook(Servers.Web.FacebookUserId).LinkedId);
		}
		finally { Servers.Web.FacebookUserId = kept; }
	}

	[Fact]
	public void A_portal_account_links_Facebook_and_invites_Facebook_friends()
	{
		Account a = LoginRun.StartLoggedIn("fblnk");
		string logged = LoginRun.Logged("click " + Player.Path(LinkRow(FriendLinkKind.Facebook).ubLinkFriend.transform));
		Assert.Contains("AndroidJavaObject.Call JavaOpenWeb", logged);
		// The Facebook login page answers through the host.
		LoginRun.Do("send MainHomeRankingInfo FacebookIdConnection 0|100000000099");
		Assert.Contains("PANEL_QA/", LoginRun.Shown());
		LoginRun.Do("send PANEL_QA OnYES");
		Player.Wait(1f);
		Assert.Equal("100000000099", a.FacebookId);
		Assert.Null(LinkRow(FriendLinkKind.Facebook));
		Assert.NotNull(LinkRow(FriendLinkKind.Invite));

		string printed = LoginRun.Printed("send MainHomeRankingInfo OnFacebookInvite");
		Assert.Contains("ExternalCall: click_inviteEvnt(" + a.Id + ", 34)", printed);
	}

	[Fact]
	public void An_interrupted_game_is_offered_OK_rejoins_it_CANCEL_pays_the_penalty()
	{
		Account a = LoginRun.StartLoggedIn("rejoi");
		// The game server recorded the drop; the game's disconnect message sends the player home.
		a.InterruptedChannel = 102;
		a.ReconnectPenalty = 5000;
		PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.MAIN_HOME);
		PANMsgBox.Instance.MessageBox(string.Empty, "disconnected");
		LoginRun.Do("send PANMsgBox OnOk");
		Player.Wait(2f);
		Assert.Contains("PANEL_Reconnection/ulMsg2: " + string.Format(LTEXTMSG.get(LTEXTMSGIDX.RECONNECTION_PENALTY_WARNING), gPTBuffer.GetMoneyString(5000, true, true)), LoginRun.Shown());
		LoginRun.Do("send PANEL_Reconnection OnCANCEL");
		Player.Wait(1f);
		Assert.Equal(1000000 - 5000, a.Gold);
		Assert.Equal(0, a.InterruptedChannel);
		Assert.StartsWith("[SCMainHome]", LoginRun.Shown());

		Player.Wait(1f);
		a.InterruptedChannel = 102;
		PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.MAIN_HOME);
		PANMsgBox.Instance.MessageBox(string.Empty, "disconnected");
		LoginRun.Do("send PANMsgBox OnOk");
		Player.Wait(2f);
		LoginRun.Do("send PANEL_Reconnection OnOK");
		Player.Wait(2f);
		Assert.StartsWith("[SCGameLobby]", LoginRun.Shown());
		Assert.Equal(102, gPTBuffer.stMyInfo.nChannel);
		Assert.Equal(Servers.GamePort, gPTBuffer.stMyInfo.nPort);
	}

	[Fact]
	public void The_safe_password_is_set_first_two_different_entries_say_so_then_the_safe_opens()
	{
		Account a = LoginRun.StartLoggedIn("safes");
		LoginRun.Do("send MainHomeMenu OnSafe");
		Player.Wait(1.5f);
		Assert.Contains("PANEL_SETBOXPASS/ulTitle", LoginRun.Shown());
		LoginRun.Do("type PANEL_SETBOXPASS._scPass 2468", "type PANEL_SETBOXPASS._scRePass 2469", "send PANEL_SETBOXPASS OnOk");
		Assert.Equal(LTEXTMSG.get(LTEXTMSGIDX.CHANGE_ERRMSG), Scroll());
		LoginRun.Do("type PANEL_SETBOXPASS._scRePass 2468", "send PANEL_SETBOXPASS OnOk");
		Player.Wait(1f);
		Assert.Contains("PANMsgBox/_scMsg: " + LTEXTMSG.get(LTEXTMSGIDX.SETBOXPASS_SUCCESS), LoginRun.Shown());
		Assert.Equal("2468", a.BoxPassword);
		LoginRun.Do("send PANMsgBox OnOk");
		Player.Wait(1f);
		Assert.StartsWith("[SCSafe]", LoginRun.Shown());
	}

	[Fact]
	public void The_menu_opens_each_screen_and_logs_out_and_Escape_asks_to_quit()
	{
		Account a = LoginRun.StartLoggedIn("menus");
		a.BoxPassword = "1357";
		string[][] menu =
		{
			new[] { "OnMyInfo", "SCMyInfo" }, new[] { "OnFriends", "SCFriends" }, new[] { "OnNotice", "SCNews" },
			new[] { "OnOption", "SCOption" }, new[] { "OnSafe", "SCSafe" }, new[] { "OnOtherGames", "SCOtherGames" },
			new[] { "OnShop", "SCStore" },
		};
		foreach (string[] m in menu)
		{
			LoginRun.Do("send MainHomeMenu " + m[0]);
			Player.Wait(2.5f);
			Assert.Equal(m[1], Application.loadedLevelName);
			// Each screen's way back, once its own session has ended.
			GameSocket.End();
			gPTBuffer.SceneMainHome();
			Player.Wait(2.5f);
			Assert.Equal("SCMainHome", Application.loadedLevelName);
		}
		Assert.Equal(a.Nick, MyInfoInterface.MYINFO.stMYINFO.stPROFILE.szNICK);

		LoginRun.Do("key Escape");
		Player.Wait(0.2f);
		Assert.Contains("PANExit/lMsg: " + LTEXTUI.get(LTEXTUIIDX.EXIT_T_EXITCONFIRM), LoginRun.Shown());
		LoginRun.Do("send PANExit OnClose", "send MainHomeMenu OnLogout");
		Assert.Contains("PANExit/lMsg: " + LTEXTUI.get(LTEXTUIIDX.EXIT_T_LOGOUTCONFIRM), LoginRun.Shown());
		LoginRun.Do("send PANExit OnOk");
		Player.Wait(1f);
		Assert.StartsWith("[SCLogin]", LoginRun.Shown());
		Assert.False(Engine.QuitRequested);
	}
}
