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
		/// <summary>The maker's apps: game code, name.</summary>
		public readonly Dictionary<int, string> Apps = new Dictionary<int, string>
		{
			{ 1, "Phom card table" }, { 15, "Chinese chess" }, { 32, "Domino table" }, { 34, "Domino 99 table" },
		};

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
			new Thread(Accept) { IsBackground = true }.Start();
		}

		/// <summary>The URL list in WEBURL order: each service at its own path on this server.</summary>
		IEnumerable<string> Urls()
		{
			foreach (string name in Enum.GetNames(typeof(WEBURL)))
				yield return "http://" + Servers.Host + ":" + Port + "/" + name;
		}

		/// <summary>A service of the URL list that answers a page from the request's query.</summary>
		public void Route(WEBURL service, Func<Dictionary<string, string>, string> answer)
		{
			routes["/" + service] = (query, body) => Page(answer(query));
		}

		// The other apps than the one asking, each with a blank icon (the art is not here).
		string AppInfos(Dictionary<string, string> query)
		{
			List<string> apps = new List<string>();
			foreach (KeyValuePair<int, string> app in Apps)
				if (app.Key.ToString() != query["gcode"])
					apps.Add(app.Key + "|1|http://" + Servers.Host + ":" + Port + "/icon?code=" + app.Key + "|||||" + app.Value + "|" + app.Value);
			return string.Join("<br>", apps);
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
				int length = 0;
				string line;
				while ((line = ReadLine(stream)).Length > 0)
					if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(line.Substring(15).Trim());
				byte[] body = new byte[length];
				for (int read = 0; read < length;) read += stream.Read(body, read, length - read);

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
