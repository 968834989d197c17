// Stand-in for the info server's friends screen answers (not rebuilt): friends, the message box (its
// pages, new messages, friend requests and their acceptance, deletion), the block list, finding a
// user by nickname and gold gifts between users, from the accounts and their in-memory lists.
using System;
using System.Collections.Generic;

namespace Server
{
	public partial class Account
	{
		/// <summary>The friends' IDs (a friendship is kept on both sides) and the users this account blocks.</summary>
		public readonly HashSet<string> Friends = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		public readonly HashSet<string> Blocked = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		/// <summary>The highest message index the message list has shown: later ones are new.</summary>
		public int MessagesSeen;
		/// <summary>Gold gifts sent on GiftDay (the notices' count limit is per day).</summary>
		public int GiftsSent;
		public DateTime GiftDay;
	}

	public partial class InfoServer
	{
		/// <summary>Message types (stINFO_MESSAGE.nMSGTYPE): the client's rows know 0, 1, 2, 5 and 6; 4
		/// only asks for a deletion; 7 is this stand-in's notice of a gift, shown as text.</summary>
		public const int MsgText = 0, MsgFriendRequest = 1, MsgFriendAccepted = 2, MsgDelete = 4, MsgGiftRequest = 5, MsgGift = 7;
		/// <summary>Messages a box holds at most (the list shows "(n/100)"), and a page of the list.</summary>
		public int BoxSize = 100, PageSize = 10;

		/// <summary>Messages that came after the last list the account saw (the notices' nNEWMSGCNT).</summary>
		public static int NewMessages(Account a)
		{
			return a.Messages.FindAll(m => m.Index > a.MessagesSeen).Count;
		}

		public static bool IsFriend(Account a, Account u) { return a.Friends.Contains(u.Id); }

