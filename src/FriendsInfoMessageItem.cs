/*
 * Shows one message row in the friends screen. UpdateInfo stores the message record, splits its
 * 16-character stamp into date and time labels, runs the text through the slang filter, and shows
 * buttons and a photo according to the message type. Mouse-over handlers toggle an underline
 * sprite. Click handlers act on the stored INFO, mostly through FriendsSocketProcess requests, so
 * INFO must already be set before any click arrives.
 */
using UnityEngine;

public class FriendsInfoMessageItem : MonoBehaviour
{
	public stINFO_MESSAGE INFO;
	
	public UITexture	utPhoto;
	public UILabel		ulDate;
	public UILabel		ulTime;
	public UILabel		ulMessage;
	public UILabel		ulShare;
	public UIButton 	ubAddFriend;
	public UIButton		ubBlockFriend;
	public UIButton 	ubShare;
	public UISprite		sprLine;
	
	void Start()
	{
		SetUIText();
	}

	void SetUIText()
	{
		ulShare.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_SHARE);
	}
	
	void OnOverMouse()
	{
		sprLine.gameObject.SetActive(true);
	}
	
	void OnOutMouse()
	{
		sprLine.gameObject.SetActive(false);
	}

	/// <summary>
	/// Returns characters 0–9 of a 16-character stamp. A null stamp or any other length logs an
	/// error and returns the placeholder.
	/// </summary>
	string GetDateString(string szDate)
	{
		if(szDate == null || szDate.Length != 16) {
			Debug.Log("FriendsInfoMessageItem:GetDate, #ERROR unknown szDATE");
			return "0000-00-00";
		}

		string temp = string.Empty;
		for(int i=0; i<10; i++) {
			temp += szDate[i];
		}
		return temp;
	}

	/// <summary>
	/// Returns characters 11–15, skipping index 10 between the date and time parts. Bad input
	/// returns the same placeholder as the date helper.
	/// </summary>
	string GetTimeString(string szDate)
	{
		if(szDate == null || szDate.Length != 16) {
			Debug.Log("FriendsInfoMessageItem:GetDate, #ERROR unknown szDATE");
			return "0000-00-00";
		}
		
		string temp = string.Empty;
		for(int i=11; i<16; i++) {
			temp += szDate[i];
		}
		return temp;
	}

	public void UpdateInfo(stINFO_MESSAGE info)
	{
		// A null argument keeps the stored INFO, so UpdateInfo(null) redraws the current record.
		if(info != null) {
			INFO = info;
		}

		if(INFO == null) {
			Debug.Log("FriendsInfoMessageItem:UpdateInfo, #ERROR INFO == null");
			return;
		}

		ulDate.text = GetDateString(INFO.szDATE);
		ulTime.text = GetTimeString(INFO.szDATE);
		ulMessage.text = CSlangFilter.Instance.filterSlang(INFO.szMSG);

		// All three buttons are hidden first, so a reused row never keeps buttons from its
		// previous message type.
		ubAddFriend.gameObject.SetActive(false);
		ubBlockFriend.gameObject.SetActive(false);
		ubShare.gameObject.SetActive(false);

		// Type 6 shows Share on mobile, or on web only in the Facebook web client. Type 1 shows
		// Add and Block. Types 0, 2, 3 and 5 leave all buttons hidden.
		switch(INFO.nMSGTYPE) {
		case (int) 0x0000: // Normal Message
		case (int) 0x0005:
			break;

		case (int) 0x0006: // Facebook Message		
			if(gPTBuffer.isPlatformMobile()) {
				ubShare.gameObject.SetActive(true);
			}
			else if(gPTBuffer.isPlatformWeb() && gPTBuffer.bIsFacebookWebClient) {
				ubShare.gameObject.SetActive(true);
			}
			break;

		case (int) 0x0001: // Special Message :: Request Friend
			ubAddFriend.gameObject.SetActive(true);
			ubBlockFriend.gameObject.SetActive(true);
			break;

		case (int) 0x0002: // Notice Message :: Ack Friend
			break;

		case (int) 0x0003: // Notice Message :: Ack(Del) Friend
			break;
		}

		// Type 6 gets a bundled image drawn at 60x60 with the full UV rect. Other types request
		// the sender's avatar, passing true only when the photo string is non-empty.
		if(INFO.nMSGTYPE == 0x0006) { // Facebook Notice
			utPhoto.material = new Material( Shader.Find("Unlit/Transparent Colored"));
			utPhoto.mainTexture = (Texture) Resources.Load("K_FACEBOOK_MSG");
			utPhoto.enabled = true;
			utPhoto.uvRect = new UnityEngine.Rect(0,0,1,1);
			utPhoto.width = 60;
			utPhoto.height = 60;
		}
		else {
			AvtDownloader.Instance.reqAvatar(false,(INFO.stFROMPROFILE.szPHOTO.Length > 0 ) ? true : false,false,INFO.stFROMPROFILE.szPHOTO,null,utPhoto,60,60,false,false,INFO.stFROMPROFILE.nSEX,false);
		}
	}

	void OnMessagePhoto()
	{
		// Ignores the click while GameSocket.isActive, so clicks during an ongoing socket exchange
		// do nothing.
		if(GameSocket.isActive) {
			return;
		}

		if(INFO.nMSGTYPE == 0x0006) { // Facebook Message
			return;
		}

		FriendsSocketProcess.Instance.PP_UserInfoReq(INFO.stFROMPROFILE.szID);		
	}

	void OnMessageBody()
	{
		// The message viewer opens only for types 0 and 5. It is told whether the sender is
		// already in the friends catalog.
		if(INFO.nMSGTYPE == 0x0000 || INFO.nMSGTYPE == 0x0005) { // Only Normal Message Type			
			bool isFriend = FriendsCatalogOfFriends.Instance.isFriend(INFO.stFROMPROFILE.szID);
			PANEL_MessageView.Instance.EnableWindow(true);
			PANEL_MessageView.Instance.SetEnviroment(INFO,isFriend);
		}
	}

	void OnMessageDelete()
	{
		if(GameSocket.isActive) {
			return;
		}
		// Deletion is sent as message type 4, carrying both halves of the message index.
		FriendsSocketProcess.Instance.PP_SendMessage(INFO.stFROMPROFILE.szID,INFO.stFROMPROFILE.szNICK,(int) 0x0004,string.Empty,INFO.nHMSGIDX,INFO.nLMSGIDX);
	}

	void OnAddFriend()
	{
		if(GameSocket.isActive) {
			return;
		}
		// Accepting sends type 2, the type this row labels as a friend acknowledgement.
		FriendsSocketProcess.Instance.PP_SendMessage(INFO.stFROMPROFILE.szID,INFO.stFROMPROFILE.szNICK,(int) 0x0002,string.Empty,INFO.nHMSGIDX,INFO.nLMSGIDX);
	}

	void OnBlockFriend()
	{
		if(GameSocket.isActive) {
			return;
		}		
		FriendsCatalogOfMessage.Instance.OnAddBlockProcess(INFO);
	}

	void OnShare()
	{
		if(FBShareManager.Instance != null) {
			// The high and low index halves are joined into one value by gPTBuffer.__INT64.
			FBShareManager.Instance.Set_FBCaseShareForMessageItem(gPTBuffer.__INT64(INFO.nHMSGIDX,INFO.nLMSGIDX));
		}
	}	
}
