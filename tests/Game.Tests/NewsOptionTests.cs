using System;
using System.IO;
using Server;
using UnityEngine;
using Xunit;

// The main home's menu screens: news and events (SCNews), options (SCOption, PANChangePW) and the
// maker's other games (SCOtherGames), each run from a login through the player and the stand-ins.
[Collection("GameSocket")]
public class NewsOptionTests
{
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

	// What the commands print (OpenURL).
	static string Printed(params string[] commands)
	{
		TextWriter stdout = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try { Do(commands); } finally { Console.SetOut(stdout); }
		return printed.ToString();
	}

	static void Login(string id, string password)
	{
		Do("type PANLogin._scEditID " + id, "type PANLogin._scEditPWD " + password, "send PANLogin OnOK", "wait 3");
	}

	// A fresh start of the program, logged in as a new user (password secret1), then the menu's screen.
	static Account Open(string id, string menu, params string[] atLogin)
	{
		Account a = Accounts.Find(id) ?? Accounts.Add(id, "secret1", id + "@mail.example");
		a.Password = "secret1";
		Engine.QuitRequested = false;
		webServerSet.runCount = 0;
		GameSocket.End();
		Player.Start();
		Player.Wait(3f);
		Do(atLogin);
		Login(id, "secret1");
		Assert.Equal("SCMainHome", Application.loadedLevelName);
		Do("send MainHomeMenu " + menu, "wait 3");
		return a;
	}

	// The page dots: how many, and which one is checked.
	static (int, int) Dots()
	{
		NewsPagePosItem[] dots = NewsInterface.Instance.upRoot.GetComponentsInChildren<NewsPagePosItem>();
		return (dots.Length, Array.FindIndex(dots, d => d.usCheck.enabled));
	}

	[Fact]
	public void News_pages_round_opens_its_link_and_switches_to_events()
	{
		Open("newsreader", "OnNotice");
		string shown = Shown();
		Assert.Contains("NewsInterface/ulTitle: Version 1.3.6 is out", shown);
		Assert.Contains("NewsInterface/ulDate: 2024-05-02\n", shown);
		Assert.Contains("NewsInterface/ulBodyMessage: Update for a faster table and new domino sets.", shown);
		Assert.Equal((3, 0), Dots());
		Assert.Contains("OpenURL: http://127.0.0.1:" + Servers.WebPort + "/store?code=34", Printed("send NewsInterface OnPicture"));
		Do("send NewsInterface OnLeft");
		Assert.Contains("NewsInterface/ulTitle: Server maintenance", Shown());
		Assert.Equal((3, 2), Dots());
		Do("send NewsInterface OnRight", "send NewsInterface OnRight");
		Assert.Contains("NewsInterface/ulTitle: Welcome to the table", Shown());
		Assert.Equal((3, 1), Dots());
		Do("send NewsInterface OnChangeMode", "wait 2");
		Assert.Contains("NewsInterface/ulDate: 2024-05-04 ~ 2024-05-05", Shown());
		Assert.Equal((2, 0), Dots());
		Do("send NewsInterface OnBack", "wait 2");
		Assert.Equal("SCMainHome", Application.loadedLevelName);
	}

	[Fact]
	public void No_news_says_so_and_shows_the_events()
	{
		// The Indonesian desk of the stand-in has events but no news.
		Open("eventreader", "OnNotice", "send PANLogin OnLanguage");
		try
		{
			string shown = Shown();
			Assert.Contains("PANEL_ScrollMessage/ulMessage: " + LTEXTMSG.get(LTEXTMSGIDX.NO_NEWS_INFO), shown);
			Assert.Contains("NewsInterface/ulTitle: Akhir pekan emas ganda", shown);
		}
		finally
		{
			gPTBuffer.curLanguage = LANGUAGE.ENGLISH;
			Config.setInt(CONFIGIDX.LANGUAGE, 0);
			LTEXTUI.Reset();
			LTEXTMSG.Reset();
		}
	}

	[Fact]
	public void Options_show_the_new_version_and_keep_volume_invitations_and_keyboard()
	{
		Open("optionuser", "OnOption");
		Assert.True(OptionInterface.Instance.usVersionNew.enabled);
		Do("drag OptionInterface/uslSound OptionInterface/ulSound");		// from the slider's middle to its left end
		Assert.Equal(0, Config.getInt(CONFIGIDX.OPTION_VOLUME));
		Do("send OptionInterface OnInviteOFF", "send OptionInterface OnTelex");
		Assert.Equal(1, Config.getInt(CONFIGIDX.DIS_INVITE));
		Assert.Equal(0, Config.getInt(CONFIGIDX.OPTION_KEYBOARDCHANGE_PC));
		Do("send OptionInterface OnInviteON", "send OptionInterface OnEnglish");
		Assert.Equal(0, Config.getInt(CONFIGIDX.DIS_INVITE));
		Assert.Equal(1, Config.getInt(CONFIGIDX.OPTION_KEYBOARDCHANGE_PC));
	}