		partial void AddFriendsHandlers()
		{
			// 4040 -> 4041: my friends.
			handlers[4040] = (s, buf) =>
			{
				Account a = Caller(s, buf, false);
				if (a == null) return;
				List<Account> friends = Accounts.All().FindAll(u => IsFriend(a, u));
				s.Send(4041, b => WriteList(b, friends, u => FriendRecord(u).get(b)));
			};
			// 4046 -> 4047: one page of my messages, newest first; the pages' count and the messages'.
			handlers[4046] = (s, buf) =>
			{
				Account a = Caller(s, buf, false);
				if (a == null) return;
				int page = PKMAKER.get_Long(buf);
				List<Message> box = new List<Message>(a.Messages);
				box.Reverse();
				int first = Math.Min(box.Count, (page - 1) * PageSize);
				List<Message> shown = box.GetRange(first, Math.Min(PageSize, box.Count - first));
				foreach (Message m in shown) a.MessagesSeen = Math.Max(a.MessagesSeen, m.Index);
				s.Send(4047, b =>
				{
					WriteList(b, shown, m => MessageRecord(m).get(b));
					PKMAKER.make_Long(b, (box.Count + PageSize - 1) / PageSize);
					PKMAKER.make_Long(b, box.Count);
				});
			};
			// 4048 -> 4049: the users I block.
			handlers[4048] = (s, buf) =>
			{
				Account a = Caller(s, buf, false);
				if (a == null) return;
				List<Account> blocked = Accounts.All().FindAll(u => a.Blocked.Contains(u.Id));
				s.Send(4049, b => WriteList(b, blocked, u => new stINFO_BLOCKFRIEND { stPROFILE = ProfileRecord(u) }.get(b)));
			};
			// 4050 -> 4051: block (type 0: no more friendship, messages or gifts from the user; the
			// friend request it names goes, 4045) or unblock (type 1).
			handlers[4050] = (s, buf) =>
			{
				Account a = Caller(s, buf, false);
				if (a == null) return;
				PKMAKER.get_Long(buf);		// nISFRIEND: the server knows
				stINFO_BLOCKFRIEND entry = new stINFO_BLOCKFRIEND();
				entry.set(buf);
				int type = PKMAKER.get_Long(buf);
				Account u = Accounts.Find(entry.stPROFILE.szID);
				string msg;
				bool ok = u != null && u != a;
				if (!ok) msg = u == null ? "There is no such user." : "You cannot block yourself.";
				else if (type == 0)
				{
					a.Blocked.Add(u.Id);
					a.Friends.Remove(u.Id);
					u.Friends.Remove(a.Id);
					msg = "You blocked " + u.Nick + ".";
				}
				else
				{
					ok = a.Blocked.Remove(u.Id);
					msg = ok ? "You unblocked " + u.Nick + "." : u.Nick + " is not blocked.";
				}
				s.Send(4051, b =>
				{
					PKMAKER.make_String(b, msg);
					PKMAKER.make_Long(b, ok ? 1 : 0);
					PKMAKER.make_Long(b, type);
					new stINFO_BLOCKFRIEND { stPROFILE = ok ? ProfileRecord(u) : entry.stPROFILE }.get(b);
				});
				if (ok && type == 0 && a.Messages.RemoveAll(m => m.Index == entry.nLIDX && m.From == u.Id) > 0)
					s.Send(4045, b => { PKMAKER.make_Long(b, entry.nHIDX); PKMAKER.make_Long(b, entry.nLIDX); });
			};
			// 4052 -> 4053: the users whose nickname holds the text.
			handlers[4052] = (s, buf) =>
			{
				Account a = Caller(s, buf);
				if (a == null) return;
				string nick = PKMAKER.get_String(buf);
				List<Account> found = Accounts.All().FindAll(u => u != a && nick.Length > 0 && u.Nick.IndexOf(nick, StringComparison.OrdinalIgnoreCase) >= 0);
				s.Send(4053, b => WriteList(b, found, u => FriendRecord(u).get(b)));
			};
			// 4104 -> 4105: gold from my pocket to another user's, within the notices' limits (per
			// gift, gifts a day, fee per mille); the receiver gets a notice of it.
			handlers[4104] = (s, buf) =>
			{
				Account a = Caller(s, buf);
				if (a == null) return;
				PKMAKER.get_Long(buf);		// nRANKREFRESH
				long gold = PKMAKER.get_Long(buf) * 100000000L + PKMAKER.get_Long(buf);
				Account to = Accounts.Find(PKMAKER.get_String(buf));
				long fee = gold * GiftFeePerMille / 1000;
				if (a.GiftDay != DateTime.Today) { a.GiftDay = DateTime.Today; a.GiftsSent = 0; }
				string msg;
				if (to == null || to == a) msg = "There is no such user to give gold to.";
				else if (gold <= 0) msg = "Choose an amount of gold to give.";
				else if (gold > GiftAmountLimit) msg = "You can give at most " + Accounts.GoldText(GiftAmountLimit) + " at a time.";
				else if (a.GiftsSent >= GiftTimeLimit) msg = "You can give gold " + GiftTimeLimit + " times a day.";
				else if (a.Gold < gold + fee) msg = "You do not have enough gold.";
				else if (to.Blocked.Contains(a.Id)) msg = to.Nick + " does not take gifts from you.";
				else
				{
					a.Gold -= gold + fee;
					to.Gold += gold;
					a.GiftsSent++;
					Accounts.AddMessage(to, a.Id, MsgGift, a.Nick + " gave you " + Accounts.GoldText(gold) + ".");
					msg = "You gave " + Accounts.GoldText(gold) + " to " + to.Nick + ".";
				}
				s.Send(4105, b => PKMAKER.make_String(b, msg));
			};
		}

