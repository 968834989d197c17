/*
 * Drives the friends screen, which has three tabs: friends, messages and block list. Awake
 * publishes the Instance singleton. Start opens the messages tab when the server reports new
 * messages, and places the Find and Recommend buttons by platform. SetFieldFocus restyles the tab
 * buttons and enables exactly one catalog, but does nothing while FriendsSocketProcess reports
 * isReadyConnection. The class also keeps the message-count label and the hover and press covers
 * of three buttons.
 */
using UnityEngine;

public class FriendsInterface : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so the most recently awakened instance is the one reached.
	/// </summary>
	public static FriendsInterface Instance = null;
	
	public UILabel		ulMessageInfo;
	public UISprite[]	FieldFocus;	// 0 = Friends,	1 = Message, 2 = Black           
	public UILabel[]	FieldTitle;	// 0 = Friends, 1 = Message, 2 = Black
	public UIButton[]	btnTitle;
	public UILabel		m_lbTitle;
	public UISprite		sprTitle;
	
	public UILabel		m_lbFacebook;
	public UILabel		m_lbFindFriend;
	public UISprite		m_sprIcon;

	public UIButton		ubRecommend;
	public UIButton		m_btnFind;
	public UIButton		m_btnBack;
	public UISprite[]   m_sprBtnCover;

	/// <summary>
	/// Last count given to SetMessageCount. DecMessageCount subtracts from this value.
	/// </summary>
	int nSaveMessageCount;
	
	void Awake()
	{
		Instance = this;
	}
	
	void Start()
	{
		sprTitle.spriteName = gPTBuffer.GetLogoSprName();
		sprTitle.MakePixelPerfect();
		// A sound config of 0 mutes, and any other value unmutes.
		MAIN_SOUND.Instance.mute((Config.getInt(CONFIGIDX.SOUND)==0) ? true : false);
	
		SetUIText();
		if(gPTBuffer.INFO_CONNECT.stNOTICEINFO.nNEWMSGCNT > 0) {
			SetFieldFocus(1);
		}
		else {
			SetFieldFocus(0);
		}

		// On mobile both buttons sit 91 units further right: Find at 500 rather than 409,
		// Recommend at 409 rather than 318.
		if(gPTBuffer.isPlatformMobile()) {
			m_btnFind.transform.localPosition = new Vector3(500.0f,320.0f);
			ubRecommend.transform.localPosition = new Vector3(409.0f,320.0f);
		}
		else {
			m_btnFind.transform.localPosition = new Vector3(409.0f,320.0f);
			ubRecommend.transform.localPosition = new Vector3(318.0f,320.0f);
		}

		if(gPTBuffer.isPlatformFBWeb() || gPTBuffer.isPlatformMobile()) {
			ubRecommend.gameObject.SetActive(true);
		}
		else {
			ubRecommend.gameObject.SetActive(false);
		}
	}
	
	void SetUIText()
	{
		ulMessageInfo.text = LTEXTUI.get(LTEXTUIIDX.FRIENDS_M_MESSAGE_INFO);
		FieldTitle[0].text = LTEXTUI.get(LTEXTUIIDX.FRIENDS_T_FRIENDS);
		FieldTitle[1].text = LTEXTUI.get(LTEXTUIIDX.FRIENDS_T_MESSAGE);
		FieldTitle[2].text = LTEXTUI.get(LTEXTUIIDX.FRIENDS_T_BLOCKLIST);
		m_lbFindFriend.text = LTEXTUI.get(LTEXTUIIDX.FRINED_FINDFRIEND);
		m_lbTitle.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_BTN_FRIENDS);
	}
	
	void Update()
	{
		// Escape leaves the screen the same way as the back button.
		if(Input.GetKeyUp(KeyCode.Escape)) {
			OnBack();
		}
	}

	public void SetFieldFocus(int focus)
	{
		// While this returns true the whole call is ignored, and the current tab stays as it was.
		if(FriendsSocketProcess.Instance.isReadyConnection()) {
			Debug.Log("FriendsSocketProcess.Instance.isReadyConnection() !!!");
			return;
		}

		if(focus == 1) {
			ulMessageInfo.enabled = true;
		}
		else {
			ulMessageInfo.enabled = false;
		}
		
		// Each of FieldFocus, btnTitle and FieldTitle needs at least three entries. A focus
		// outside 0–2 greys every tab and the switch below changes no catalog.
		for(int i=0; i<3; i++) {
			if(focus == i) {
				FieldFocus[i].spriteName = "TABMENU";
				btnTitle[i].normalSprite = "TABMENU";
				btnTitle[i].hoverSprite = "TABMENU_OVER";
				btnTitle[i].pressedSprite	= "TABMENU_DOWN";
				btnTitle[i].disabledSprite = "TABMENU_OFF";
				FieldTitle[i].color = new Color(1,1,1);
			}
			else {
				FieldFocus[i].spriteName = "TABMENU_OFF";
				btnTitle[i].normalSprite = "TABMENU_OFF";
				btnTitle[i].hoverSprite = "TABMENU_OFF_OVER";
				btnTitle[i].pressedSprite = "TABMENU_OFF_DOWN";
				btnTitle[i].disabledSprite = "TABMENU_OFF";
				// About 178/255 grey for titles of unselected tabs.
				FieldTitle[i].color = new Color(0.69803922f,0.69803922f,0.69803922f);
			}
		}
		
		// Each case enables one catalog, disables the other two, and sets the matching title and
		// icon.
		switch(focus) {

		case 0:
			FriendsCatalogOfFriends.Instance.EnableFocus(true);
			FriendsCatalogOfMessage.Instance.EnableFocus(false);
			FriendsCatalogOfBlock.Instance.EnableFocus(false);
			m_lbTitle.text = LTEXTUI.get(LTEXTUIIDX.FRIENDS_T_FRIENDS);
			m_sprIcon.spriteName = "ICON_FRIEND";
			break;

		case 1:
			FriendsCatalogOfFriends.Instance.EnableFocus(false);
			FriendsCatalogOfMessage.Instance.EnableFocus(true);
			FriendsCatalogOfBlock.Instance.EnableFocus(false);
			m_lbTitle.text = LTEXTUI.get(LTEXTUIIDX.FRIENDS_T_MESSAGE);
			m_sprIcon.spriteName = "ICON_MESSAGE";
			break;

		case 2:
			FriendsCatalogOfFriends.Instance.EnableFocus(false);
			FriendsCatalogOfMessage.Instance.EnableFocus(false);
			FriendsCatalogOfBlock.Instance.EnableFocus(true);
			m_lbTitle.text = LTEXTUI.get(LTEXTUIIDX.FRIENDS_T_BLOCKLIST);
			m_sprIcon.spriteName = "ICON_BLOCK";
			break;
		}		


	}

	public void OnBack()
	{
		FriendsSocketProcess.Instance.GotoSceneMainHome();
	}
	
	void OnMenuFriends()
	{
		SetFieldFocus(0);		
	}
	
	void OnMenuMessage()
	{
		SetFieldFocus(1);
	}
	
	void OnMenuBlockList()
	{
		SetFieldFocus(2);
	}
	
	void OnRecommend()
	{
		// The two platform checks are independent, so each branch runs on its own.
		if(gPTBuffer.isPlatformMobile()) {
			PANEL_Recommend.Instance.EnableWindow(true);
			FriendsSocketProcess.Instance.PP_FBInviteInfo();
		}
		if(gPTBuffer.isPlatformFBWeb()) {
			Application.ExternalCall("click_inviteEvnt", gPTBuffer.szLoginID, gPTBuffer.GetGameCode());
		}
	}

	void OnInviteKakao()
	{
	}
	
	void OnFind()
	{
		PANEL_FindFriend.Instance.EnableWindow(true);
	}

	public void SetMessageCount(int count)
	{
		nSaveMessageCount = count;
		// For example, a count of 37 appends "(37/100)" to the info text.
		ulMessageInfo.text = LTEXTUI.get(LTEXTUIIDX.FRIENDS_M_MESSAGE_INFO) + "(" + count.ToString() + "/100)";
	}

	public void DecMessageCount()
	{
		// Stops at zero, so the count never goes negative.
		if(nSaveMessageCount > 0) {
			SetMessageCount(nSaveMessageCount-1);
		}
	}


	public void SetRecommendOver()
	{
		// Cover indices are 0 Recommend, 1 Find, 2 Back. Over shows the cover at full alpha, press
		// at half alpha, and leave hides it.
		m_sprBtnCover[0].enabled = true;
		m_sprBtnCover[0].alpha = 1.0f;
	}

	public void SetRecommendLeave()
	{
		m_sprBtnCover[0].enabled = false;
		m_sprBtnCover[0].alpha = 1.0f;
	}

	public void SetRecommendPress()
	{
		m_sprBtnCover[0].enabled = true;
		m_sprBtnCover[0].alpha = 0.5f;
	}

	public void SetFindOver()
	{
		m_sprBtnCover[1].enabled = true;
		m_sprBtnCover[1].alpha = 1.0f;
	}
	
	public void SetFindLeave()
	{
		m_sprBtnCover[1].enabled = false;
		m_sprBtnCover[1].alpha = 1.0f;
	}
	
	public void SetFindPress()
	{
		m_sprBtnCover[1].enabled = true;
		m_sprBtnCover[1].alpha = 0.5f;
	}

	public void SetBackOver()
	{
		m_sprBtnCover[2].enabled = true;
		m_sprBtnCover[2].alpha = 1.0f;
	}
	
	public void SetBackLeave()
	{
		m_sprBtnCover[2].enabled = false;
		m_sprBtnCover[2].alpha = 1.0f;
	}
	
	public void SetBackPress()
	{
		m_sprBtnCover[2].enabled = true;
		m_sprBtnCover[2].alpha = 0.5f;
	}
}
