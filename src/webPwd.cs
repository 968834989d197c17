/*
 * Changes the account password by sending the current and new passwords to the change-password URL
 * from webServerSet. Req_ChangePwd starts ChanPwdCallback, which sets ChanPwdStart and finally
 * ChanPwdEnd. ChanPwdOK is 1 when a body section was found, and ChanPwdResult then holds its
 * number.
 */
using UnityEngine;
using System.Collections;

public class webPwd : MonoBehaviour {
	
	public  bool	onPwdStart = false;
	public  bool	onPwdEnd = false;
	public  int		getJoinOK = 0;

	public  bool	ChanPwdStart = false;
	public  bool	ChanPwdEnd = false;
	public  int 	ChanPwdOK = 0;
	public  int		ChanPwdResult = -1;

	public  bool	FindPwdStart = false;
	public  bool	FindPwdEnd = false;
	public  int		FindPwdOK = 0;

	public  int		FindPwdResult = -1;
	
	public void Req_ChangePwd(string pwdnow, string pwdnew )
	{
		StartCoroutine( ChanPwdCallback( pwdnow , pwdnew ) );
	}
	
	public IEnumerator ChanPwdCallback( string pwdnow , string pwdnew )
	{
		
		ChanPwdStart = true;

		string url = string.Format(webServerSet.Instance.Get_Url(WEBURL.REQ_CHANGE_PASS) + "?newaccpass={0}&nowaccpass={1}", WWW.EscapeURL(pwdnew), WWW.EscapeURL(pwdnow));
		Debug.Log(webServerSet.Instance.Get_Url(WEBURL.REQ_CHANGE_PASS));

		WWW www = new WWW( url );
		yield return www;
		
		if(www.error != null)
		{
			Debug.Log( www.error );
			
			ChanPwdOK = 0;
			
		}
		else
		{
			Debug.Log( www.text );
			string result = www.text;
			Debug.Log(result);
			
			
			string[] stringsplit1 = new string[] {"<body>", "</body>", "<BODY>", "</BODY>" };
			string[] token = result.Split(stringsplit1, System.StringSplitOptions.RemoveEmptyEntries);
			
			// Three or more pieces means text was found between the body tags, at index 1.
			if (token.Length > 2)
			{
				string szMsg = token[ 1 ].Trim();
				
				// The trimmed body must be a plain integer; a body of " 3 " gives ChanPwdResult 3.
				ChanPwdResult = int.Parse( szMsg );
				Debug.Log(szMsg);
				ChanPwdOK = 1;
			}
			else
			{
				ChanPwdOK = 0;
				Debug.Log("web error");
			}
		}
		
		ChanPwdEnd = true;
	}


}
