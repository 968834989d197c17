using UnityEngine;
using System.Collections;

/// <summary>
/// Asks the web server whether this client version may still play. The reply body starts with Y
/// (this version is current) or N (an update is needed); PANLogin polls versionStart/versionEnd.
/// </summary>
public class webVersion : MonoBehaviour {
	public static webVersion Instance;

	public  bool	versionStart = false;
	public  bool	versionEnd = false;
	public  int		getVersionOK = 0;
	public  string	versionConfirm = string.Empty;

	public float timeout = 0;
	public float pasttime = 0;

	void Awake()
	{
		Instance = this;
	}

	void Update()
	{
		if (timeout != 0 && pasttime > 30)
		{
			StopAllCoroutines();
			getVersionOK = 0;
			versionStart = true;
			versionEnd = true;
			timeout = 0;
			pasttime = 0;
		}
		else if (timeout != 0 && pasttime < 30)
		{
			pasttime += Time.smoothDeltaTime;
		}
	}

	public void Get_VersionCheck()
	{
		StopAllCoroutines();
		timeout = gPTBuffer.connectionTimeout;
		pasttime = 0;
		StartCoroutine( OnVersionCallback() );
	}

	public IEnumerator OnVersionCallback()
	{
		versionStart = true;
		versionConfirm = string.Empty;

		string url = string.Format(webServerSet.Instance.Get_Url(WEBURL.REQ_CHECK_VERSION) + "?gcode={0}&gversion={1}", gPTBuffer.GetGameCode(), gPTBuffer.thisVer);
		Debug.Log(webServerSet.Instance.Get_Url(WEBURL.REQ_CHECK_VERSION));

		WWW www = new WWW( url );
		yield return www;

		timeout = 0;
		pasttime = 0;

		if(www.error != null)
		{
			Debug.Log( www.error );
			getVersionOK = 0;
		}
		else
		{
			string result = www.text;
			Debug.Log(result);

			string szBody = GetBody(result);

			if (szBody != null)
			{
				string szMsg = szBody.Replace("\n", string.Empty).Replace("\r", string.Empty);
				string[] token = szMsg.Split(new char[]{ '|'});

				versionConfirm = token[0].Trim();
				getVersionOK = 1;
			}
			else
			{
				getVersionOK = 0;
				Debug.Log( "web error" );
			}
		}

		versionEnd = true;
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
