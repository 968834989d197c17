using System;
using UnityEngine;

/// <summary>
/// The game's side of Facebook: whether the player is signed in, the sign-in a hand share needs,
/// and the entries of a Facebook result as mgrResultLoggerToUILabel walks it (key/value pairs, and
/// the key of each nested table before its entries, an empty key after them). A top-level
/// "request" entry is the id of an app request that went out to friends; it is reported through
/// onApprequestFriends.
/// </summary>
public class FacebookAddressManager : MonoBehaviour
{
	public static FacebookAddressManager Instance;

	public Action onApprequestFriends;

	string szTableKey = string.Empty;

	void Awake()
	{
		Instance = this;
	}

	public bool isFBLoggedIn()
	{
		return FB.IsLoggedIn;
	}

	public void CallBackFromResultLoggerHashtable(string szKey)
	{
		szTableKey = szKey;
	}

	public void CallBackFromResultLogger(string szKey, string szValue)
	{
		if (szTableKey.Length > 0)
			return;

		if (szKey.Equals("request"))
		{
			if (onApprequestFriends != null) onApprequestFriends();
		}
	}

	/// <summary>
	/// A hand share from a message needs a signed-in player: sign in, then share again.
	/// </summary>
	public void Req_LoginAndCaseShare()
	{
		FB.Login("email,publish_actions,user_friends", LoginForCaseShareCallback);
	}

	void LoginForCaseShareCallback(FBResult result)
	{
		if (result.Error != null || !FB.IsLoggedIn)
		{
			Debug.Log("FacebookAddressManager:Req_LoginAndCaseShare, " + result.Error);
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_NEED_FBLOGIN_TOSHARE));
			return;
		}

		FBShareManager.Instance.OnCASE_SHARE_infoserver();
	}
}
