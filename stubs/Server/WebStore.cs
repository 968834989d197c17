// Stand-in for the store's and Facebook's web services (not rebuilt): the gold items sold for cash,
// the prepaid-card top-up and its charge page, and the Facebook invitation check. No payment service
// is rebuilt: every prepaid card is refused as unpaid and no cash is ever added.
using System;
using System.Collections.Generic;
using System.Text;

namespace Server
{
	public static class WebStore
	{
		/// <summary>The gold items: code, gold (silver units, 100 make one gold), cash price.</summary>
		public static readonly List<(string Code, long Gold, long Cash)> Items = new List<(string, long, long)>
		{
			("GOLD10K", 1000000, 1000), ("GOLD55K", 5500000, 5000), ("GOLD120K", 12000000, 10000),
		};

		public static void Add(WebServer web)
		{
			// "0|index,code,gold,cash|..." for a logged-in user.
			web.Route(WEBURL.REQ_CHARGING_ONCASH, q =>
			{
				if (Accounts.Check(q["userid"], q["sessionid"]) == null) return "1|";
				List<string> items = new List<string> { "0" };
				for (int i = 0; i < Items.Count; i++) items.Add((i + 1) + "," + Items[i].Code + "," + Items[i].Gold + "," + Items[i].Cash);
				return string.Join("|", items);
			});
			web.Route(WEBURL.REQ_PPCARD_MULTI, PrepaidCard);
			// With userid only it is the charge page that the message box and the web player open.
			web.Route(WEBURL.REQ_PPCARD_PUBLIC, q => q.ContainsKey("napId") ? PrepaidCard(q) : ChargePage(q));
			// The invited friends' ids came with the page's answer: "1" (the whole reply, no page around
			// it) tells the client to report the count (info 4103), "0" that nobody was invited.
			web.Raw(WEBURL.REQ_FBINVITE_REWARD_MOBILE, (q, body) =>
			{
				bool invited = Accounts.Find(q["userid"]) != null && q.TryGetValue("ids", out string ids) && ids.Length > 0;
				return Encoding.UTF8.GetBytes(invited ? "1" : "0");
			});
		}

		// The payment service is not here: 1 for an unknown user, else 2, the card is not paid.
		static string PrepaidCard(Dictionary<string, string> q)
		{
			if (Accounts.Find(q["napId"]) == null) return "1|UNKNOWN USER";
			q.TryGetValue("napCardType", out string type);
			UnityEngine.Debug.Log("web stand-in: prepaid card " + q["napSerial"] + " (" + (string.IsNullOrEmpty(type) ? "multi" : type) + ") of " + q["napId"] + ": unpaid");
			return "2|UNPAID";
		}

		static string ChargePage(Dictionary<string, string> q)
		{
			Account a = Accounts.Find(q.TryGetValue("userid", out string id) ? id : null);
			if (a == null) return "There is no such user.";
			return "Cash of " + a.Id + ": " + a.Cash + ".<br>Top-up by prepaid card: the payment service is not available here, no card is paid.";
		}
	}
}
