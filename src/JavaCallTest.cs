using UnityEngine;

/// <summary>
/// The bridge to the Android side of the app: each call is handed to the Android activity (phone
/// call, SMS, web view, camera and album, push registration, starting another app).
/// pictureLocalPath holds the file of the picture chosen there (empty until one is). The callers
/// reach it on a phone only; elsewhere the stand-in activity only logs each call.
/// </summary>
public class JavaCallTest : MonoBehaviour {
	public static JavaCallTest Instance;

	public AndroidJavaObject activity;
	public string pictureLocalPath = string.Empty;

	void Awake()
	{
		Instance = this;
		activity = new AndroidJavaObject();
	}

	public void JavaCALL(string tel)
	{
		activity.Call("JavaCALL", tel);
	}

	public void JavaSMS(string msg)
	{
		activity.Call("JavaSMS", msg);
	}

	public void JavaOpenWeb(string url)
	{
		activity.Call("JavaOpenWeb", url);
	}

	public void JavaWebShow(bool onOff)
	{
		activity.Call("JavaWebShow", onOff);
	}

	public void JavaCookieReset()
	{
		activity.Call("JavaCookieReset");
	}

	public void JavaTakePhotoAction(string id)
	{
		activity.Call("JavaTakePhotoAction", id);
	}

	public void JavaSelectPicture(string id)
	{
		activity.Call("JavaSelectPicture", id);
	}

	public void RegPushMsg(bool onOff)
	{
		activity.Call("RegPushMsg", onOff);
	}

	public void OpenOtherApp(APPInfoIcon app)
	{
		activity.Call("OpenOtherApp", app.identifier, app.marketURL);
	}

	public void OpenOtherAppFromGameCode(string gameCode, string execIOS, string iosUrl, string execAndroid, string androidUrl)
	{
		activity.Call("OpenOtherApp", execAndroid, androidUrl);
	}
}
