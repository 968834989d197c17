/*
 * Downloads the server configuration that the other web classes take their URLs from: a state
 * code, a message and an ordered URL list. Get_ServerState restarts OnStateCallback and arms a
 * timeout. After 30 seconds, Update hides the loading window and hands Get_ServerState to the
 * retry panel. A parsed reply refills the static urlList, which Get_Url and Get_UrlStatic index by
 * WEBURL value. Start fetches only while the shared static runCount is still 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class webServerSet : MonoBehaviour {
	public static webServerSet Instance;

	public  bool	serverSetStart = false;
	public  bool	serverSetEnd = false;
	public  int		getStateOK = 0;
	public  string	serverMsg = string.Empty;

	public string ServerSetUrlForWeb = string.Empty;
	public int serverState = 1;

	/// <summary>
	/// All instances share this list, and its order must match WEBURL, because Get_Url uses the
	/// enum value as the index.
	/// </summary>
	public static List<string> urlList = new List<string>();

    public float timeout = 0;
    public float pasttime = 0;

    public static int runCount = 0;

	void Awake()
	{
		Instance = this;
	}
	
	void RecFromWeb_Info(string url)
	{
		ServerSetUrlForWeb = url;

        LoginSocketProcess.Instance.Set_DebugMsg("Receive RecFromWeb_Info : " + url);

		Get_ServerState();

        LoginSocketProcess.Instance.Set_DebugMsg("Get ServerSet");
	}

	void Start()
	{
        if (runCount == 0) Get_ServerState();
        runCount++;
	}

	void Update()
	{
        if (timeout != 0 && pasttime > 30)
        {
            PANLoading.Instance.EnableWindow(false);
            PANEL_Retry.Instance.Retry(gameObject, "Get_ServerState", true);
            timeout = 0;
            pasttime = 0;
        }
        else if (timeout != 0 && pasttime < 30)
        {
            pasttime += Time.smoothDeltaTime;
        }

	}

	public string Get_Url( WEBURL eUrl )
	{		
		// Returns empty when the list is too short: with 5 entries, index 4 returns the last URL
		// and 5 or more give string.Empty.
		if( urlList.Count < (int)eUrl +1 ) return string.Empty;
		
		return urlList[ (int)eUrl ];
	}

	public static string Get_UrlStatic( WEBURL eUrl )
	{
		if( urlList.Count < (int)eUrl +1 ) return string.Empty;

		return urlList[ (int)eUrl ];
	}

	public void Get_ServerState()
	{
        StopCoroutine("OnStateCallback");
        timeout = gPTBuffer.connectionTimeout;
        pasttime = 0;
        StartCoroutine( OnStateCallback() );
	}


	public IEnumerator OnStateCallback()
	{
		serverSetStart = true;
		string url = string.Empty;
		url = string.Format("http://mobiconfig.example/?debug=" + gPTBuffer.ConnectionTarget);

		Debug.Log(url);

        LoginSocketProcess.Instance.Set_DebugMsg("ServerSet WWW url : " + url);

		WWW www = new WWW( url );

		yield return www;

        timeout = 0;
        pasttime = 0;

		if(www.error != null)
		{
			Debug.Log("OnStateCallback : www.error != null");
			Debug.Log( www.error );

            LoginSocketProcess.Instance.Set_DebugMsg(www.error);

			getStateOK = 0;
		}
		else
		{
			
			Debug.Log("OnStateCallback : www.OK");
			Debug.Log( www.text );
			string result = www.text;
			Debug.Log(result);
			
			string[] stringsplit1 = new string[] {"<body>", "</body>", "<BODY>", "</BODY>" };
			string[] token1 = result.Split(stringsplit1, System.StringSplitOptions.RemoveEmptyEntries);
			result = token1[ 1 ];
			
			string szMsg1 = string.Empty;
			string szMsg2 = string.Empty;
			szMsg1  = result.Replace("\n", string.Empty);
			szMsg2  = szMsg1.Replace("\r", string.Empty);
			string[] token = szMsg2.Split(new char[]{ '|'});
			
			// The default 100 lies outside '0'..'9', so the digit check below fails unless the
			// first character of the first field replaces it.
			int nCode = 100;
			if (token.Length != 0)
				nCode = token[0][0];
			
			if (nCode >= 0x30 && nCode <= 0x39)
			{
				if (token.Length > 0)
				{
					serverState = int.Parse( token[0] );
					serverMsg = token[1];
					urlList.Clear();
					
					// Fields from index 2 on are the URLs, so "1|Msg|u0|u1" gives state 1, message
					// Msg and urlList [u0, u1].
					for( int i = 2 ; i < token.Length ; i++ )
					{
						urlList.Add( token[ i ] );
					}
					
					getStateOK = 1;
				}
				else
				{
					Debug.Log("OnStateCallback : www.error");
					getStateOK = 0;
					Debug.Log( "web error" );
				}
			}
			else
			{
				Debug.Log("OnStateCallback : www.error");
				getStateOK = 0;
				Debug.Log( "web error" );
			}
		}
		
		serverSetEnd = true;
	}
}
