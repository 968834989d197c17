// Stand-in for the game server's lobby (not rebuilt): the logged-in users of each channel, the rooms
// they make (rules, stake, seats, password), entering and leaving rooms, the user lists, lobby chat,
// profiles, likes, messages and invitations. Each answer is computed from the request and this state.
using System;
using System.Collections.Generic;

namespace Server
{
	/// <summary>A connection logged in to the game server.</summary>
	public class GameUser
	{
		public Session S;
		public Account A;
		public int Channel;
		/// <summary>The client's game code (from its version, "S34.1.3.5"): 34 reads the extended room list.</summary>
		public int GameCode;
		/// <summary>The client's platform (S_CONNECTREQUEST.nOSTYPE), shown as the photo's connection type.</summary>
		public int OsType;
		public bool Invitable = true;
		/// <summary>The room the user is in (seated or watching), null in the lobby.</summary>
		public Room Room;
		/// <summary>The name the game server knows the user by (the nickname, as the lobby's profiles compare it).</summary>
		public string Id { get { return A.Nick; } }
	}

	public partial class GameServer
	{
		/// <summary>The users logged in, in the order they came.</summary>
		public readonly List<GameUser> Users = new List<GameUser>();
		/// <summary>The rooms of all channels.</summary>
		public readonly List<Room> Rooms = new List<Room>();
		/// <summary>Off, pings go unanswered, as over a connection that is lost.</summary>
		public bool AnswerPing = true;
		/// <summary>While set (S_USERSERVICESTOP), logins are refused with this statement.</summary>
		public string Stopped;

		/// <summary>The stakes offered per channel level (silver; 100 silver make a gold); the first is the level's default.</summary>
		public static readonly long[][] Stakes =
		{
			new long[] { 1000, 5000, 10000, 50000 },
			new long[] { 10000, 50000, 100000, 500000 },
			new long[] { 100000, 500000, 1000000, 5000000 },
		};

		/// <summary>A channel's level (1 beginner .. 3): its place in the info server's channel list (the
		/// first is level 1), or for a channel not listed there its number (1, 2, then 3).</summary>
		public static int ChannelLevel(int channel)
		{
			int i = Servers.Info == null ? -1 : Servers.Info.Channels.FindIndex(c => c.No == channel);
			return i >= 0 ? Math.Min(i + 1, Stakes.Length) : Math.Clamp(channel, 1, Stakes.Length);
		}

		/// <summary>A channel's name as the info server lists it ("Channel N" for one it does not list).</summary>
		public static string ChannelName(int channel)
		{
			InfoChannel c = Servers.Info == null ? null : Servers.Info.Channels.Find(x => x.No == channel);
			return c != null ? c.Name : "Channel " + channel;
		}

		partial void AddLobbyHandlers()
		{
			handlers[1002] = Login;
			handlers[1006] = (s, buf) => { if (AnswerPing) s.Send(1007); };
			handlers[1026] = (s, buf) => { GameUser u = UserOf(s); if (u != null) SendLobby(u); };
			handlers[1010] = (s, buf) => MakeRoom(s, buf, false);
			handlers[1055] = (s, buf) => MakeRoom(s, buf, true);
			handlers[1501] = JoinRoom;
			handlers[1507] = (s, buf) => { GameUser u = UserOf(s); if (u != null && u.Room != null) LeaveRoom(u); };
			handlers[1063] = UserTrail;
			handlers[1044] = Chat;
			handlers[1017] = UserInfo;
			handlers[1028] = Like;
			handlers[1030] = SendMessage;
			handlers[1048] = GoldGift;
			handlers[1509] = InviteList;
			handlers[1511] = Invite;
		}

		protected override void OnClose(Session s)
		{
			GameUser u = UserOf(s);
			if (u == null) return;
			// A player whose connection drops in the middle of a hand has an interrupted game: the
			// info server offers to rejoin it, or takes the room's stake as the fine for leaving.
			Seat seat = u.Room == null ? null : Array.Find(u.Room.Seats, x => x != null && x.User == u);
			if (seat != null && seat.Active) { u.A.InterruptedChannel = u.Channel; u.A.ReconnectPenalty = u.Room.Stake; }
			if (u.Room != null) LeaveRoom(u, true);
			Users.Remove(u);
			foreach (GameUser o in LobbyUsers(u.Channel)) o.S.Send(1047, b => PKMAKER.make_String(b, u.Id));
		}

		GameUser UserOf(Session s) { return Users.Find(u => u.S == s); }

