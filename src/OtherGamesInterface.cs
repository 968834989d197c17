/*
 * Builds the other-games list screen. Start fills a grid with one OtherGamesItem per entry in
 * webAppInfos.appList, and while the component is enabled the icon-download callback either
 * refreshes the matching item or adds a missing one. Escape and OnBack hand leaving the screen to
 * OtherGamesSocketProcess, and the SetBack methods drive the back button's cover sprite.
 */
using UnityEngine;

public class OtherGamesInterface : MonoBehaviour 
{	
	public static OtherGamesInterface Instance;

	public GameObject pfITEM;
	public UIGrid ugRoot;
	public UISprite usLogo;
		
	public UILabel m_lbTitle;

	public UISprite m_sprBackCover;
			
	void Awake() 
	{
		Instance = this;								
	}
	// Use this for initialization
	void Start () 
	{		
		usLogo.spriteName = gPTBuffer.GetLogoSprName();
		usLogo.MakePixelPerfect();
		// A stored sound value of 0 mutes the music.
		MAIN_SOUND.Instance.mute(Config.getInt(CONFIGIDX.SOUND) == 0 ? true : false);
		
		ResetGameItems();
		SetUIText();
		
		// Stores the count returned by GetOpenAppCount in Config before the list is built.
		Config.setInt(CONFIGIDX.OTHER_GAMES, webAppInfos.Instance.GetOpenAppCount());
		
		for (int i=0; i<webAppInfos.appList.Count; i++)
		{
			AddInfos(webAppInfos.appList[i]);
		}
	}

	void SetUIText()
	{
		m_lbTitle.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_BTN_OTHER);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( Input.GetKeyUp(KeyCode.Escape) )
		{
			OnBack();
		}		
	}
	
	void ResetGameItems()
	{		
		OtherGamesItem[] legacyWindows = ugRoot.gameObject.GetComponentsInChildren<OtherGamesItem>(true);
		// Collects inactive children too and destroys from the last one back, so stale items are
		// gone before new ones are added.
		for (int i = 0, imax = legacyWindows.Length; i < imax; ++i)
			DestroyImmediate(legacyWindows[imax - 1 - i].gameObject);
	}
		
	OtherGamesItem FindItem(int nGameCode)
	{		
		// Only active items are searched; a null result makes the download callback add a new
		// item.
		OtherGamesItem[] legacyWindows = ugRoot.gameObject.GetComponentsInChildren<OtherGamesItem>();		
		for (int i = 0, imax = legacyWindows.Length; i < imax; ++i)
		{
			if (legacyWindows[i].GetAppGameCode() == nGameCode) return legacyWindows[i];
		}
		return null;		
	}
	
	void OnEnable()
	{
		webAppInfos.Instance.onDownloadedAppIconImageHandler += new webAppInfos.DownloadedAppIconImageHandler(OnDownloadedAppIconImageHandler);
	}
	void OnDisable()
	{
		webAppInfos.Instance.onDownloadedAppIconImageHandler -= new webAppInfos.DownloadedAppIconImageHandler(OnDownloadedAppIconImageHandler);
	}	
	void OnDownloadedAppIconImageHandler(APP_STATE info)
	{		
		OtherGamesItem item = FindItem(info.nGameCode);
		if (item == null)
		{
			AddInfos(info);
		}
		else
		{
			item.AttachAppIcon();
		}
	}

	public void AddInfos(APP_STATE info)
	{
		if (info == null)
		{
			Debug.Log("OtherGamesInterface:AddInfos, #ERROR info == null");
			return;
		}
		
		GameObject item = NGUITools.AddChild(ugRoot.gameObject, pfITEM);	
		OtherGamesItem otherItem = item.GetComponent<OtherGamesItem>();
		otherItem.UpdateInfo(info);	
		// Repositions the grid after every add so the new item takes its place in the layout.
		ugRoot.Reposition();
	}	
	
	public void OnBack()
	{					
		OtherGamesSocketProcess.Instance.GotoSceneMainHome();
	}
		
	/// <summary>
	/// Hover shows the cover at full alpha, press at half alpha, and leave hides it.
	/// </summary>
	public void SetBackOver()
	{
		m_sprBackCover.enabled = true;
		m_sprBackCover.alpha = 1.0f;
	}
	public void SetBackLeave()
	{
		m_sprBackCover.enabled = false;
		m_sprBackCover.alpha = 1.0f;
	}	
	public void SetBackPress()
	{
		m_sprBackCover.enabled = true;
		m_sprBackCover.alpha = 0.5f;
	}		
 }
