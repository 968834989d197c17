/*
 * Logs in over HTTP with the credentials, game code, version, partner ID and a platform label,
 * then parses the reply into a session ID and a channel address. Login resets the result fields,
 * arms the timeout and restarts CoroutineCallback. Update counts pasttime while timeout is
 * nonzero. The coroutine ends by setting loginEnd, with loginOK set to 1 on success and errCode
 * holding the failure, which ResultMessage turns into a message box.
 */
using UnityEngine;
using System.Collections;
using SHARED;



public class webLogin : MonoBehaviour {
	public static webLogin Instance ;
	public string sessionID;
	public string chnIP = string.Empty;
	public string chnPORT = string.Empty;
    public string channel = string.Empty;
	public string userID;
	public string userPWD;
	public  bool	loginStart = false;
	public  bool	loginEnd = false;
	public  int		loginOK = -1;
	public  int		errCode = -1;

    public float timeout = 0;
    public float pasttime = 0;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
	}
	
	void Update()
	{
        if (timeout != 0 && pasttime > 30)
        {
            PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.LOGIN);
            PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CANTJOIN_SVR), false);
            timeout = 0;
            pasttime = 0;
        }
        else if (timeout != 0 && pasttime < 30)
        {
            pasttime += Time.smoothDeltaTime;
        }

	}

	/// <summary>
	/// The checks run in order and the first true one wins: both web checks give WEB, the macOS or
	/// Windows editor gives PC, and anything else gives ETC.
	/// </summary>
	public string GetPlatform()
	{
		string szPlatform = string.Empty;
		if(gPTBuffer.isPlatformAndroid())	szPlatform = "ANDROID";

		else if (gPTBuffer.isPlatformIOS()) szPlatform = "IOS";

		else if (gPTBuffer.isPlatformFBWeb()) szPlatform = "WEB";

		else if (gPTBuffer.isPlatformWeb()) szPlatform = "WEB";

		else if (Application.platform == RuntimePlatform.OSXEditor 
			|| Application.platform == RuntimePlatform.WindowsEditor)
		{
			szPlatform = "PC";
		}

		else szPlatform = "ETC";

		return szPlatform;
	}

	public void Login(string ID, string pwd)
	{
		// errCode -1 means no error yet; a message is shown only when the coroutine ends with
		// loginOK 0 and errCode 0 or higher.
		loginOK = 0;
		errCode = -1;
				
				timeout = gPTBuffer.connectionTimeout;
                pasttime = 0;
        StopCoroutine("CoroutineCallback");
        StartCoroutine( CoroutineCallback(ID, pwd) );
	}

	public IEnumerator CoroutineCallback( string ID, string pwd )
	{
		userID = ID;
		userPWD = pwd;
		loginStart = true;

		string gCode = gPTBuffer.GetGameCode();
		
		string url = string.Format(webServerSet.Instance.Get_Url(WEBURL.REQ_LOGIN)+"?userid={0}&passwd={1}&gcode={2}&gversion={3}&provideid={4}&platform={5}", WWW.EscapeURL(ID), WWW.EscapeURL(pwd), gCode, gPTBuffer.thisVer, WWW.EscapeURL(gPTBuffer.partnerID), GetPlatform() );
		Debug.Log(webServerSet.Instance.Get_Url(WEBURL.REQ_LOGIN));
		WWW www = new WWW( url );

		yield return www;

        timeout = 0;
        pasttime = 0;
		
		if(www.error != null)
		{
			Debug.Log( www.error );

			loginOK = 0;
			errCode = 0;
		}
		else
		{
			string result = www.text;
			Debug.Log(result);
			
			string[] stringsplit1 = new string[] {"<body>", "</body>" };
			// Splits on lowercase body tags only; "<html><body>X</body></html>" gives three pieces
			// with X at index 1, so fewer than three means no body was found.
			string[] token = result.Split(stringsplit1, System.StringSplitOptions.RemoveEmptyEntries);

			if (token.Length > 2)
			{
				string szMsg = token[ 1 ].Trim();
				string[] stringsplit2 = new string[] {"=","<br>" };
				
				Debug.Log(szMsg);

				// A success body looks like "sessionid=ABC<br>IP|PORT|CH", and splitting on "="
				// and "<br>" gives ["sessionid", "ABC", "IP|PORT|CH"].
				string[] tokenID = szMsg.Split(stringsplit2, System.StringSplitOptions.RemoveEmptyEntries);
				if (tokenID[0].Equals("sessionid"))
				{
					if (tokenID.Length > 2)
					{
						if (tokenID[0].Equals("sessionid")) 
						{
							sessionID = tokenID[1].Trim();
							loginOK = 1;

							string szChannel = tokenID[2].Trim();
							string[] stringsplit3 = new string[] {"|" };
							string[] tokenCh = szChannel.Split(stringsplit3, System.StringSplitOptions.RemoveEmptyEntries);

							chnIP = tokenCh[0].Trim();
							chnPORT = tokenCh[1].Trim();
							channel = tokenCh[2].Trim();
						}
						else
						{
							loginOK = 0;
							errCode = 3;
						}
					}
					else
					{
						loginOK = 0;
						errCode = 3;
					}
				}
				else
				{
					// Any other body is read as a numeric error code; text that does not parse
					// becomes errCode 2.
					sessionID = "False";
					loginOK = 0;
					
					try{
						errCode = int.Parse( szMsg );
					}catch{
						errCode = 2;
					}
				}

				Debug.Log( sessionID );
			}
			else
			{
				loginOK = 0;

				errCode = 0;
			}
		}

        // Runs only for a failure with errCode 0 or above, so a parsed negative code such as -120
        // reaches loginEnd without a message from here.
        if (loginOK == 0 && errCode > -1)
        {
            ResultMessage();
        }

		if (errCode == 2 || errCode == -150)
		{
			// The stored counter rises through 0, 1 and 2 and then stays at 3; from then on
			// ResultMessage returns early for every later failure.
			if (Config.getInt(CONFIGIDX.LOGINFAILED) < 3)
			{
				Config.setInt(CONFIGIDX.LOGINFAILED, Config.getInt(CONFIGIDX.LOGINFAILED)+1);
			}
		}

        loginEnd = true;
	}

	public void ResultMessage()
	{
        if (PANMsgBox.Instance == null) return;

		if (Config.getInt(CONFIGIDX.LOGINFAILED) > 2) return;

		// Codes 2 and -150 share one text, and 3 and any unlisted code use the default text.
		switch( errCode )
		{
		case 0:
            PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_WEBPAGE_ERROR), false);
			break;


		case 1:
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.LOGIN_ERR_RESULT_1), false);
			break;
		case 2:
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.LOGIN_ERR_RESULT_100), false);
			break;

		case 3:
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.LOGIN_ERR_RESULT_DEFAULT), false);
			break;

		case -120:
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.LOGIN_ERR_RESULT_120), false);
			break;
		case -140:
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.LOGIN_ERR_RESULT_140), false);
			break;

		case -150:
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.LOGIN_ERR_RESULT_100), false);
			break;

		default:
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.LOGIN_ERR_RESULT_DEFAULT), false);
			break;
		}
	}

}
