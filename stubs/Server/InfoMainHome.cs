// Stand-in for the info server's main home answers (not rebuilt): main info, ranking, gold box and
// its gifts, gold sent to a ranked user, channel check-in (the game server's address), a user's
// profile, likes, messages, account links, phone confirmation, Facebook invitations and the rejoin
// of an interrupted game, from the accounts and their in-memory gifts and messages.
using System;
using System.Collections.Generic;

namespace Server
{
	/// <summary>A channel of the game server: its number, name, capacity and whether it takes players.</summary>
	public class InfoChannel
	{
		public int No;
		public string Name;
		public int MaxUsers;
		public bool Open;
	}

	public partial class InfoServer
	{
		/// <summary>The channels, all on the game stand-in; a closed one takes no check-in.</summary>
		public readonly List<InfoChannel> Channels = new List<InfoChannel>
		{
			new InfoChannel { No = 101, Name = "Beginner", MaxUsers = 500, Open = true },
			new InfoChannel { No = 102, Name = "Rich", MaxUsers = 500, Open = true },
			new InfoChannel { No = 103, Name = "Tournament", MaxUsers = 500, Open = false },
		};
		/// <summary>The gold a user may send each ranked user (once).</summary>
		public int SendGoldAmount = 10000;
		/// <summary>Players listed in a ranking at most.</summary>
		public int RankSize = 90;
		/// <summary>The Facebook invitation rewards: invitations needed, gold.</summary>
		public int[][] InviteRewards = { new[] { 5, 100000 }, new[] { 10, 300000 } };

		// A request starts with szID, szSID, nLANG (and szGAMECODE when it has one): the account they
		// stand for, or null after a 4012 that sends the client back to the login screen.
		Account Caller(Session s, ByteBuffer[] buf, bool gameCode = true)
		{
			string id = PKMAKER.get_String(buf), sid = PKMAKER.get_String(buf);
			PKMAKER.get_Long(buf);
			if (gameCode) PKMAKER.get_String(buf);
			Account a = Accounts.Check(id, sid);
			if (a == null) SendRequestError(s, 2, "The login has expired. Log in again.");
			return s.Account = a;
		}

