using UnityEngine;

/// <summary>
/// The player's own Facebook identity (myInfo) and the address of a Facebook user's picture, for
/// the invite lists of PANEL_Recommend.
/// </summary>
public class FBUserManager : MonoBehaviour
{
	/// <summary>
	/// The signed-in player's Facebook user, whoever did the sign-in: the id is empty while nobody
	/// is signed in.
	/// </summary>
	public class MyInfo
	{
		public string id
		{
			get { return FB.UserId; }
		}
	}

	public static FBUserManager Instance;
	public static MyInfo myInfo = new MyInfo();

	void Awake()
	{
		Instance = this;
	}

	public string get_FriendPictureUrl(string szFBID)
	{
		return "https://graph.facebook.com/" + szFBID + "/picture?type=square";
	}
}
