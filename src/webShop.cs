using UnityEngine;
using System.Collections;

/// <summary>
/// Reads the user's cash balance from the web shop. The callers set userID and sessionID, call
/// Get_OnCash, and poll oncashStart/oncashEnd; getOnCashOK is 1 once OnCash holds the balance.
/// The reply body is "0|balance"; any other first value is a failure code.
/// </summary>
public class webShop : MonoBehaviour {
	public static webShop Instance;

	public  string	userID = string.Empty;
	public  string	sessionID = string.Empty;

	public  bool	oncashStart = false;
	public  bool	oncashEnd = false;
	public  int		getOnCashOK = 0;
	public  long	OnCash = 0;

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
			getOnCashOK = 0;
			oncashStart = true;
			oncashEnd = true;
			timeout = 0;
			pasttime = 0;
		}
		else if (timeout != 0 && pasttime < 30)
		{
			pasttime += Time.smoothDeltaTime;
		}
	}

	public void Get_OnCash()
	{
		StopAllCoroutines();
		timeout = gPTBuffer.connectionTimeout;
		pasttime = 0;
		StartCoroutine( OnCashCallback() );
	}

	public IEnumerator OnCashCallback()
	{
		oncashStart = true;

		string url = string.Format(webServerSet.Instance.Get_Url(WEBURL.REQ_USER_ONCASH) + "?userid={0}&sessionid={1}", WWW.EscapeURL(userID), WWW.EscapeURL(sessionID));
		Debug.Log(webServerSet.Instance.Get_Url(WEBURL.REQ_USER_ONCASH));

		WWW www = new WWW( url );
		yield return www;

		timeout = 0;
		pasttime = 0;

		if(www.error != null)
		{
			Debug.Log( www.error );
			getOnCashOK = 0;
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

				if (token.Length > 1 && token[0].Trim().Equals("0"))
				{
					OnCash = long.Parse( token[1].Trim() );
					getOnCashOK = 1;
				}
				else
				{
					getOnCashOK = 0;
				}
			}
			else
			{
				getOnCashOK = 0;
				Debug.Log( "web error" );
			}
		}

		oncashEnd = true;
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
