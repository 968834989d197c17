/*
 * Sends an ID and password to the login URL from webServerSet and keeps the parsed outcome for
 * callers to poll. Login resets state and starts CydazoCheckInCallback, which holds bLoginChecking
 * true while the request is pending. Update counts time only while that flag is set, and after ten
 * seconds it stops the check and stores -1.
 */
using UnityEngine;
using System.Collections;

public class webCydazoCheckIn : MonoBehaviour {
	public static webCydazoCheckIn Instance;

	bool bLoginChecking;
	float checkTimeTick;
	int nResultCode;
	string szReturnNickName;

	// Use this for initialization
	void Awake () {
		Instance = this;
		bLoginChecking = false;
		nResultCode = 0;
		szReturnNickName = string.Empty;
	}
	
	void Start () {
	}

	void Update () {
		if(!bLoginChecking)
			return;

		checkTimeTick += Time.deltaTime;
		if(checkTimeTick > 10.0f)
		{
			// ResetCoroutine sets the code back to 0, so -1 has to be written after it to mark the
			// timeout.
			ResetCoroutine();
			nResultCode = -1;
		}
	}

	void ResetCoroutine()
	{
		bLoginChecking = false;
		checkTimeTick = 0.0f;
		nResultCode = 0;
		szReturnNickName = string.Empty;
		StopCoroutine("CydazoCheckInCallback");
	}

	public void Login( string ID, string pwd )
	{
		ResetCoroutine();
		StartCoroutine(  CydazoCheckInCallback( ID, pwd ) );
	}
	
	public IEnumerator CydazoCheckInCallback( string ID, string pwd )
	{
		string webURL = webServerSet.Instance.Get_Url(WEBURL.REQ_LOGIN);

		string url = string.Format(webURL + "?userid={0}&passwd={1}", UnityEngine.WWW.EscapeURL(ID), UnityEngine.WWW.EscapeURL(pwd));

		bLoginChecking = true;
		
		
		Debug.Log(webURL);
		WWW www = new WWW( url );
		
		yield return www;
		
		bLoginChecking = false;
		
		if(www.error != null)
		{
			Debug.Log( www.error );
			nResultCode = -1;
		}
		else
		{
			string result = www.text;
			Debug.Log(result);

			string[] stringsplit1 = new string[] {"<body>", "</body>", "<BODY>", "</BODY>" };
			string[] token1 = result.Split(stringsplit1, System.StringSplitOptions.RemoveEmptyEntries);
			// Keeps the text between the body tags: "<html><body>0|Name</body></html>" splits into
			// "<html>", "0|Name" and "</html>", so index 1 is the payload.
			result = token1[ 1 ];
			
			string szMsg1 = string.Empty;
			string szMsg2 = string.Empty;
			szMsg1  = result.Replace("\n", string.Empty);
			szMsg2  = szMsg1.Replace("\r", string.Empty);
			string[] token = szMsg2.Split(new char[]{ '|'});
			
			// Shifts the server's leading field by one, so "0|Name" gives code 1 and stores Name
			// as the nickname, while "-1|x" gives 0.
			nResultCode = int.Parse( token[0] ) + 1;
			if(nResultCode == 1)
			{
				szReturnNickName = token[1];
			}
			
		}
	
	}

	public int GetResultCode()
	{
		return nResultCode;
	}
	
	public void SetResultCode( int iCode )
	{
		nResultCode = iCode;
	}
	
	public string GetCydazoNickName()
	{
		return szReturnNickName;
	}

}
