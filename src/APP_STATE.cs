using UnityEngine;

/// <summary>
/// One of the maker's apps in the web server's app list (webAppInfos.appList): its game code, store
/// addresses and launch names per platform, the texts shown for it, its icon, and whether it is open.
/// </summary>
public class APP_STATE
{
	public int nGameCode;
	public string szGameCode = string.Empty;
	public bool bOpen;

	public string infoEnglish = string.Empty;
	public string infoVietnam = string.Empty;

	public string iconURL = string.Empty;
	public Texture iconTexture;

	public string execAndroid = string.Empty;
	public string szAndroidUrl = string.Empty;
	public string execIOS = string.Empty;
	public string szIOSUrl = string.Empty;
}
