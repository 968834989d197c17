using UnityEngine;
using System.Collections;

/// <summary>
/// Finds the user's country from an IP address. The reply body is the country code ("ID", ...);
/// it is kept in gPTBuffer.countryCode and the caller's success method is sent to the target. No
/// code, an error or no reply sends the failure method instead. With bLoading the loading circle
/// shows while the request runs.
/// </summary>
public class webContryCode : MonoBehaviour {
	public static webContryCode Instance;

	GameObject target;
	string szSuccessFunc = string.Empty;
	string szFailFunc = string.Empty;
	bool bShowLoading;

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
			timeout = 0;
			pasttime = 0;
			Result(false);
		}
		else if (timeout != 0 && pasttime < 30)
		{
			pasttime += Time.smoothDeltaTime;
		}
	}

	public void Get_ContryCode(GameObject obj, string successFunc, string failFunc, string ip, bool bLoading)
	{
		target = obj;
		szSuccessFunc = successFunc;
		szFailFunc = failFunc;
		bShowLoading = bLoading;

		if (bShowLoading)
			PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);

		StopAllCoroutines();
		timeout = gPTBuffer.connectionTimeout;
		pasttime = 0;
		StartCoroutine( OnContryCodeCallback( ip ) );
	}

	public IEnumerator OnContryCodeCallback(string ip)
	{
		string url = string.Format(webServerSet.Instance.Get_Url(WEBURL.REQ_GET_CONTRYCODE) + "?ip={0}", WWW.EscapeURL(ip));
		Debug.Log(webServerSet.Instance.Get_Url(WEBURL.REQ_GET_CONTRYCODE));

		WWW www = new WWW( url );
		yield return www;

		timeout = 0;
		pasttime = 0;

		bool bOK = false;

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
				string[] token = szMsg.Split(new char[]{ '|'});
				string szCode = token[0].Trim();

				if (szCode.Length > 0)
				{
					gPTBuffer.countryCode = szCode;
					bOK = true;
				}
			}
			else
			{
				Debug.Log( "web error" );
			}
		}

		Result(bOK);
	}

	void Result(bool bOK)
	{
		if (bShowLoading)
			PANLoading.Instance.EnableWindow(false);

		if (target != null)
			target.SendMessage(bOK ? szSuccessFunc : szFailFunc);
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
