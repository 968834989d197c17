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
public class LobbyTests
{
	static GameServer server;

	static LobbyTests()
	{
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId));
	}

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
		Assert.True(GameSocket.Connect("127.0.0.1", Server.Port));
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

	[Fact]
	public void Login_shows_the_room_list_and_the_header()
	{
		Account a = EnterLobby("lobbyone", 2345600);
		string shown = Shown();
		Assert.StartsWith("[SCGameLobby]", shown);
		Assert.True(gPTBuffer.bGameServerLogin);
		Assert.Contains("GameLobbyInterface/ulLevel: 1", shown);
		Assert.Contains("GameLobbyInterface/lbChannel: Channel 1", shown);
		Assert.Contains("GameLobbyInterface/ulGoldVar: ", shown);
		File.WriteAllText("/tmp/lt-login.txt", shown);
	}
}

/// <summary>Another user of the game server: a second connection that speaks the wire format.</summary>
public class Peer : IDisposable
{
	readonly TcpClient client;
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
		Peer p = new Peer(LobbyTests.Server.Port);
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
