// Stand-in for the game's web server (not rebuilt): the config URL and the web services of the URL list
// (WEBURL order), answered from what each request carries and the stand-in's own small state. It takes
// plain and proxy-form HTTP/1.1 requests on 127.0.0.1 and answers each by its path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Server
{
	public class WebServer
	{
		/// <summary>What the config reply says: 0 is open; any other state closes with Message.</summary>
		public int State;
		public string Message = "OK";
		/// <summary>The oldest client version still accepted.</summary>
		public string Version = "1.3.5";
		/// <summary>The sign-up SMS: the number it goes to, then its text (U, P, E stand for ID, password, e-mail).</summary>
		public string SmsSignup = "8800|<U> <P> <E>";
		/// <summary>The invitation texts by kind; an e-mail one is title|text.</summary>
		public readonly Dictionary<string, string> InviteTexts = new Dictionary<string, string>
		{
			{ "SMS", "Come and play dominoes with me!" },
			{ "EMAIL", "An invitation|Come and play dominoes with me!" },
			{ "FACEBOOK", "Come and play dominoes with me!" },
		};
		/// <summary>The country that the address lookup answers.</summary>
		public string Country = "ID";
		/// <summary>The Facebook user signed in to the browser that opens the Facebook login page.</summary>
		public string FacebookUserId = "100000000000001";
		public string FacebookUserName = "FacebookUser";
		/// <summary>The maker's apps: game code, name.</summary>
		public readonly Dictionary<int, string> Apps = new Dictionary<int, string>
		{
			{ 1, "Phom card table" }, { 15, "Chinese chess" }, { 32, "Domino table" }, { 34, "Domino 99 table" },
		};

		// PC Facebook login keys -> the account signed in for that key (null until the login page is visited).
		readonly Dictionary<string, Account> facebookKeys = new Dictionary<string, Account>();
		readonly TcpListener listener;
		readonly Dictionary<string, Func<Dictionary<string, string>, byte[], byte[]>> routes = new Dictionary<string, Func<Dictionary<string, string>, byte[], byte[]>>();

		public int Port { get; private set; }

		public WebServer(int port)
		{
			listener = Servers.Listen(port);
			Port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
			routes["/"] = (query, body) => Page(State + "|" + Message + "|" + string.Join("|", Urls()));
			Route(WEBURL.REQ_SMS_SIGNUP, query => SmsSignup);
			Route(WEBURL.REQ_APP_INFOS, AppInfos);
			Route(WEBURL.REQ_CHECK_VERSION, query => new Version(query["gversion"]) >= new Version(Version) ? "Y" : "N");
			Route(WEBURL.REQ_INVITE_MSG, query => InviteTexts[query["msgtype"]]);
			routes["/icon"] = (query, body) => UnityEngine.Png.Blank(64, 64);
			// The default avatar of each sex (0 or 1): a blank picture (the art is not here).
			Raw(WEBURL.REQ_DOWNLOAD_AVATAR, (query, body) => query["sex"] == "0" || query["sex"] == "1" ? UnityEngine.Png.Blank(64, 64) : null);
			routes["/store"] = (query, body) => Page(Apps[int.Parse(query["code"])]);
			Route(WEBURL.REQ_LOGIN, Login);
			Route(WEBURL.REQ_REGISTER, Register);
			Route(WEBURL.REQ_FIND_PASSWORD, FindPassword);
			Route(WEBURL.REQ_FB_PCKEY, FacebookKey);
			Route(WEBURL.REQ_FB_PC_OPENURL, FacebookLoginPage);
			Route(WEBURL.REQ_FB_CHECKKEY, FacebookKeyCheck);
			Route(WEBURL.REQ_SUPPORT_URL, query => "Support: write to the game's support desk.");
			Route(WEBURL.REQ_USER_ONCASH, Cash);
			Route(WEBURL.REQ_GET_CONTRYCODE, query => Country);
			Route(WEBURL.REQ_SETBOXPASS, SetBoxPassword);
			Route(WEBURL.REQ_LOGINBOX, LoginBox);
			// The portal's terms page that the register dialog opens.
			routes["/id_member/member_eula.asp"] = (query, body) => Page("Terms of use");
			Route(WEBURL.REQ_CHANGE_PASS, InfoServer.ChangePassword);
			WebStore.Add(this);
			WebMyInfoSafe.Add(this);
			new Thread(Accept) { IsBackground = true }.Start();
		}

		/// <summary>Slots of the list that hold a text, not an address: the support phone and the share texts.</summary>
		public readonly Dictionary<WEBURL, string> Texts = new Dictionary<WEBURL, string>
		{
			{ WEBURL.REQ_SUPPORT_PHONENUMBER, "0800 100 200" },
			{ WEBURL.REQ_FB_SCREENSHOT_SHAREMSG, "Look at my domino hand!" },
			{ WEBURL.REQ_FB_POSTING_GAMELINK_MSG, "Come and play dominoes with me!" },
		};

		/// <summary>The URL list in WEBURL order: each service at its own path on this server.</summary>
		IEnumerable<string> Urls()
		{
			// The client appends "&..." to the two Facebook login pages: their address carries the '?'.
			foreach (WEBURL slot in Enum.GetValues(typeof(WEBURL)))
				yield return Texts.TryGetValue(slot, out string text) ? text : "http://" + Servers.Host + ":" + Port + "/" + slot
					+ (slot == WEBURL.REQ_FACEBOOK_LOGIN || slot == WEBURL.REQ_FB_PC_OPENURL ? "?" : "");
		}

		/// <summary>A service of the URL list that reads the request's body or answers bytes as they are.</summary>
		public void Raw(WEBURL service, Func<Dictionary<string, string>, byte[], byte[]> answer)
		{
			routes["/" + service] = answer;
		}

		/// <summary>A service of the URL list that answers a page from the request's query.</summary>
		public void Route(WEBURL service, Func<Dictionary<string, string>, string> answer)
		{
			routes["/" + service] = (query, body) => Page(answer(query));
		}

		// The maker's apps, each with a blank icon (the art is not here) and its store page.
		string AppInfos(Dictionary<string, string> query)
		{
			List<string> apps = new List<string>();
			string here = "http://" + Servers.Host + ":" + Port;
			foreach (KeyValuePair<int, string> app in Apps)
				apps.Add(app.Key.ToString("00") + "|1|" + here + "/icon?code=" + app.Key + "||" + here + "/store?code=" + app.Key + "||" + here + "/store?code=" + app.Key + "|" + app.Value + "|" + app.Value);
			return string.Join("<br>", apps);
		}

		// The login line: "sessionid=SID<br>info server ip|port|channel". Without a game code it is the
		// account check of the link dialog (webCydazoCheckIn): "0|nick". A wrong password is 2 (the
		// client shows its message and counts it towards the captcha; webLogin shows no message for
		// the negative codes), an unknown ID 1.
		string Login(Dictionary<string, string> query)
		{
			Account a = Accounts.Find(query["userid"]);
			if (a == null || a.IsFacebook) return "1";
			if (a.Password != query["passwd"]) return "2";
			if (!query.ContainsKey("gcode")) return "0|" + a.Nick;
			return SessionLine(a);
		}

		static string SessionLine(Account a)
		{
			return "sessionid=" + Accounts.NewSession(a) + "<br>" + Servers.Host + "|" + Servers.InfoPort + "|" + a.Channel;
		}

		// 0 registered, 104 the ID is taken.
		string Register(Dictionary<string, string> query)
		{
			return Accounts.Add(query["accName"].ToLower(), query["accpass"], query["accemail"]) == null ? "104" : "0";
		}

		// 0 the password went to the e-mail address, 2 the ID and e-mail do not match.
		string FindPassword(Dictionary<string, string> query)
		{
			Account a = Accounts.Find(query["uid"]);
			if (a == null || !string.Equals(a.Email, query["email"], StringComparison.OrdinalIgnoreCase)) return "2|";
			UnityEngine.Debug.Log("web stand-in: mail to " + a.Email + ": the password of " + a.Id + " is " + a.Password);
			return "0|";
		}

		// A new key for a PC Facebook login.
		string FacebookKey(Dictionary<string, string> query)
		{
			string key = Guid.NewGuid().ToString("N");
			lock (facebookKeys) facebookKeys[key] = null;
			return key;
		}

		// The login page the client opens in the browser: the Facebook user signed in there (made an
		// account on the first visit) is logged in for the key.
		string FacebookLoginPage(Dictionary<string, string> query)
		{
			lock (facebookKeys)
			{
				if (!query.TryGetValue("pckey", out string key) || !facebookKeys.ContainsKey(key)) return "Unknown login key.";
				Account a = Accounts.ByFacebook(FacebookUserId);
				if (a == null)
				{
					a = Accounts.Add("fb" + FacebookUserId, Guid.NewGuid().ToString("N"), "");
					a.IsFacebook = true;
					a.FacebookId = FacebookUserId;
					a.Nick = FacebookUserName;
				}
				facebookKeys[key] = a;
				return "Signed in with Facebook as " + a.Nick + ". You can go back to the game.";
			}
		}

		// "Y|id|sid|ip|port|channel" once the key's login page was visited, "N" before.
		string FacebookKeyCheck(Dictionary<string, string> query)
		{
			lock (facebookKeys)
			{
				if (!facebookKeys.TryGetValue(query["pckey"], out Account a) || a == null) return "N";
				facebookKeys.Remove(query["pckey"]);
				return "Y|" + a.Id + "|" + SessionLine(a).Substring("sessionid=".Length).Replace("<br>", "|");
			}
		}

		// "0|cash" for a logged-in user.
		string Cash(Dictionary<string, string> query)
		{
			Account a = Accounts.Check(query["userid"], query["sessionid"]);
			return a == null ? "1|" : "0|" + a.Cash;
		}

		// The safe's password: "0|" set.
		string SetBoxPassword(Dictionary<string, string> query)
		{
			Account a = Accounts.Find(query["uid"]);
			if (a == null) return "1|";
			a.BoxPassword = query["upwd"];
			return "0|";
		}

		// "0|" when the safe's password is right (the main home's safe button asks with the empty one
		// to learn whether a password is set).
		string LoginBox(Dictionary<string, string> query)
		{
			Account a = Accounts.Find(query["uid"]);
			// A safe whose password was never set opens with the empty one.
			return a != null && (a.BoxPassword ?? "") == query["upwd"] ? "0|" : "1|";
		}

		/// <summary>A reply as the client's parsers read it: text before and after the body.</summary>
		public static byte[] Page(string body) { return Encoding.UTF8.GetBytes("<html><body>" + body + "</body></html>"); }

		void Accept()
		{
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				new Thread(() => Serve(client)) { IsBackground = true }.Start();
			}
		}

		void Serve(TcpClient client)
		{
			using (client)
			using (NetworkStream stream = client.GetStream())
			{
				string[] request = ReadLine(stream).Split(' ');
				if (request.Length < 2) return;	// a probe that only looked whether the server listens
				int length = 0;
				string line;
				while ((line = ReadLine(stream)).Length > 0)
					if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(line.Substring(15).Trim());
				byte[] body = new byte[length];
				for (int read = 0; read < length;) read += stream.Read(body, read, length - read);

				// A tunnel to an outside https address (a Facebook photo) is refused: nothing outside is reached.
				if (request[0] == "CONNECT")
				{
					byte[] refused = Encoding.ASCII.GetBytes("HTTP/1.1 403 Forbidden\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
					stream.Write(refused, 0, refused.Length);
					return;
				}
				Uri uri = new Uri(request[1].StartsWith("/") ? "http://" + Servers.Host + request[1] : request[1]);
				Dictionary<string, string> query = Query(uri.Query.TrimStart('?'));
				byte[] bytes;
				int status = 200;
				try { bytes = routes.TryGetValue(uri.AbsolutePath, out var route) ? route(query, body) : null; }
				catch (Exception e) { bytes = Encoding.UTF8.GetBytes(e.Message); status = 500; }
				if (bytes == null) { bytes = Encoding.UTF8.GetBytes("not found"); status = 404; }
				byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + (status == 200 ? " OK" : " Error") + "\r\nContent-Type: text/html; charset=utf-8\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n");
				stream.Write(head, 0, head.Length);
				stream.Write(bytes, 0, bytes.Length);
			}
		}

		static Dictionary<string, string> Query(string text)
		{
			Dictionary<string, string> query = new Dictionary<string, string>();
			foreach (string pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				string[] kv = pair.Split('=', 2);
				query[Uri.UnescapeDataString(kv[0].Replace('+', ' '))] = kv.Length > 1 ? Uri.UnescapeDataString(kv[1].Replace('+', ' ')) : "";
			}
			return query;
		}

		static string ReadLine(Stream stream)
		{
			StringBuilder line = new StringBuilder();
			int b;
			while ((b = stream.ReadByte()) >= 0 && b != '\n') if (b != '\r') line.Append((char)b);
			return line.ToString();
		}
	}
}
