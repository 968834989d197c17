// Stand-in for the info server's news and options answers (not rebuilt): the news and events it
// holds per language (4028 -> 4029, 4030 -> 4031), the newest version (4077 -> 4039), the push
// setting (4071 -> 4072) and the option change (4018 -> 4019), kept on the account so that the next
// login's 4003 carries it; and the web service REQ_CHANGE_PASS (webChangePassword).
using System;
using System.Collections.Generic;

namespace Server
{
	public partial class Account
	{
		/// <summary>Push notices (1 on, 0 off) and the device they go to.</summary>
		public int Push = 1;
		public string PushDevice = "";
	}

	public partial class InfoServer
	{
		/// <summary>The news and the events by language (LANGUAGE: 0 English, 1 Indonesian), newest first.</summary>
		public readonly Dictionary<int, List<stINFO_NEWS>> News = new Dictionary<int, List<stINFO_NEWS>>
		{
			{ 0, new List<stINFO_NEWS>
			{
				Item("Version 1.3.6 is out", "2024-05-02 09:00:00", "", "Update for a faster table and new domino sets.", Page("/icon?code=34"), Page("/store?code=34")),
				Item("Welcome to the table", "2024-04-20 12:00:00", "", "Pick a channel on the main home and take a seat.", "", Page("/" + WEBURL.REQ_SUPPORT_URL)),
				Item("Server maintenance", "2024-04-10 02:00:00", "", "The servers rest from 02:00 to 04:00.", "", ""),
			} },
			// The Indonesian desk has no news yet: its readers get the events.
			{ 1, new List<stINFO_NEWS>() },
		};
		public readonly Dictionary<int, List<stINFO_NEWS>> Events = new Dictionary<int, List<stINFO_NEWS>>
		{
			{ 0, new List<stINFO_NEWS>
			{
				Item("Double gold weekend", "2024-05-04 00:00:00", "2024-05-05 23:59:59", "Every win pays double gold.", "", ""),
				Item("Invite a friend", "2024-05-01 00:00:00", "2024-05-31 23:59:59", "Each friend who joins brings you 10,000 gold.", "", Page("/" + WEBURL.REQ_SUPPORT_URL)),
			} },
			{ 1, new List<stINFO_NEWS>
			{
				Item("Akhir pekan emas ganda", "2024-05-04 00:00:00", "2024-05-05 23:59:59", "Setiap kemenangan dibayar emas ganda.", "", ""),
				Item("Ajak teman", "2024-05-01 00:00:00", "2024-05-31 23:59:59", "Setiap teman yang bergabung memberi 10.000 emas.", "", Page("/" + WEBURL.REQ_SUPPORT_URL)),
			} },
		};
		/// <summary>The newest version in the stores; an older client sees the new-version mark.</summary>
		public string NewestVersion = "1.3.6";

		static stINFO_NEWS Item(string title, string start, string end, string text, string image, string link)
		{
			return new stINFO_NEWS { szNEWSTITLE = title, szSTARTDATE = start, szENDDATE = end, szNEWSCONTENT = text, szNEWSIMGURL = image, szNEWSLINKURL = link };
		}

		// A page of the web stand-in (its port is read when the address is handed out).
		static string Page(string path) { return "http://" + Servers.Host + ":" + Servers.WebPort + path; }

		// The items of the request's language (English for one without any).
		static List<stINFO_NEWS> OfLanguage(Dictionary<int, List<stINFO_NEWS>> items, int lang)
		{
			return items.TryGetValue(lang, out List<stINFO_NEWS> list) ? list : items[0];
		}

		partial void AddNewsOptionHandlers()
		{
			// 4028 -> 4029 the news, 4030 -> 4031 the events, in the request's language.
			handlers[4028] = (s, buf) => NewsList(s, buf, 4029, News);
			handlers[4030] = (s, buf) => NewsList(s, buf, 4031, Events);
			// 4077 -> 4039: nINDEX 1 when a newer version than the client's ("S<gamecode>.<version>") is out.
			handlers[4077] = (s, buf) =>
			{
				Account a = Caller(s, buf, false);
				if (a == null) return;
				string version = PKMAKER.get_String(buf);
				Version client;
				bool old = Version.TryParse(version.Substring(version.IndexOf('.') + 1), out client) && client < new Version(NewestVersion);
				s.Send(4039, b => PKMAKER.make_Long(b, old ? 1 : 0));
			};
			// 4071 -> 4072: push notices on or off for the device.
			handlers[4071] = (s, buf) =>
			{
				Account a = Caller(s, buf);
				if (a == null) return;
				PKMAKER.get_Long(buf);		// nDEVICETYPE
				int value = PKMAKER.get_Long(buf);
				a.PushDevice = PKMAKER.get_String(buf);
				a.Push = value == 0 ? 0 : 1;
				s.Send(4072, b =>
				{
					PKMAKER.make_Long(b, 1);
					PKMAKER.make_Long(b, a.Push);
					PKMAKER.make_String(b, a.Push == 1 ? "Push notices are on." : "Push notices are off.");
				});
			};
			// 4018 -> 4019: messages and friend requests received, and the status text.
			handlers[4018] = (s, buf) =>
			{
				Account a = Caller(s, buf, false);
				if (a == null) return;
				a.RecMsg = PKMAKER.get_Long(buf);
				a.RecInvite = PKMAKER.get_Long(buf);
				a.StatusMsg = PKMAKER.get_String(buf);
				s.Send(4019, b => { PKMAKER.make_Long(b, 1); PKMAKER.make_String(b, "Your options are saved."); });
			};
		}

		void NewsList(Session s, ByteBuffer[] buf, int reply, Dictionary<int, List<stINFO_NEWS>> items)
		{
			string id = PKMAKER.get_String(buf), sid = PKMAKER.get_String(buf);
			int lang = PKMAKER.get_Long(buf);
			Account a = Accounts.Check(id, sid);
			if (a == null) { SendRequestError(s, 2, "The login has expired. Log in again."); return; }
			s.Account = a;
			s.Send(reply, b => WriteList(b, OfLanguage(items, lang), r => r.get(b)));
		}

		/// <summary>
		/// REQ_CHANGE_PASS?uid=&amp;nowaccpass=&amp;newaccpass=: "0|" changed (the next login needs the new
		/// password), "1|" the ID or the current password is wrong.
		/// </summary>
		public static string ChangePassword(Dictionary<string, string> query)
		{
			Account a = Accounts.Find(query["uid"]);
			if (a == null || a.IsFacebook || a.Password != query["nowaccpass"] || query["newaccpass"].Length == 0) return "1|";
			a.Password = query["newaccpass"];
			return "0|";
		}
	}
}
