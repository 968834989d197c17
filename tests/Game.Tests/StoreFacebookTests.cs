using System;
using Server;
using UnityEngine;
using Xunit;

// The store's jobs (SCStore, from the main home's Shop menu) and the Facebook jobs, each from the
// program's start and a login, on this platform (a Linux player: neither mobile nor web, and the
// Facebook SDK's sign-in always fails).
[Collection("GameSocket")]
public class StoreFacebookTests
{
	static Account InStore(string prefix)
	{
		Account a = LoginRun.StartLoggedIn(prefix);
		LoginRun.Do("send MainHomeMenu OnShop");
		Player.Wait(2f);
		Assert.StartsWith("[SCStore]", LoginRun.Shown());
		return a;
	}

	static string Msg() { return PANMsgBox.Instance.isEnable() ? PANMsgBox.Instance._scMsg.text : null; }

	/// <summary>What the program logs while the command and the frames after it run.</summary>
	static string Logged(string command, float seconds)
	{
		System.IO.TextWriter stderr = Console.Error;
		System.IO.StringWriter logged = new System.IO.StringWriter();
		Console.SetError(logged);
		try { LoginRun.Do(command); Player.Wait(seconds); }
		finally { Console.SetError(stderr); }
		return logged.ToString();
	}

	[Fact]
	public void The_store_shows_the_items_and_the_cash_balance()
	{
		Account a = LoginRun.NewAccount("shop");
		a.Cash = 4200;
		LoginRun.Start();
		LoginRun.LogIn(a.Id, a.Password);
		LoginRun.Do("send MainHomeMenu OnShop");
		Player.Wait(2f);
		Assert.Equal("4,200", StoreInterface.Instance.ulCashVar.text);
		ITEM_ITEM[] items = StoreInterface.Instance.ugItems.GetComponentsInChildren<ITEM_ITEM>();
		Assert.Equal(WebStore.Items.Count, items.Length);
		Assert.Equal(WebStore.Items[1].Code, items[1]._szCode);
		Assert.Equal(gPTBuffer.GetMoneyString(WebStore.Items[1].Gold), items[1].ulGold.text);
		Assert.Equal(gPTBuffer.GetMoneyString(WebStore.Items[1].Cash, false), items[1].ulCash.text);
	}

	[Fact]
	public void The_payment_choice_opens_from_the_store_and_only_cancel_closes_it()
	{
		InStore("paych");
		LoginRun.Do("send StoreInterface OnCharge");
		Assert.Contains("PANEL_SelectPayment/ulLocal: " + LTEXTUI.get(LTEXTUIIDX.COMMON_B_PAYMENT_LOCAL), LoginRun.Shown());
		// The in-app and local choices are empty in the code.
		LoginRun.Do("send PANEL_SelectPayment OnINAPP", "send PANEL_SelectPayment OnLOCAL");
		Assert.Contains("PANEL_SelectPayment/", LoginRun.Shown());
		LoginRun.Do("send PANEL_SelectPayment OnCANCEL");
		Assert.DoesNotContain("PANEL_SelectPayment/", LoginRun.Shown());
	}

	[Fact]
	public void A_prepaid_card_needs_its_number_and_code_and_is_refused_as_unpaid()
	{
		Account a = InStore("ppcrd");
		LoginRun.Do("type StoreInterface.uiPPCardNum 1234567890", "send StoreInterface OnPPCard");
		Assert.Equal(LTEXTMSG.get(LTEXTMSGIDX.T_DON_INPUT), Msg());
		LoginRun.Do("send PANMsgBox OnOk", "type StoreInterface.uiPPCardCode 5555-6666", "send StoreInterface OnPPCard");
		Player.Wait(1.5f);
		Assert.Equal(LTEXTUI.get(LTEXTUIIDX.PPCARD_RESULT_ERR_2), Msg());
		Assert.Equal(0L, a.Cash);
	}

	[Fact]
	public void The_store_message_box_opens_no_charge_page_on_this_platform()
	{
		InStore("chpag");
		LoginRun.Do("type StoreInterface.uiPPCardNum 1234567890", "type StoreInterface.uiPPCardCode 5555", "send StoreInterface OnPPCard");
		Player.Wait(1.5f);
		Assert.NotNull(Msg());
		// The refusal offers the charge page only on Windows (MSG_TYPE.STORE); here OK just closes.
		string printed = LoginRun.Printed(() => { LoginRun.Do("send PANMsgBox OnOk"); Player.Wait(1f); });
		Assert.DoesNotContain("OpenURL", printed);
		Assert.DoesNotContain("ExternalEval", printed);
		Assert.Null(Msg());
		Assert.StartsWith("[SCStore]", LoginRun.Shown());
	}

