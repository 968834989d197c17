// Stand-in for the game (channel) server (not rebuilt): the lobby's users, rooms and chat, and the
// table's seats and hands, answered from each request and the stand-in's own in-memory state. It
// sends 1001 on connect.
using System;
using System.Collections.Generic;

namespace Server
{
	public partial class GameServer : PacketServer
	{
		/// <summary>Request code -> its handler; each area of the server adds its own.</summary>
		readonly Dictionary<int, Action<Session, ByteBuffer[]>> handlers = new Dictionary<int, Action<Session, ByteBuffer[]>>();

		public GameServer(int port) : base(port)
		{
			AddLobbyHandlers();
			AddTableHandlers();
			AddOperatorHandlers();
		}

		partial void AddLobbyHandlers();
		partial void AddTableHandlers();
		partial void AddOperatorHandlers();

		protected override void OnConnect(Session s) { s.Send(1001); }

		protected override void OnPacket(Session s, int code, ByteBuffer[] buf)
		{
			if (handlers.TryGetValue(code, out var handle)) handle(s, buf);
			else UnityEngine.Debug.Log("game stand-in: no answer for " + code);
		}
	}
}
