using System;
using System.IO;
using UnityEngine;
using Xunit;

// Start-up, from the player's scene table with the stand-ins running: SCScreenSet, then SCLogin and
// the start-up chain, and the branches it takes on the web server's answer.
[Collection("GameSocket")]
public class StartTests
{
	// A fresh start of the program: what a new process would have.
	static void Start()
	{
		Engine.QuitRequested = false;
		webServerSet.runCount = 0;
		GameSocket.End();
		Player.Start();
	}

	static string Shown()
	{
		StringWriter w = new StringWriter();
		Player.Show(w);
		return w.ToString();
	}

	[Fact]
	public void Start_up_reaches_the_login_screen()
	{
		Start();
		Player.Wait(3f);
		string shown = Shown();
		Assert.StartsWith("[SCLogin]", shown);
		Assert.Contains("PANLogin/ulLogin: " + LTEXTUI.get(LTEXTUIIDX.LOGIN_B_LOGIN), shown);
		Assert.Equal(Enum.GetNames(typeof(WEBURL)).Length, webServerSet.urlList.Count);
	}

	[Fact]
	public void A_server_in_maintenance_shows_its_message_and_OK_quits()
	{
		Server.Servers.Start();
		Server.Servers.Web.State = 1;
		Server.Servers.Web.Message = "Closed for maintenance";
		try
		{
			Start();
			Player.Wait(3f);
			Assert.Contains("PANMsgBox/_scMsg: Closed for maintenance", Shown());
			Player.Execute("send PANMsgBox OnOk");
			Assert.True(Engine.QuitRequested);
		}
		finally { Server.Servers.Web.State = 0; }
	}

	[Fact]
	public void A_version_no_longer_accepted_opens_the_store_and_quits()
	{
		Server.Servers.Start();
		Server.Servers.Web.Version = "9.0.0";
		TextWriter stdout = Console.Out;
		StringWriter printed = new StringWriter();
		try
		{
			Start();
			Player.Wait(3f);
			Assert.Contains("PANMsgBox/_scMsg: " + LTEXTMSG.get(LTEXTMSGIDX.T_DIS_VERSION), Shown());
			Console.SetOut(printed);
			Player.Execute("send PANMsgBox OnOk");
			Assert.Contains("OpenURL: http://127.0.0.1:" + Server.Servers.WebPort + "/store?code=34", printed.ToString());
			Assert.True(Engine.QuitRequested);
		}
		finally { Console.SetOut(stdout); Server.Servers.Web.Version = "1.3.5"; }
	}

	[Fact]
	public void No_server_offers_a_retry_that_asks_again()
	{
		Server.Servers.Start();
		string proxy = Environment.GetEnvironmentVariable("http_proxy");
		// Nothing listens on port 9 of this machine: the config request finds no server.
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
		Start();
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
		Player.Wait(2f);
		Assert.Contains("PANEL_Retry/ulMsg: " + LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), Shown());
		Environment.SetEnvironmentVariable("http_proxy", proxy);
		Player.Execute("send PANEL_Retry OnTRY");
		Player.Wait(3f);
		Assert.Equal(0, webServerSet.Instance.serverState);
		Assert.DoesNotContain("PANEL_Retry/", Shown());
	}
}
