using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Reads the list of the other apps (the other-games icons) from the web server into the static
/// appList. PANLogin polls bStart/bEnd; whoever listens on onDownloadedAppIconImageHandler hears
/// of each icon as it arrives. On the login screen the icons
/// come through AvtDownloader (PANLogin.IconSetup); a later scene fetches any still missing.
/// The reply body holds one app per "&lt;br&gt;", its fields split by '|':
/// gamecode|open(1/0)|iconURL|execAndroid|androidURL|execIOS|iosURL|infoEnglish|infoVietnam
/// </summary>
public class webAppInfos : MonoBehaviour {
	public static webAppInfos Instance;

	public delegate void DownloadedAppIconImageHandler(APP_STATE info);
	public DownloadedAppIconImageHandler onDownloadedAppIconImageHandler;

	public static List<APP_STATE> appList = new List<APP_STATE>();

	public  bool	bStart = false;
	public  bool	bEnd = false;

	public float timeout = 0;
	public float pasttime = 0;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		// A list read in an earlier scene may still lack icons.
		if (appList.Count > 0)
			StartCoroutine( DownloadAppIcons() );
	}

	void Update()
	{
		if (timeout != 0 && pasttime > 30)
		{
			StopCoroutine("OnAppInfosCallback");
			bStart = true;
			bEnd = true;
			timeout = 0;
			pasttime = 0;
		}
		else if (timeout != 0 && pasttime < 30)
		{
			pasttime += Time.smoothDeltaTime;
		}
	}

	public void Get_AppInfosCheck()
	{
		StopCoroutine("OnAppInfosCallback");
		timeout = gPTBuffer.connectionTimeout;
		pasttime = 0;
		StartCoroutine( "OnAppInfosCallback" );
	}

	public int GetOpenAppCount()
	{
		int nCount = 0;
		for (int i = 0; i < appList.Count; i++)
		{
			if (appList[i].bOpen) nCount++;
		}
		return nCount;
	}

	public IEnumerator OnAppInfosCallback()
	{
		bStart = true;

		string url = string.Format(webServerSet.Instance.Get_Url(WEBURL.REQ_APP_INFOS) + "?gcode={0}", gPTBuffer.GetGameCode());
		Debug.Log(webServerSet.Instance.Get_Url(WEBURL.REQ_APP_INFOS));

		WWW www = new WWW( url );
		yield return www;

		timeout = 0;
		pasttime = 0;

		if(www.error != null)
		{
			Debug.Log( www.error );
		}
		else
		{
			string result = www.text;
			Debug.Log(result);

			string szBody = GetBody(result);

			if (szBody != null)
			{
				string szMsg = szBody.Replace("\n", string.Empty).Replace("\r", string.Empty);
				string[] apps = szMsg.Split(new string[]{ "<br>" }, System.StringSplitOptions.RemoveEmptyEntries);

				appList.Clear();
				for (int i = 0; i < apps.Length; i++)
				{
					string[] token = apps[i].Split(new char[]{ '|'});
					if (token.Length < 9) continue;

					APP_STATE info = new APP_STATE();
					info.szGameCode		= token[0].Trim();
					info.nGameCode		= int.Parse(info.szGameCode);
					info.bOpen			= token[1].Trim().Equals("1");
					info.iconURL		= token[2].Trim();
					info.execAndroid	= token[3].Trim();
					info.szAndroidUrl	= token[4].Trim();
					info.execIOS		= token[5].Trim();
					info.szIOSUrl		= token[6].Trim();
					info.infoEnglish	= token[7].Trim();
					info.infoVietnam	= token[8].Trim();
					appList.Add(info);
				}
			}
			else
			{
				Debug.Log( "web error" );
			}
		}

		bEnd = true;
	}

	IEnumerator DownloadAppIcons()
	{
		APP_STATE[] apps = appList.ToArray();
		for (int i = 0; i < apps.Length; i++)
		{
			if (apps[i].iconTexture != null || apps[i].iconURL.Length == 0) continue;

			Texture tex = AnyTexCache.Get(apps[i].iconURL);
			if (tex == null)
			{
				WWW www = new WWW( apps[i].iconURL );
				yield return www;

				if (www.error != null)
				{
					Debug.Log( www.error );
					continue;
				}

				tex = www.texture;
				AnyTexCache.Add(apps[i].iconURL, tex);
			}

			SetAppIcon(apps[i], tex);
		}
	}

	/// <summary>
	/// An icon that AvtDownloader fetched for the login screen (PANLogin names this method).
	/// </summary>
	void OnAppIconTexture(stDownloadedEventArg arg)
	{
		for (int i = 0; i < appList.Count; i++)
		{
			if (appList[i].iconURL.Equals(arg.name))
				SetAppIcon(appList[i], arg.tex);
		}
	}

	void SetAppIcon(APP_STATE info, Texture tex)
	{
		if (info.iconTexture != null) return;

		info.iconTexture = tex;

		if (onDownloadedAppIconImageHandler != null)
			onDownloadedAppIconImageHandler(info);
	}

	// The text between <body> and </body> (either case), or null when the reply has no body.
	static string GetBody(string result)
	{
		int nStart = result.IndexOf("<body>", System.StringComparison.OrdinalIgnoreCase);
		int nEnd = result.IndexOf("</body>", System.StringComparison.OrdinalIgnoreCase);
		if (nStart < 0 || nEnd < nStart) return null;

		return result.Substring(nStart + 6, nEnd - nStart - 6);
	}
}
