// Stand-in for the Unity engine's WWW and WWWForm (namespace UnityEngine): real HTTP through
// HttpClient, by way of the proxy that http_proxy names, and file:// reads. A coroutine that yields
// a WWW resumes when it is done.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static HttpClient client;
		static string clientProxy;

		// The client for the proxy that http_proxy names now (none when it is not set); addresses on
		// this machine are asked directly.
		internal static HttpClient Client()
		{
			string proxy = Environment.GetEnvironmentVariable("http_proxy");
			lock (typeof(WWW))
			{
				if (client == null || proxy != clientProxy)
				{
					HttpClientHandler handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy) };
					if (handler.UseProxy) handler.Proxy = new System.Net.WebProxy(proxy, true);
					client = new HttpClient(handler);
					clientProxy = proxy;
				}
				return client;
			}
		}
		readonly Task task;
		byte[] m_bytes = new byte[0];
		string m_error;

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			task = Task.Run(() => Fetch(url, form));
		}

		public string url { get; private set; }
		public bool isDone { get { return task.IsCompleted; } }
		public byte[] bytes { get { return isDone ? m_bytes : new byte[0]; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
		public string error { get { return isDone ? m_error : null; } }
		public Texture2D texture { get { return new Texture2D(bytes); } }

		async Task Fetch(string url, WWWForm form)
		{
			try
			{
				if (url.StartsWith("file://")) { m_bytes = File.ReadAllBytes(url.Substring(7)); return; }
				HttpResponseMessage reply = form == null ? await Client().GetAsync(url) : await Client().PostAsync(url, form.Content());
				m_bytes = await reply.Content.ReadAsByteArrayAsync();
				if (!reply.IsSuccessStatusCode) m_error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
			}
			catch (Exception e) { m_error = e.Message; }
		}

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? "").Replace("%20", "+"); }
	}

	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		readonly List<(string name, byte[] data, string file, string type)> files = new List<(string, byte[], string, string)>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) { files.Add((fieldName, contents, fileName, mimeType)); }

		// Fields alone go url-encoded; with a file the form is multipart, as the engine sends them.
		internal HttpContent Content()
		{
			if (files.Count == 0) return new FormUrlEncodedContent(fields);
			MultipartFormDataContent multipart = new MultipartFormDataContent();
			foreach (var f in fields) multipart.Add(new StringContent(f.Value), f.Key);
			foreach (var f in files)
			{
				ByteArrayContent part = new ByteArrayContent(f.data ?? new byte[0]);
				part.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(f.type);
				multipart.Add(part, f.name, f.file);
			}
			return multipart;
		}
	}
}
