using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using Server;
using UnityEngine;
using Xunit;

/// <summary>
/// Runs the program as a user would, from the player's start: a fresh start, typed fields and the
/// messages the dialogs' buttons send, and what the player shows.
/// </summary>
public static class LoginRun
{
	static int next;

	static LoginRun()
	{
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId));
		if (Servers.Web == null) Servers.WebPort = Servers.InfoPort = Servers.GamePort = 0;
	}

	/// <summary>An ID no test has used: the prefix and a number (6 characters or more).</summary>
	public static string NewId(string prefix)
	{
		return prefix + (10000 + Interlocked.Increment(ref next));
	}

	/// <summary>An account of the stand-ins, as registering makes it.</summary>
	public static Account NewAccount(string prefix, string password = "secret1")
	{
		string id = NewId(prefix);
		return Accounts.Add(id, password, id + "@mail.example");
	}

	/// <summary>A fresh start of the program on a device that has never logged in, up to the login screen.</summary>
	public static void Start()
	{
		Engine.QuitRequested = false;
		webServerSet.runCount = 0;
		GameSocket.End();
		webAppInfos.appList.Clear();
		Config.setInt(CONFIGIDX.LOGINFAILED, 0);
		Config.setInt(CONFIGIDX.AUTO_LOGIN, 0);
		Config.setInt(CONFIGIDX.LANGUAGE, (int)LANGUAGE.ENGLISH);
		LTEXTUI.Reset();
		LTEXTMSG.Reset();
		Player.Start();
		Player.Wait(3f);
	}

	public static void Do(params string[] commands)
	{
		foreach (string c in commands) Player.Execute(c);
	}

	/// <summary>The ID and password typed on the login screen and OK, then the time the login takes.</summary>
	public static void LogIn(string id, string password)
	{
		Do("type PANLogin._scEditID " + id, "type PANLogin._scEditPWD " + password, "send PANLogin OnOK");
		Player.Wait(3.5f);
	}

	/// <summary>Runs frames until the condition holds (at most seconds).</summary>
	public static void Until(Func<bool> condition, float seconds = 20f)
	{
		for (float t = 0; t < seconds && !condition(); t += 0.1f) Player.Wait(0.1f);
		Assert.True(condition(), "timed out");
	}

	/// <summary>A fresh start and the login of a new account, up to the main home with its lists.</summary>
	public static Account StartLoggedIn(string prefix)
	{
		Account a = NewAccount(prefix);
		Start();
		LogIn(a.Id, a.Password);
		Player.Wait(1.5f);
		return a;
	}

	public static string Shown()
	{
		StringWriter w = new StringWriter();
		Player.Show(w);
		return w.ToString();
	}

	/// <summary>What the commands print (the player prints OpenURL and the page calls there).</summary>
	public static string Printed(params string[] commands)
	{
		return Printed(() => Do(commands));
	}

	public static string Printed(Action run)
	{
		TextWriter stdout = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try { run(); }
		finally { Console.SetOut(stdout); }
		return printed.ToString();
	}

	/// <summary>What the program logs while the commands run (the Android bridge logs its calls).</summary>
	public static string Logged(params string[] commands)
	{
		TextWriter stderr = Console.Error;
		StringWriter logged = new StringWriter();
		Console.SetError(logged);
		try { Do(commands); }
		finally { Console.SetError(stderr); }
		return logged.ToString();
	}

	/// <summary>The captcha the shown labels spell: their name is the prefix and a number.</summary>
	public static string Captcha(string prefix)
	{
		string text = "";
		foreach (string line in Shown().Split('\n'))
		{
			int colon = line.IndexOf(": ");
			if (colon < 0) continue;
			string path = line.Substring(0, colon);
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (name.StartsWith(prefix) && int.TryParse(name.Substring(prefix.Length), out _)) text += line.Substring(colon + 2).Trim();
		}
		return text;
	}

	public static T Find<T>() where T : Component
	{
		T[] found = UnityEngine.Object.FindObjectsOfType<T>();
		return found.Length > 0 ? found[0] : null;
	}

	/// <summary>A page of the web stand-in, fetched as another browser would.</summary>
	public static string Web(WEBURL service, string query)
	{
		using HttpClient client = new HttpClient();
		return client.GetStringAsync("http://127.0.0.1:" + Servers.WebPort + "/" + service + "?" + query).Result;
	}
}