		/// <summary>A logged-in user by the name the game server shows (nickname) or by login ID.</summary>
		public GameUser FindUser(string id)
		{
			return Users.Find(u => string.Equals(u.Id, id, StringComparison.OrdinalIgnoreCase) || string.Equals(u.A.Id, id, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>An account by nickname or login ID.</summary>
		static Account FindAccount(string id)
		{
			Account a = Accounts.Find(id);
			if (a != null) return a;
			foreach (Account x in Accounts.All()) if (string.Equals(x.Nick, id, StringComparison.OrdinalIgnoreCase)) return x;
			return null;
		}

		List<GameUser> LobbyUsers(int channel) { return Users.FindAll(u => u.Channel == channel && u.Room == null); }
		List<Room> ChannelRooms(int channel) { return Rooms.FindAll(r => r.Channel == channel); }

		// ---- login and the lobby's lists ----

		// 1002 S_CONNECTREQUEST: id, session id, channel, invite/all-message/game-message flags, voice, OS, Facebook id, partner, version.
		void Login(Session s, ByteBuffer[] buf)
		{
			string id = PKMAKER.get_String(buf), sid = PKMAKER.get_String(buf);
			int channel = PKMAKER.get_Long(buf), invite = PKMAKER.get_Long(buf);
			PKMAKER.get_Long(buf); PKMAKER.get_Long(buf); PKMAKER.get_Long(buf);
			int os = PKMAKER.get_Long(buf);
			PKMAKER.get_String(buf); PKMAKER.get_String(buf);
			string version = PKMAKER.get_String(buf);

			Account a = Accounts.Check(id, sid);
			string error = Stopped ?? (a == null ? "The login has expired. Log in again." : null);
			if (error != null) { s.Send(1004, b => PKMAKER.make_String(b, error)); return; }

			GameUser old = Users.Find(x => x.A == a);
			if (old != null) { if (old.Room != null) LeaveRoom(old, true); Users.Remove(old); old.S.Close(); }

			int code = 0;
			string[] part = version.TrimStart('S').Split('.');
			int.TryParse(part[0], out code);
			GameUser u = new GameUser { S = s, A = a, Channel = channel, GameCode = code, OsType = os, Invitable = invite != 0 };
			a.Channel = channel;
			s.Account = a;
			Users.Add(u);
			SendLobby(u);
			foreach (GameUser o in LobbyUsers(channel)) if (o != u) o.S.Send(1046, b => ChatUser(o, u).get(b));
		}

		/// <summary>What a user in the lobby is sent: my info, the rooms, the stakes, the lobby's users and the rooms' players.</summary>
		void SendLobby(GameUser u)
		{
			Account a = u.A;
			int level = ChannelLevel(u.Channel);
			u.S.Send(1003, b =>
			{
				PKMAKER.make_String(b, u.Id);
				PKMAKER.make_Long(b, a.Sex);
				Level(a).get(b);
				PKMAKER.make_Long(b, Accounts.Hi(a.Gold));
				PKMAKER.make_Long(b, Accounts.Lo(a.Gold));
				PKMAKER.make_Long(b, level);
				PKMAKER.make_String(b, ChannelName(u.Channel));
				PKMAKER.make_Long(b, 1);	// every player may choose any stake of the channel
			});
			List<Room> rooms = ChannelRooms(u.Channel);
			if (u.GameCode == 34) u.S.Send(1051, b => List(b, rooms, r => RoomExt(r).get(b)));
			else u.S.Send(1008, b => List(b, rooms, r => RoomInfo(r).get(b)));
			u.S.Send(1050, b =>
			{
				PKMAKER.make_Long(b, Stakes.Length * Stakes[0].Length);
				for (int l = 0; l < Stakes.Length; l++)
					for (int i = 0; i < Stakes[l].Length; i++)
						new stANTE_INFO_99 { nCHLEVEL = l + 1, stANTE = Money(Stakes[l][i]), nDEFAULT = i == 0 ? 1 : 0 }.get(b);
			});
			u.S.Send(1043, b => List(b, LobbyUsers(u.Channel), o => ChatUser(u, o).get(b)));
			u.S.Send(1065, b => List(b, rooms, r => Detail(r).get(b)));
		}

		/// <summary>Tells the channel's lobby that a room was made (added), changed, or is gone (room null: number no).</summary>
		void RoomChanged(int channel, Room r, bool added, int no = -1)
		{
			foreach (GameUser o in LobbyUsers(channel))
			{
				if (r == null) { o.S.Send(1014, b => PKMAKER.make_Long(b, no)); o.S.Send(1067, b => PKMAKER.make_Long(b, no)); continue; }
				if (o.GameCode == 34) o.S.Send(added ? 1053 : 1054, b => RoomExt(r).get(b));
				else o.S.Send(added ? 1013 : 1015, b => RoomInfo(r).get(b));
				o.S.Send(added ? 1066 : 1068, b => Detail(r).get(b));
			}
		}

		// 1063 S_REQ_USERTRAIL: every user of the channel and where they are.
		void UserTrail(Session s, ByteBuffer[] buf)
		{
			GameUser u = UserOf(s);
			if (u == null) return;
			s.Send(1064, b => List(b, Users.FindAll(o => o.Channel == u.Channel), o => ChatUser(u, o).get(b)));
		}

		// 1044 S_REQ_CHAT: message, sender. In the lobby it goes to the lobby's users, the sender
		// included (1045); at a table (the macro chat) to the table's users as table chat (1516).
		void Chat(Session s, ByteBuffer[] buf)
		{
			string msg = PKMAKER.get_String(buf);
			GameUser u = UserOf(s);
			if (u == null) return;
			if (u.Room != null) { TableChat(u.Room, u.Id, msg); return; }
			foreach (GameUser o in LobbyUsers(u.Channel)) o.S.Send(1045, b => { PKMAKER.make_String(b, u.Id); PKMAKER.make_String(b, msg); });
		}

		// 1017 S_LOBBYUSERINFOREQUEST: index, id -> 1018, or 1019 for nobody of that name.
		void UserInfo(Session s, ByteBuffer[] buf)
		{
			PKMAKER.get_Long(buf);
			string id = PKMAKER.get_String(buf);
			GameUser u = UserOf(s), o = FindUser(id);
			Account a = o != null ? o.A : FindAccount(id);
			// The stand-in's own player at the user's table: its seat as a profile.
			Seat n = a == null && u?.Room != null ? u.Room.Seated().Find(x => x.Npc && x.Id == id) : null;
			if (n != null) a = new Account { Nick = n.Id, Sex = n.Sex, Level = n.Level, Gold = n.Stack };
			if (a == null) { s.Send(1019, b => PKMAKER.make_String(b, "There is no user " + id + ".")); return; }
			s.Send(1018, b =>
			{
				PKMAKER.make_String(b, a.Nick);
				PKMAKER.make_String(b, a.StatusMsg);
				Level(a).get(b);
				PKMAKER.make_Long(b, a.Wins);
				PKMAKER.make_Long(b, a.Losses);
				long money = a.Gold + (o != null && o.Room != null ? o.Room.StackOf(o) : 0);
				PKMAKER.make_Long(b, Accounts.Hi(money));
				PKMAKER.make_Long(b, Accounts.Lo(money));
				PKMAKER.make_Long(b, a.Likes);
				PKMAKER.make_Long(b, a.Sex);
				Photo(a, o != null ? o.OsType : 0).get(b);
				PKMAKER.make_Long(b, 0);
			});
		}

		// 1028 S_REQ_SENDLIKE: to whom -> 1029 (one like per user and day is not kept: each request counts).
		void Like(Session s, ByteBuffer[] buf)
		{
			string id = PKMAKER.get_String(buf);
			GameUser u = UserOf(s);
			Account a = FindAccount(id);
			bool ok = a != null && u != null && a != u.A;
			if (ok) a.Likes++;
			string text = ok ? "You liked " + a.Nick + "." : a == null ? "There is no user " + id + "." : "You cannot like yourself.";
			s.Send(1029, b => { PKMAKER.make_Long(b, ok ? 1 : 0); PKMAKER.make_String(b, text); });
		}

		// 1030 S_REQ_SENDMESSAGE: to (a nickname), type, text -> 1031; the message goes into the receiver's box.
		void SendMessage(Session s, ByteBuffer[] buf)
		{
			string to = PKMAKER.get_String(buf);
			int type = PKMAKER.get_Long(buf);
			string msg = PKMAKER.get_String(buf);
			GameUser u = UserOf(s);
			Account a = FindAccount(to);
			if (u == null) return;
			string text;
			if (a == null) text = "There is no user " + to + ".";
			else if (a == u.A) text = "You cannot send a message to yourself.";
			else if (a.RecMsg == 0) text = a.Nick + " does not take messages.";
			else { Accounts.AddMessage(a, u.A.Id, type, msg); text = type == 1 ? "Your friend request was sent to " + a.Nick + "." : "Your message was sent to " + a.Nick + "."; }
			s.Send(1031, b => PKMAKER.make_String(b, text));
		}

		// 1048 S_REQ_USERGOLDGIFT: to, amount -> 1049; the gold goes into the receiver's gold box.
		void GoldGift(Session s, ByteBuffer[] buf)
		{
			string to = PKMAKER.get_String(buf);
			long gold = Money(buf);
			GameUser u = UserOf(s);
			Account a = FindAccount(to);
			if (u == null) return;
			int ok = 0;
			string text;
			if (a == null || a == u.A) text = "There is no one to send gold to.";
			else if (gold <= 0 || gold > u.A.Gold) text = "You do not have that much gold.";
			else
			{
				u.A.Gold -= gold;
				Accounts.AddGift(a, u.A.Nick, gold, "A gift from " + u.A.Nick);
				ok = 1;
				text = Accounts.GoldText(gold) + " was sent to " + a.Nick + ".";
			}
			s.Send(1049, b => { PKMAKER.make_Long(b, ok); PKMAKER.make_String(b, text); Money(u.A.Gold).get(b); });
		}

		// ---- rooms ----

		// 1010 S_GAMEROOMCREATE / 1055 ..EXT: name, password, players, open, rules 1-5, [ext 1-2], ip block, stake.
		void MakeRoom(Session s, ByteBuffer[] buf, bool ext)
		{
			GameUser u = UserOf(s);
			string name = PKMAKER.get_String(buf), pwd = PKMAKER.get_String(buf);
			int max = PKMAKER.get_Long(buf), open = PKMAKER.get_Long(buf);
			int[] rule = new int[5];
			for (int i = 0; i < 5; i++) rule[i] = PKMAKER.get_Long(buf);
			if (ext) { PKMAKER.get_Long(buf); PKMAKER.get_Long(buf); }
			PKMAKER.get_Long(buf);
			long stake = Money(buf);
			if (u == null) return;

			string error = null;
			if (u.Room != null) error = "You are already in a room.";
			else if (Array.IndexOf(Stakes[ChannelLevel(u.Channel) - 1], stake) < 0) error = "This channel has no table of that stake.";
			else if (open == 0 && pwd.Length == 0) error = "A private room needs a password.";
			else if (u.A.Gold < Room.MinBuyIn(stake)) error = "You need at least " + Accounts.GoldText(Room.MinBuyIn(stake)) + " to play at this stake.";
			if (error != null) { s.Send(1012, b => PKMAKER.make_String(b, error)); return; }

			int no = 0;
			while (Rooms.Exists(r => r.Channel == u.Channel && r.No == no)) no++;
			// The table has layouts for five and for seven seats.
			// A password locks the room (the five-card dialog sends its password with the open flag set).
			Room room = new Room(this, u.Channel, no, name, pwd, max <= 5 ? 5 : 7, rule, stake);
			Rooms.Add(room);
			s.Send(1011);
			Enter(u, room);
			RoomChanged(u.Channel, room, true);
		}

		// 1501 S_INTOSESSIONROOM: index, room number, password.
		void JoinRoom(Session s, ByteBuffer[] buf)
		{
			PKMAKER.get_Long(buf);
			int no = PKMAKER.get_Long(buf);
			string pwd = PKMAKER.get_String(buf);
			GameUser u = UserOf(s);
			if (u == null) return;
			Room room = Rooms.Find(r => r.Channel == u.Channel && r.No == no);
			string error = null;
			if (u.Room != null) error = "You are already in a room.";
			else if (room == null) error = "The room is gone.";
			else if (room.Password.Length > 0 && pwd != room.Password) error = "The password is wrong.";
			else if (room.Watchers() >= Room.MaxWatchers) error = "The room is full.";
			else if (u.A.Gold + 0 < Room.MinBuyIn(room.Stake)) error = "You need at least " + Accounts.GoldText(Room.MinBuyIn(room.Stake)) + " to play at this stake.";
			if (error != null) { s.Send(1504, b => PKMAKER.make_String(b, error)); return; }
			Enter(u, room);
			RoomChanged(u.Channel, room, false);
		}

		/// <summary>Puts the user in the room as a watcher: R_INTOSESSIONROOMOK, then the table's state; the lobby loses the user.</summary>
		void Enter(GameUser u, Room room)
		{
			u.Room = room;
			room.Users.Add(u);
			u.S.Send(1502, b =>
			{
				PKMAKER.make_Long(b, -1);	// a watcher has no seat yet
				PKMAKER.make_Long(b, room.Max);
				PKMAKER.make_Long(b, room.No);
				PKMAKER.make_Long(b, room.Rule[0]);
				PKMAKER.make_Long(b, Accounts.Hi(Room.MinBuyIn(room.Stake)));
				PKMAKER.make_Long(b, Accounts.Lo(Room.MinBuyIn(room.Stake)));
				PKMAKER.make_Long(b, Accounts.Hi(Room.MaxBuyIn(room.Stake)));
				PKMAKER.make_Long(b, Accounts.Lo(Room.MaxBuyIn(room.Stake)));
				PKMAKER.make_Long(b, Accounts.Hi(room.Stake));
				PKMAKER.make_Long(b, Accounts.Lo(room.Stake));
				PKMAKER.make_Long(b, room.Watchers());
				PKMAKER.make_Long(b, Room.MaxWatchers);
			});
			room.SendState(u);
			foreach (GameUser o in LobbyUsers(u.Channel)) o.S.Send(1047, b => PKMAKER.make_String(b, u.Id));
		}

		/// <summary>
		/// Takes the user out of the room (a seat's money goes back to the account) and back to the
		/// lobby, which is sent again; an empty room goes. A seated player in a hand only books the exit.
		/// </summary>
		public void LeaveRoom(GameUser u, bool gone = false)
		{
			Room room = u.Room;
			if (!gone && room.Book(u)) return;
			room.Remove(u);
			u.Room = null;
			if (!gone)
			{
				u.S.Send(1506, b => User(-1, u.Id).get(b));
				SendLobby(u);
				foreach (GameUser o in LobbyUsers(u.Channel)) if (o != u) o.S.Send(1046, b => ChatUser(o, u).get(b));
			}
			if (room.Users.Count == 0) DeleteRoom(room);
			else RoomChanged(room.Channel, room, false);
		}

		/// <summary>Closes every room (its users' seats go back to their accounts), as the operator's 3010 does one.</summary>
		public void CloseRooms()
		{
			lock (state) foreach (Room r in Rooms.ToArray()) DeleteRoom(r, "The room was closed.");
		}

		/// <summary>
		/// The room goes from the lobby's list; users still in it get the message (a popup that takes
		/// them back to the lobby) and the lobby's lists.
		/// </summary>
		public void DeleteRoom(Room room, string msg = null)
		{
			room.Close();
			Rooms.Remove(room);
			RoomChanged(room.Channel, null, false, room.No);
			foreach (GameUser u in room.Users.ToArray())
			{
				room.GameMessage(u, msg, 2, true, false);
				u.Room = null;
				SendLobby(u);
			}
			room.Users.Clear();
		}

		// ---- invitations ----

		// 1509 S_SESSIONINVITEREQUEST: the lobby's users that take invitations -> 1510.
		void InviteList(Session s, ByteBuffer[] buf)
		{
			GameUser u = UserOf(s);
			if (u == null || u.Room == null) return;
			List<GameUser> list = LobbyUsers(u.Channel).FindAll(o => o.Invitable);
			s.Send(1510, b => List(b, list, o => new stSESSIONINVITELIST { szID = o.Id, nHPOINT = Accounts.Hi(o.A.Gold), nLPOINT = Accounts.Lo(o.A.Gold) }.get(b)));
		}

		// 1511 S_SESSIONINVITE: index, the invited user -> 1016 to that user, with the inviter and the room.
		void Invite(Session s, ByteBuffer[] buf)
		{
			PKMAKER.get_Long(buf);
			string id = PKMAKER.get_String(buf);
			GameUser u = UserOf(s), o = FindUser(id);
			if (u == null || u.Room == null || o == null || o.Room != null || !o.Invitable) return;
			Room r = u.Room;
			o.S.Send(1016, b =>
			{
				PKMAKER.make_String(b, u.Id);
				PKMAKER.make_Long(b, u.A.Sex);
				Level(u.A).get(b);
				Photo(u.A, u.OsType).get(b);
				PKMAKER.make_Long(b, u.A.Wins);
				PKMAKER.make_Long(b, u.A.Losses);
				PKMAKER.make_Long(b, Accounts.Hi(u.A.Gold));
				PKMAKER.make_Long(b, Accounts.Lo(u.A.Gold));
				PKMAKER.make_Long(b, r.No);
				PKMAKER.make_String(b, r.Password);
				PKMAKER.make_Long(b, Accounts.Hi(r.Stake));
				PKMAKER.make_Long(b, Accounts.Lo(r.Stake));
				foreach (int x in r.Rule) PKMAKER.make_Long(b, x);
			});
		}

		// ---- records ----

		public static void List<T>(ByteBuffer b, List<T> list, Action<T> write)
		{
			PKMAKER.make_Long(b, list.Count);
			foreach (T item in list) write(item);
		}

		public static stINT64 Money(long value) { return new stINT64 { nHI = Accounts.Hi(value), nLO = Accounts.Lo(value) }; }
		static long Money(ByteBuffer[] buf) { int hi = PKMAKER.get_Long(buf); return hi * 100000000L + PKMAKER.get_Long(buf); }
		public static stUSER_BASE User(int serial, string id) { return new stUSER_BASE { nSERIAL = serial, szID = id }; }

		public static stLEVEL Level(Account a)
		{
			long start = (a.Level - 1) * Accounts.LevelPoints, next = a.Level * Accounts.LevelPoints, cur = start + a.Exp;
			return new stLEVEL
			{
				nLEVEL = a.Level, nPOINT_H = Accounts.Hi(cur), nPOINT_L = Accounts.Lo(cur),
				nMIN_POINT_H = Accounts.Hi(start), nMIN_POINT_L = Accounts.Lo(start),
				nMAX_POINT_H = Accounts.Hi(next), nMAX_POINT_L = Accounts.Lo(next),
			};
		}

		public static stPHOTO_INFO Photo(Account a, int os) { return new stPHOTO_INFO { nCONN = os, szPHOTO = a == null ? "" : a.Photo }; }

		/// <summary>A user as the lobby's lists show it (for the viewer: the room it is in, -1 in the lobby).</summary>
		static stCHATLIST_USER ChatUser(GameUser viewer, GameUser u)
		{
			return new stCHATLIST_USER { szID = u.Id, nLEVEL = u.A.Level, nSEX = u.A.Sex, stPHOTO = Photo(u.A, u.OsType), nROOMNO = u.Room == null ? -1 : u.Room.No };
		}

		static stGAMEROOMINFO RoomInfo(Room r)
		{
			stGAMEROOMINFO i = new stGAMEROOMINFO
			{
				nNO = r.No, nOPEN = r.Password.Length == 0 ? 1 : 0, nMAXCNT = r.Max, nCURCNT = r.Seated().Count, nCURVIEWPEOPLE = r.Watchers(),
				nRULE1 = r.Rule[0], nRULE2 = r.Rule[1], nRULE3 = r.Rule[2], nRULE4 = r.Rule[3], nRULE5 = r.Rule[4],
				nHIPANMONEY = Accounts.Hi(r.Stake), nLOPANMONEY = Accounts.Lo(r.Stake),
			};
			stPHOTO_INFO[] photos = { i.stPHOTO1, i.stPHOTO2, i.stPHOTO3, i.stPHOTO4, i.stPHOTO5 };
			int[] sex = new int[5];
			List<Seat> seated = r.Seated();
			for (int k = 0; k < seated.Count && k < 5; k++)
			{
				photos[k].nCONN = seated[k].Os;
				photos[k].szPHOTO = seated[k].Photo;
				sex[k] = seated[k].Sex;
			}
			i.nSEX1 = sex[0]; i.nSEX2 = sex[1]; i.nSEX3 = sex[2]; i.nSEX4 = sex[3]; i.nSEX5 = sex[4];
			return i;
		}

		static stGAMEROOMINFOEXT RoomExt(Room r)
		{
			stGAMEROOMINFOEXT i = new stGAMEROOMINFOEXT
			{
				nNO = r.No, nOPEN = r.Password.Length == 0 ? 1 : 0, nMAXCNT = r.Max, nRULE1 = r.Rule[0],
				nHIPANMONEY = Accounts.Hi(r.Stake), nLOPANMONEY = Accounts.Lo(r.Stake),
			};
			foreach (Seat p in r.Seated()) i.lUSERS.Add(new stGAMEROOMINFOEXT_USER { nSEX = p.Sex });
			return i;
		}

		static stROOM_DETAIL Detail(Room r)
		{
			stROOM_DETAIL d = new stROOM_DETAIL { nROOMNO = r.No };
			foreach (Seat p in r.Seated()) d.lUSERS.Add(new stROOM_DETAIL_USER { szID = p.Id, nMONEY_H = Accounts.Hi(p.Stack), nMONEY_L = Accounts.Lo(p.Stack) });
			return d;
		}
	}
}