		partial void AddMainHomeHandlers()
		{
			// 4010 -> 4011: my info, level, gold, notices, channels, ranking.
			handlers[4010] = (s, buf) =>
			{
				Account a = Caller(s, buf);
				if (a == null) return;
				s.Send(4011, b =>
				{
					MyInfoRecord(a).get(b);
					MyLevelRecord(a).get(b);
					PKMAKER.make_Long(b, Accounts.Hi(a.Gold));
					PKMAKER.make_Long(b, Accounts.Lo(a.Gold));
					NoticeRecord(s, a).get(b);
					WriteList(b, ChannelRecords(), r => r.get(b));
					WriteList(b, RankRecords(a), r => r.get(b));
				});
			};
			// 4013 -> 4014: the ranking.
			handlers[4013] = (s, buf) =>
			{
				Account a = Caller(s, buf);
				if (a != null) s.Send(4014, b => WriteList(b, RankRecords(a), r => r.get(b)));
			};
			// 4056 -> 4057: the gold box.
			handlers[4056] = (s, buf) =>
			{
				Account a = Caller(s, buf);
				if (a == null) return;
				List<stINFO_GOLDBOXMSG> box = new List<stINFO_GOLDBOXMSG>();
				foreach (Gift g in a.Gifts)
				{
					Account from = Accounts.Find(g.From);
					box.Add(new stINFO_GOLDBOXMSG
					{
						nHMSGIDX = 0, nLMSGIDX = g.Index, szFROMID = g.From, szPHOTO = from == null ? "" : from.Photo,
						nFROMSEX = from == null ? 0 : from.Sex, nRECGOLD = (int)g.Gold, szMSG = g.Message,
					});
				}
				s.Send(4057, b => WriteList(b, box, r => r.get(b)));
			};
			// 4058 -> 4059: collect one gift (by its index) or all of them into the pocket.
			handlers[4058] = (s, buf) =>
			{
				Account a = Caller(s, buf);
				if (a == null) return;
				int hIdx = PKMAKER.get_Long(buf), lIdx = PKMAKER.get_Long(buf), all = PKMAKER.get_Long(buf);
				List<Gift> taken = a.Gifts.FindAll(g => all == 1 || g.Index == lIdx);
				long gold = 0;
				foreach (Gift g in taken) { gold += g.Gold; a.Gifts.Remove(g); }
				a.Gold += gold;
				string msg = taken.Count == 0 ? "The gold box holds no such gift." : "You received " + Accounts.GoldText(gold) + ".";
				s.Send(4059, b =>
				{
					PKMAKER.make_Long(b, taken.Count == 0 ? 0 : 1);
					PKMAKER.make_String(b, msg);
					PKMAKER.make_Long(b, hIdx);
					PKMAKER.make_Long(b, lIdx);
					PKMAKER.make_Long(b, all);
					PKMAKER.make_Long(b, Accounts.Hi(a.Gold));
					PKMAKER.make_Long(b, Accounts.Lo(a.Gold));
				});
			};
			// 4005 -> 4006: gold to a ranked user, into the receiver's gold box, once per receiver.
			handlers[4005] = (s, buf) =>
			{
				Account a = Caller(s, buf);
				if (a == null) return;
				string toId = PKMAKER.get_String(buf);
				int gold = PKMAKER.get_Long(buf);
				Account to = Accounts.Find(toId);
				string msg;
				bool ok = false;
				if (to == null || to == a) msg = "There is no such user to send gold to.";
				else if (a.GoldSentTo.Contains(to.Id) || gold != SendGoldAmount) msg = "You have already sent gold to " + to.Nick + ".";
				else if (a.Gold < gold) msg = "You do not have enough gold.";
				else
				{
					a.Gold -= gold;
					a.GoldSentTo.Add(to.Id);
					Accounts.AddGift(to, a.Id, gold, a.Nick + " sent you " + Accounts.GoldText(gold) + ".");
					msg = "You sent " + Accounts.GoldText(gold) + " to " + to.Nick + ".";
					ok = true;
				}
				s.Send(4006, b =>
				{
					PKMAKER.make_Long(b, ok ? 1 : 0);
					PKMAKER.make_String(b, msg);
					PKMAKER.make_Long(b, ok ? gold : 0);
					PKMAKER.make_Long(b, Accounts.Hi(a.Gold));
					PKMAKER.make_Long(b, Accounts.Lo(a.Gold));
				});
			};
			// 4007 -> 4008: check in to a channel: the game server's address.
			handlers[4007] = (s, buf) =>
			{
				Account a = Caller(s, buf);
				if (a != null) CheckIn(s, a, PKMAKER.get_Long(buf));
			};
			// 4078 -> 4079 when the account left a game unfinished.
			handlers[4078] = (s, buf) =>
			{
				Account a = Caller(s, buf);
				if (a == null || a.InterruptedChannel == 0) return;
				s.Send(4079, b =>
				{
					PKMAKER.make_String(b, "Your last game was interrupted.");
					PKMAKER.make_Long(b, a.InterruptedChannel);
					PKMAKER.make_Long(b, Accounts.Hi(a.ReconnectPenalty));
					PKMAKER.make_Long(b, Accounts.Lo(a.ReconnectPenalty));
				});
			};
			// 4080: rejoin the interrupted game (its channel: answered as a check-in) or leave it (0:
			// the penalty is paid, no answer).
			handlers[4080] = (s, buf) =>
			{
				Account a = Caller(s, buf);
				if (a == null) return;
				int chNo = PKMAKER.get_Long(buf);
				if (chNo != 0) { CheckIn(s, a, chNo); return; }
				a.Gold = Math.Max(0, a.Gold - a.ReconnectPenalty);
				a.InterruptedChannel = 0;
				a.ReconnectPenalty = 0;
			};
			// 4054 -> 4055: a user's profile.
			handlers[4054] = (s, buf) =>
			{
				Account a = Caller(s, buf);
				if (a == null) return;
				Account u = Accounts.Find(PKMAKER.get_String(buf));
				if (u == null) { SendRequestError(s, 1, "There is no such user."); return; }
				InfoChannel ch = Channels.Find(c => c.No == u.Channel);
				stINFO_USERINFO info = new stINFO_USERINFO { stPROFILE = ProfileRecord(u) };
				info.stRECORD.nWIN = u.Wins;
				info.stRECORD.nLOSE = u.Losses;
				info.stCONNECTINFO.nISCONNECTED = u.Session != null && ch != null ? 1 : 0;
				info.stCONNECTINFO.szCURGAMECODE = ch == null ? "" : "34";
				info.stCONNECTINFO.szCURCHANNEL = ch == null ? "" : ch.Name;
				info.nISFRIEND = IsFriend(a, u) ? 1 : 0;
				s.Send(4055, b => { info.get(b); new stINFO_USERINFOEXT().get(b); });
			};
			// 4064 -> 4065: a like.
			handlers[4064] = (s, buf) =>
			{
				Account a = Caller(s, buf, false);
				if (a == null) return;
				Account u = Accounts.Find(PKMAKER.get_String(buf));
				if (u != null && u != a) u.Likes++;
				s.Send(4065, b =>
				{
					PKMAKER.make_Long(b, u != null && u != a ? 1 : 0);
					PKMAKER.make_String(b, u == null ? "There is no such user." : u == a ? "You cannot like yourself." : "You liked " + u.Nick + ".");
				});
			};
			// 4073 -> 4043: a message, a friend request, a gift request (the friends screen's answer).
			handlers[4073] = SendMessage2;
			// 4022 -> 4023: link this account with another: 0 a portal account (ID and password, linked
			// to this Facebook account), 1 a Facebook account (its ID, linked to this portal account).
			handlers[4022] = (s, buf) =>
			{
				Account a = Caller(s, buf);
				if (a == null) return;
				int code = PKMAKER.get_Long(buf);
				string id = PKMAKER.get_String(buf), pw = PKMAKER.get_String(buf);
				string msg;
				bool ok = false;
				if (code == 0)
				{
					Account portal = Accounts.Find(id);
					if (!a.IsFacebook) msg = "Only a Facebook account links to a portal ID.";
					else if (portal == null || portal.IsFacebook || portal.Password != pw) msg = "The ID or password is wrong.";
					else { a.LinkedId = portal.Id; portal.FacebookId = a.FacebookId; ok = true; msg = "Linked with " + portal.Id + "."; }
				}
				else
				{
					if (a.IsFacebook) msg = "This is a Facebook account already.";
					else if (id.Length == 0) msg = "No Facebook account was given.";
					else { a.FacebookId = id; ok = true; msg = "Linked with Facebook."; }
				}
				s.Send(4023, b => { PKMAKER.make_Long(b, ok ? 1 : 0); PKMAKER.make_String(b, msg); });
			};
			// 4066 -> 4067: a code for the phone, sent by SMS (the SMS gateway is not rebuilt: it is logged).
			handlers[4066] = (s, buf) =>
			{
				Account a = Caller(s, buf);
				if (a == null) return;
				a.Phone = PKMAKER.get_String(buf);
				a.PhoneCode = new Random().Next(100000, 1000000).ToString();
				UnityEngine.Debug.Log("info stand-in: SMS to " + a.Phone + ": your code is " + a.PhoneCode);
				s.Send(4067, b => { PKMAKER.make_Long(b, 1); PKMAKER.make_String(b, "A code was sent by SMS to " + a.Phone + "."); });
			};
			// 4068 -> 4069: the code the phone received.
			handlers[4068] = (s, buf) =>
			{
				Account a = Caller(s, buf);
				if (a == null) return;
				string phone = PKMAKER.get_String(buf), code = PKMAKER.get_String(buf);
				bool ok = phone == a.Phone && code == a.PhoneCode && code.Length > 0;
				if (ok) a.PhoneConfirmed = true;
				s.Send(4069, b => { PKMAKER.make_Long(b, ok ? 1 : 0); PKMAKER.make_String(b, ok ? "Your phone is confirmed." : "The code is wrong."); });
			};
			// 4101 -> 4102: the Facebook invitation rewards and which are taken.
			handlers[4101] = (s, buf) =>
			{
				Account a = Caller(s, buf);
				if (a == null) return;
				PKMAKER.get_String(buf);
				s.Send(4102, b =>
				{
					PKMAKER.make_String(b, "");
					PKMAKER.make_Long(b, InviteRewards.Length);
					foreach (int[] r in InviteRewards) new stINFO_FBINVITEDATA { nINVITECOUNT = r[0], nRECEIVEGOLD = r[1] }.get(b);
				});
			};
		}

