using UnityEngine;

/// <summary>
/// The user profile of this game's scenes (the table and, for this game code, the friends scene).
/// It is PANEL_UserProfile with its own singleton, so both can stand in one scene; the window, its
/// buttons (like, add friend, message, gift, close), the in-game profile and the like counts are
/// PANEL_UserProfile's.
/// </summary>
public class PANEL_UserProfile_DOMINO99 : PANEL_UserProfile
{
	public static new PANEL_UserProfile_DOMINO99 Instance;

	private void Awake()
	{
		PANEL_UserProfile_DOMINO99.Instance = this;
	}

	/// <summary>
	/// The profile from the info server. Its extension record holds nothing the window shows.
	/// </summary>
	public void UpdateUserInfo(stINFO_USERINFO info, stINFO_USERINFOEXT infoExt)
	{
		base.UpdateUserInfo(info);
	}
}
