/*
 * Shows one received message with its sender's nickname and photo, and offers reply, add-friend,
 * gift, gift-request and block actions on that sender. SetEnviroment stores the message in INFO
 * and sets which buttons are shown and enabled. Each action handler reads the sender from INFO, so
 * they work only while the window is open, because closing sets INFO to null. Reply and gift
 * request both hand a message to PANEL_MessageReply, but with different cancel behaviour.
 */
using UnityEngine;

public class PANEL_MessageView : MonoBehaviour
{
	public	static	PANEL_MessageView	Instance ;
	public	UITexture	utPhoto ;
	public	UILabel		ulIDNick ;
	public	UILabel		ulTitle ;
	public	UILabel		ulMessage ;
	public	UILabel		ulBtnReply ;
	public	UILabel		ulBtnCancel ;
	public	UIButton	ubAddFriend ;
	public	UIButton	ubGift;
	public	UIButton	ubGiftReq;
	public	UIButton	ubBlockFriend ;
	public	UISprite	sprWScreen ;

	private	stINFO_MESSAGE	INFO ;
	private bool		isVisiable ;

	void Awake() { Instance = this ; }

	void Start()
	{
		SetUIText() ;
		EnableWindow(false) ;
	}

	void SetUIText()
	{
		ulTitle.text	= LTEXTUI.get(LTEXTUIIDX.FRIENDS_T_MESSAGE) ;
		ulBtnReply.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_REPLY) ;
		ulBtnCancel.text= LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL) ;
	}

	void Update()
	{
	}


	void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1.0f, 1.0f, 1.0f, blend);
	}
	//==================================================================================================
	// Public function
	//==================================================================================================
	public void EnableWindow(bool onOff)
	{
		if (onOff)
		{
			// While visible, the panel sits at z -40 with depth 110.
			transform.localPosition	= new Vector3(0.0f, -90.0f, -40.0f) ;
			gameObject.GetComponent<UIPanel>().depth = 110;

			SetBlendWallScreen(0.0f);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 30, 0.0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
		}
		else
		{
			transform.localPosition	= new Vector3(0.0f, 0.0f, 10.0f) ;
			gameObject.GetComponent<UIPanel>().depth = -100;
			INFO = null ;
		}
		gameObject.SetActive(onOff) ;
		isVisiable = onOff ;
	}

	public bool isEnable()
	{
		return isVisiable ;
	}

	public void	SetEnviroment(stINFO_MESSAGE info, bool isFriend = false)
	{
		// A null message leaves both the panel and INFO as they were.
		if (info == null)
		{
			Debug.Log("PANEL_MessageView:SetEnviroment, #ERROR info == null") ;
			return ;
		}
		INFO = info ;

		// Both gift buttons are shown or hidden together by the global gift-gold switch.
		if (!gPTBuffer.bUserGiftGoldUsing)
		{
			ubGift.gameObject.SetActive(false);
			ubGiftReq.gameObject.SetActive(false);
		}
		else
		{
			ubGift.gameObject.SetActive(true);
			ubGiftReq.gameObject.SetActive(true);
		}

		ulIDNick.text	= INFO.stFROMPROFILE.szNICK ;
		// The message text passes through the slang filter; the nickname does not.
		ulMessage.text	= CSlangFilter.Instance.filterSlang(INFO.szMSG);

		if (isFriend)
			ubAddFriend.isEnabled = false ;
		else
			ubAddFriend.isEnabled = true ;

		// A message that is itself a gift request disables the gift-request button.
		if (info.nMSGTYPE == (int)MSG_TYPE.GIFTREQ)
		{
			ubGiftReq.isEnabled = false ;
		}
		else
		{
			ubGiftReq.isEnabled = true ;
		}
		// Re-enabled on every fill because OnBlock disables it after one press.
		ubBlockFriend.isEnabled	= true ;
		AvtDownloader.Instance.reqAvatar( false, INFO.stFROMPROFILE.szPHOTO.Length > 0 ? true : false, false, INFO.stFROMPROFILE.szPHOTO, null, utPhoto,
		                                 110, 110, false, false, INFO.stFROMPROFILE.nSEX) ;
	}

	//==================================================================================================
	// Private function
	//==================================================================================================
	void OnReply()
	{
		PANEL_MessageReply.Instance.EnableWindow(true) ;
		// Passing true means cancelling the reply also closes this view, except in the game scene.
		PANEL_MessageReply.Instance.SetEnviroment(INFO, true) ;
	}

	void OnCancel()
	{
		EnableWindow(false) ;
	}

	void OnBlock()
	{
		// Disabled first, so another press cannot send a second block request until SetEnviroment
		// runs again.
		ubBlockFriend.isEnabled = false ;
		
		stINFO_LISTPROFILE profile = new stINFO_LISTPROFILE() ;
		profile.szID		= INFO.stFROMPROFILE.szID ;
		profile.szNICK		= INFO.stFROMPROFILE.szNICK ;
		profile.szPHOTO		= INFO.stFROMPROFILE.szPHOTO ;
		profile.nSEX		= INFO.stFROMPROFILE.nSEX ;
		profile.nAUTHPHONE	= INFO.stFROMPROFILE.nAUTHPHONE ;
		
		// All three friend-type flags are OFF; the block is sent with FriendEditType.SET and zero
		// trailing values.
		stINFO_FRIENDTYPE friendType = new stINFO_FRIENDTYPE() ;
		friendType.nISPHONE		= (int)FLAG.OFF ;
		friendType.nISFACEBOOK	= (int)FLAG.OFF ;
		friendType.nISONGAME	= (int)FLAG.OFF ;
		
		FriendsSocketProcess.Instance.PP_BlockFriend((int)FriendEditType.SET, profile, friendType, 0, 0, 0) ;
	}
	
	public void OnAddFriend()
	{
		// A friend request goes out as an ADDREQ message with an empty body and zero indexes.
		FriendsSocketProcess.Instance.PP_SendMessage(INFO.stFROMPROFILE.szID, INFO.stFROMPROFILE.szNICK, (int)MSG_TYPE.ADDREQ, string.Empty, 0, 0) ;
	}
	
	public void OnGift()
	{
		PANEL_SetGiftGold.Instance.EnableWindow(true);
		PANEL_SetGiftGold.Instance.Set_Info(INFO.stFROMPROFILE.szID, INFO.stFROMPROFILE.szNICK, gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.szITEMARRAY);
	}
	
	public void OnGiftReq()
	{
		// Builds a fresh GIFTREQ message that carries only the sender's profile fields. As a
		// result, the reply panel prefills the gift-request text and sends that type back to the
		// sender. Passing false keeps this view open if the reply is cancelled.
		stINFO_MESSAGE INFO_MSG = new stINFO_MESSAGE();
		INFO_MSG.stFROMPROFILE.szID		= INFO.stFROMPROFILE.szID;
		INFO_MSG.stFROMPROFILE.szNICK	= INFO.stFROMPROFILE.szNICK;
		INFO_MSG.stFROMPROFILE.szPHOTO	= INFO.stFROMPROFILE.szPHOTO;
		INFO_MSG.stFROMPROFILE.nSEX		= INFO.stFROMPROFILE.nSEX;
		INFO_MSG.szMSG					= string.Empty;
		INFO_MSG.nHMSGIDX				= 0;
		INFO_MSG.nLMSGIDX				= 0;
		INFO_MSG.nMSGTYPE				= (int)MSG_TYPE.GIFTREQ;

		PANEL_MessageReply.Instance.EnableWindow(true);
		PANEL_MessageReply.Instance.SetEnviroment(INFO_MSG, false);
	}
	
}
