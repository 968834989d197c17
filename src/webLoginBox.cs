/*
 * Checks a password for the logged-in ID against the login-box URL and reports pass or fail.
 * ReqLoginBox arms the timeout and starts OnLoginBox, which sets bStart and later bEnd. isDone is
 * true only when both flags are set, and Reset clears them before the next request. After 30
 * seconds, Update shows a connection error and marks the request done with result 0.
 */
using UnityEngine;
using System.Collections;
using SHARED;

public class webLoginBox : MonoBehaviour {
	public static webLoginBox Instance ;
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
            PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CANTJOIN_SVR), false);
            // Setting both flags makes isDone return true, so a caller that is waiting stops and
            // reads the failure code 0.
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

	public int GetResultCode()
	{
		return iResultCode;
	}
	
	public void Reset()
	{
		bStart = false;		
		bEnd = false;
    timeout = 0;
        pasttime = 0;
	}


	public void ReqLoginBox(string pass)
	{
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            PANEL_Retry.Instance.Retry(gameObject, "ReqLoginBox", true);
            return;
        }
                timeout = gPTBuffer.connectionTimeout;
        StartCoroutine( OnLoginBox( pass ) );
	}
	

	public IEnumerator OnLoginBox(string pass)
	{		
		bStart = true;

        string url = string.Format(webServerSet.Instance.Get_Url(WEBURL.REQ_LOGINBOX) + "?uid={0}&upwd={1}", WWW.EscapeURL(gPTBuffer.szLoginID), WWW.EscapeURL(pass));
		Debug.Log (webServerSet.Instance.Get_Url(WEBURL.REQ_LOGINBOX));
		WWW www = new WWW( url );
		yield return www;

        timeout = 0;
        pasttime = 0;

		if(www.error != null)
		{
			Debug.Log("OnLoginBox : www.error != null");
			Debug.Log( www.error );
			iResultCode = 0;
		}
		else
		{
			
			Debug.Log( www.text );
			string result = www.text;
			Debug.Log(result);
			
			string[] stringsplit1 = new string[] {"<body>", "</body>", "<BODY>", "</BODY>" };
			string[] token1 = result.Split(stringsplit1, System.StringSplitOptions.RemoveEmptyEntries);
			// Index 1 is the text between the body tags, for example "0|x" from
			// "<html><body>0|x</body></html>".
			result = token1[ 1 ];
			
			string szMsg1 = string.Empty;
			string szMsg2 = string.Empty;
			szMsg1  = result.Replace("\n", string.Empty);
			szMsg2  = szMsg1.Replace("\r", string.Empty);
            string[] token = szMsg2.Split(new char[] { '|' });
            int rtnCode = int.Parse(token[0]);
            // Only a leading field of 0 maps to iResultCode 1; every other number maps to 0.
            if (rtnCode == 0)
            {
                iResultCode = 1;
            }
            else
            {
                iResultCode = 0;
            }

		}

		bEnd = true;
	}
}