	[Fact]
	public void Options_for_phones_say_so_here_and_support_opens_its_pages()
	{
		Open("phoneuser", "OnOption");
		string smartphone = "PANMsgBox/_scMsg: " + LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_ONLY_SMARTPHONE);
		foreach (string job in new[] { "OnVersion", "OnVibrationON", "OnSupportTel" })
		{
			Do("send OptionInterface " + job);
			Assert.Contains(smartphone, Shown());
			Do("send PANMsgBox OnOk");
		}
		Do("send OptionInterface OnHighResON");
		Assert.Contains("PANMsgBox/_scMsg: " + LTEXTMSG.get(LTEXTMSGIDX.ALL_IS_ONLY_ANDROID), Shown());
		string opened = Printed("send PANMsgBox OnOk", "send OptionInterface OnSupportWeb", "send OptionInterface OnPolicy");
		Assert.Contains("OpenURL: http://support.games.example", opened);
		Assert.Contains("OpenURL: http://www.games.example/id_member/member_eula.asp", opened);
	}

	[Fact]
	public void Messages_and_friend_requests_are_saved_on_back_seen_at_the_next_login_and_kept_by_a_plain_back()
	{
		Account a = Open("quietuser", "OnOption");
		Do("send OptionInterface OnMessageOFF", "send OptionInterface OnFriendReqON", "send OptionInterface OnBack", "wait 3");
		Assert.Equal("SCMainHome", Application.loadedLevelName);
		Assert.Equal((0, 1), (a.RecMsg, a.RecInvite));
		Do("send MainHomeMenu OnOption", "wait 3", "send OptionInterface OnLogout", "wait 2");
		Assert.Equal("SCLogin", Application.loadedLevelName);
		Login("quietuser", "secret1");
		Assert.Equal((0, 1), (gPTBuffer.INFO_CONNECT.stMYOPTION.nRECMSG, gPTBuffer.INFO_CONNECT.stMYOPTION.nRECINVITEFRIEND));
		Do("send MainHomeMenu OnOption", "wait 3", "send OptionInterface OnBack", "wait 3");
		Assert.Equal((0, 1), (a.RecMsg, a.RecInvite));		// Back with no switch touched keeps them
	}

	[Fact]
	public void Language_relabels_the_screen()
	{
		Open("languser", "OnOption");
		try
		{
			Do("send OptionInterface OnENG");
			string english = Shown();
			Do("send OptionInterface OnIndo");
			string indonesian = Shown();
			Assert.Equal(LANGUAGE.INDONESIA, gPTBuffer.curLanguage);
			Assert.Equal(1, Config.getInt(CONFIGIDX.LANGUAGE));
			foreach (string label in new[] { "m_lbTitle", "ulSound", "ulVibration", "ulLogOut", "ulVibrationON" })
			{
				string line = Array.Find(indonesian.Split('\n'), l => l.StartsWith("OptionInterface/" + label + ": "));
				Assert.DoesNotContain(line + "\n", english);
			}
			Assert.Contains("OptionInterface/ulLanguage: ENGLISH", indonesian);
		}
		finally { Do("send OptionInterface OnENG"); }
		Assert.Contains("OptionInterface/ulSound: " + LTEXTUI.get(LTEXTUIIDX.OPTION_T_VOLUME), Shown());
	}

	[Fact]
	public void Password_change_checks_its_input_and_the_next_login_needs_the_new_one()
	{
		Account a = Open("pwuser", "OnOption");
		Do("send OptionInterface OnEditPassword", "wait 0.5");
		string[][] mistakes =
		{
			new[] { "secret1", "abc", "abc", LTEXTUI.get(LTEXTUIIDX.AVATAR_T_CHGPW_INFO) },
			new[] { "secret1", "newpass1", "newpass2", LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_PWD) },
			new[] { "secret1", "secret1", "secret1", LTEXTMSG.get(LTEXTMSGIDX.PASSWORD_CHANGE_SAME) },
			new[] { "wrongpw", "newpass1", "newpass1", LTEXTMSG.get(LTEXTMSGIDX.CHANGE_ERRMSG) },
		};
		foreach (string[] m in mistakes)
		{
			Do("type PANChangePW.uiCur " + m[0], "type PANChangePW.uiNew " + m[1], "type PANChangePW.uiNewConfirm " + m[2], "send PANChangePW OnOK", "wait 1");
			Assert.Contains("PANEL_ScrollMessage/ulMessage: " + m[3], Shown());
		}
		Assert.Equal("secret1", a.Password);
		Do("type PANChangePW.uiCur secret1", "send PANChangePW OnOK", "wait 1");
		Assert.Contains("PANEL_ScrollMessage/ulMessage: " + LTEXTMSG.get(LTEXTMSGIDX.SAFEBOX_CHANGEPWD), Shown());
		Assert.DoesNotContain("PANChangePW/", Shown());
		Do("send OptionInterface OnLogout", "wait 2");
		Login("pwuser", "secret1");
		Assert.Equal("SCLogin", Application.loadedLevelName);
		Login("pwuser", "newpass1");
		Assert.Equal("SCMainHome", Application.loadedLevelName);
	}

	[Fact]
	public void Other_games_are_listed_with_icons_and_play_only_on_a_smartphone()
	{
		Open("otheruser", "OnOtherGames");
		OtherGamesItem[] items = OtherGamesInterface.Instance.ugRoot.GetComponentsInChildren<OtherGamesItem>();
		Assert.Equal(Servers.Web.Apps.Count, items.Length);
		Assert.All(items, item => Assert.NotNull(item.utAppIcon.material.mainTexture));
		string shown = Shown();
		Assert.Contains("pfITEM/ulAppInfo: Chinese chess", shown);
		Assert.Contains("pfITEM/ulAppPlay: " + LTEXTUI.get(LTEXTUIIDX.OTHER_T_CURRENT), shown);
		Do("send OtherGamesItem OnPlay");
		Assert.Contains("PANMsgBox/_scMsg: " + LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_ONLY_SMARTPHONE), Shown());
		Do("send PANMsgBox OnOk", "send OtherGamesInterface OnBack", "wait 2");
		Assert.Equal("SCMainHome", Application.loadedLevelName);
	}
}