// The login screen's jobs (SCLogin), each from the program's start through the player's scene table
// and the stand-in servers.
[Collection("GameSocket")]
public class LoginTests
{
	static string Msg(LTEXTMSGIDX i) { return "PANMsgBox/_scMsg: " + LTEXTMSG.get(i); }

	[Fact]
	public void Login_with_ID_and_password_opens_the_main_home_with_the_nick_and_gold()
	{
		Account a = LoginRun.NewAccount("login");
		a.Gold = 2345600;
		LoginRun.Start();
		LoginRun.LogIn(a.Id, a.Password);
		Player.Wait(1.5f);
		string shown = LoginRun.Shown();
		Assert.StartsWith("[SCMainHome]", shown);
		Assert.Equal(a.Id, gPTBuffer.szLoginID);
		Assert.Equal(a.Session, gPTBuffer.szLoginPW);
		Assert.Equal(Servers.InfoPort, gPTBuffer.serverPort);
		Assert.Equal(a.Nick, gPTBuffer.INFO_CONNECT.stMYINFO.szNICK);
		Assert.Contains("ulRankID: " + a.Nick, shown);
		Assert.Contains("MainHomeInterface/ulGoldVar: [fe9a2f]23,456", shown);
		Assert.Equal("", Config.getString(CONFIGIDX.LOGIN_PASS));		// kept only for a remembered login
	}

	[Fact]
	public void Login_input_checks_empty_ID_empty_password_wrong_password()
	{
		Account a = LoginRun.NewAccount("logck");
		LoginRun.Start();
		LoginRun.Do("send PANLogin OnOK");
		Assert.Contains(Msg(LTEXTMSGIDX.LOGIN_ERR_INPUT_ID), LoginRun.Shown());
		LoginRun.Do("send PANMsgBox OnOk", "type PANLogin._scEditID " + a.Id, "send PANLogin OnOK");
		Assert.Contains(Msg(LTEXTMSGIDX.LOGIN_ERR_INPUT_PW), LoginRun.Shown());
		LoginRun.Do("send PANMsgBox OnOk");
		LoginRun.LogIn(a.Id, "wrong1");
		string shown = LoginRun.Shown();
		Assert.StartsWith("[SCLogin]", shown);
		Assert.Contains(Msg(LTEXTMSGIDX.LOGIN_ERR_RESULT_100), shown);
		Assert.Equal(1, Config.getInt(CONFIGIDX.LOGINFAILED));
	}

	[Fact]
	public void After_three_failed_logins_a_captcha_wrong_answer_gives_a_new_one_right_answer_logs_in()
	{
		Account a = LoginRun.NewAccount("captc");
		LoginRun.Start();
		for (int i = 0; i < 3; i++) { LoginRun.LogIn(a.Id, "wrong1"); LoginRun.Do("send PANMsgBox OnOk"); }
		LoginRun.Do("send PANLogin OnOK");
		string first = LoginRun.Captcha("m_lbCapcha");
		Assert.Equal(5, first.Length);
		LoginRun.Do("type PANLogin.m_inputCapcha " + (first == "00000" ? "11111" : "00000"), "send PANLogin OnCapcha");
		Assert.Contains("PANLogin/Capcha/m_lbFailMsg: " + LTEXTMSG.get(LTEXTMSGIDX.LOGIN_CAPCHAFAIL), LoginRun.Shown());
		string second = LoginRun.Captcha("m_lbCapcha");
		Assert.Equal(5, second.Length);
		LoginRun.Do("type PANLogin._scEditPWD " + a.Password, "type PANLogin.m_inputCapcha " + second, "send PANLogin OnCapcha");
		Player.Wait(3.5f);
		Assert.StartsWith("[SCMainHome]", LoginRun.Shown());
		Assert.Equal(0, Config.getInt(CONFIGIDX.LOGINFAILED));
	}

