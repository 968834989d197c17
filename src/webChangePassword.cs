using UnityEngine;
using System.Collections;

/// <summary>
/// Changes the account password (the safe-box password when bSafe) on the web server. The reply
/// body is "code|..."; code 0 means changed, and then iResultCode is 1. Any other code, an error or
/// no reply leaves iResultCode 0. PANChangePW polls isDone().
/// </summary>
public class webChangePassword : MonoBehaviour {
	public static webChangePassword Instance;

	public bool bStart = false;
	public bool bEnd = false;
	public int iResultCode = 0;

	private float timeout = 0;
	private float pasttime = 0;

	void Awake()
	{
		Instance = this;
	}

	void Update()
	{
		if (timeout != 0 && pasttime > 30)
		{
			StopAllCoroutines();
			bStart = true;
			bEnd = true;
			iResultCode = 0;
			timeout = 0;
			pasttime = 0;
		}
		else if (timeout != 0 && pasttime < 30)
		{
			pasttime += Time.smoothDeltaTime;
		}
	}

	public bool isDone()
	{
		if(bStart && bEnd)
			return true;

		return false;
	}

	public void Reset()
	{
		bStart = false;
		bEnd = false;
		timeout = 0;
		pasttime = 0;
	}

	public void ReqChangePassword(string id, string pwdnow, string pwdnew, bool bSafe)
	{
		StopAllCoroutines();
		timeout = gPTBuffer.connectionTimeout;
		pasttime = 0;
		StartCoroutine( OnChangePassword( id, pwdnow, pwdnew, bSafe ) );
	}

	public IEnumerator OnChangePassword(string id, string pwdnow, string pwdnew, bool bSafe)
	{
		bStart = true;
		iResultCode = 0;

		WEBURL eUrl = bSafe ? WEBURL.REQ_CHANGEBOXPASS : WEBURL.REQ_CHANGE_PASS;
		string url = string.Format(webServerSet.Instance.Get_Url(eUrl) + "?uid={0}&nowaccpass={1}&newaccpass={2}", WWW.EscapeURL(id), WWW.EscapeURL(pwdnow), WWW.EscapeURL(pwdnew));
		Debug.Log(webServerSet.Instance.Get_Url(eUrl));

		WWW www = new WWW( url );
		yield return www;

		timeout = 0;
		pasttime = 0;

		if(www.error != null)
		{
			Debug.Log( www.error );
			iResultCode = 0;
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

				if (token[0].Trim().Equals("0"))
					iResultCode = 1;
				else
					iResultCode = 0;
			}
			else
			{
				iResultCode = 0;
				Debug.Log( "web error" );
			}
		}

		bEnd = true;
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
