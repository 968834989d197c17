// Stand-in servers' accounts (the game's account service is not rebuilt): kept in memory, shared by
// the web, info and game stand-ins of this process.
using System;
using System.Collections.Generic;

namespace Server
{
	public partial class Account
	{
		public string Id, Password, Email, Nick;
		public int Sex;
		/// <summary>The login session id that the web login hands out and the info and game servers check.</summary>
		public string Session;
		public long Gold;

		/// <summary>Card level and the level points earned (a level takes Accounts.LevelPoints more).</summary>
		public int Level = 1;
		public long Exp;
		/// <summary>The web shop's cash balance.</summary>
		public long Cash;
		public string Photo = "";
		/// <summary>A Facebook account's Facebook id, or the Facebook account linked to a portal account.</summary>
		public string FacebookId = "";
		/// <summary>True for an account made by a Facebook sign-in.</summary>
		public bool IsFacebook;
		/// <summary>The portal account a Facebook account is linked to.</summary>
		public string LinkedId = "";
		public string Phone = "";
		public bool PhoneConfirmed;
		/// <summary>The code last sent by SMS to confirm Phone.</summary>
		public string PhoneCode = "";
		/// <summary>My options: messages and invitations received (0 none, 1 all, 2 friends only), status text.</summary>
		public int RecMsg = 1, RecInvite = 1;
		public string StatusMsg = "";
		/// <summary>The channel last checked in (0 none).</summary>
		public int Channel;
		/// <summary>A game left unfinished: its channel (0 none) and what not rejoining it costs.</summary>
		public int InterruptedChannel;
		public long ReconnectPenalty;
		/// <summary>The safe: its password (null until set), the gold in it, its moves (IN/OUT) and the moves left today.</summary>
		public string BoxPassword;
		public long SafeGold;
		public readonly List<stINFO_SAFEGOLDINFO> SafeHistory = new List<stINFO_SAFEGOLDINFO>();
		public int SafeMovesLeft = 10;
		/// <summary>The gold box: gifts waiting to be collected.</summary>
		public readonly List<Gift> Gifts = new List<Gift>();
		/// <summary>The ranked users this account has sent gold to.</summary>
		public readonly HashSet<string> GoldSentTo = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		public int Likes;
		/// <summary>Games won and lost (the profile's record).</summary>
		public int Wins, Losses;
		/// <summary>Messages received (the friends screen's message box).</summary>
		public readonly List<Message> Messages = new List<Message>();
	}

	/// <summary>A message received: its type (0 a message, 1 a friend request, 5 a gift request ...).</summary>
	public class Message
	{
		public int Index;
		public string From;
		public int Type;
		public string Text;
		public DateTime Date;
	}

	/// <summary>A gift in a gold box.</summary>
	public class Gift
	{
		public int Index;
		public string From;
		public long Gold;
		public string Message;
	}

	public static class Accounts
	{
		static readonly Dictionary<string, Account> byId = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
		static int nextGift;
		/// <summary>The gold a new account starts with.</summary>
		public static long StartGold = 1000000;
		/// <summary>The points one level takes.</summary>
		public static long LevelPoints = 1000;

		public static Account Find(string id)
		{
			lock (byId) return id != null && byId.TryGetValue(id, out Account a) ? a : null;
		}

		/// <summary>A new account, or null when the ID is taken.</summary>
		public static Account Add(string id, string password, string email)
		{
			lock (byId)
			{
				if (byId.ContainsKey(id)) return null;
				Account a = new Account { Id = id, Password = password, Email = email, Nick = id, Gold = StartGold };
				byId[id] = a;
				return a;
			}
		}

		public static Account BySession(string session)
		{
			lock (byId)
				foreach (Account a in byId.Values) if (a.Session == session) return a;
			return null;
		}

		/// <summary>The account that the request's ID and session id stand for, or null.</summary>
		public static Account Check(string id, string session)
		{
			Account a = Find(id);
			return a != null && a.Session != null && a.Session == session ? a : null;
		}

		public static Account ByFacebook(string facebookId)
		{
			lock (byId)
				foreach (Account a in byId.Values) if (a.IsFacebook && a.FacebookId == facebookId) return a;
			return null;
		}

		public static List<Account> All()
		{
			lock (byId) return new List<Account>(byId.Values);
		}

		/// <summary>A new session id for a login.</summary>
		public static string NewSession(Account a)
		{
			a.Session = Guid.NewGuid().ToString("N");
			return a.Session;
		}

		/// <summary>Puts a gift of gold into the receiver's gold box.</summary>
		public static Gift AddGift(Account to, string from, long gold, string message)
		{
			lock (byId)
			{
				Gift g = new Gift { Index = ++nextGift, From = from, Gold = gold, Message = message };
				to.Gifts.Add(g);
				return g;
			}
		}

		/// <summary>Puts a message into the receiver's message box.</summary>
		public static Message AddMessage(Account to, string from, int type, string text)
		{
			lock (byId)
			{
				Message m = new Message { Index = ++nextGift, From = from, Type = type, Text = text, Date = DateTime.Now };
				to.Messages.Add(m);
				return m;
			}
		}

		/// <summary>An amount as the players read it: 100 silver make one gold.</summary>
		public static string GoldText(long value) { return (value / 100).ToString("N0", System.Globalization.CultureInfo.InvariantCulture) + " gold"; }

		// An amount on the wire: HI * 100000000 + LO.
		public static int Hi(long value) { return (int)(value / 100000000); }
		public static int Lo(long value) { return (int)(value % 100000000); }
	}
}