	[Fact]
	public void Register_shows_the_result_and_fills_the_login_fields_with_the_new_ID()
	{
		string id = LoginRun.NewId("regok");
		LoginRun.Start();
		LoginRun.Do("send PANLogin OnJOIN", "type PANRegister._scEditID " + id, "type PANRegister._scEditPWD secret9",
			"type PANRegister._scEditPWDConfirm secret9", "type PANRegister._scEditEMAIL " + id + "@mail.example", "send PANRegister OnRegister");
		LoginRun.Do("type PANRegister.inputCapcha " + LoginRun.Captcha("lbCaptcha"), "send PANRegister OnCapcha");
		Player.Wait(1f);
		string shown = LoginRun.Shown();
		Assert.Contains(Msg(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_0) + " [" + id + "@mail.example]", shown);
		Assert.Contains("PANLogin/_scEditID (input): " + id, shown);
		Assert.Contains("PANLogin/_scEditPWD (input): secret9", shown);
		Assert.DoesNotContain("PANRegister/", shown);
		Assert.Equal("secret9", Accounts.Find(id).Password);
	}

	[Fact]
	public void Register_input_checks_5_character_ID_unconfirmed_password_bad_email_ID_taken()
	{
		Account taken = LoginRun.NewAccount("taken");
		LoginRun.Start();
		LoginRun.Do("send PANLogin OnJOIN", "send PANRegister OnRegister");
		Assert.Contains(Msg(LTEXTMSGIDX.REGISTER_ERR_INPUT_NONE), LoginRun.Shown());
		Assert.DoesNotContain("m_lbFailMsg", LoginRun.Shown());		// the captcha's, hidden with it
		LoginRun.Do("send PANMsgBox OnOk", "type PANRegister._scEditID abc12", "type PANRegister._scEditPWD secret9",
			"type PANRegister._scEditPWDConfirm secret9", "type PANRegister._scEditEMAIL abc@mail.example", "send PANRegister OnRegister");
		Assert.Contains(Msg(LTEXTMSGIDX.REGISTER_ERR_INPUT_ID), LoginRun.Shown());
		LoginRun.Do("send PANMsgBox OnOk", "type PANRegister._scEditID " + taken.Id, "type PANRegister._scEditPWDConfirm secret8", "send PANRegister OnRegister");
		Assert.Contains(Msg(LTEXTMSGIDX.REGISTER_ERR_INPUT_PWDCONFIRM), LoginRun.Shown());
		LoginRun.Do("send PANMsgBox OnOk", "type PANRegister._scEditPWDConfirm secret9", "type PANRegister._scEditEMAIL abc@mail", "send PANRegister OnRegister");
		Assert.Contains(Msg(LTEXTMSGIDX.REGISTER_ERR_INPUT_EMAIL), LoginRun.Shown());
		LoginRun.Do("send PANMsgBox OnOk", "type PANRegister._scEditEMAIL abc@mail.example", "send PANRegister OnRegister");
		LoginRun.Do("type PANRegister.inputCapcha " + LoginRun.Captcha("lbCaptcha"), "send PANRegister OnCapcha");
		Player.Wait(1f);
		string shown = LoginRun.Shown();
		Assert.Contains(Msg(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_104), shown);
		Assert.Contains("PANRegister/_scEditID (input): " + taken.Id, shown);
		Assert.Equal("secret1", taken.Password);
	}

	[Fact]
	public void Register_by_SMS_is_for_smartphones_only_and_the_EULA_page_opens()
	{
		LoginRun.Start();
		LoginRun.Do("send PANLogin OnJOIN", "send PANRegister OnRegisterSMS");
		Assert.Contains(Msg(LTEXTMSGIDX.ALL_ERR_ONLY_SMARTPHONE), LoginRun.Shown());
		string printed = LoginRun.Printed("send PANMsgBox OnOk", "send PANRegister OnEula");
		Assert.Contains("OpenURL: http://www.gameportal.example/id_member/member_eula.asp", printed);
	}