		/// <summary>
		/// 4073 S_INFO_SENDMESSAGE2 -> 4043 (and 4045 / 4044): a message, a gift request or a friend
		/// request into the receiver's box; type 2 accepts the friend request it names (both become
		/// friends, the request goes: 4045, the friend lists: 4044, the asker is told); type 4 deletes
		/// the message it names (4045).
		/// </summary>
		void SendMessage2(Session s, ByteBuffer[] buf)
		{
			Account a = Caller(s, buf);
			if (a == null) return;
			Account to = Accounts.Find(PKMAKER.get_String(buf));
			PKMAKER.get_String(buf);		// szTONICK
			int type = PKMAKER.get_Long(buf);
			string text = PKMAKER.get_String(buf);
			int hIdx = PKMAKER.get_Long(buf), lIdx = PKMAKER.get_Long(buf);
			string msg;
			if (type == MsgDelete || type == MsgFriendAccepted)
			{
				Message m = a.Messages.Find(x => x.Index == lIdx && (type == MsgDelete || x.Type == MsgFriendRequest && to != null && x.From == to.Id));
				if (m == null) { s.Send(4043, b => PKMAKER.make_String(b, "There is no such message.")); return; }
				a.Messages.Remove(m);
				s.Send(4045, b => { PKMAKER.make_Long(b, hIdx); PKMAKER.make_Long(b, lIdx); });
				if (type == MsgDelete) return;
				a.Friends.Add(to.Id);
				to.Friends.Add(a.Id);
				Accounts.AddMessage(to, a.Id, MsgFriendAccepted, a.Nick + " accepted your friend request.");
				s.Send(4044, b => FriendRecord(to).get(b));
				s.Send(4043, b => PKMAKER.make_String(b, "You and " + to.Nick + " are friends now."));
				return;
			}
			bool request = type == MsgFriendRequest;
			if (to == null) msg = "There is no such user.";
			else if (to == a) msg = "You cannot send that to yourself.";
			else if (request && IsFriend(a, to)) msg = "You and " + to.Nick + " are friends already.";
			else if (request && to.Messages.Exists(m => m.Type == MsgFriendRequest && m.From == a.Id)) msg = "You asked " + to.Nick + " already.";
			else if (to.Blocked.Contains(a.Id) || (request ? to.RecInvite == 0 : to.RecMsg == 0 || (to.RecMsg == 2 && !IsFriend(a, to))))
				msg = to.Nick + (request ? " does not take friend requests." : " does not take messages from you.");
			else if (to.Messages.Count >= BoxSize) msg = to.Nick + "'s message box is full.";
			else
			{
				Accounts.AddMessage(to, a.Id, type, request ? a.Nick + " asks to be your friend." : text);
				msg = request ? "Your friend request was sent to " + to.Nick + "." : "Your message was sent to " + to.Nick + ".";
			}
			s.Send(4043, b => PKMAKER.make_String(b, msg));
		}

		/// <summary>A user as the friend list and the search show them: online while checked in to a channel.</summary>
		public stINFO_FRIENDINFO FriendRecord(Account u)
		{
			InfoChannel ch = Channels.Find(c => c.No == u.Channel);
			stINFO_FRIENDINFO f = new stINFO_FRIENDINFO { stFRIENDPROFILE = ProfileRecord(u) };
			f.stCONNECTINFO.nISCONNECTED = u.Session != null && ch != null ? 1 : 0;
			f.stCONNECTINFO.szCURGAMECODE = ch == null ? "" : "34";
			f.stCONNECTINFO.szCURCHANNEL = ch == null ? "" : ch.Name;
			return f;
		}

		static stINFO_MESSAGE MessageRecord(Message m)
		{
			Account from = Accounts.Find(m.From);
			return new stINFO_MESSAGE
			{
				nMSGTYPE = m.Type, szMSG = m.Text, nHMSGIDX = 0, nLMSGIDX = m.Index, szDATE = m.Date.ToString("yyyy-MM-dd HH:mm", System.Globalization.CultureInfo.InvariantCulture),
				stFROMPROFILE = from != null ? ProfileRecord(from) : new stINFO_LISTPROFILE { szID = m.From, szNICK = m.From },
			};
		}
	}
}
