using UnityEngine;
using System.Collections;

/// <summary>
/// Fetches the invitation text for one channel (SMS, EMAIL or FACEBOOK). The whole reply body is
/// the text; an EMAIL text may be "title|message". PANLogin polls msgStart/msgEnd and asks for the
/// next channel in turn.
/// </summary>
public class webInviteMsg : MonoBehaviour {
	public static webInviteMsg Instance;

	public  bool	msgStart = false;
	public  bool	msgEnd = false;
	public  int		getMsgOK = 0;
	public  WEB_MSG	_eMsg = WEB_MSG.SMS;
	public  string	szSuccessMsg = string.Empty;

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
			getMsgOK = 0;
			msgStart = true;
			msgEnd = true;
			timeout = 0;
			pasttime = 0;
		}
		else if (timeout != 0 && pasttime < 30)
		{
			pasttime += Time.smoothDeltaTime;
		}
	}

	public void Get_InviteMsg(WEB_MSG eMsg)
	{
		StopAllCoroutines();
		timeout = gPTBuffer.connectionTimeout;
		pasttime = 0;
		StartCoroutine( OnInviteMsgCallback(eMsg) );
	}

	public IEnumerator OnInviteMsgCallback(WEB_MSG eMsg)
	{
		msgStart = true;
		_eMsg = eMsg;
		szSuccessMsg = string.Empty;

		string url = string.Format(webServerSet.Instance.Get_Url(WEBURL.REQ_INVITE_MSG) + "?msgtype={0}&gcode={1}", eMsg.ToString(), gPTBuffer.GetGameCode());
		Debug.Log(webServerSet.Instance.Get_Url(WEBURL.REQ_INVITE_MSG));

		WWW www = new WWW( url );
		yield return www;

		timeout = 0;
		pasttime = 0;

		if(www.error != null)
		{
			Debug.Log( www.error );
			getMsgOK = 0;
		}
		else
		{
			string result = www.text;
			Debug.Log(result);

			string szBody = GetBody(result);

			if (szBody != null)
			{
				szSuccessMsg = szBody.Replace("\n", string.Empty).Replace("\r", string.Empty).Trim();
				getMsgOK = 1;
			}
			else
			{
				getMsgOK = 0;
				Debug.Log( "web error" );
			}
		}

		msgEnd = true;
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
