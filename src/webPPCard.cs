/*
 * Sends a card ID, serial and code, plus an optional card type, to one of two URLs and stores the
 * server's numeric reply. ReqPPCardPay resets state, sets bChecking and starts
 * OnSendPPCardCallback, which clears the flag once the reply is handled. isChecking exposes the
 * flag for polling. Update counts time only while checking, and after ten seconds it resets with
 * result -100, the same value Awake starts with. A failed request stores -1.
 */
using UnityEngine;
using System.Collections;
using SHARED;

public class webPPCard : MonoBehaviour {
	public static webPPCard Instance;

	bool bChecking;
	float checkTimeTick;
	int nResultCode;

	// Use this for initialization
	void Awake () {
		Instance = this;
		bChecking = false;
		nResultCode = -100;
	}

	void Start () {
	}
	
	void Update () {
		if(!bChecking)
			return;
		
		checkTimeTick += Time.deltaTime;
		if(checkTimeTick > 10.0f)
		{
			ResetCoroutine();
			nResultCode = -100;
		}
	}

	void ResetCoroutine()
	{
		bChecking = false;
		checkTimeTick = 0.0f;
		nResultCode = -100;
		
		StopCoroutine("OnSendPPCardCallback");
	}

	public void ReqPPCardPay( string szType, string szID, string szSerial, string szCode )
	{
		ResetCoroutine();
		
		bChecking = true;
		StartCoroutine(OnSendPPCardCallback(szType, szID, szSerial, szCode));		
	}
	
	public IEnumerator OnSendPPCardCallback(string szType, string szID, string szSerial, string szCode)
	{
		string url ;

		// An empty type selects the multi URL, which has no type parameter; any other type uses
		// the public URL and adds napCardType.
		if(szType.Length == 0)
		{
			url = string.Format(webServerSet.Instance.Get_Url(WEBURL.REQ_PPCARD_MULTI) + "?napId={0}&napSerial={1}&napCardCode={2}", WWW.EscapeURL(szID), WWW.EscapeURL(szSerial), WWW.EscapeURL(szCode));
		}
		else
		{
			url = string.Format(webServerSet.Instance.Get_Url(WEBURL.REQ_PPCARD_PUBLIC) + "?napId={0}&napCardType={1}&napSerial={2}&napCardCode={3}", WWW.EscapeURL(szID), WWW.EscapeURL(szType), WWW.EscapeURL(szSerial), WWW.EscapeURL(szCode));
		}
		
		
		// Logs only the part before '?', so the ID, serial and code stay out of the log.
		Debug.Log(url.Split('?')[0]);

		WWW www = new WWW( url );
		yield return www;
		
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
			result = token1[ 1 ];
			
			string szMsg1 = string.Empty;
			string szMsg2 = string.Empty;
			szMsg1  = result.Replace("\n", string.Empty);
			szMsg2  = szMsg1.Replace("\r", string.Empty);

			string[] token = szMsg2.Split(new char[]{ '|'});
			nResultCode = int.Parse(token[0]);
		}
		
		bChecking = false;
	}

	public int GetResultCode()
	{
		return nResultCode;
	}
	
	public void SetResultCode( int iCode )
	{
		nResultCode = iCode;
	}

	public bool isChecking()
	{
		return bChecking;
	}

}
