// Stand-in for the game's info server (not rebuilt): accounts, profiles, friends, messages, news and
// channel check-in, answered from each request and the stand-in's own in-memory state. It sends 4000
// on connect, answers each request, and once a short quiet time has passed sends 4001.
using System;
using System.Collections.Generic;

namespace Server
{
	public partial class InfoServer : PacketServer
	{
		/// <summary>Request code -> its handler; each area of the server adds its own.</summary>
		readonly Dictionary<int, Action<Session, ByteBuffer[]>> handlers = new Dictionary<int, Action<Session, ByteBuffer[]>>();
		readonly Dictionary<Session, System.Threading.Timer> quiet = new Dictionary<Session, System.Threading.Timer>();
		/// <summary>How long a session stays quiet before the server ends it with 4001 (milliseconds).</summary>
		public int QuietTime = 1000;

		public InfoServer(int port) : base(port)
		{
			AddLoginHandlers();
			AddMainHomeHandlers();
			AddFriendsHandlers();
			AddNewsOptionHandlers();
			AddMyInfoSafeHandlers();
			AddFacebookHandlers();
		}

		partial void AddLoginHandlers();
		partial void AddMainHomeHandlers();
		partial void AddFriendsHandlers();
		partial void AddNewsOptionHandlers();
		partial void AddMyInfoSafeHandlers();
		partial void AddFacebookHandlers();

		protected override void OnConnect(Session s) { s.Send(4000); }

		protected override void OnPacket(Session s, int code, ByteBuffer[] buf)
		{
			if (handlers.TryGetValue(code, out var handle)) handle(s, buf);
			else UnityEngine.Debug.Log("info stand-in: no answer for " + code);
			// The session ends once the client has asked all it wanted: 4001 after a quiet time.
			if (quiet.TryGetValue(s, out var timer)) timer.Change(QuietTime, System.Threading.Timeout.Infinite);
			else quiet[s] = new System.Threading.Timer(_ => s.Send(4001), null, QuietTime, System.Threading.Timeout.Infinite);
		}

		protected override void OnClose(Session s)
		{
			if (quiet.TryGetValue(s, out var timer)) { timer.Dispose(); quiet.Remove(s); }
		}
	}
}
