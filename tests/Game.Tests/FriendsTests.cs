using System;
using System.IO;
using System.Text.RegularExpressions;
using Server;
using UnityEngine;
using Xunit;

// The friends screen's jobs, each run from the player (log in, the main home's Friends menu, then the
// screen's own buttons) against the info stand-in, with two accounts of the stand-in.
[Collection("GameSocket")]
public class FriendsTests : IDisposable
{
	static int next;
	readonly Account a, b;

	static FriendsTests()
	{
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId));
		Servers.WebPort = Servers.InfoPort = Servers.GamePort = 0;
	}

	public FriendsTests()
	{
		Servers.Start();
		Servers.Info.QuietTime = 300;
		next++;
		a = Accounts.Add("ann" + next + "x", "secret1", "ann@mail.example");
		b = Accounts.Add("ben" + next + "x", "secret2", "ben@mail.example");
	}

	public void Dispose()
	{
		Servers.Info.QuietTime = 1000;
		Servers.Info.GiftAmountLimit = 10000000;
	}

	static string Shown()
	{
		StringWriter w = new StringWriter();
		Player.Show(w);
		return w.ToString();
	}

	static void Until(Func<bool> done)
	{
		for (int i = 0; i < 100 && !done(); i++) Player.Wait(0.1f);
	}

	// A request, then its answers until the server ends the session.
	static void Do(string command)
	{
		Player.Execute(command);
		Settle();
	}

	static void Settle()
	{
		Player.Wait(0.1f);
		Until(() => !GameSocket.isActive);
	}

	// A fresh start, the login of u and the main home's Friends menu.
	static void LogIn(Account u)
	{
		Engine.QuitRequested = false;
		webServerSet.runCount = 0;
		GameSocket.End();
		Player.Start();
		Until(() => Application.loadedLevelName == "SCLogin");
		Player.Wait(2f);
		Player.Execute("type PANLogin._scEditID " + u.Id);
		Player.Execute("type PANLogin._scEditPWD " + u.Password);
		Player.Execute("send PANLogin OnOK");
		Until(() => Application.loadedLevelName == "SCMainHome");
		Assert.True(Application.loadedLevelName == "SCMainHome", Shown());
		Player.Execute("send MainHomeMenu OnFriends");
		Until(() => Application.loadedLevelName == "SCFriends");
		Settle();
	}

	static void BeFriends(Account x, Account y) { x.Friends.Add(y.Id); y.Friends.Add(x.Id); }

	static string Title(LTEXTUIIDX tab) { return "FriendsInterface/m_lbTitle: " + LTEXTUI.get(tab); }

	[Fact]
	public void New_messages_open_the_message_tab_with_its_counter_and_the_tabs_switch()
	{
		for (int i = 1; i <= 12; i++) Accounts.AddMessage(a, b.Id, 0, "note " + i);
		LogIn(a);
		string shown = Shown();
		Assert.Contains(Title(LTEXTUIIDX.FRIENDS_T_MESSAGE), shown);
		Assert.Contains("(12/100)", shown);
		Assert.Equal(12, Regex.Matches(shown, "/ulMessage: note").Count);		// two pages of 10
		Do("send FriendsInterface OnMenuFriends");
		Assert.Contains(Title(LTEXTUIIDX.FRIENDS_T_FRIENDS), Shown());
		Assert.DoesNotContain("(12/100)", Shown());
		Do("send FriendsInterface OnMenuBlockList");
		Assert.Contains(Title(LTEXTUIIDX.FRIENDS_T_BLOCKLIST), Shown());
	}

	[Fact]
	public void Back_waits_for_the_end_of_the_session_and_the_messages_seen_are_no_longer_new()
	{
		Accounts.AddMessage(a, b.Id, 0, "hello");
		LogIn(a);
		Player.Execute("send FriendsInterface OnMenuFriends");
		Player.Wait(0.1f);
		Player.Execute("send FriendsInterface OnBack");
		Player.Wait(0.1f);
		Assert.Equal("SCFriends", Application.loadedLevelName);
		Until(() => Application.loadedLevelName == "SCMainHome");
		Assert.Equal("SCMainHome", Application.loadedLevelName);
		Player.Wait(0.5f);
		Player.Execute("send MainHomeMenu OnFriends");
		Until(() => Application.loadedLevelName == "SCFriends");
		Settle();
		Assert.Contains(Title(LTEXTUIIDX.FRIENDS_T_FRIENDS), Shown());
	}

	[Fact]
	public void A_message_is_read_and_answered()
	{
		Accounts.AddMessage(a, b.Id, 0, "Hello there");
		LogIn(a);
		Player.Execute("click FriendsCatalogOfMessage/ugRoot/0000000");
		Assert.Contains("PANEL_MessageView/ulMessage: Hello there", Shown());
		Player.Execute("send PANEL_MessageView OnReply");
		Player.Execute("type PANEL_MessageReply.uiMessage Hi back");
		Player.Execute("send PANEL_MessageReply OnSubmit");
		Do("send PANEL_MessageReply OnSend");
		Assert.Contains("PANEL_ScrollMessage/ulMessage: Your message was sent to " + b.Nick + ".", Shown());
		Assert.DoesNotContain("PANEL_MessageView/", Shown());
		Assert.Contains(b.Messages, m => m.From == a.Id && m.Type == 0 && m.Text == "Hi back");
	}

	[Fact]
	public void A_message_is_sent_from_a_profile_and_Send_stays_off_for_an_empty_text()
	{
		BeFriends(a, b);
		LogIn(a);
		Do("click FriendsCatalogOfFriends/ugRoot/0000000");
		Assert.Contains("PANEL_UserProfile_DOMINO99/ulID: " + b.Nick, Shown());
		Player.Execute("send PANEL_UserProfile_DOMINO99 OnMessage");
		Player.Execute("send PANEL_MessageReply OnSubmit");
		Assert.False(PANEL_MessageReply.Instance.ubSend.isEnabled);
		Player.Execute("type PANEL_MessageReply.uiMessage Play tonight?");
		Player.Execute("send PANEL_MessageReply OnSubmit");
		Assert.True(PANEL_MessageReply.Instance.ubSend.isEnabled);
		Do("send PANEL_MessageReply OnSend");
		Assert.Contains(b.Messages, m => m.From == a.Id && m.Text == "Play tonight?");
	}

	[Fact]
	public void A_message_is_deleted()
	{
		Accounts.AddMessage(a, b.Id, 0, "first");
		Accounts.AddMessage(a, b.Id, 0, "second");
		LogIn(a);
		Do("click FriendsCatalogOfMessage/ugRoot/0000001/ubDelete");		// the second row, the older message
		string shown = Shown();
		Assert.Contains("(1/100)", shown);
		Assert.DoesNotContain(": first", shown);
		Assert.Contains(": second", shown);
		Assert.Single(a.Messages);
	}

	[Fact]
	public void A_friend_request_is_sent_and_accepted_and_the_friend_lists()
	{
		LogIn(b);
		Player.Execute("send FriendsInterface OnFind");
		Player.Execute("type PANEL_FindFriend.uiNick " + a.Nick);
		Do("send PANEL_FindFriend OnFind");
		Do("click PANEL_FindFriend/ugRoot/0000000");
		Do("send PANEL_UserProfile_DOMINO99 OnAddFriend");
		Assert.Contains("Your friend request was sent to " + a.Nick + ".", Shown());

		LogIn(a);
		Assert.Contains(": " + b.Nick + " asks to be your friend.", Shown());
		Do("click FriendsCatalogOfMessage/ugRoot/0000000/ubAddFriend");
		Assert.Contains("You and " + b.Nick + " are friends now.", Shown());
		Assert.Contains("(0/100)", Shown());
		Do("send FriendsInterface OnMenuFriends");
		Assert.Contains("FriendsCatalogOfFriends/ugRoot/0000000: " + b.Nick + "  Lv. 1", Shown());
		Assert.Contains(b.Messages, m => m.From == a.Id && m.Type == 2);
	}

	[Fact]
	public void A_user_is_blocked_from_a_friend_request_and_unblocked_from_the_block_list()
	{
		Accounts.AddMessage(a, b.Id, 1, b.Nick + " asks to be your friend.");
		LogIn(a);
		Player.Execute("click FriendsCatalogOfMessage/ugRoot/0000000/ubBlockFriend");
		Do("send PANEL_QA OnYES");
		Assert.Contains("You blocked " + b.Nick + ".", Shown());
		Assert.Contains("(0/100)", Shown());
		Assert.Contains(b.Id, a.Blocked);
		Do("send FriendsInterface OnMenuBlockList");
		Assert.Contains("FriendsCatalogOfBlock/ugRoot/0000000: " + b.Nick, Shown());
		Do("click FriendsCatalogOfBlock/ugRoot/0000000");
		Assert.Contains("You unblocked " + b.Nick + ".", Shown());
		Assert.DoesNotContain("FriendsCatalogOfBlock/ugRoot/", Shown());
		Assert.Empty(a.Blocked);
	}

	[Fact]
	public void A_user_is_found_by_part_of_the_nickname()
	{
		LogIn(a);
		Player.Execute("send FriendsInterface OnFind");
		Player.Execute("type PANEL_FindFriend.uiNick " + b.Nick.Substring(0, 4).ToUpper());
		Do("send PANEL_FindFriend OnFind");
		Assert.Contains("PANEL_FindFriend/ugRoot/0000000: " + b.Nick + "  Lv. 1", Shown());
		Do("click PANEL_FindFriend/ugRoot/0000000");
		Assert.Contains("PANEL_UserProfile_DOMINO99/ulID: " + b.Nick, Shown());
	}

	[Fact]
	public void A_profile_is_shown_and_a_like_adds_one()
	{
		BeFriends(a, b);
		LogIn(a);
		Do("click FriendsCatalogOfFriends/ugRoot/0000000");
		Assert.Contains("PANEL_UserProfile_DOMINO99/ulLikeCount: 0", Shown());
		Do("send PANEL_UserProfile_DOMINO99 OnLike");
		Assert.Contains("PANEL_UserProfile_DOMINO99/ulLikeCount: 1", Shown());
		Assert.Equal(1, b.Likes);
	}

	[Fact]
	public void Gold_is_asked_for_and_given()
	{
		BeFriends(a, b);
		LogIn(a);
		Do("click FriendsCatalogOfFriends/ugRoot/0000000");
		Player.Execute("send PANEL_UserProfile_DOMINO99 OnReqGift");
		Assert.Contains("PANEL_MessageReply/uiMessage (input): " + LTEXTUI.get(LTEXTUIIDX.USERMESSAGE_GIFTREQ_MSG), Shown());
		Do("send PANEL_MessageReply OnSend");
		Assert.Contains(b.Messages, m => m.From == a.Id && m.Type == 5);

		Do("click FriendsCatalogOfFriends/ugRoot/0000000");
		Player.Execute("send PANEL_UserProfile_DOMINO99 OnGift");
		Player.Wait(0.3f);
		Player.Execute("send PANEL_SetGiftGold OnBtn1");
		Player.Execute("send PANEL_SetGiftGold OnOk");
		Assert.Contains("PANEL_GiftGoldConfirm/ulToId: " + b.Nick, Shown());
		Do("send PANEL_GiftGoldConfirm OnOk");
		Assert.Contains("You gave 100 gold to " + b.Nick + ".", Shown());
		Assert.Equal(Accounts.StartGold + 10000, b.Gold);
		Assert.Equal(Accounts.StartGold - 10000, a.Gold);
	}

	// Presets add up, within the pocket the client knows (gPTBuffer.nCommonRefUserGold, which the
	// main home keeps) and the notices' limit per gift; under 100 is nothing; Reset clears; OK with
	// more than the pocket asks to go to the shop, and yes goes there by way of the main home.
	[Fact]
	public void The_gift_dialog_adds_presets_within_the_pocket_and_the_limit()
	{
		Servers.Info.GiftAmountLimit = 500000;
		BeFriends(a, b);
		LogIn(a);
		Do("click FriendsCatalogOfFriends/ugRoot/0000000");
		Player.Execute("send PANEL_UserProfile_DOMINO99 OnGift");
		Player.Wait(0.3f);
		Func<string, string> after = command =>
		{
			Player.Execute("send PANEL_SetGiftGold " + command);
			return Regex.Match(Shown(), @"PANEL_SetGiftGold/lbSetMoney: \[\w+\](.*)").Groups[1].Value;
		};
		after("OnBtn1");
		Assert.Equal("1,100", after("OnBtn2"));			// 10000 + 100000 silver
		Assert.Equal("0", after("OnBtn6"));
		Assert.Equal("5,000", after("OnBtn3"));			// the limit, 500000
		gPTBuffer.nCommonRefUserGold = 300000;
		after("OnBtn6");
		Assert.Equal("3,000", after("OnBtn3"));			// the pocket
		gPTBuffer.nCommonRefUserGold = 50;
		after("OnBtn6");
		Assert.Equal("0", after("OnBtn1"));				// the pocket, under 100
		gPTBuffer.nCommonRefUserGold = 300000;
		after("OnBtn3");
		gPTBuffer.nCommonRefUserGold = 200000;
		Player.Execute("send PANEL_SetGiftGold OnOk");
		Assert.Contains("PANEL_QAWithPointer/_scMsg: " + LTEXTMSG.get(LTEXTMSGIDX.ALL_NOT_ENOUGH_GOLD_MOVESHOP), Shown());
		Assert.DoesNotContain("PANEL_GiftGoldConfirm/", Shown());
		Player.Execute("send PANEL_QAWithPointer OnYES");
		Until(() => Application.loadedLevelName == "SCStore");
		Assert.Equal("SCStore", Application.loadedLevelName);
	}
}
