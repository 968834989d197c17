using UnityEngine;
using System.Collections;

/// <summary>
/// Asks the web server to mail the password of an ID to its e-mail address (the safe-box password
/// when bSafe). The reply body is "code|..."; iResultCode takes the code (0 sent, 1 server error,
/// 2 ID and e-mail do not match, 3 bad e-mail, 4 other), or RESULT_NET when no reply came.
/// PANFindPwd polls isDone().
/// </summary>
public class webFindPassword : MonoBehaviour {
	public static webFindPassword Instance;

	const int RESULT_NET = 99;		// no reply: PANFindPwd shows its network message

	public bool bStart = false;
	public bool bEnd = false;
	public int iResultCode = RESULT_NET;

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
			iResultCode = RESULT_NET;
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

	public void ReqFindPassword(string id, string email, bool bSafe)
	{
		StopAllCoroutines();
		timeout = gPTBuffer.connectionTimeout;
		pasttime = 0;
		StartCoroutine( OnFindPassword( id, email, bSafe ) );
	}

	public IEnumerator OnFindPassword(string id, string email, bool bSafe)
	{
		bStart = true;
		iResultCode = RESULT_NET;

		WEBURL eUrl = bSafe ? WEBURL.REQ_FINDBOXPASS : WEBURL.REQ_FIND_PASSWORD;
		string url = string.Format(webServerSet.Instance.Get_Url(eUrl) + "?uid={0}&email={1}", WWW.EscapeURL(id), WWW.EscapeURL(email));
		Debug.Log(webServerSet.Instance.Get_Url(eUrl));

		WWW www = new WWW( url );
		yield return www;

		timeout = 0;
		pasttime = 0;

		if(www.error != null)
		{
			Debug.Log( www.error );
			iResultCode = RESULT_NET;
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

				if (!int.TryParse(token[0].Trim(), out iResultCode))
					iResultCode = RESULT_NET;
			}
			else
			{
				iResultCode = RESULT_NET;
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
