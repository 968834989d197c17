// Stand-in for the web services of the my-info and safe screens (not rebuilt): the e-mail change
// page, the profile photo upload (kept waiting for approval) and its download, and the safe's
// password change and recovery.
using System;
using System.Collections.Generic;
using System.Text;

namespace Server
{
	public static class WebMyInfoSafe
	{
		/// <summary>The photos uploaded, by name.</summary>
		static readonly Dictionary<string, byte[]> photos = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

		public static void Add(WebServer web)
		{
			// The safe's password: "0|" changed; "1|" the current one is wrong (the account's own is
			// changed by REQ_CHANGE_PASS, InfoNewsOption.cs).
			web.Route(WEBURL.REQ_CHANGEBOXPASS, q =>
			{
				Account a = Accounts.Find(q["uid"]);
				if (a == null || (a.BoxPassword ?? "") != q["nowaccpass"]) return "1|";
				a.BoxPassword = q["newaccpass"];
				return "0|";
			});
			// The safe's password is mailed: "0|" sent, "2|" the ID and e-mail do not match.
			web.Route(WEBURL.REQ_FINDBOXPASS, q =>
			{
				Account a = Accounts.Find(q["uid"]);
				if (a == null || !string.Equals(a.Email, q["email"], StringComparison.OrdinalIgnoreCase)) return "2|";
				UnityEngine.Debug.Log("web stand-in: mail to " + a.Email + ": the safe password of " + a.Id + " is " + (a.BoxPassword ?? "not set"));
				return "0|";
			});
			web.Route(WEBURL.REQ_CHANGE_EMAIL, ChangeEmailPage);
			// The photo comes as a multipart form, its file named after the login ID.
			web.Raw(WEBURL.REQ_UPLOAD_PHOTO, (q, body) =>
			{
				string text = Encoding.Latin1.GetString(body);
				int name = text.IndexOf("filename=", StringComparison.Ordinal), data = text.IndexOf("\r\n\r\n", Math.Max(name, 0), StringComparison.Ordinal);
				if (name < 0 || data < 0) return null;
				string file = text.Substring(name + 9, text.IndexOf("\r\n", name, StringComparison.Ordinal) - name - 9).Split(';')[0].Trim('"', ' ');
				Account a = Accounts.Find(file.EndsWith(".png") ? file.Substring(0, file.Length - 4) : file);
				int end = text.IndexOf("\r\n" + text.Substring(0, text.IndexOf("\r\n", StringComparison.Ordinal)), data, StringComparison.Ordinal);
				if (a == null || end < 0) return null;
				lock (photos) photos[file] = body[(data + 4)..end];
				a.PendingPhoto = file;
				return WebServer.Page("0");
			});
			web.Raw(WEBURL.REQ_DOWNLOAD_PHOTO, (q, body) => { lock (photos) return photos.TryGetValue(q["photo"], out byte[] png) ? png : null; });
		}

		// The page that changes an account's e-mail address: a form, and what its sending did.
		static string ChangeEmailPage(Dictionary<string, string> q)
		{
			Account a = Accounts.Find(q["userid"]);
			if (a == null) return "There is no such user.";
			string done = "";
			if (q.TryGetValue("email", out string email) && q.TryGetValue("passwd", out string pw))
			{
				bool ok = pw == a.Password && email.IndexOf('@') > 0;
				if (ok) a.Email = email;
				done = ok ? "Your e-mail address is changed.<br>" : "The password or the address is wrong.<br>";
			}
			return done + "The e-mail address of " + a.Id + " is " + a.Email + ".<form>"
				+ "<input type=hidden name=userid value=" + a.Id + ">New address: <input name=email> Password: <input type=password name=passwd>"
				+ "<input type=submit value=Change></form>";
		}
	}
}
