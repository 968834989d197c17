// Stand-in for the game server's operator requests (3000.cs, 3001-3010; not rebuilt): an operator's
// tool sends them over a connection of its own, and the server passes them on to its users.
using System;
using System.Collections.Generic;

namespace Server
{
	public partial class GameServer
	{
		partial void AddOperatorHandlers()
		{
			// 3001 S_ONEUSERDISCONNECT: id, statement -> 3002 to that user, whose connection then ends.
			handlers[3001] = (s, buf) =>
			{
				string id = PKMAKER.get_String(buf), statement = PKMAKER.get_String(buf);
				GameUser u = FindUser(id);
				if (u != null) Disconnect(u, statement);
			};
			// 3003 S_ONEUSERMESSAGESEND: id, message -> 3004 to that user.
			handlers[3003] = (s, buf) =>
			{
				string id = PKMAKER.get_String(buf), msg = PKMAKER.get_String(buf);
				FindUser(id)?.S.Send(3004, b => PKMAKER.make_String(b, msg));
			};
			// 3005 S_PUSHMESSAGESEND: type, way, id (empty: everyone), message -> 3006.
			handlers[3005] = (s, buf) =>
			{
				PKMAKER.get_Byte(buf); PKMAKER.get_Byte(buf);
				string id = PKMAKER.get_String(buf), msg = PKMAKER.get_String(buf);
				foreach (GameUser u in Users.FindAll(x => id.Length == 0 || x == FindUser(id))) u.S.Send(3006, b => PKMAKER.make_String(b, msg));
			};
			// 3007 S_ALLDLGUSERMESSAGESEND: type, way, time limit, message -> 3008 to everyone.
			handlers[3007] = (s, buf) =>
			{
				int type = PKMAKER.get_Byte(buf);
				PKMAKER.get_Byte(buf); PKMAKER.get_Long(buf);
				string msg = PKMAKER.get_String(buf);
				foreach (GameUser u in Users) u.S.Send(3008, b => { PKMAKER.make_String(b, msg); PKMAKER.make_Byte(b, type); });
			};
			// 3009 S_USERSERVICESTOP: stop (1) or resume (0), statement: stopping ends every user's connection and refuses logins.
			handlers[3009] = (s, buf) =>
			{
				int stop = PKMAKER.get_Byte(buf);
				string statement = PKMAKER.get_String(buf);
				Stopped = stop != 0 ? statement : null;
				if (stop != 0) foreach (GameUser u in new List<GameUser>(Users)) Disconnect(u, statement);
			};
			// 3010 S_DELETEROOM: channel, room, message: the room's users get the message and go back to the lobby.
			handlers[3010] = (s, buf) =>
			{
				int channel = PKMAKER.get_Long(buf), no = PKMAKER.get_Long(buf);
				string msg = PKMAKER.get_String(buf);
				Room room = Rooms.Find(r => r.Channel == channel && r.No == no);
				if (room != null) DeleteRoom(room, msg);
			};
		}

		/// <summary>3002 with the statement; the connection ends a second later, once the client has read it.</summary>
		void Disconnect(GameUser u, string statement)
		{
			u.S.Send(3002, b => PKMAKER.make_String(b, statement));
			System.Threading.Tasks.Task.Delay(1000).ContinueWith(_ => u.S.Close());
		}
	}
}
