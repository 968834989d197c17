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
	}

	public static class Accounts
	{
		static readonly Dictionary<string, Account> byId = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
		/// <summary>The gold a new account starts with.</summary>
		public static long StartGold = 1000000;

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
	}
}