		// 4008: the game server's address for an open channel.
		void CheckIn(Session s, Account a, int chNo)
		{
			InfoChannel ch = Channels.Find(c => c.No == chNo);
			string err = ch == null ? "There is no such channel." : !ch.Open ? "The channel " + ch.Name + " is closed."
				: Users(ch) >= ch.MaxUsers && a.Channel != ch.No ? "The channel " + ch.Name + " is full." : "";
			if (err.Length == 0) { a.Channel = chNo; if (a.InterruptedChannel == chNo) a.InterruptedChannel = 0; }
			s.Send(4008, b =>
			{
				PKMAKER.make_Long(b, err.Length == 0 ? 1 : 0);
				PKMAKER.make_String(b, err.Length == 0 ? Servers.Host : "");
				PKMAKER.make_Long(b, err.Length == 0 ? Servers.GamePort : 0);
				PKMAKER.make_Long(b, chNo);
				PKMAKER.make_String(b, err);
			});
		}

		// Users in a channel: those whose last check-in was there.
		static int Users(InfoChannel ch)
		{
			return Accounts.All().FindAll(a => a.Channel == ch.No && a.Session != null).Count;
		}

		public List<stINFO_CHANNELLIST> ChannelRecords()
		{
			List<stINFO_CHANNELLIST> list = new List<stINFO_CHANNELLIST>();
			foreach (InfoChannel ch in Channels)
				list.Add(new stINFO_CHANNELLIST { nCHNO = ch.No, szSERVERNAME = ch.Name, nCURUSER = Users(ch), nMAXUSER = ch.MaxUsers, nENTRY = ch.Open ? 1 : 0 });
			return list;
		}

