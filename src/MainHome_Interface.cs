/*
 * Three Unity components drive the main home screen. The first is a channel list rebuilt from
 * gPTBuffer.INFO_CONNECT that sends a check-in for the picked row. The second is a gift box list
 * that builds one row per INFOs entry plus a trailing message row, then refreshes or removes rows
 * as receipts and deletions arrive. The third is a top bar showing level, experience, gold, silver
 * and cash, with a blinking photo request hint. Each class stores itself in a static Instance
 * during Awake, so callers must wait for Awake; every list rebuild destroys the old grid children
 * before adding new ones and calling Reposition.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

#region CHANNEL_INFO
/// <summary>
/// Keeps one grid row per channel and turns a click on an enabled row into a channel check-in
/// request.
/// </summary>
public class MainHomeChannelInfo : MonoBehaviour {

	public static int nFirstChannelNo = 0;
	public GameObject pfITEM = null;
	public UIGrid ugRoot = null;
	public UIScrollView _scrollView;
	/// <summary>
	/// Channel of the last enabled row clicked, set just before its check-in request is sent.
	/// </summary>
	public stINFO_CHANNELLIST forCheckIn = null;
	/// <summary>
	/// Set to 1 by OnSitAndGoBtn and to 0 by OnRingGameBtn, each of which then rebuilds the list.
	/// </summary>
	public int channelType;
	public UISprite SitAndGoBtn;
	public UISprite RingGameBtn;

	/// <summary>
	/// Assigned in Awake, so other components can reach this one only after it has woken.
	/// </summary>
	public static MainHomeChannelInfo Instance = null;
	void Awake() {
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		// Clearing first removes any rows already under the grid, even when UpdateServerInfo then
		// returns early because INFO_CONNECT is null.
		ResetChannelInfoList();
		UpdateServerInfo();
	}

	private void ResetChannelInfoList() {
		// Passing true also finds inactive rows, so hidden leftovers are removed as well.
		MainHomeServerInfoItem[] titems = ugRoot.gameObject.GetComponentsInChildren<MainHomeServerInfoItem>(true); 
		int count = titems.Length;
		for(int i=0; i<count; i++) {
			// DestroyImmediate removes the rows at once, so a Reposition later in the same frame
			// lays out only the new rows.
			GameObject.DestroyImmediate(titems[count-1-i].gameObject);
		}
	}
	/// <summary>
	/// Reached through the UIButtonMessage whose target UpdateServerInfo points at this object; obj
	/// is the clicked row, and rows with bEnabled false send nothing.
	/// </summary>
	private void OnSelectedServer(GameObject obj) {
		MainHomeServerInfoItem msii = obj.GetComponent<MainHomeServerInfoItem>();
		if(msii.bEnabled == true) {
			forCheckIn = msii.info;
			MainHomeSocketProcess.Instance.PP_ChannelCheckIn(forCheckIn.nCHNO);
		}
	}

	public void OnSitAndGoBtn()
	{
		channelType = 1;
		RingGameBtn.spriteName = "C_CHECKBACK";
		SitAndGoBtn.spriteName = "C_CHECKMARK";
		UpdateServerInfo();
	}

	public void OnRingGameBtn()
	{
		channelType = 0;
		RingGameBtn.spriteName = "C_CHECKMARK";
		SitAndGoBtn.spriteName = "C_CHECKBACK";
		UpdateServerInfo();
	}

	/// <summary>
	/// Rebuilds every row from INFO_CONNECT.lCHANNELLIST in list order, each row wired to scroll
	/// the list and report clicks back here.
	/// </summary>
	public void UpdateServerInfo()
	{
		// Returns before clearing, so the old rows stay on screen when there is no connect info.
		if(gPTBuffer.INFO_CONNECT == null) {
			Debug.Log("MainHomeChannelInfo:UpdateServerInfo, #ERROR gPTBuffer.INFO_CONNECT == null");
			return;
		}

		ResetChannelInfoList();

		// With GAMECODE 35 the grid is left empty, but Reposition still runs so the cleared layout
		// is applied.
		if (gPTBuffer.GAMECODE == 35) {
			ugRoot.Reposition();
			return;
		}

		var count = gPTBuffer.INFO_CONNECT.lCHANNELLIST.Count;
		for(int i=0; i<count; i++) {
			stINFO_CHANNELLIST info = gPTBuffer.INFO_CONNECT.lCHANNELLIST[i];

			GameObject newObject = NGUITools.AddChild(ugRoot.gameObject, pfITEM);
			// Lets dragging on a row scroll the channel list.
			newObject.GetComponent<UIDragScrollView>().scrollView = _scrollView;
			MainHomeServerInfoItem msii = newObject.GetComponent<MainHomeServerInfoItem>();
			UIButtonMessage ubm = newObject.GetComponent<UIButtonMessage>();
			ubm.target = this.gameObject;
			msii.info = info;

			// 채널 정보 업데이트
			msii.SetInfoMessage(info.szSERVERNAME);
			// 채널 정원 기준 %로 표시
			float usersPerServer = (float)info.nCURUSER/(float)info.nMAXUSER*100.0f;
			// Raises any fraction below 1 to 1 so a channel with users never shows 0 after the int
			// cast; for example, 3 of 500 users is 0.6 and shows as 1, while 0 users stays 0.
			if((usersPerServer > 0) && (usersPerServer < 1)) usersPerServer = 1;
			// The second argument marks the channel full once current users reach the maximum, for
			// example 500 of 500 gives 100 and true.
			msii.SetUsersPerServer((int)usersPerServer, (info.nCURUSER>=info.nMAXUSER)?true:false);

			// 채널 입장 가능 여부 설정
			if(info.nENTRY == 0) {
				// Rows of channels with nENTRY 0 are still listed but disabled.
				msii.DisableItem();
			}
		}
		ugRoot.Reposition();
	}
}
#endregion

#region GOLDBOX
/// <summary>
/// Shows the received gift list, one row per INFOs entry, and sends single or bulk receive requests
/// to the server.
/// </summary>
public class MainHomeGoldBox : MonoBehaviour {

	public static MainHomeGoldBox Instance = null;
	public GameObject pfITEM = null;
	public GameObject pfMSGITEM = null;
	public UIGrid ugRoot = null;
	public UIScrollBar usbRankList = null;
	public UILabel ulGoldBoxEmpty = null;			// 받은 선물함이 비었다는 Text Obj

	/// <summary>
	/// Source for the rows; it is filled elsewhere and shrinks as DeleteGoldBoxInfo removes
	/// matching entries.
	/// </summary>
	public List<stINFO_GOLDBOXMSG> INFOs = null;

	/// <summary>
	/// Row whose gift GoldBoxReceiveReq asks for; it must be assigned before that call.
	/// </summary>
	public GameObject goldBoxReceiveObject = null;
	private float saveScrollValue = 0.0f;

	void Awake() {
		Instance = this;
	}
	
	// Use this for initialization
	void Start () {
		SetUIText();
	}

	void SetUIText() {
		ulGoldBoxEmpty.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_INFO_GB_EMPTY);
		// The empty notice stays hidden until UpdateGoldBoxInfos finds no entries.
		ulGoldBoxEmpty.enabled = false;
	}
	
	private void ResetGoldBoxInfoList() {
		MainHomeRankingInfoItem[] titems = ugRoot.gameObject.GetComponentsInChildren<MainHomeRankingInfoItem>(true); 
		int count = titems.Length;
		for(int i=0; i<count; i++) {
			// Each row's avatar texture is released through AvtDownloader before the row is
			// destroyed.
			AvtDownloader.Instance.SetBreakUITexture(titems[count-1-i].utPhoto);
			GameObject.DestroyImmediate(titems[count-1-i].gameObject);
		}

		// Auto Match NULL 처리
		UIButton[] titems2 = ugRoot.gameObject.GetComponentsInChildren<UIButton>(true);
		for(int i=0; i<titems2.Length; i++) {
			// This pass removes the parent of every remaining UIButton under the grid, catching
			// objects the first pass did not find.
			GameObject.DestroyImmediate(titems2[i].transform.parent.gameObject);
		}
		// Scrolls back to the start so a rebuilt list is shown from its first row.
		usbRankList.value = 0.0f;
		saveScrollValue = 0.0f;
		ulGoldBoxEmpty.enabled = false;
	}

	private void OnBtnLinkFriend(GameObject obj) {
		if(MainHomeMenu.Instance.isRankingMode() == true)
			return;
	}

	/// <summary>
	/// Does nothing while the game socket is active or in ranking mode; otherwise asks the server
	/// for the sender's user info.
	/// </summary>
	private void OnBtnUserInfo(GameObject obj) {
		if(GameSocket.isActive == true)
			return;
		if(MainHomeMenu.Instance.isRankingMode() == true)
			return;

		// The pressed button is a child of the row, so the row component is read from its parent.
		MainHomeRankingInfoItem rankItem = obj.transform.parent.gameObject.GetComponent<MainHomeRankingInfoItem>();
		if(rankItem == null) {
			Debug.Log("OnBtnUserInfo, #ERROR rankItem == null");
			return;
		}

		MainHomeSocketProcess.Instance.PP_UserInfoReq(rankItem.GetGoldBoxInfo().szFROMID);
	}

	public void GoldBoxReceiveReq() {
		if(goldBoxReceiveObject == null) {
			Debug.Log("MainHomeGoldBox:GoldBoxReceiveReq, #ERROR goldBoxReceiveObject == null");
			return;
		}

		MainHomeRankingInfoItem rankItem = goldBoxReceiveObject.GetComponent<MainHomeRankingInfoItem>();
		stINFO_GOLDBOXMSG info = rankItem.GetGoldBoxInfo();
		if(info == null) {
			Debug.Log("MainHomeGoldBox:GoldBoxReceiveReq, #ERROR info == null");
			return;
		}

		// Both message indices identify the gift; the last argument 0 asks for this one gift only.
		MainHomeSocketProcess.Instance.PP_GoldBoxRec(info.nHMSGIDX, info.nLMSGIDX, 0);		// 순위선물 하나만 받기
	}

	public void GoldBoxReceiveAllReq() {
		MainHomeSocketProcess.Instance.PP_GoldBoxRec(0, 0, 1);								// 순위선물 모두 받기
	}

	#region RANK_LINKED_LIST_INFO
	private int GetCountObject() {
		MainHomeRankingInfoItem[] titems = ugRoot.gameObject.GetComponentsInChildren<MainHomeRankingInfoItem>(true); 
		
		return titems.Length;
	}

	/// <summary>
	/// Left-pads to seven digits, for example 42 gives "0000042" and 123456 gives "0123456"; values
	/// of 1000000 and above are not padded.
	/// </summary>
	private string GetObjectNumberToFormString(int no) {
		string header = string.Empty;
		if(no < 10)
			header = "000000" + no.ToString();
		else if(no < 100)
			header = "00000" + no.ToString();
		else if(no < 1000)
			header = "0000" + no.ToString();
		else if(no < 10000)
			header = "000" + no.ToString();
		else if(no < 100000)
			header = "00" + no.ToString();
		else if(no < 1000000)
			header = "0" + no.ToString();
		else
			header = no.ToString();

		return header;
	}

	/// <summary>
	/// Points the row's three UIButtonMessage targets at this component and requests the sender's
	/// avatar into the row's texture.
	/// </summary>
	private void AutoMatchItemToObject(LinkRankingInfo info, MainHomeRankingInfoItem rii) {
		rii.ubmLinkFriend.target = this.gameObject;
		rii.ubmUserInfo.target = this.gameObject;
		rii.ubmTake.target = this.gameObject;

		AvtDownloader.Instance.reqAvatar(false,															// 일반 이미지
										 (info.goldBoxInfo.szPHOTO.Length > 0)?true:false,				// FB이미지 여부	
										 false,															// 자신의 이미지?
										 info.goldBoxInfo.szPHOTO,										// FB이미지 URL
										 null,															// 다운로드된 Object 받을 곳
										 rii.utPhoto,													// 출력할 UITexture
										 55.0f, 55.0f, false, false,
										 (info.goldBoxInfo.nFROMSEX % 2), false);						// 성별 홀수:남자 0:여자
	}

	private void AddGoldBoxItem(LinkRankingInfo info, bool bReposition) {
		GameObject newObject = NGUITools.AddChild(ugRoot.gameObject, pfITEM);
		// Equal-width names keep alphabetical order in line with numeric nLMSGIDX order; the
		// message row named from 9999999 sorts after every smaller index.
		newObject.name = this.GetObjectNumberToFormString(info.goldBoxInfo.nLMSGIDX);
		MainHomeRankingInfoItem rii = newObject.GetComponent<MainHomeRankingInfoItem>();
		rii.GoldBoxLinkInfo = info;
		// Row and link point at each other, so UpdateGoldBoxLink can reach the row and the index
		// searches can reach the link.
		info.linkObject = newObject;

		// Must come after linkObject is set, or UpdateGoldBoxLink returns without drawing.
		this.UpdateGoldBoxLink(info);

		AutoMatchItemToObject(info, rii);

		// UpdateGoldBoxInfos passes false and repositions once after all rows are added.
		if(bReposition == true) ugRoot.Reposition();
	}

	/// <summary>
	/// Redraws a row only while bReadyUpdate is set and clears the flag, so each change is drawn
	/// once.
	/// </summary>
	private void UpdateGoldBoxLink(LinkRankingInfo LRI) {
		if(LRI == null) {
			Debug.Log("MainHomeGoldBox:UpdateRankingList, #ERROR LinkRankingInfo == null");
			return;
		}

		if(LRI.linkObject == null) {
			Debug.Log("MainHomeGoldBox:UpdateRankingList, #ERROR LinkRankingInfo.linkObject == null");
			return;
		}

		if(LRI.bReadyUpdate == false)
			return;

		LRI.bReadyUpdate = false;

		stINFO_GOLDBOXMSG info = LRI.goldBoxInfo;

		MainHomeRankingInfoItem rii = LRI.linkObject.GetComponent<MainHomeRankingInfoItem>();
		rii.SetGlodBox(info);
	}

	/// <summary>
	/// Ignored in ranking mode; releases the row's texture and destroys the row but leaves INFOs
	/// unchanged.
	/// </summary>
	private void OnDeleteObjectEventHandler(GameObject obj) {
		if(MainHomeMenu.Instance.isRankingMode() == true)
			return;

		MainHomeRankingInfoItem rItem = obj.GetComponent<MainHomeRankingInfoItem>();
		if(rItem == null) {
			Debug.Log("MainHomeGoldBox:OnDeleteObjectEventHandler, #ERROR rItem == null");
			return;
		}

		AvtDownloader.Instance.SetBreakUITexture(rItem.utPhoto);
		
		GameObject.DestroyImmediate(rItem.gameObject);
	}

	/// <summary>
	/// Releases the row's avatar texture without destroying the row.
	/// </summary>
	public void OnBreakObjectEventHandler(GameObject obj) {
		if(MainHomeMenu.Instance.isRankingMode() == true)
			return;

		if(obj == null)
			return;

		MainHomeRankingInfoItem rItem = obj.GetComponent<MainHomeRankingInfoItem>();
		if(rItem == null) {
			Debug.Log("MainHomeGoldBox:OnBreakObjectEventHandler, #ERROR rItem == null");
			return;
		}
		
		AvtDownloader.Instance.SetBreakUITexture(rItem.utPhoto);
	}
	#endregion


	public void ResetGoldBox() {
		this.ResetGoldBoxInfoList();
	}

	public void ResetAndUpdate() {
		this.ResetGoldBoxInfoList();
		this.UpdateGoldBoxInfos();
	}

	/// <summary>
	/// Always builds a fresh link with bReadyUpdate set, so the first UpdateGoldBoxLink draws it;
	/// bShow is set true just above, so a row is always added.
	/// </summary>
	private void AddOrEditRankLink(stINFO_GOLDBOXMSG bBuffer, bool bReposition) {
		LinkRankingInfo LRI = new LinkRankingInfo();

		LRI.goldBoxInfo = bBuffer;
		LRI.bEnable = true;
		LRI.bReadyUpdate = true;
		LRI.bShow = true;
		
		if(LRI.bShow == true) {
			this.AddGoldBoxItem(LRI, bReposition);
		}
	}
	
	/// <summary>
	/// Adds rows without clearing old ones, so callers reset first as ResetAndUpdate does.
	/// </summary>
	public void UpdateGoldBoxInfos() {
		if(INFOs == null) {
			Debug.Log("MainHomeGoldBox:UpdateGoldBoxInfos, #ERROR INFOs == null");
			return;
		}

		Debug.Log("MainHomeGoldBox:UpdateGoldBoxInfos, CHECK INFOs.Count=" + INFOs.Count);

		int cnt = INFOs.Count;
		for(int i=0; i<cnt; i++) {
			stINFO_GOLDBOXMSG info = INFOs[i];
			AddOrEditRankLink(info, false);
		}

		// 메세지
		if(cnt > 0) {
			// The trailing message row is added only when there is at least one gift.
			GameObject newObject = NGUITools.AddChild(ugRoot.gameObject, pfMSGITEM);
			newObject.name = this.GetObjectNumberToFormString(9999999);
			UILabel ulMessage = newObject.GetComponentInChildren<UILabel>();
			ulMessage.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_INFO_GB_MSG2);
		}

		ugRoot.Reposition();

		if(cnt > 0)
			ulGoldBoxEmpty.enabled = false;
		else
			ulGoldBoxEmpty.enabled = true;
	}

	/// <summary>
	/// Finds the row matching both indices, zeroes its nRECGOLD and redraws it; the row stays in
	/// the list, and nothing happens when no row matches.
	/// </summary>
	public void UpdateGoldBoxReceive(int hIdx, int lIdx) {
		LinkRankingInfo LRI = null;
		MainHomeRankingInfoItem[] titems = ugRoot.gameObject.GetComponentsInChildren<MainHomeRankingInfoItem>(true); 
		for(int i=0; i<titems.Length; i++) {
			if((titems[i].GoldBoxLinkInfo.goldBoxInfo.nHMSGIDX == hIdx) &&
			   (titems[i].GoldBoxLinkInfo.goldBoxInfo.nLMSGIDX == lIdx)) {
				LRI = titems[i].GoldBoxLinkInfo;
				break;
			}
		}

		if(LRI != null) {
			Debug.Log("UpdateGoldBoxReceive, received name=" + LRI.goldBoxInfo.szFROMID);
			LRI.bReadyUpdate = true;
			LRI.goldBoxInfo.nRECGOLD = 0;
			if(LRI.linkObject != null) {
				this.UpdateGoldBoxLink(LRI);
			}
		}
	}

	/// <summary>
	/// Removes the matching row and INFOs entry, rebuilds the list when none remain, and lowers the
	/// menu's gift count.
	/// </summary>
	public void DeleteGoldBoxInfo(int hIdx, int lIdx) {
		LinkRankingInfo LRI = null;
		MainHomeRankingInfoItem RII = null;
		MainHomeRankingInfoItem[] titems = ugRoot.gameObject.GetComponentsInChildren<MainHomeRankingInfoItem>(true); 
		for(int i=0; i<titems.Length; i++) {
			if((titems[i].GoldBoxLinkInfo.goldBoxInfo.nHMSGIDX == hIdx) &&
			   (titems[i].GoldBoxLinkInfo.goldBoxInfo.nLMSGIDX == lIdx)) {
				LRI = titems[i].GoldBoxLinkInfo;
				RII = titems[i];
				break;
			}
		}

		if(LRI == null) {
			Debug.Log("DeleteGoldBoxInfo, #ERROR not found lIdx=" + lIdx);
			return;
		}

		AvtDownloader.Instance.SetBreakUITexture(RII.utPhoto);
		GameObject.DestroyImmediate(RII.gameObject);

		// INFO목록 제거
		for(int i=0; i<INFOs.Count; i++) {
			stINFO_GOLDBOXMSG item = INFOs[i];
			if((item.nHMSGIDX == hIdx) && (item.nLMSGIDX == lIdx)) {
				// Breaks after the first match, so only one entry with this index pair is removed.
				INFOs.Remove(item);
				break;
			}
		}

		// 받은 선물함 비었는지 Check
		if(INFOs.Count == 0) {
			// With INFOs empty the rebuild adds no rows and no message row and shows the empty
			// notice.
			ResetAndUpdate();
		}

		ugRoot.Reposition();

		// Reached only after a row was found, so the gift count drops once per deleted row.
		MainHomeMenu.Instance.DecGiftBoxCount();

		// Match버튼 NULL
		if(INFOs.Count == 0) {
			UIButton[] titems2 = ugRoot.gameObject.GetComponentsInChildren<UIButton>(true);
			for(int i=0; i<titems2.Length; i++) {
				GameObject.DestroyImmediate(titems2[i].transform.parent.gameObject);
			}
		}
	}
}
#endregion


#region INTERFACE
/// <summary>
/// 중앙화면 이외의 상단,우측편의 메인홈화면 Interface 컨트롤
/// </summary>
public class MainHomeInterface : MonoBehaviour {
	/// <summary>
	/// Assigned in Awake, like the other two classes.
	/// </summary>
	public static MainHomeInterface Instance = null;
	
	public UISprite usLogo;
	public UILabel ulLevel;							// 레벨
	public UISprite usLevelExpBar;					// Lv. 왼쪽의 Bar 최대 96 만큼 증가 시킴
	public UISprite usLevelExpBarGnd;				// usLevelExpBar의 배경
	public UISprite usLevelMark;
	public GameObject objSale;						// 상점 할인 표시
	public UILabel lbSale;							// 상점 할인 %
	public UISprite sprSaleBG;
	public UILabel ulGoldVar;						// 골드 문자열 금액
	public UISprite usGoldVar;						// 골드 바탕
	public UILabel ulSilverVar;						// 실버 문자열 금액
	public UISprite usSilverVar;					// 실버 바탕
	public UILabel ulCashVar;						// 황금열쇠 문자열
	public UISprite usCashVar;						// 황금열쇠 바탕
	public UISprite usPhotoReq;						// 친구들의 사진요청에 의한 Light
	public UILabel ulPhotoReq;						// 친구들의 사진요청에 의한 Light의 문구

	public UILabel ulBtnFriends;
	public UILabel ulBtnShop;
	public UILabel ulBtnNotice;
	public UILabel ulBtnOption;
	public UILabel ulBtnOtherGames;
	public UILabel ulVersion;						// Title 버전 정보
	public UILabel ulSelChannel;					// "게임채널 선택"

	public UIImageButton btnSafe;	
	public UISprite sprBtnSafe;
	public UISprite sprBG;
	public UIImageButton btnShop;

	private bool bWindowStatus = false;				// 오픈정보윈도우 오픈/클로즈 상태
	private float[] saveLeftPos;
	private float[] saveRightPos;
	private long i64GoldMoney = 0L;					// Gold금액
	private long i64SilverMoney = 0L;				// Silver금액

	/// <summary>
	/// Seconds since the photo request hint was switched on; Update hides the hint after 10.
	/// </summary>
	private float photoReqTick = 0;
	private const uint actionPhotoReqTip = 1u;
	/// <summary>
	/// Bit set of running effects; only actionPhotoReqTip is used here.
	/// </summary>
	private uint actionMode = 0;

	void Awake() {
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		// The sale badge appears only when nISONSALE is 1, animating frames shop_label_1 to
		// shop_label_6 and showing the rate as "+N%".
		if (gPTBuffer.INFO_CONNECT.stNOTICEINFO.nISONSALE == 1)
		{
			objSale.SetActive(true);
			StartCoroutine (SpriteAni (1, 6, "shop_label_", sprSaleBG));
			lbSale.text = "+" + gPTBuffer.INFO_CONNECT.stNOTICEINFO.nSALEPER + "%";
		}
		else
			objSale.SetActive(false);

		webShop.Instance.userID = gPTBuffer.szLoginID;
		webShop.Instance.sessionID = gPTBuffer.szLoginPW;

		UpdateCashCheck();
		EnablePhotoReqTip(false);
		SetUIText();

		usLogo.spriteName = gPTBuffer.GetLogoSprName();
		usLogo.MakePixelPerfect();

		// Sound is muted when the SOUND setting is 0.
		MAIN_SOUND.Instance.mute((Config.getInt(CONFIGIDX.SOUND)==0)?true:false);

		// 금액 설정
		SetGoldSilverMoney(gPTBuffer.nCommonRefUserGold);

		// 인터페이스는 시나리오로 움직이므로 타이머를 걸어준다
		AniTickMgrMain.Instance.UTIL_TimeCallBack(MainHomeMenu.Instance.gameObject, "openWindowAnimation", 0x01, 0.0f);
		// 국가코드가 설정 되지 않았으면 구한다.

		if (gPTBuffer.countryCode.Length == 0 && !gPTBuffer.isPlatformFBWeb ())
		{
			if (gPTBuffer.freeAllinFlag)
			{
				// freeAllinFlag is cleared in both branches, so the message or the shop jump
				// happens once.
				gPTBuffer.freeAllinFlag = false;
				PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.IAP_FAILED_LOAD_STORE), false);
			}	

			webContryCode.Instance.Get_ContryCode(this.gameObject
							                     ,"CallShopScene"
						                     	 ,"CallShopFailed"
						                         ,gPTBuffer.stMyInfo.szIp
						                         ,false);
		}
		else
		{
			if (gPTBuffer.freeAllinFlag)
			{
				gPTBuffer.freeAllinFlag = false;
				MainHomeSocketProcess.Instance.GotoSceneShop();
			}

		}
		PANLoading.Instance.EnableShow (LOADING_TYPE.ONLY_CIRCLE, true);

	}


	/// <summary>
	/// Animates icon_safe1 to icon_safe6 only when nGOLDINSAFE is 1; SpriteAni also nudges lbSale,
	/// whichever sprite it animates.
	/// </summary>
	public void SetSafeAni()
	{
		if (gPTBuffer.INFO_CONNECT.stNOTICEINFO.nGOLDINSAFE == 1)
			StartCoroutine (SpriteAni (1, 6, "icon_safe", sprBtnSafe));
	}

	void SetUIText() {
		ulBtnFriends.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_BTN_FRIENDS);
		ulBtnShop.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_BTN_SHOP);
		ulBtnNotice.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_BTN_NOTICE);
		ulBtnOption.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_BTN_OPTION);
		ulBtnOtherGames.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_BTN_OTHER);

		ulPhotoReq.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_INFO_PHOTO);
		ulSelChannel.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_SEL_CH);
		ulVersion.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_VERSION) + " " + gPTBuffer.thisVer;	// Ngui_Lstring_fix

		// This mode shows the level mark sprite instead of the level text and experience bar.
		if (gPTBuffer.isGameCovua())
		{
			usLevelMark.enabled = true;
			ulLevel.enabled = false;
			usLevelExpBar.enabled = false;
			usLevelExpBarGnd.enabled = false;
		}
		else
		{
			usLevelMark.enabled = false;
			ulLevel.enabled = true;
			usLevelExpBar.enabled = true;
			usLevelExpBarGnd.enabled = true;
		}
	}

	// Update is called once per frame
	void Update () {
		// When webShop has both oncash flags set, they are cleared and the cash label is refreshed
		// once.
		if (webShop.Instance.oncashStart && webShop.Instance.oncashEnd)
		{
			webShop.Instance.oncashStart = false;
			webShop.Instance.oncashEnd = false;
			UpdateCashCheck ();
		}			
		
		if(this.actionMode == 0) 
			return;

		if((this.actionMode & actionPhotoReqTip) != 0) {
			photoReqTick += Time.deltaTime;
			if(photoReqTick > 10.0f) {
				EnablePhotoReqTip(false);
			} else {
				// 0.5초 간격으로 활성/비활성 토글
				int n = (int)(photoReqTick/0.5f);
				if((n & 0x01) == 0x01) {
					usPhotoReq.enabled = false;
					ulPhotoReq.enabled = false;
				} else {
					usPhotoReq.enabled = true;
					ulPhotoReq.enabled = true;
				}
			}
		}
	}

	void CallShopScene () {
	}


	void CallShopFailed () {
		PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.IAP_FAILED_LOAD_STORE), false);
	}

	/// <summary>
	/// Shows the cash amount once webShop reports getOnCashOK as 1; otherwise it requests the
	/// amount, and Update runs this again when both oncash flags are set.
	/// </summary>
	private void UpdateCashCheck() {
		// Get Cash
		if (webShop.Instance.getOnCashOK == 1)
		{
			ulCashVar.text = gPTBuffer.GetMoneyString(webShop.Instance.OnCash, false, true);
			float widthMoney = ulCashVar.width*ulCashVar.transform.localScale.x;
		}
		else
		{
			webShop.Instance.Get_OnCash();	// Request OnCash
		}
	}
	
	/// <summary>
	/// 이 함수는 각종 금액이 갱신되면 호출되어야 한다.
	/// </summary>
	public void UpdateMoneyInfo() {
		// Draws gold and silver from gPTBuffer.nCommonRefUserGold, not from i64GoldMoney or
		// i64SilverMoney.
		gPTBuffer.SetGoldSilver(gPTBuffer.nCommonRefUserGold, ulGoldVar, usGoldVar, ulSilverVar, usSilverVar, GOLD_SORT.LEFT, false, false);
	}

	/// <summary>
	/// 정보창을 오픈하고 있는 상태를 전달하여 세부정보를 변경한다.
	/// </summary>
	public void SetWindowMode(bool bOpenWindow) {
		// Repeated calls with the same state change nothing.
		if(bWindowStatus == bOpenWindow)
			return;
		
		bWindowStatus = bOpenWindow;
	}

	/// <summary>
	/// (주의, 보정용) TopWindow가 열려 있는지? 하지만 에니메이션으로 윈도우를 오픈하기 전에 
	/// ** 보정용 **
	/// </summary>
	/// <returns><c>true</c> if is open window and done animation; otherwise, <c>false</c>.</returns>
	public bool isOpenWindowAndDoneAni() {
		return false;
	}


	/// <summary>
	/// 왼쪽 상단에 레벨을 설정한다.
	/// </summary>
	public void SetLevel(int level) {
		if (gPTBuffer.isGameCovua())
		{
			// Level 0 maps straight to "LV0"; other levels go through Convert24LvTo11Lv before
			// forming the sprite name.
			if (level == 0)
				usLevelMark.spriteName = "LV0";
			else
				usLevelMark.spriteName = "LV" + gPTBuffer.Convert24LvTo11Lv (level);
		}
		else
		{
			ulLevel.text = "Lv. " + level;

			// Outside that mode, the level is also passed on to MainHomeMenu.
			MainHomeMenu.Instance.SetLevel(level);
		}
	}

	/// <summary>
	/// 레벨 아래 EXP Bar 단위 :%
	/// </summary>
	public void SetLevelExp(int exp) {
		if (gPTBuffer.isGameCovua())
			return;

		// Values outside 0 to 100 are logged and leave the bar unchanged.
		if((exp < 0) || (exp > 100)) {
			Debug.Log("MainHomeInterface:SetLevelExp, #ERROR exp = " + exp);
			return;
		}

		// Scales percent to a width of at most 96, for example 50 gives 48 and 100 gives 96.
		usLevelExpBar.width = (int)(exp*0.96f);
	}
	
	/// <summary>
	/// Gold 전체 금액을 넘기는, 이때 Silver 금액도 넘겨줘야 하니 주의 바람 할것
	/// </summary>
	public void SetGoldMoney(long money) {
		i64GoldMoney = money;
		UpdateMoneyInfo();
	}
	
	/// <summary>
	/// Silver 금액을 넘김니다
	/// </summary>
	public void SetSilverMoney(long money) {
		i64SilverMoney = money;
		UpdateMoneyInfo();
	}

	/// <summary>
	/// Gold와 Silver 금액을 넘긴다
	/// </summary>
	public void SetGoldSilverMoney(long total) {
		if(total == 0) {
			i64GoldMoney = 0;
			i64SilverMoney = 0;
		} else {
			// Splits a total into hundreds and remainder, for example 12345 gives gold 123 and
			// silver 45.
			i64GoldMoney = total/100;	// Gold:백단위
			i64SilverMoney = total%100;	// Silver:1의 자리
		}
		UpdateMoneyInfo();
	}

	// 이팩트 Light Early (친구들의 사진요청 확인을 요구하는 빛
	public void EnablePhotoReqTip(bool onOff) {
		if(onOff == true) {
			// Resetting the tick restarts both the blink and the 10 second timeout.
			photoReqTick = 0.0f;
			this.actionMode |= actionPhotoReqTip;
		} else {
			this.actionMode &= ~actionPhotoReqTip;
		}
		
		usPhotoReq.enabled = onOff;
		ulPhotoReq.enabled = onOff;
	}

	/// <summary>
	/// Shows frameName plus the frame number, moves lbSale up 1 on frames 1 to 3 and down 1 on
	/// frames 4 to 6 so it returns to its start each cycle, then after 0.1 s starts itself again
	/// with the next frame, wrapping after maxFrame.
	/// </summary>
	IEnumerator SpriteAni(int nextFrame, int maxFrame, string frameName, UISprite spr)
	{
		spr.spriteName = frameName + nextFrame;
		switch(nextFrame)
		{
			case 1:
			case 2:
			case 3:
				lbSale.transform.localPosition = new Vector3(lbSale.transform.localPosition.x,
				                                             lbSale.transform.localPosition.y + 1.0f);
				break;
			case 4:
			case 5:
			case 6:
				lbSale.transform.localPosition = new Vector3(lbSale.transform.localPosition.x,
				                                             lbSale.transform.localPosition.y - 1.0f);
				break;
		}
		
		yield return new WaitForSeconds(0.1f);
		
		nextFrame = nextFrame + 1;
		if(nextFrame > maxFrame)
		{
			nextFrame = 1;
		}
		
		StartCoroutine(SpriteAni(nextFrame, maxFrame, frameName, spr));
	}
}
#endregion