	[Fact]
	public void Find_password_sends_it_for_a_matching_ID_and_email_and_says_when_they_do_not_match()
	{
		Account a = LoginRun.NewAccount("findp");
		LoginRun.Start();
		LoginRun.Do("send PANLogin OnFINDPWD", "type PANFindPwd._scEditID " + a.Id, "type PANFindPwd._scEditEmail other@mail.example", "send PANFindPwd OnOk");
		Player.Wait(1f);
		Assert.Contains(Msg(LTEXTMSGIDX.FIND_ERRMSG_2), LoginRun.Shown());
		LoginRun.Do("send PANMsgBox OnOk", "type PANFindPwd._scEditEmail " + a.Email, "send PANFindPwd OnOk");
		Player.Wait(1f);
		string shown = LoginRun.Shown();
		Assert.Contains(Msg(LTEXTMSGIDX.SEND_PW_TO_EMAIL), shown);
		Assert.Contains("PANLogin/_scEditID (input): " + a.Id, shown);
		Assert.DoesNotContain("PANFindPwd/", shown);
	}

	[Fact]
	public void Facebook_login_on_a_PC_gets_a_key_opens_the_login_page_and_logs_in_when_the_key_checks()
	{
		LoginRun.Start();
		string printed = LoginRun.Printed(() => { LoginRun.Do("send PANFacebookLogin OnFacebookLogin"); Player.Wait(5f); });
		Assert.Contains("OpenURL: http://127.0.0.1:" + Servers.WebPort + "/REQ_FB_PC_OPENURL?&gcode=34&pckey=", printed);
		Assert.StartsWith("[SCMainHome]", LoginRun.Shown());
		Account fb = Accounts.ByFacebook(Servers.Web.FacebookUserId);
		Assert.Equal(fb.Id, gPTBuffer.szLoginID);
		Assert.Equal(1, gPTBuffer.INFO_CONNECT.stNOTICEINFO.nACCOUNTTYPE);
		Assert.Equal(Servers.Web.FacebookUserId, gPTBuffer.INFO_CONNECT.stNOTICEINFO.szFACEBOOKID);
	}

	[Fact]
	public void Web_page_login_callback_logs_in_with_5_parts_and_a_malformed_one_gives_the_parse_error()
	{
		Account a = LoginRun.NewAccount("webpg");
		LoginRun.Start();
		LoginRun.Do("send PANLogin RecFromWeb " + a.Id + "|nosession");
		Assert.Contains("PANMsgBox/_scMsg: ERROR# : Parse", LoginRun.Shown());
		// The host page logs the user in on the web and hands the session line on.
		string line = LoginRun.Web(WEBURL.REQ_LOGIN, "userid=" + a.Id + "&passwd=" + a.Password + "&gcode=34");
		string[] part = line.Replace("<html><body>sessionid=", "").Replace("</body></html>", "").Split(new[] { "<br>" }, StringSplitOptions.None);
		LoginRun.Do("send PANMsgBox OnOk", "send PANLogin RecFromWeb " + a.Id + "|" + part[0] + "|" + part[1]);
		Player.Wait(3.5f);
		Assert.StartsWith("[SCMainHome]", LoginRun.Shown());
		Assert.Equal(a.Id, gPTBuffer.szLoginID);
	}

	[Fact]
	public void Remember_the_login_fills_the_ID_at_the_next_start()
	{
		Account a = LoginRun.NewAccount("rembr");
		LoginRun.Start();
		LoginRun.Find<PANLogin>().toggleCheckLogin.value = true;
		LoginRun.Do("send PANLogin CheckLogin");
		LoginRun.LogIn(a.Id, a.Password);
		Assert.StartsWith("[SCMainHome]", LoginRun.Shown());
		Engine.QuitRequested = false;
		webServerSet.runCount = 0;
		GameSocket.End();
		Player.Start();
		Player.Wait(3f);
		string shown = LoginRun.Shown();
		Assert.Contains("PANLogin/_scEditID (input): " + a.Id, shown);
		Assert.Contains("PANLogin/_scEditPWD (input): \n", shown.Replace("\r", ""));
		Config.setInt(CONFIGIDX.AUTO_LOGIN, 0);
	}

