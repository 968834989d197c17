/*
 * Fetches signup SMS text from the SMS signup URL and stores it in gPTBuffer.SMS_for_Signup.
 * Get_SMSMessage arms the timeout and starts OnSMSMessageCallback, which sets bStart and then
 * bEnd, with getCheckOK set to 1 on a parsed reply. Update here only counts pasttime; after 30
 * seconds it clears the timer without showing anything.
 */
using UnityEngine;
using System.Collections;

public class webSMSSignup : MonoBehaviour {
	public static webSMSSignup Instance;
	public  bool	bStart = false;
	public  bool	bEnd = false;
	public  int		getCheckOK = 0;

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
            timeout = 0;
            pasttime = 0;
        }
        else if (timeout != 0 && pasttime < 30)
        {
            pasttime += Time.smoothDeltaTime;
        }
	}

	public void Get_SMSMessage()
	{
		timeout = gPTBuffer.connectionTimeout;
		StartCoroutine( OnSMSMessageCallback() );
	}




	public IEnumerator OnSMSMessageCallback()
	{
		bStart = true;
		string url = webServerSet.Instance.Get_Url(WEBURL.REQ_SMS_SIGNUP);
        LoginSocketProcess.Instance.Set_DebugMsg("get SMSMessage");
		Debug.Log(url);

		WWW www = new WWW( url );

		yield return www;

        timeout = 0;
        pasttime = 0;

		if(www.error != null)
		{
			Debug.Log("OnSMSMessageCallback : www.error != null");
            LoginSocketProcess.Instance.Set_DebugMsg("get SMSMessage err : " + www.error);
			Debug.Log( www.error );

			getCheckOK = 0;
		}
		else
		{
			Debug.Log( www.text );
			string result = www.text;
			Debug.Log(result);

			string[] stringsplit1 = new string[] {"<body>", "</body>", "<BODY>", "</BODY>" };
			string[] token1 = result.Split(stringsplit1, System.StringSplitOptions.RemoveEmptyEntries);
			// Index 1 is the body text, so "<html><body>x|y</body></html>" gives "x|y".
			result = token1[ 1 ];

			string szMsg1 = string.Empty;
			string szMsg2 = string.Empty;
			szMsg1  = result.Replace("\n", string.Empty);
			szMsg2  = szMsg1.Replace("\r", string.Empty);
			string[] token = szMsg2.Split(new char[]{ '|'});
			// Builds the value from the '|' fields: the first gets the prefix "#D:" and each later
			// one "#B:", so "A|B|C" becomes "#D:A#B:B#B:C".
			for (int i = 0; i < token.Length; i++) {
				if (i == 0)
					gPTBuffer.SMS_for_Signup = "#D:" + token[i];
				else
					gPTBuffer.SMS_for_Signup = gPTBuffer.SMS_for_Signup +"#B:" + token[i];
			}

			getCheckOK = 1;
		}

		bEnd = true;
	}


}