		/// <summary>
		/// The ranking that a sees: the players by gold (rank 1 first, a always listed), then a row for
		/// each link a has not made (rank 1000 + FriendLinkKind).
		/// </summary>
		public List<stINFO_RANKINFO> RankRecords(Account a)
		{
			// Equal gold keeps the order the accounts were made in.
			List<Account> players = System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderByDescending(Accounts.All(), p => p.Gold));
			List<stINFO_RANKINFO> list = new List<stINFO_RANKINFO>();
			for (int i = 0; i < players.Count; i++)
			{
				Account p = players[i];
				if (i >= RankSize && p != a) continue;
				int send = p != a && !a.GoldSentTo.Contains(p.Id) ? SendGoldAmount : 0;
				list.Add(new stINFO_RANKINFO
				{
					szID = p.Id, szNICK = p.Nick, nGOLDRANK = i + 1, nSENDGOLD = send, nISSENDGOLD = send > 0 ? 1 : 0,
					nHGOLD = Accounts.Hi(p.Gold), nLGOLD = Accounts.Lo(p.Gold), szPHOTO = p.Photo, nSEX = p.Sex,
				});
			}
			if (!a.PhoneConfirmed) list.Add(LinkRow(FriendLinkKind.PhoneConfirm));
			if (!a.IsFacebook && a.FacebookId.Length == 0) list.Add(LinkRow(FriendLinkKind.Facebook));
			if (a.IsFacebook && a.LinkedId.Length == 0) list.Add(LinkRow(FriendLinkKind.Cydazo));
			if (a.FacebookId.Length > 0) list.Add(LinkRow(FriendLinkKind.Invite));
			return list;
		}

		static stINFO_RANKINFO LinkRow(FriendLinkKind kind)
		{
			return new stINFO_RANKINFO { nGOLDRANK = 1000 + (int)kind };
		}

		/// <summary>A user's profile as lists and profiles show it.</summary>
		public static stINFO_LISTPROFILE ProfileRecord(Account u)
		{
			return new stINFO_LISTPROFILE
			{
				szID = u.Id, szNICK = u.Nick, szPHOTO = u.Photo, nSEX = u.Sex, nAUTHPHONE = u.PhoneConfirmed ? 1 : 0,
				nCARDLV = u.Level, nHGOLD = Accounts.Hi(u.Gold), nLGOLD = Accounts.Lo(u.Gold), nLIKECNT = u.Likes,
				szSTATUSMSG = u.StatusMsg,
			};
		}
	}
}