	[Fact]
	public void Switching_the_language_changes_every_label()
	{
		LoginRun.Start();
		PANLogin login = LoginRun.Find<PANLogin>();
		UILabel[] labels = { login.ulLogin, login.ulJoin, login.ulFacebook, login.ulFindPwd, login.ulFieldID, login.ulFieldPW,
			login.ulVerForWEB, login.ulLanguageTitle, login.m_lbCapchaTitle, login.m_lbCapchaOK, login.m_lbCapchaCancle, login.m_lbFailMsg };
		string[] before = Array.ConvertAll(labels, l => l.text);
		try
		{
			LoginRun.Do("send PANLogin OnLanguage");
			Assert.Equal(LANGUAGE.INDONESIA, gPTBuffer.curLanguage);
			Assert.Equal((int)LANGUAGE.INDONESIA, Config.getInt(CONFIGIDX.LANGUAGE));
			for (int i = 0; i < labels.Length; i++) Assert.NotEqual(before[i], labels[i].text);
			Assert.Equal("ENGLISH", login.ulLanguageTitle.text);
		}
		finally
		{
			gPTBuffer.curLanguage = LANGUAGE.ENGLISH;
			Config.setInt(CONFIGIDX.LANGUAGE, (int)LANGUAGE.ENGLISH);
			LTEXTUI.Reset();
			LTEXTMSG.Reset();
		}
	}

	[Fact]
	public void An_app_icon_hands_its_app_to_the_phone_side()
	{
		LoginRun.Start();
		APPInfoIcon[] icons = LoginRun.Find<PANLogin>().ugAppGrid.GetComponentsInChildren<APPInfoIcon>();
		Assert.Equal(Servers.Web.Apps.Count, icons.Length);
		Assert.Equal("http://127.0.0.1:" + Servers.WebPort + "/store?code=" + int.Parse(icons[0].gameCode), icons[0].marketURL);
		string logged = LoginRun.Logged("send PANLogin OnAppIcon " + Player.Path(icons[0].transform));
		Assert.Contains("AndroidJavaObject.Call OpenOtherApp", logged);
	}

	[Fact]
	public void The_support_logo_opens_the_support_page()
	{
		LoginRun.Start();
		string printed = LoginRun.Printed("send PANLogin OnWebLogo");
		Assert.Contains("OpenURL: http://127.0.0.1:" + Servers.WebPort + "/REQ_SUPPORT_URL", printed);
	}

	[Fact]
	public void Escape_asks_and_OK_quits()
	{
		LoginRun.Start();
		LoginRun.Do("key Escape");
		Player.Wait(0.2f);
		Assert.Contains("PANExit/lMsg: " + LTEXTUI.get(LTEXTUIIDX.EXIT_T_EXITCONFIRM), LoginRun.Shown());
		Assert.False(Engine.QuitRequested);
		LoginRun.Do("send PANExit OnOk");
		Assert.True(Engine.QuitRequested);
		Engine.QuitRequested = false;
	}

	[Fact]
	public void On_the_Windows_player_without_the_launcher_the_login_says_so_and_OK_quits()
	{
		System.Reflection.PropertyInfo platform = typeof(Application).GetProperty("platform");
		Assert.True(platform.CanWrite, "needs a settable Application.platform in stubs/UnityEngine/Application.cs");
		try
		{
			platform.SetValue(null, RuntimePlatform.WindowsPlayer);
			LoginRun.Start();
			Assert.Contains(Msg(LTEXTMSGIDX.LOGIN_LAUNCHER), LoginRun.Shown());
			LoginRun.Do("send PANMsgBox OnOk");
			Assert.True(Engine.QuitRequested);
		}
		finally
		{
			platform.SetValue(null, RuntimePlatform.LinuxPlayer);
			Engine.QuitRequested = false;
		}
	}

}
