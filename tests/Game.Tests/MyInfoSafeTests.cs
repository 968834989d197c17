using System;
using System.IO;
using Server;
using UnityEngine;
using Xunit;

// My info (SCMyInfo) and the safe (SCSafe), each job run from a login through the player's scene
// table and the stand-ins; the main home's menu fetches my page / the safe before the screen opens.
[Collection("GameSocket")]
public class MyInfoSafeTests
{
	static MyInfoSafeTests()
	{
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId));
		// Free ports, unless another class's tests have started the stand-ins (then theirs stay).
		if (Servers.Web == null) Servers.WebPort = Servers.InfoPort = Servers.GamePort = 0;
	}

	static void Do(params string[] commands)
	{
		foreach (string c in commands)
			if (c.StartsWith("wait ")) Player.Wait(float.Parse(c.Substring(5), System.Globalization.CultureInfo.InvariantCulture));
			else Player.Execute(c);
	}

	static string Shown()
	{
		StringWriter w = new StringWriter();
		Player.Show(w);
		return w.ToString();
	}

	static string Scroll(LTEXTMSGIDX text) { return "PANEL_ScrollMessage/ulMessage: " + LTEXTMSG.get(text); }

	// A fresh start, logged in as a new user (10,000 gold, safe password box111), then the menu's screen.
	static Account Open(string id, string menu, Action<Account> seed = null)
	{
		Account a = Accounts.Find(id) ?? Accounts.Add(id, "secret1", id + "@mail.example");
		a.Gold = 1000000;
		a.BoxPassword = "box111";
		seed?.Invoke(a);
		Engine.QuitRequested = false;
		webServerSet.runCount = 0;
		GameSocket.End();
		Player.Start();
		Do("wait 3", "type PANLogin._scEditID " + id, "type PANLogin._scEditPWD secret1", "send PANLogin OnOK", "wait 3", "send MainHomeMenu " + menu, "wait 3");
		if (menu == "OnSafe")
		{
			// The confirm pop-ups are their own objects' panels (the scene file's wiring; see the report).
			P_GOLDBOX.Instance.P_InGoldBoxMsg = P_INGOLDBOXMSG.Instance.GetComponent<UIPanel>();
			P_GOLDBOX.Instance.P_OutGoldBoxMsg = P_OUTGOLDBOXMSG.Instance.GetComponent<UIPanel>();
		}
		return a;
	}

	static stINFO_SAFEGOLDINFO Move(string type, long gold) { return new stINFO_SAFEGOLDINFO { szTYPE = type, nTRANSGOLD_L = (int)gold }; }

	[Fact]
	public void My_info_shows_my_page_and_saves_status_and_switches_on_back_refusing_slang()
	{
		Account a = Open("mysafeinfo", "OnMyInfo", x => { x.Level = 3; x.StatusMsg = "hello"; x.RecMsg = x.RecInvite = 1; });
		string shown = Shown();
		Assert.Contains("[SCMyInfo]", shown);
		Assert.Contains("MyInfoInterface/ulMyID: mysafeinfo", shown);
		Assert.Contains("MyInfoInterface/ulMyLevel: Lv. 3", shown);
		Assert.Contains("MyInfoInterface/ulMyGold: [fe9a2f]10,000", shown);
		Assert.Contains("MyInfoInterface/uiMyMsg (input): hello", shown);
		Do("type MyInfoInterface.uiMyMsg you bastard", "send MyInfoInterface OnBack", "wait 1");
		Assert.Contains("PANMsgBox/_scMsg: " + LTEXTMSG.get(LTEXTMSGIDX.STATUS_MESSAGE_ERR), Shown());
		Assert.Contains("MyInfoInterface/uiMyMsg (input): hello", Shown());
		Do("send PANMsgBox OnOk", "type MyInfoInterface.uiMyMsg dominoes all night", "send MyInfoInterface OnMessage", "send MyInfoInterface OnInviteOff",
			"send MyInfoInterface OnBack", "wait 3");
		Assert.Equal("SCMainHome", Application.loadedLevelName);
		Assert.Equal(("dominoes all night", 2, 0), (a.StatusMsg, a.RecMsg, a.RecInvite));
		Do("send MainHomeMenu OnMyInfo", "wait 3");
		Assert.Contains("MyInfoInterface/uiMyMsg (input): dominoes all night", Shown());
		Assert.True(MyInfoInterface.Instance.m_TogMessage.value && MyInfoInterface.Instance.m_TogInviteOff.value);
	}

	[Fact]
	public void My_info_password_change_needs_two_equal_entries()
	{
		Account a = Open("mysafepw", "OnMyInfo");
		Do("send MyInfoInterface OnEditPassword", "type PANChangePW.uiCur secret1", "type PANChangePW.uiNew newpass1", "type PANChangePW.uiNewConfirm newpass2",
			"send PANChangePW OnOK", "wait 1");
		Assert.Contains(Scroll(LTEXTMSGIDX.REGISTER_ERR_INPUT_PWD), Shown());
		Do("type PANChangePW.uiNewConfirm newpass1", "send PANChangePW OnOK", "wait 1");
		Assert.Contains(Scroll(LTEXTMSGIDX.SAFEBOX_CHANGEPWD), Shown());
		Assert.Equal("newpass1", a.Password);
	}

	[Fact]
	public void My_info_email_change_is_a_phone_page()
	{
		Open("mysafemail", "OnMyInfo");
		TextWriter stdout = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try { Do("click MyInfoInterface/ubEditEmail"); } finally { Console.SetOut(stdout); }
		Assert.Contains("MyInfoInterface/ubEditEmail is disabled", printed.ToString());
		WWW page = new WWW(webServerSet.Instance.Get_Url(WEBURL.REQ_CHANGE_EMAIL) + "?userid=mysafemail");
		while (!page.isDone) Player.Wait(0.1f);
		Assert.Contains("The e-mail address of mysafemail is mysafemail@mail.example.", page.text);
	}

	[Fact]
	public void My_info_photo_upload_waits_for_approval()
	{
		Account a = Open("mysafephoto", "OnMyInfo");
		string file = Path.Combine(Path.GetTempPath(), "mysafe-photo-" + Environment.ProcessId + ".png");
		File.WriteAllBytes(file, new Texture2D(8, 8, TextureFormat.RGB24, false).EncodeToPNG());
		Do("send MyInfoInterface OnRegistration", "send MyInfoInterface OnCallAlbum", "send MyInfoInterface wwwFileUpload " + file, "wait 3");
		File.Delete(file);
		Assert.Contains("PANMsgBox/_scMsg: " + LTEXTMSG.get(LTEXTMSGIDX.AVATAR_MSG_UPLOADOK), Shown());
		Assert.Contains("MyInfoInterface/ulStatus: " + LTEXTUI.get(LTEXTUIIDX.AVATAR_T_WAIT_APPROVED), Shown());
		Assert.Equal("mysafephoto.png", a.PendingPhoto);
		Assert.Equal((2, "mysafephoto.png"), (MyInfoInterface.MYINFO.stMYPHOTO.nWAITSTATE, MyInfoInterface.MYINFO.stMYPHOTO.szPHOTO));
	}

	[Fact]
	public void My_info_linkage_offers_the_phone_until_it_is_confirmed()
	{
		Account a = Open("mysafelink", "OnMyInfo");
		Do("send MyInfoInterface OnLinkage", "wait 0.5");
		Assert.Contains("PANEL_Linkage/ulBtnLinkTitle0: " + LTEXTUI.get(LTEXTUIIDX.LINKAGE_BTN_PHONE), Shown());
		Do("send PANEL_Linkage OnCancel");
		a.PhoneConfirmed = true;
		Do("send MyInfoInterface OnBack", "wait 3", "send MainHomeMenu OnMyInfo", "wait 3", "send MyInfoInterface OnLinkage", "wait 0.5");
		Assert.Contains("PANEL_ScrollMessage/ulMessage: " + LTEXTUI.get(LTEXTUIIDX.LINKAGE_COMPLETE), Shown());
		Assert.DoesNotContain("PANEL_Linkage/", Shown());
	}

	[Fact]
	public void My_info_shows_the_cash_balance()
	{
		Open("mysafecash", "OnMyInfo", x => x.Cash = 250000);
		Assert.Contains("MyInfoInterface/ulMyCash: " + gPTBuffer.GetMoneyString(250000, true, true), Shown());
	}

	[Fact]
	public void My_info_logout_returns_to_login()
	{
		Open("mysafeout", "OnMyInfo");
		Do("send MyInfoInterface OnLogout", "wait 2");
		Assert.Equal("SCLogin", Application.loadedLevelName);
	}

	[Fact]
	public void Safe_shows_pocket_safe_moves_left_and_last_moves()
	{
		Open("mysafeshow", "OnSafe", x => { x.SafeGold = 500000; x.SafeMovesLeft = 7; x.SafeHistory.Clear(); x.SafeHistory.Add(Move("IN", 300000)); });
		string shown = Shown();
		Assert.Contains("P_GOLDBOX/lGoldPocket: [fe9a2f]10,000", shown);
		Assert.Contains("P_GOLDBOX/lGoldZango: [fe9a2f]5,000", shown);
		Assert.Contains("P_GOLDBOX/lbCount: " + LTEXTUI.get(LTEXTUIIDX.SAFE_COUNT) + "7", shown);
		Assert.Contains("P_GOLDBOX/CMoney0/lGold: [fe9a2f]3,000", shown);
	}

	[Fact]
	public void Safe_deposit_with_chips_moves_gold_into_the_safe()
	{
		Account a = Open("mysafein", "OnSafe", x => { x.SafeGold = 0; x.SafeMovesLeft = 10; x.SafeHistory.Clear(); x.SafeHistory.Add(Move("IN", 100000)); });
		Assert.False(P_GOLDBOX.Instance.B_TotalOK.isEnabled);
		Do("click P_GOLDBOX/CMoney0", "click P_GOLDBOX/CMoney0", "send P_GOLDBOX OnTotalCancel");
		Assert.Equal(0, P_GOLDBOX.Instance.nTotalMoney);
		Assert.False(P_GOLDBOX.Instance.B_ToTalCancel.isEnabled);
		Do("click P_GOLDBOX/CMoney0", "click P_GOLDBOX/CMoney0");
		Assert.True(P_GOLDBOX.Instance.B_TotalOK.isEnabled);
		Do("send P_GOLDBOX OnTotalOK");
		Assert.Contains("P_INGOLDBOXMSG/lGold: [fe9a2f]2,000", Shown());
		Do("send P_INGOLDBOXMSG OnOk", "wait 2");
		Assert.Equal((800000L, 200000L, 9), (a.Gold, a.SafeGold, a.SafeMovesLeft));
		Assert.Contains("P_GOLDBOX/lGoldZango: [fe9a2f]2,000", Shown());
		Assert.Contains("PANEL_ScrollMessage/ulMessage: 2,000 gold put into the safe.", Shown());
		Assert.Equal(200000, P_GOLDBOX.Instance.CMoney[0].nMoney);
	}

	[Fact]
	public void Safe_withdraw_and_withdraw_all()
	{
		Account a = Open("mysafeout2", "OnSafe", x => { x.SafeGold = 500000; x.SafeMovesLeft = 10; x.SafeHistory.Clear(); x.SafeHistory.Add(Move("OUT", 100000)); });
		Do("send P_GOLDBOX OnOutGold", "click P_GOLDBOX/CMoney0", "send P_GOLDBOX OnTotalOK", "send P_OUTGOLDBOXMSG OnOk", "wait 2");
		Assert.Equal((1100000L, 400000L), (a.Gold, a.SafeGold));
		Do("send P_GOLDBOX OnOutGold", "send P_GOLDBOX OnAllOutGold");
		Assert.Contains("P_OUTGOLDBOXMSG/lGold: [fe9a2f]4,000", Shown());
		Do("send P_OUTGOLDBOXMSG OnOk", "wait 2");
		Assert.Equal((1500000L, 0L), (a.Gold, a.SafeGold));
		Assert.Equal(new[] { "OUT", "OUT", "OUT" }, a.SafeHistory.ConvertAll(h => h.szTYPE).ToArray());
		Do("send P_GOLDBOX OnOutGold");
		Assert.False(P_GOLDBOX.Instance.B_AllOutMoney.isEnabled);
	}

	[Fact]
	public void Safe_password_change_needs_two_equal_entries()
	{
		Account a = Open("mysafepass", "OnSafe");
		Do("send P_GOLDBOX OnChangePwd", "type PANChangePW.uiCur box111", "type PANChangePW.uiNew box222", "type PANChangePW.uiNewConfirm box333",
			"send PANChangePW OnSafeOK", "wait 1");
		Assert.Contains(Scroll(LTEXTMSGIDX.CHANGE_ERRMSG), Shown());
		Do("type PANChangePW.uiNewConfirm box222", "send PANChangePW OnSafeOK", "wait 1");
		Assert.Contains(Scroll(LTEXTMSGIDX.SAFEBOX_CHANGEPWD), Shown());
		Assert.Equal("box222", a.BoxPassword);
		// The main home's safe button asks webLoginBox whether the safe opens with no password: it does not.
		Do("send P_GOLDBOX OnBack", "wait 1", "send MainHomeMenu OnSafe", "wait 3");
		Assert.Equal("SCSafe", Application.loadedLevelName);
	}

	[Fact]
	public void Safe_password_recovery_mails_it_to_the_account_address()
	{
		Open("mysafefind", "OnSafe");
		PANFindPwd.Instance.EnableWindow(true);
		Do("type PANFindPwd._scEditID mysafefind", "type PANFindPwd._scEditEmail other@mail.example", "send PANFindPwd OnSafeOk", "wait 1");
		Assert.Contains("PANMsgBox/_scMsg: " + LTEXTMSG.get(LTEXTMSGIDX.FIND_ERRMSG_2), Shown());
		Do("send PANMsgBox OnOk", "type PANFindPwd._scEditEmail mysafefind@mail.example", "send PANFindPwd OnSafeOk", "wait 1");
		Assert.Contains("PANMsgBox/_scMsg: " + LTEXTMSG.get(LTEXTMSGIDX.SEND_PW_TO_EMAIL), Shown());
	}

	[Fact]
	public void Safe_back_returns_to_the_main_home()
	{
		Open("mysafeback", "OnSafe");
		Do("send P_GOLDBOX OnBack", "wait 1");
		Assert.Equal("SCMainHome", Application.loadedLevelName);
	}

	[Fact]
	public void Chips_are_capped_and_the_history_fills_their_slots()
	{
		Open("mysaferules", "OnSafe", x =>
		{
			x.Gold = 250000; x.SafeGold = 150000; x.SafeHistory.Clear();
			x.SafeHistory.AddRange(new[] { Move("IN", 100000), Move("OUT", 0), Move("IN", 200000), Move("OUT", 50000) });
		});
		B_Money[] chips = P_GOLDBOX.Instance.CMoney;
		// IN rows fill slots 0, 1; the non-zero OUT row then takes slot 0; the zero one is skipped; slot 2
		// keeps the amount of the scene.
		Assert.Equal(new long[] { 50000, 200000, 100000 }, new[] { chips[0].nMoney, chips[1].nMoney, chips[2].nMoney });
		Assert.Equal(("IN", "OUT"), (chips[0].stInMoney.szTYPE, chips[0].stOutMoney.szTYPE));
		Do("click P_GOLDBOX/CMoney1", "click P_GOLDBOX/CMoney0");
		Assert.Equal(250000, P_GOLDBOX.Instance.nTotalMoney);
		Do("click P_GOLDBOX/CMoney1");
		Assert.Equal(250000, P_GOLDBOX.Instance.nTotalMoney);
		Do("send P_GOLDBOX OnOutGold", "click P_GOLDBOX/CMoney1");
		Assert.Equal(150000, P_GOLDBOX.Instance.nTotalMoney);
		Assert.True(P_GOLDBOX.Instance.B_TotalOK.isEnabled);
	}
}
