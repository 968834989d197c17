// Stand-in servers (the game's web, info and game servers are not rebuilt): their addresses in one
// place, and starting them in this process on 127.0.0.1. A player that finds them already listening
// (a second player, for the jobs between two users) uses those instead of starting its own.
using System;
using System.Net;
using System.Net.Sockets;

namespace Server
{
	public static class Servers
	{
		public const string Host = "127.0.0.1";
		/// <summary>Each port is settable: GAME_WEB_PORT, GAME_INFO_PORT, GAME_SERVER_PORT.</summary>
		public static int WebPort = Port("GAME_WEB_PORT", 18480);
		public static int InfoPort = Port("GAME_INFO_PORT", 18481);
		public static int GamePort = Port("GAME_SERVER_PORT", 18482);

		public static WebServer Web;
		public static InfoServer Info;
		public static GameServer Game;

		static int Port(string setting, int fallback)
		{
			string value = Environment.GetEnvironmentVariable(setting);
			return string.IsNullOrEmpty(value) ? fallback : int.Parse(value);
		}

		/// <summary>Starts the stand-ins that are not already listening, and points http_proxy at the web one.</summary>
		public static void Start()
		{
			// A port of 0 takes any free one (tests); the address given out is the one taken.
			if (Web == null && (WebPort == 0 || !Listening(WebPort))) WebPort = (Web = new WebServer(WebPort)).Port;
			if (Info == null && (InfoPort == 0 || !Listening(InfoPort))) InfoPort = (Info = new InfoServer(InfoPort)).Port;
			if (Game == null && (GamePort == 0 || !Listening(GamePort))) GamePort = (Game = new GameServer(GamePort)).Port;
			// Ones started before keep their ports, whatever the settings say now (a test's 0).
			if (Web != null) WebPort = Web.Port;
			if (Info != null) InfoPort = Info.Port;
			if (Game != null) GamePort = Game.Port;
			Environment.SetEnvironmentVariable("http_proxy", "http://" + Host + ":" + WebPort);
		}

		/// <summary>A listener on 127.0.0.1 at that port (an ephemeral one for port 0).</summary>
		public static TcpListener Listen(int port)
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			return listener;
		}

		static bool Listening(int port)
		{
			try { using (TcpClient probe = new TcpClient()) { probe.Connect(Host, port); return true; } }
			catch (SocketException) { return false; }
		}
	}
}
