/*
 * Fetches the logged-in user's Facebook profile picture and uploads it to the game's web server
 * only when it differs from the last stored copy, then moves on to the main home scene.
 * StartProcess checks the account, and DownloadFBPhoto hands off to a mobile or a web-player
 * branch. The mobile branch chains coroutines that write the download to a temp file and reload
 * both the saved and temp files, each step calling the next. The branch methods only work after
 * DownloadFBPhoto has filled WWWFBPhoto. Every path, including errors, ends in LoadMainHomeScene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FBPhotoUploader : MonoBehaviour
{
	static public FBPhotoUploader Instance;


	/// <summary>
	/// Requests shared across the callback chain: the download, the saved file reloaded from disk,
	/// and the freshly written temp file.
	/// </summary>
	WWW WWWFBPhoto;
	WWW WWWFBPhotoFromDevice;
	WWW WWWFBTempPhoto;

	public UILabel ulDebug;
	public UITexture utFBDownload;
	public UITexture utFBSaved;
	public UITexture utFBTemp;

	/// <summary>
	/// Static, so other classes can read the current Facebook id. StartProcess sets it, and sets it
	/// to empty for non-Facebook accounts.
	/// </summary>
	public static string szFACEBOOKID	= string.Empty;
	string szSavePhotoFileName	= "MyFacebookPhoto.png";
	string szTempFileName		= "TempFBPhoto.png";
	string szFBPhotoBaseURL		= "https://graph.facebook.com/@userid/picture?type=large";

	string szPrefKeyName		= "FBPHOTOKEY";
	/// <summary>
	/// Maximum number of leading PNG bytes folded into the web-player fingerprint string.
	/// </summary>
	int nPrefKeyCnt				= 1000;

	List<string> lDebugMsgList = new List<string>();

	static public bool bFacebookId		=false;
	/// <summary>
	/// Only ever set to true here, when the downloaded picture is 8x8.
	/// </summary>
	static public bool bIsDefaultPhoto	= false;
	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Reset_Data()
	{
		WWWFBPhoto				= null;
		WWWFBPhotoFromDevice	= null;
		WWWFBTempPhoto			= null;
	}

	/// <summary>
	/// Common exit of every path. On mobile without a LAN connection, the first call asks the user
	/// instead of changing scene. Setting the config flag to 1 means the question is asked only
	/// once. The scene change is left to the message's "Set_3GPhotoDownload" response on the
	/// AvtDownloader object.
	/// </summary>
	void LoadMainHomeScene()
	{
		WWWFBPhoto				= null;
		WWWFBPhotoFromDevice	= null;
		WWWFBTempPhoto			= null;

		if (gPTBuffer.isPlatformMobile())
		{
			if (Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork &&
				Config.getInt(CONFIGIDX.OPTION_3GPHOTODOWN_CONFIRM) == 0)
			{
				PANLoading.Instance.EnableWindow(false);
				Config.setInt(CONFIGIDX.OPTION_3GPHOTODOWN_CONFIRM, 1);
				PANEL_QAWithPointer.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.ALL_3GPHOTO_DOWN_PERMIT), AvtDownloader.Instance.gameObject, "Set_3GPhotoDownload");
			}
			else
			{
				gPTBuffer.SceneMainHome();
			}
		}
		else
		{
			gPTBuffer.SceneMainHome();
		}
	}

	void Set_Debug(string szMsg)
	{
	}



	public bool isFacebookId()
	{
		return bFacebookId;
	}
	
	/// <summary>
	/// Only account type 1 with a non-empty Facebook id goes on to download. Every other account
	/// clears the Facebook state and goes straight home.
	/// </summary>
	public void StartProcess()
	{
		if (gPTBuffer.INFO_CONNECT.stNOTICEINFO.nACCOUNTTYPE != 1 ||
			gPTBuffer.INFO_CONNECT.stNOTICEINFO.szFACEBOOKID.Length == 0)
		{
			Set_Debug("It's not facebook account");
			Set_Debug("ID : " + gPTBuffer.szLoginID + ", ACCOUNT TYPE : " + gPTBuffer.INFO_CONNECT.stNOTICEINFO.nACCOUNTTYPE);
			Reset_Data();
			bFacebookId = false;
			szFACEBOOKID = string.Empty;
			LoadMainHomeScene();
			return;
		}

		// Per-login file names, so different accounts on one device keep separate saved photos.
		szSavePhotoFileName = gPTBuffer.szLoginID + ".png";
		szTempFileName = gPTBuffer.szLoginID + "Temp.png";

		bFacebookId = true;
		szFACEBOOKID = gPTBuffer.INFO_CONNECT.stNOTICEINFO.szFACEBOOKID;

		StartCoroutine( DownloadFBPhoto() );
	}

	public void SmartPhoneProcess1()
	{
		// An 8x8 texture is treated as Facebook's default picture, so nothing is saved or
		// uploaded.
		if (WWWFBPhoto.texture.width == 8 && WWWFBPhoto.texture.height == 8)
		{
			Set_Debug("The user facebook photo is not set( default profile )");
			bIsDefaultPhoto = true;
			LoadMainHomeScene();
			return;
		}

		byte[] bytes = WWWFBPhoto.texture.EncodeToPNG();
		// Writes the download to the temp file so that it can be reloaded through WWW like the
		// saved copy, after which SmartPhoneProcess3 compares the two.
		System.IO.File.WriteAllBytes(Application.persistentDataPath + "/" + szTempFileName, bytes);

		StartCoroutine(LoadFBPhotoFromDevice());

	}

	public void SmartPhoneProcess2()
	{
		StartCoroutine(LoadFBTempPhotoFromDevice());
	}

	public void SmartPhoneProcess3()
	{
		// A load error means there is no saved photo yet. The download becomes the saved copy and
		// is uploaded.
		if ( WWWFBPhotoFromDevice.error != null )
		{
			Set_Debug("Does not exist saved FBPhoto file");
			byte[] bytes = WWWFBPhoto.texture.EncodeToPNG();

			System.IO.File.WriteAllBytes(Application.persistentDataPath + "/" + szSavePhotoFileName, bytes);

			StartCoroutine(UploadPhotoToWeb(bytes));
		}
		else
		{
			Set_Debug("start compare between fbphoto and saved photo");
			byte[] SavedPhotoBytes	= WWWFBPhotoFromDevice.texture.EncodeToPNG();
			byte[] FBPhotoBytes		= WWWFBTempPhoto.texture.EncodeToPNG();
			bool isEqual			= true;
			// Compares only up to the shorter length. If one array is a prefix of the other, the
			// photos count as equal and no upload happens.
			long nMinLength			= FBPhotoBytes.Length;
			if (FBPhotoBytes.Length > SavedPhotoBytes.Length) nMinLength = SavedPhotoBytes.Length;

			for (int i = 0; i < nMinLength; i++)
			{
				if (FBPhotoBytes[i] != SavedPhotoBytes[i])
				{
					Set_Debug("Exist defference two photos");
					isEqual = false;
					break;
				}
			}

			if (isEqual)
			{
				Set_Debug("two photos exactly same!!");
				LoadMainHomeScene();
				return;
			}

			// When they differ, the saved file is overwritten with the new bytes before the
			// upload, so the next run compares against this picture.
			System.IO.File.WriteAllBytes(Application.persistentDataPath + "/" + szSavePhotoFileName, FBPhotoBytes);
			
			StartCoroutine(UploadPhotoToWeb(FBPhotoBytes));
		}
	}

	public void WebPlayerProcess1()
	{
		if (WWWFBPhoto.texture.width == 8 && WWWFBPhoto.texture.height == 8)
		{
			Set_Debug("The user facebook photo is not set( default profile )");
			bIsDefaultPhoto = true;
			LoadMainHomeScene();
			return;
		}

		// The web player keeps no file. A fingerprint string in PlayerPrefs stands in for the
		// saved photo.
		string prefKeyValue = PlayerPrefs.GetString(szPrefKeyName, string.Empty);
		if (prefKeyValue.Length == 0)
		{
			Set_Debug("Does not exist saved FBPhoto string key");
			string fbPhotoStrKey = string.Empty;
			byte[] FBPhotoBytes = WWWFBPhoto.texture.EncodeToPNG();

			for (int i = 0; i < nPrefKeyCnt; i++)
			{
				if (i >= FBPhotoBytes.Length) break;
				// Appends each byte's decimal value with no separator, e.g. bytes 12 and 200 give
				// "12200". At most nPrefKeyCnt bytes are used.
				fbPhotoStrKey += FBPhotoBytes[i];
			}

			PlayerPrefs.SetString(szPrefKeyName, fbPhotoStrKey);

			StartCoroutine(UploadPhotoToWeb(FBPhotoBytes));
		}
		else
		{
			Set_Debug("start compare between fbphoto and saved photo key string");
			string fbPhotoStrKey = string.Empty;
			byte[] FBPhotoBytes = WWWFBPhoto.texture.EncodeToPNG();

			for (int i = 0; i < nPrefKeyCnt; i++)
			{
				if (i >= FBPhotoBytes.Length) break;
				fbPhotoStrKey += FBPhotoBytes[i];
			}
			
			bool isEqual		= true;
			long nMinLength		= prefKeyValue.Length;
			// As on mobile, only the shorter length is compared, so a fingerprint that is a prefix
			// of the other counts as a match.
			if (nMinLength > fbPhotoStrKey.Length) nMinLength = fbPhotoStrKey.Length;
			
			for (int i = 0; i < nMinLength; i++)
			{
				if (prefKeyValue[i] != fbPhotoStrKey[i])
				{
					Set_Debug("Exist defference two photos");
					isEqual = false;
					break;
				}
			}
			
			if (isEqual)
			{
				Set_Debug("two photos exactly same!!");
				LoadMainHomeScene();
				return;
			}
			
			PlayerPrefs.SetString(szPrefKeyName, fbPhotoStrKey);
			
			StartCoroutine(UploadPhotoToWeb(FBPhotoBytes));
		}
	}



	/// <summary>
	/// Entry coroutine started by StartProcess. A network error skips all comparison and uploading.
	/// </summary>
	public IEnumerator DownloadFBPhoto()
	{
		string szFbPhotoURL = szFBPhotoBaseURL.Replace("@userid", szFACEBOOKID);
		Set_Debug("Start Download FBPhoto : " + szFbPhotoURL);
		Debug.Log(szFbPhotoURL);
		WWWFBPhoto = new WWW(szFbPhotoURL);
		yield return WWWFBPhoto;

		if (WWWFBPhoto.error != null)
		{
			Debug.Log(WWWFBPhoto.error);
			Reset_Data();
			LoadMainHomeScene();
		}
		else
		{
			if (gPTBuffer.isPlatformMobile())
				SmartPhoneProcess1();
			else
				WebPlayerProcess1();
		}
	}

	/// <summary>
	/// Loads the previously saved photo. It continues to the next step even on error, and
	/// SmartPhoneProcess3 checks that error later.
	/// </summary>
	public IEnumerator LoadFBPhotoFromDevice()
	{
		string szPhotoFromDevice = "file://" + Application.persistentDataPath + "/" + szSavePhotoFileName;
		Set_Debug("Start load Device FBPhoto : " + szPhotoFromDevice);
		Debug.Log(szPhotoFromDevice);
		WWWFBPhotoFromDevice = new WWW(szPhotoFromDevice);
		yield return WWWFBPhotoFromDevice;

		SmartPhoneProcess2();
	}

	public IEnumerator LoadFBTempPhotoFromDevice()
	{
		string szTempPhotoFromDevice = "file://" + Application.persistentDataPath + "/" + szTempFileName;
		Set_Debug("Start load Device FBTempPhoto : " + szTempPhotoFromDevice);
		
		Debug.Log(szTempPhotoFromDevice);
		WWWFBTempPhoto = new WWW(szTempPhotoFromDevice);
		yield return WWWFBTempPhoto;
		
		SmartPhoneProcess3();
	}


	/// <summary>
	/// Posts the PNG as multipart field "fileupload" named after the login id. Success and failure
	/// both end in LoadMainHomeScene.
	/// </summary>
	public IEnumerator UploadPhotoToWeb(byte[] bytedata)
	{
		Set_Debug("start upload photo to web server!!");
		string url = webServerSet.Instance.Get_Url(WEBURL.REQ_UPLOAD_PHOTO);
		WWWForm form = new WWWForm();
		form.AddBinaryData("fileupload", bytedata, gPTBuffer.szLoginID + ".png", "image/png");

		WWW w = new WWW(url, form);
		yield return w;
		if (w.error != null)
		{
			Set_Debug("Failed to upload photo!!");
		}
		else
		{
			Set_Debug("Complete upload fb photo!!");
		}

		LoadMainHomeScene();
	}
}
