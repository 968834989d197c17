/*
 * Shows a paged viewer over two lists of entries, news and events, which NewsSocketProcess fills
 * through AddNews and AddEvent before calling SetNewsMode or SetEventMode. bNewsMode picks which
 * list and focus index the arrows, the picture click and the repaint use. Each repaint sets the
 * title, date and body, starts an image download that keeps the loading panel locked until Update
 * sees it finish, and rebuilds the row of page markers. bIsFirst stays true until the user first
 * toggles the mode, so the socket side can move straight to events when the first news reply is
 * empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class NewsInterface : MonoBehaviour {
	public static NewsInterface Instance;

	public GameObject pfITEM;

	public UIPanel upRoot;
	public UILabel m_lbTitle;
	public UISprite m_sprIcon;
	public UIButton m_btnChange;
	public BoxCollider ubcBodyArea;
	public UILabel ulBodyMessage;
	public UILabel ulTitle;
	public UILabel ulDate;
	public UITexture utPicture;
	public UIScrollBar usbPageScrollBar;
	public UISprite m_sprBackCover;
	public UISprite m_sprEventCover;

	/// <summary>
	/// Entries are only appended, never cleared here, so a list that has loaded once is not
	/// requested again by SetMode.
	/// </summary>
	List<stINFO_NEWS> listNews;
	/// <summary>
	/// Index into listNews of the entry on screen; the arrow handlers keep it in range by wrapping.
	/// </summary>
	int newsFocus;

	List<stINFO_NEWS> listEvent;
	int eventFocus;
	
	List<GameObject> pageFlag;

	bool bImageLoading;
	UITexture utCheckImage;

	/// <summary>
	/// Chooses the list used by OnLeft, OnRight, OnPicture and OnChangeMode; only SetNewsMode and
	/// SetEventMode change it.
	/// </summary>
	bool bNewsMode = true;

	/// <summary>
	/// Read by the news reply handler through GetIsFirst; OnChangeMode clears it.
	/// </summary>
	bool bIsFirst = true;

	void Awake()
	{
		Instance = this;

		listNews = new List<stINFO_NEWS>();
		newsFocus = 0;
		
		listEvent = new List<stINFO_NEWS>();
		eventFocus = 0;

		pageFlag = new List<GameObject>();
	}

	// Use this for initialization
	void Start ()
	{
		// Sound is muted when the SOUND config value is 0.
		MAIN_SOUND.Instance.mute((Config.getInt(CONFIGIDX.SOUND)==0)? true: false);
		bIsFirst = true;

		SetUIText();
		
		// The lists are still empty here, so this clears the title, date, picture and body before
		// the request goes out.
		UpdateNews();
		
		NewsSocketProcess.Instance.PP_NewsReq();

		if(gPTBuffer.isPlatformMobile() == true) {
			m_btnChange.transform.localPosition = new Vector3(500, 320);
		} else {
			m_btnChange.transform.localPosition = new Vector3(409, 320);
		}
	}

	void SetUIText()
	{
		m_lbTitle.text = LTEXTUI.get(LTEXTUIIDX.NEWS_T_NOTICE);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetKeyUp(KeyCode.Escape)) {
			OnBack();
		}
		
		// Polls the texture passed to EnableImageLoading; once the downloader stops processing it,
		// the loading panel is unlocked and hidden.
		if (bImageLoading == true && AvtDownloader.Instance.isProcessingUITexture(utCheckImage) == false)
		{
			PANLoading.Instance.SetLockProcess(false);
			PANLoading.Instance.EnableWindow(false);
			
			bImageLoading = false;
		}
	}
	
	/// <summary>
	/// With onOff true, records the texture to watch and shows a locked loading circle that Update
	/// later releases; with false, releases it at once.
	/// </summary>
	void EnableImageLoading(bool onOff, UITexture utTex)
	{
		if (onOff)
		{
			bImageLoading = true;
			utCheckImage = utTex;
			
			PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
			PANLoading.Instance.SetLockProcess(true);
		}
		else
		{
			bImageLoading = false;
			PANLoading.Instance.SetLockProcess(false);
			PANLoading.Instance.EnableWindow(false);
		}
	}

	/// <summary>
	/// Destroys every marker, last to first, then starts a new empty list so SetCheckPage never
	/// reaches a destroyed object.
	/// </summary>
	void ReserPageShowFlags()
	{
		if(pageFlag.Count == 0)
			return;
		
		int i, iMax = pageFlag.Count;
		for(i = 0; i < iMax; i++) {
			DestroyImmediate(pageFlag[iMax-1-i]);
		}
		
		pageFlag = new List<GameObject>();
	}
	
	/// <summary>
	/// Checks the marker whose index equals nPage and unchecks all others; a page outside the range
	/// leaves none checked.
	/// </summary>
	void SetCheckPage(int nPage)
	{
		int i, iMax;
		iMax = pageFlag.Count;
		for(i = 0; i < iMax; i++)
		{
			NewsPagePosItem pt = pageFlag[i].GetComponent<NewsPagePosItem>();
			if(nPage == i)
			{
				pt.EnableCheck(true);
			}
			else
			{
				pt.EnableCheck(false);
			}
		}
	}
	/// <summary>
	/// Centres the markers 50 units apart around x = 0: for 3 entries gap starts at -(2 * 50 / 2) =
	/// -50, giving -50, 0 and 50. With no entries the old markers are still removed.
	/// </summary>
	void UpdatePageShow(int entry, int focus)
	{
		ReserPageShowFlags();
		if(entry > 0) {
            float gap = -((entry - 1) * 50.0f / 2.0f);
			int i;
			for(i = 0; i < entry; i++) {
				GameObject pt = NGUITools.AddChild(upRoot.gameObject, pfITEM);
				pt.transform.localPosition = new Vector3(gap, 0.0f, 0.0f);
				gap += 50.0f;
				
				pageFlag.Add(pt);
			}
			
			SetCheckPage(focus);
		}
		
		// Each repaint puts the scroll bar back to 0, so a new entry is not shown at the previous
		// entry's scroll offset.
		usbPageScrollBar.value = 0.0f;
	}

	/// <summary>
	/// If the chosen list is empty it sends a request, and the reply handler switches the mode;
	/// otherwise it switches at once.
	/// </summary>
	public void SetMode(bool bNews)
	{
		if (bNews) {
			if (listNews.Count == 0) {
				NewsSocketProcess.Instance.PP_NewsReq();
			} else {
				SetNewsMode();
			}
		} else {
			if (listEvent.Count == 0) {
				NewsSocketProcess.Instance.PP_EventReq();
			} else {
				SetEventMode();
			}
		}
	}

	void SetBodyMessage(string message)
	{
		ulBodyMessage.text = message;
		// Collider height is the label height times its vertical scale; for height 200 at scale 1
		// the size is 200 and the centre -100, so the box runs down from the label's top.
		float scale_y = ulBodyMessage.transform.localScale.y;
		float size = scale_y * ulBodyMessage.height;

		// isWarp을 off한 상태에서 collider를 설정하므로 실제 text의 크기를 입력한다
		ubcBodyArea.size = new Vector3(ubcBodyArea.size.x, size, ubcBodyArea.size.z);
		ubcBodyArea.center = new Vector3(ubcBodyArea.center.x, -(size / 2), ubcBodyArea.center.z);
	}

	/// <summary>
	/// Returns the characters before the first space, so "A B" gives "A"; text with no space comes
	/// back whole, and empty text gives empty.
	/// </summary>
	string GetDate(string szDateAndTime)
	{
		string result = string.Empty;

		for (int i = 0; i < szDateAndTime.Length; ++i) {
			if (szDateAndTime[i] == ' ') {
				break;
			} else {
				result += szDateAndTime[i];
			}
		}

		return result;
	}
	
	void UpdateNews()
	{
		// An empty list or a focus past the end clears every field, stops any texture download and
		// hides the picture.
		if (listNews.Count == 0 || newsFocus >= listNews.Count) {
			ulTitle.text = string.Empty;
			ulDate.text = string.Empty;
			AvtDownloader.Instance.SetBreakUITexture(utPicture);
			utPicture.enabled = false;
			SetBodyMessage(string.Empty);
			return;
		}

		ulTitle.text = listNews[newsFocus].szNEWSTITLE;
		ulDate.text = GetDate(listNews[newsFocus].szSTARTDATE);
		SetBodyMessage(listNews[newsFocus].szNEWSCONTENT);

		Debug.Log("UpdateNews, image url = " + listNews[newsFocus].szNEWSIMGURL);
		// An empty URL hides the picture and releases any loading lock instead of downloading.
		if (listNews[newsFocus].szNEWSIMGURL.Length > 0) {
			AvtDownloader.Instance.reqAvatar(false, true, false, listNews[newsFocus].szNEWSIMGURL, null, utPicture, 390.0f, 290.0f, false, true, 0, true);
			EnableImageLoading(true, utPicture);
		} else {
			AvtDownloader.Instance.SetBreakUITexture(utPicture);
			utPicture.enabled = false;
			EnableImageLoading(false, null);
		}
		
		UpdatePageShow(listNews.Count, newsFocus);
	}
	
	void UpdateEvent()
	{
		if (listEvent.Count == 0 || eventFocus >= listEvent.Count) {
			ulTitle.text = string.Empty;
			ulDate.text = string.Empty;
			AvtDownloader.Instance.SetBreakUITexture(utPicture);
			utPicture.enabled = false;
			SetBodyMessage(string.Empty);
			return;
		}

		ulTitle.text = listEvent[eventFocus].szNEWSTITLE;
		// Events show a start–end range, each side cut at its first space by GetDate.
		ulDate.text = GetDate(listEvent[eventFocus].szSTARTDATE) + " ~ " + GetDate(listEvent[eventFocus].szENDDATE);
		SetBodyMessage(listEvent[eventFocus].szNEWSCONTENT);
		
		if (listEvent[eventFocus].szNEWSIMGURL.Length > 0) {
			AvtDownloader.Instance.reqAvatar(false, true, false, listEvent[eventFocus].szNEWSIMGURL, null, utPicture, 390.0f, 290.0f, false, true, 0, true);
			EnableImageLoading(true, utPicture);
		} else {
			AvtDownloader.Instance.SetBreakUITexture(utPicture);
			utPicture.enabled = false;
			EnableImageLoading(false, null);
		}
		
		UpdatePageShow(listEvent.Count, eventFocus);
	}

	public void OnBack()
	{
		NewsSocketProcess.Instance.GotoSceneMainHome();
	}

	/// <summary>
	/// Toggles relative to bNewsMode, which still holds the old mode until the reply or SetMode
	/// switches it.
	/// </summary>
	void OnChangeMode()
	{
		bIsFirst = false;
		
		SetMode(!bNewsMode);
	}
	
	/// <summary>
	/// Steps back with wrap-around: at focus 0 in a list of 3 it moves to 2. An empty list does
	/// nothing.
	/// </summary>
	void OnLeft() {
		
		if (bNewsMode) {
			if (listNews.Count > 0) {
				if (newsFocus > 0) {
					newsFocus --;
				} else {
					newsFocus = listNews.Count - 1;
				}
				UpdateNews();
			}
		} else {
			if (listEvent.Count > 0) {
				if (eventFocus > 0) {
					eventFocus --;
				} else {
					eventFocus = listEvent.Count - 1;
				}
				UpdateEvent();
			}
		}
	}
	
	/// <summary>
	/// Steps forward with wrap-around: at focus 2 in a list of 3 it moves to 0.
	/// </summary>
	void OnRight() {
		if (bNewsMode) {
			if (listNews.Count > 0) {
				if (newsFocus < listNews.Count - 1) {
					newsFocus ++;
				} else {
					newsFocus = 0;
				}
				UpdateNews();
			}
		} else {
			if (listEvent.Count > 0) {
				if (eventFocus < listEvent.Count - 1) {
					eventFocus ++;
				} else {
					eventFocus = 0;
				}
				UpdateEvent();
			}
		}
	}
	
	/// <summary>
	/// Opens the link of the entry on screen in the current mode; an empty list returns without
	/// opening anything.
	/// </summary>
	void OnPicture()
	{
		string szLinkURL = string.Empty;
		if (bNewsMode) {
			if (listNews.Count == 0) {
				return;
			}
			szLinkURL = listNews[newsFocus].szNEWSLINKURL;

		} else {
			if (listEvent.Count == 0) {
				return;
			}
			szLinkURL = listEvent[eventFocus].szNEWSLINKURL;
		}
		Application.OpenURL( szLinkURL );
	}

	/// <summary>
	/// Null entries are skipped; others are appended in arrival order with no duplicate check.
	/// </summary>
	public void AddNews(stINFO_NEWS info)
	{
		if (info == null) {
			return;
		}
		
		listNews.Add(info);
	}

	public void AddEvent(stINFO_NEWS info)
	{
		if (info == null) {
			return;
		}

		listEvent.Add(info);
	}

	/// <summary>
	/// While news is shown, the header text and the change button use the event variants.
	/// </summary>
	public void SetNewsMode()
	{
		bNewsMode = true;

		m_sprIcon.spriteName = "ICON_NEWS";
		m_lbTitle.text = LTEXTUI.get(LTEXTUIIDX.NEWS_T_EVENT);
		m_btnChange.normalSprite = "BTN_EVENT";
		m_btnChange.hoverSprite = "BTN_EVENT_OVER";
		m_btnChange.pressedSprite = "BTN_EVENT_DOWN";
		UpdateNews();
	}

	/// <summary>
	/// While events are shown, the header text and the change button use the notice variants.
	/// </summary>
	public void SetEventMode()
	{
		bNewsMode = false;

		m_sprIcon.spriteName = "ICON_GIFT";
		m_lbTitle.text = LTEXTUI.get(LTEXTUIIDX.NEWS_T_NOTICE);
		m_btnChange.normalSprite = "icon_notice";
		m_btnChange.hoverSprite = "icon_notice_over";
		m_btnChange.pressedSprite = "icon_notice_down";
		UpdateEvent();
	}

	public bool GetIsFirst()
	{
		return bIsFirst;
	}

	/// <summary>
	/// Hover shows the cover at full alpha, leave hides it, press shows it at half alpha; the Back
	/// cover below works the same way.
	/// </summary>
	public void SetEventOver()
	{
		m_sprEventCover.enabled = true;
		m_sprEventCover.alpha = 1.0f;
	}

	public void SetEventLeave()
	{
		m_sprEventCover.enabled = false;
		m_sprEventCover.alpha = 1.0f;
	}

	public void SetEventPress()
	{
		m_sprEventCover.enabled = true;
		m_sprEventCover.alpha = 0.5f;
	}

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