	[Fact]
	public void Inviting_Facebook_friends_needs_the_Facebook_login_and_the_page_reports_the_count()
	{
		Account a = LoginRun.StartLoggedIn("fbinv");
		long gold = a.Gold;
		Assert.Contains("ExternalCall: click_inviteEvnt(" + a.Id + ", 34)", LoginRun.Printed("send MainHomeRankingInfo OnFacebookInvite"));
		string logged = Logged("send PANEL_Recommend OnFacebook", 1.5f);
		Assert.Contains("Send S_INFO_FBINVITEINFO", logged);
		Assert.Contains("Error Response:", logged);
		Assert.Equal("0", PANEL_Recommend.Instance.ulInviteCnt.text);
		Assert.Equal("0", PANEL_Recommend.Instance.ulInviteGold.text);
		// The host page's answer: invitations went out, the client reports its count (none here).
		Assert.Contains("Send S_INFO_FBINVITECOUNT", Logged("send PANEL_Recommend FBInviteResultFromWeb 1", 1.5f));
		Assert.False(PANEL_Recommend.Instance.gameObject.activeSelf);
		Assert.Equal(gold, a.Gold);
	}

	[Fact]
	public void A_hand_in_a_Facebook_message_gets_its_share_info_and_no_share_on_this_platform()
	{
		// The game server kept the hand when it ended.
		Account a = LoginRun.NewAccount("fbmsg");
		InfoServer.AddShareMessage(a, "C01", "You made a DOUBLE! Share it.");
		LoginRun.Start();
		LoginRun.LogIn(a.Id, a.Password);
		LoginRun.Do("send MainHomeMenu OnFriends");
		Player.Wait(2.5f);
		FriendsInfoMessageItem row = LoginRun.Find<FriendsInfoMessageItem>();
		Assert.Equal("You made a DOUBLE! Share it.", row.ulMessage.text);
		Assert.False(row.ubShare.gameObject.activeSelf);
		// What the row's Share button sends where it is shown: the hand's info, then no post here.
		LoginRun.Do("send FriendsInfoMessageItem OnShare");
		Player.Wait(2f);
		Assert.Equal("C01", FBShareManager.Instance.Get_CasecdForInfo());
		Assert.Null(Msg());
		Assert.Single(a.Messages);
	}

	[Fact]
	public void The_tables_share_popups_stay_closed_on_this_platform()
	{
		LoginRun.StartLoggedIn("fbtbl");
		LoginRun.Do("click MainHomeChannelInfo/ugRoot/pfITEM");
		Player.Wait(3f);
		LoginRun.Do("send GameLobbyMenu OnMakeRoom", "send REC_DLG_MAKEROOM OnOK");
		Player.Wait(4f);
		Assert.StartsWith("[Game]", LoginRun.Shown());
		LoginRun.Do("send FBShareManager OnCASE_SHARE", "send FBShareManager OnSCREENSHOT");
		Player.Wait(1f);
		Assert.False(FBShareManager.Instance.ubShare.gameObject.activeSelf);
		Assert.False(FBShareManager.Instance.upCasePop.gameObject.activeSelf);
		Assert.False(FBShareManager.Instance.upSharePop.gameObject.activeSelf);
		Assert.Null(Msg());
	}

	[Fact]
	public void A_Facebook_accounts_photo_is_fetched_after_login_and_nothing_is_uploaded_when_it_cannot_be()
	{
		string kept = Servers.Web.FacebookUserId;
		Servers.Web.FacebookUserId = "2000" + LoginRun.NewId("");
		try
		{
			LoginRun.Start();
			string logged = Logged("send PANFacebookLogin OnFacebookLogin", 6f);
			Assert.StartsWith("[SCMainHome]", LoginRun.Shown());
			Assert.True(FBPhotoUploader.bFacebookId);
			Assert.Contains("https://graph.facebook.com/" + Servers.Web.FacebookUserId + "/picture?type=large", logged);
			Assert.Equal("", Accounts.ByFacebook(Servers.Web.FacebookUserId).PendingPhoto);
		}
		finally { Servers.Web.FacebookUserId = kept; }
	}
}
