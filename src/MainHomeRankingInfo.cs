/*
 * Builds and maintains the main home ranking list from the entries in
 * gPTBuffer.INFO_CONNECT.lRANKLIST, drawing only the entries that RLRecycler marks as in its show
 * area onto a reusable set of grid rows. UpdateRankingInfos clears the list, turns each entry into
 * a recycler link keyed by nGOLDRANK and creates rows for visible links. RefreshRankInfo,
 * ResetDragFinished and DeleteRankInfo move the visible window and rebind rows to links through
 * ChangeObject. Entries ranked 1000 or above are drawn as friend-linkage prompts rather than
 * users. Row button handlers start phone confirmation, account-linkage dialogs, user info requests
 * and gold gifts; the provide* fields carry values from a check step to the later yes/no callback.
 */
using UnityEngine;

public class MainHomeRankingInfo : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so it refers to the most recently awakened instance.
	/// </summary>
	public static MainHomeRankingInfo Instance = null;

	public GameObject pfITEM;
	public GameObject pfMSGITEM;
	public UIGrid ugRoot;
	public UILabel ulLinkageReqInfo;
	public UIScrollView upRankList;
	public UIScrollBar usbRankList;

	/// <summary>
	/// Created in Awake because Start calls ResetRankingInfoList, which already uses it through
	/// ResetGridObjects.
	/// </summary>
	private RankingListRecycler RLRecycler;
	/// <summary>
	/// The row whose take button was pressed last; completeGoldGift reads it once the gift has gone
	/// through.
	/// </summary>
	private GameObject forGoldGift;

	/// <summary>
	/// Static, so it outlives this component; UpdateRankingInfos compares the new rank with it to
	/// tell whether the player's rank number dropped.
	/// </summary>
	private static int myRankingNo = 0;

	/// <summary>
	/// Set by OnCheckedConfirmOfCydazo or OnCheckedConfirmOfFacebook and read by the matching
	/// yes/no callback, so only the most recent check is sent.
	/// </summary>
	private string provideID;
	private string providePW;
	private string provideNick;

	/// <summary>
	/// Read by ResetDragFinished; in this class it is only ever set to 0, by ResetRankingInfoList.
	/// </summary>
	private float saveScrollValue;

	void Awake()
	{
		Instance = this;
		RLRecycler = new RankingListRecycler(100);
	}
	
	void Start()
	{
		ResetRankingInfoList();
		SetDragFinishedEvent();
		
		RLRecycler.onDeleteObjectEventHandler += OnDeleteObjectEventHandler;
		RLRecycler.onBreakObjectEventHandler += OnBreakObjectEventHandler;

		SetUIText();
	}

	void SetUIText()
	{
		ulLinkageReqInfo.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_INFO_LINKREQ);
	}

	void Update()
	{

	}

	void OnBtnLinkFriend(GameObject obj)
	{
		if(!MainHomeMenu.Instance.isRankingMode())	return;

		// The button is a child of the row, so the item component is looked up on the button's
		// parent.
		MainHomeRankingInfoItem rItem = obj.transform.parent.gameObject.GetComponent<MainHomeRankingInfoItem>();

		Debug.Log("MainHomeRankingInfo:OnBtnLinkFriend, FriendLinkKind=" + rItem.GetLinkageKind());

		switch(rItem.GetLinkageKind())
		{
		case FriendLinkKind.PhoneConfirm:
			// A value of 0 means the phone number is not confirmed yet; after confirmation the
			// panel calls DeleteAfterAhthPhone, which rebuilds the whole list.
			if(gPTBuffer.INFO_CONNECT.stMYOPTION.nISCONFIRMPHONNUM == 0)
			{
				PANEL_PhoneConfirm.Instance.SetAfterEvent(this.gameObject, "DeleteAfterAhthPhone");
				PANEL_PhoneConfirm.Instance.EnableWindow(true);
			}
			else
			{
				Debug.Log("MainHomeRankingInfo:OnBtnLinkFriend, #ERROR already confirm.");
			}
			break;
		case FriendLinkKind.Addressbook:
			break;
		case FriendLinkKind.Facebook:
			OnFacebook();
			break;
		case FriendLinkKind.Cydazo:
			PANEL_CydazoCheck.Instance.SetConfirmEvent(this.gameObject, "OnCheckedConfirmOfCydazo");
			PANEL_CydazoCheck.Instance.EnableWindow(true);
			break;
		case FriendLinkKind.Invite:
			// Mobile opens the recommend window and asks the server for invite info; other
			// platforms show the panel and pass the login ID and game code to the hosting page.
			if (gPTBuffer.isPlatformMobile())
			{
				PANEL_Recommend.Instance.EnableWindow(true);
				MainHomeSocketProcess.Instance.PP_FBInviteInfo();
			}
			else
			{
				PANEL_Recommend.Instance.gameObject.SetActive(true);
				Application.ExternalCall("click_inviteEvnt", gPTBuffer.szLoginID, gPTBuffer.GetGameCode());
			}
			break;
		}
	}

	void OnFacebookInvite()
	{
		if ( gPTBuffer.isPlatformMobile() )
		{
			PANEL_Recommend.Instance.EnableWindow( true );
			MainHomeSocketProcess.Instance.PP_FBInviteInfo();
		}
		else
		{
			PANEL_Recommend.Instance.gameObject.SetActive( true );
			Application.ExternalCall( "click_inviteEvnt", gPTBuffer.szLoginID, gPTBuffer.GetGameCode() );
		}
	}

	void OnBtnUserInfo(GameObject obj)
	{
		if(GameSocket.isActive) return;
		if(!MainHomeMenu.Instance.isRankingMode())	return;

		MainHomeRankingInfoItem rItem = obj.transform.parent.gameObject.GetComponent<MainHomeRankingInfoItem>();

		if(rItem == null)
		{
			Debug.Log("OnBtnUserInfo, #ERROR rankItem == null");
			return;
		}

		MainHomeSocketProcess.Instance.PP_UserInfoReq(rItem.GetRankingInfo().szID);
	}

	void OnBtnTake(GameObject obj)
	{
		if(GameSocket.isActive) return;
		if(PANEL_TakeGoldAni.Instance.isActive()) return;

		// Both this class and the gold box keep the row, because either completeGoldGift or the
		// gold box flow finishes the action.
		forGoldGift = obj.transform.parent.gameObject;
		MainHomeGoldBox.Instance.goldBoxReceiveObject = obj.transform.parent.gameObject;

		// With bTempShowRanking set, the press sends a gold gift of the row's nSENDGOLD to that
		// user; otherwise it claims the gold box.
		if (MainHomeMenu.Instance.bTempShowRanking)
		{
			stINFO_RANKINFO rankinfo = forGoldGift.GetComponent<MainHomeRankingInfoItem>().GetRankingInfo();
			MainHomeSocketProcess.Instance.PP_SendGoldGift_SetEnv( rankinfo.szID,
			                                                      rankinfo.nSENDGOLD );
			MainHomeSocketProcess.Instance.PP_SendGoldGift();
		}
		else
		{
			// In full screen the mouse position is scaled to a 1280x720 layout; for example, on a
			// 1920x1080 screen the point (960, 540) becomes (640, 360).
			if(Screen.fullScreen)
			{
				float nxs = 1280.0f / Screen.width;
				float nys = 720.0f / Screen.height;
				
				PANEL_TakeGoldAni.Instance.SetSpotPoint(Input.mousePosition.x * nxs, Input.mousePosition.y * nys);
			}
			else
			{
				PANEL_TakeGoldAni.Instance.SetSpotPoint(Input.mousePosition.x, Input.mousePosition.y);
			}

			MainHomeGoldBox.Instance.GoldBoxReceiveReq();
		}
	}

	void OnCheckedConfirmOfCydazo()
	{
		string szMsg = string.Empty;

		provideNick = PANEL_CydazoCheck.Instance.GetCheckedReturnNick();
		provideID = PANEL_CydazoCheck.Instance.GetCheckedID();
		providePW = PANEL_CydazoCheck.Instance.GetCheckedPassword();
		// An empty nickname goes straight to the link request with the checked ID and password.
		// Nothing is confirmed first.
		if(provideNick.Length == 0)
		{
			// A first argument of 0 marks this path; the Facebook path in OnLinkFacebookQA passes
			// 1.
			MainHomeSocketProcess.Instance.PP_InetrWork(0, provideID, providePW);
			return;
		}
		
		szMsg += LTEXTUI.get(LTEXTUIIDX.LINKAGE_FB_TO_CYDAZO_1) + " [" + provideNick + "]" + "\n";
		szMsg += LTEXTUI.get(LTEXTUIIDX.LINKAGE_FB_TO_CYDAZO_2);

		PANEL_QA.Instance.MessageYesNo(szMsg, OnLinkCydazoQA);
		PANEL_QA.Instance.SetInfoMessage(LTEXTUI.get(LTEXTUIIDX.LINKAGE_FB_TO_CYDAZO_INFO));
		// The dialog shows the Facebook login ID on one line and the ID that was checked on the
		// other.
		PANEL_QA.Instance.SetLineEnv("Facebook :", gPTBuffer.szLoginID, "indoPLAY ID :", provideID);
	}

	void OnLinkCydazoQA(QA_ACK ack)
	{
		if(ack != QA_ACK.YES)	return;

		MainHomeSocketProcess.Instance.PP_InetrWork(0, provideID, providePW);
	}

	void OnFacebook()
	{
		string url = webServerSet.Instance.Get_Url(WEBURL.REQ_FACEBOOK_LOGIN) + "C&gcode=" + gPTBuffer.GetGameCode();
		JavaCallTest.Instance.JavaOpenWeb(url );
	}

	void OnGateOpen()
	{
		string strGateOpen = webServerSet.Instance.Get_Url(WEBURL.REQ_FACEBOOK_LOGIN) + "&gcode=" + gPTBuffer.GetGameCode();

		PANLoading.Instance.EnableShow(LOADING_TYPE.CONNECTING, true);
		JavaCallTest.Instance.JavaOpenWeb(strGateOpen );
		JavaCallTest.Instance.JavaWebShow(false);
	}

	public void FacebookIdConnection(string szMsg)
	{
		// Expects "result|id". Anything shorter than two characters is treated as a network
		// failure and any result other than "0" as a login failure; "0|abc" continues with the ID
		// "abc" and an empty password.
		if ( szMsg.Length < 2 )
		{
			PANEL_ScrollMessage.Instance.ShowMessage( LTEXTMSG.get( LTEXTMSGIDX.ALL_ERR_CHKNET_REJOIN ), false );
			return;
		}
		
		string[] arrMsg = szMsg.Split( '|' );
		
		if ( !arrMsg[0].Equals( "0" ) )
		{
			PANEL_ScrollMessage.Instance.ShowMessage( LTEXTMSG.get( LTEXTMSGIDX.LOGIN_ERR_RESULT_1 ), false );
			return;
		}
		
		OnCheckedConfirmOfFacebook( arrMsg[1], string.Empty );
	}

	void OnCheckedConfirmOfFacebook(string szID, string szPWD)
	{
		string szMsg = string.Empty;

		provideID = szID;
		providePW = szPWD;
		provideNick = gPTBuffer.INFO_CONNECT.stMYINFO.szNICK;
		
		szMsg += LTEXTUI.get(LTEXTUIIDX.LINKAGE_FB_TO_CYDAZO_1) + " [" + provideNick + "]" + "\n";
		szMsg += LTEXTUI.get(LTEXTUIIDX.LINKAGE_FB_TO_CYDAZO_2);
		
		PANEL_QA.Instance.MessageYesNo(szMsg, OnLinkFacebookQA);
		PANEL_QA.Instance.SetInfoMessage(LTEXTUI.get(LTEXTUIIDX.LINKAGE_FB_TO_CYDAZO_INFO));
		// Compared with the Cydazo dialog the two sides are swapped: the returned ID is the
		// Facebook side and the current login ID the other.
		PANEL_QA.Instance.SetLineEnv("Facebook :", provideID, "indoPLAY ID :", gPTBuffer.szLoginID);
	}
	
	void OnLinkFacebookQA(QA_ACK ack)
	{
		if(ack != QA_ACK.YES)	return;
		
		MainHomeSocketProcess.Instance.PP_InetrWork(1, provideID, providePW);
	}

	void ResetRankingInfoList()
	{
		// delete child
		MainHomeRankingInfoItem[] rItems;
		// The true argument also finds inactive rows, so hidden rows are removed as well.
		rItems = ugRoot.gameObject.GetComponentsInChildren<MainHomeRankingInfoItem>(true);
		
		int nLength = rItems.Length;
		// Rows are taken from the end of the array backwards. Each photo is released from the
		// avatar downloader before its row is destroyed.
		for(int i=0; i<nLength; i++)
		{
			AvtDownloader.Instance.SetBreakUITexture(rItems[nLength-1-i].utPhoto);

			// DestroyImmediate rather than Destroy, so that GetCountObject and later lookups in
			// the same frame no longer find these rows.
			DestroyImmediate(rItems[nLength-1-i].gameObject);
		}

		usbRankList.value = 0;
		saveScrollValue = 0;

		// linkage info
		ulLinkageReqInfo.enabled = false;

		RLRecycler.ResetGridObjects();
	}

	/// <summary>
	/// Pads the rank to seven digits so that row names compare in rank order as strings; 42 becomes
	/// "0000042", and numbers of 1,000,000 or more are left as they are.
	/// </summary>
	string GetObjectNumberToFormString(int no)
	{
		string szObjectName = string.Empty;
		
		if(no < 10)
		{
			szObjectName = "000000" + no.ToString();
		}
		else if(no < 100)
		{
			szObjectName = "00000" + no.ToString();
		}
		else if(no < 1000)
		{
			szObjectName = "0000" + no.ToString();
		}
		else if(no < 10000)
		{
			szObjectName = "000" + no.ToString();
		}
		else if(no < 100000)
		{
			szObjectName = "00" + no.ToString();
		}
		else if(no < 1000000)
		{
			szObjectName = "0" + no.ToString();
		}
		else
		{
			szObjectName = no.ToString();
		}
	
		return szObjectName;
	}

	/// <summary>
	/// Returns the nGOLDRANK of the first entry whose ID equals the login ID, or 0 if the player is
	/// not in the list.
	/// </summary>
	int SetMyRankingNo()
	{
		for(int i=0; i<gPTBuffer.INFO_CONNECT.lRANKLIST.Count; i++)
		{
			stINFO_RANKINFO item = gPTBuffer.INFO_CONNECT.lRANKLIST[i];
			if(item.szID.Equals(gPTBuffer.szLoginID))
			{
				return item.nGOLDRANK;
			}
		}
		
		return 0;
	}

	/// <summary>
	/// Linear search for the first entry with this rank; returns null when there is none.
	/// </summary>
	public stINFO_RANKINFO GetRankInfo(int rankNo)
	{
		for(int i=0; i<gPTBuffer.INFO_CONNECT.lRANKLIST.Count; i++)
		{
			stINFO_RANKINFO item = gPTBuffer.INFO_CONNECT.lRANKLIST[i];
			if(item.nGOLDRANK == rankNo)
			{
				return item;
			}
		}
		
		return null;
	}

	/// <summary>
	/// Counts inactive rows too, so AddRankingItem can use the result as the next grid slot index.
	/// </summary>
	int GetCountObject()
	{
		MainHomeRankingInfoItem[] rItems;
		rItems = ugRoot.gameObject.GetComponentsInChildren<MainHomeRankingInfoItem>(true);
		
		return rItems.Length;
	}

	void AutoMatchItemToObject(LinkRankingInfo info, MainHomeRankingInfoItem rItem)
	{
		// Only user rows (rank below 1000) request a 60x60 avatar; the second argument is true
		// when a photo address is present.
		if(info.rankingInfo.nGOLDRANK < 1000)
		{
			AvtDownloader.Instance.reqAvatar(false,	info.rankingInfo.szPHOTO.Length > 0 ? true : false, false, info.rankingInfo.szPHOTO, null,
			                                 rItem.utPhoto, 60, 60, false, false, info.rankingInfo.nSEX, false  );
		}

		// Points all three of the row's buttons at this object, so their events reach this
		// component.
		rItem.ubmLinkFriend.target = this.gameObject;
		rItem.ubmUserInfo.target = this.gameObject;
		rItem.ubmTake.target = this.gameObject;
	}

	void AddRankingItem(LinkRankingInfo info, bool bReposition)
	{
		// The count is taken before the row is added, so with 3 rows already present the new one
		// goes into slot 3.
		int addNo = GetCountObject();
		GameObject newObject = NGUITools.AddChild( ugRoot.gameObject, pfITEM);
		newObject.name = GetObjectNumberToFormString(info.rankingInfo.nGOLDRANK);

		UIDragScrollView dSV = newObject.GetComponent<UIDragScrollView>();
		dSV.scrollView = upRankList;

		MainHomeRankingInfoItem rItem = newObject.GetComponent<MainHomeRankingInfoItem>();
		RLRecycler.SetGridObject(addNo, newObject);

		info.linkObject = newObject;
		UpdateRankLink(info);

		AutoMatchItemToObject(info, rItem);

		// Bulk loading passes false and repositions the grid once at the end, instead of once per
		// row.
		if(bReposition)
		{
			ugRoot.Reposition();
		}
	}

	void UpdateRankLink(LinkRankingInfo LRI)
	{
		if(LRI == null)
		{
			Debug.Log("MainHomeRankingInfo:UpdateRankingList, #ERROR LinkRankingInfo == null");
			return;
		}
		if(LRI.linkObject == null)
		{
			Debug.Log("MainHomeRankingInfo:UpdateRankingList, #ERROR LinkRankingInfo.linkObject == null");
			return;
		}
		
		// 해당 LinkRoom에 업데이트가 필요한 곳만 업데이트...
		if(!LRI.bReadyUpdate)	return;
		// Clearing the flag here means a link is redrawn only after a caller sets bReadyUpdate
		// again.
		LRI.bReadyUpdate = false;

		stINFO_RANKINFO bBuffer = LRI.rankingInfo;
		MainHomeRankingInfoItem rItem = LRI.linkObject.GetComponent<MainHomeRankingInfoItem>();
		
		if (bBuffer.nGOLDRANK < 1000)
		{
			rItem.SetUserInfo(bBuffer);
		}
		else
		{
			// Ranks of 1000 and above encode a FriendLinkKind as rank minus 1000; rank 1002 gives
			// the kind with value 2.
			rItem.SetLinkFriendInfo((FriendLinkKind)(bBuffer.nGOLDRANK - 1000));
		}
	}

	void ChangeObject(GameObject destObj, LinkRankingInfo roomInfo)
	{
		if(destObj == null || roomInfo == null)
		{
			Debug.Log("MainHomeRankingInfo:CopyToObjectTypeA, #ERROR destObj == null || roomInfo == null");
			return;
		}

		// 이전 오브젝트의 설정 해지...
		MainHomeRankingInfoItem tempItem = destObj.GetComponent<MainHomeRankingInfoItem>();
		// The destination row's current photo is released before another link's data is drawn onto
		// it.
		AvtDownloader.Instance.SetBreakUITexture(tempItem.utPhoto);

		if(roomInfo.linkObject == null)
		{
			roomInfo.bReadyUpdate = true;
			roomInfo.linkObject = destObj;
			UpdateRankLink(roomInfo);
			AutoMatchItemToObject(roomInfo, tempItem);

			return;
		}

		// 오브젝트의 이전 설정 해지...
		MainHomeRankingInfoItem tempItem2 = roomInfo.linkObject.GetComponent<MainHomeRankingInfoItem>();
		// When the link was shown on another row, that row's photo is also released before the
		// link moves to destObj.
		AvtDownloader.Instance.SetBreakUITexture(tempItem2.utPhoto);
		
		// RemapObject
		roomInfo.bReadyUpdate = true;
		roomInfo.linkObject = destObj;
		UpdateRankLink(roomInfo);
		AutoMatchItemToObject(roomInfo, tempItem);
	}

	/// <summary>
	/// Handler the recycler calls when it drops a row; it does nothing outside ranking mode.
	/// </summary>
	void OnDeleteObjectEventHandler(GameObject obj)
	{
		if(!MainHomeMenu.Instance.isRankingMode())	return;

		MainHomeRankingInfoItem rItem;
		rItem = obj.GetComponent<MainHomeRankingInfoItem>();

		if(rItem == null)
		{
			Debug.Log("MainHomeRankingInfo:OnDeleteObjectEventHandler, #ERROR rItem == null");
			return;
		}

		AvtDownloader.Instance.SetBreakUITexture(rItem.utPhoto);

		DestroyImmediate(rItem.gameObject);
	}

	public void OnRankListDragFinished()
	{

	}

	void ResetDragFinished(int id)
	{
		float scValue = saveScrollValue;

		// Near the top (below 0.3) the window moves back by up to 5, 4 or 3 links; near the bottom
		// (above 0.7) it moves forward the same way; values in between do nothing.
		if(scValue < 0.5f)
		{
			int nTemp = 0;
			if(scValue < 0.1f)	{ nTemp = 5; }
			else if(scValue < 0.2f)	{ nTemp = 4; }
			else if(scValue < 0.3f)	{ nTemp = 3; }
			if(nTemp == 0)  return;
			
			if(RLRecycler.isFirstStartPoint())	return;
			int backCount = RLRecycler.GetBackEnableCountOnMax(RLRecycler.linkStartPoint, nTemp);
			if(backCount == 0)	return;

			// 현재 쉐도우 객체(해당 데이터가 존재하지 않는 객체)가 남아있어도 표시중이지 않으면 다음 리플래쉬 때 사라지므로 문제 없다.
			for(int i=backCount; i>0; i--)
			{
				if(RLRecycler.CheckBackEnableRoomInfos(i, 15))
				{
					backCount = i;
					break;
				}
			}

			RLRecycler.CalcStartPoint(RLRecycler.MoveBackLikeStartPoint(backCount));
			RefreshRankInfo();

			// The scroll bar is moved back by a tenth per link moved: moving 3 links from 0.05
			// sets it to 0.35.
			scValue += (backCount / 10f);
			usbRankList.value = scValue;
		}
		else
		{
			int nTemp = 0;
			if(scValue > 0.9f)	{ nTemp = 5; }
			else if(scValue > 0.8f)	{ nTemp = 4; }
			else if(scValue > 0.7f)	{ nTemp = 3; }
			if(nTemp == 0)  return;

			int nextCount = RLRecycler.GetNextEnableCountOnMax(RLRecycler.linkStartPoint, nTemp);
			if(nextCount == 0)	return;

			bool bOnEnable = false;
			// 현재 쉐도우 객체(해당 데이터가 존재하지 않는 객체)가 남아있어도 표시중이지 않으면 다음 리플래쉬 때 사라지므로 문제 없다.
			for(int i=nextCount; i>0; i--)
			{
				if(RLRecycler.CheckNextEnableRoomInfos(i, 15))
				{
					bOnEnable = true;
					nextCount = i;
					break;
				}
			}
			// Unlike the backward case, the window does not move unless some count is accepted.
			if(!bOnEnable)	return;

			RLRecycler.CalcStartPoint(RLRecycler.MoveNextLikeStartPoint(nextCount));
			RefreshRankInfo();

			scValue -= (nextCount / 10f);
			usbRankList.value = scValue;
		}
	}
	
	public void OnBreakObjectEventHandler(GameObject obj)
	{
		if (!MainHomeMenu.Instance.isRankingMode())	return;
		
		MainHomeRankingInfoItem rItem;
		rItem = obj.GetComponent<MainHomeRankingInfoItem>();
		
		if (rItem == null)
		{
			Debug.Log("MainHomeRankingInfo:OnBreakObjectEventHandler, #ERROR rItem == null");
			return;
		}
		
		AvtDownloader.Instance.SetBreakUITexture(rItem.utPhoto);
	}

	void DeleteAfterAhthPhone()
	{
		UpdateRankingInfos();
	}

	// 갱신이 필요한 상황에서 호출하는 함수
	public void RefreshRankInfo()
	{
		// 주어진 링크에서 보여지는 영역인지 계산
		int nSP = RLRecycler.linkStartPoint;
		
		// A start point of -1 means no link is visible; when there are also no links at all, the
		// whole list is reset.
		if(nSP == -1)
		{
			// 처음 상황인지 체크한다.
			if(RLRecycler.GetEntryLink() == 0)	{ ResetRanking(); }
			
			Debug.Log("MainHomeRankingInfo:RefreshRoomInfo, #ERROR RLRecycler.linkStartPoint == -1");
			return;
		}
		
		int nShowEntry = RLRecycler.GetShowEntryLink();
		int nObjectEntry = RLRecycler.GetEntryGridObjects();
		
		int addObject = 0;
		
		// 차이점만 보정하고 갱신한다
		if(nShowEntry != nObjectEntry)
		{
			if(nShowEntry < nObjectEntry)
			{
				// object가 많다. 객체를 줄인다.
				addObject = RLRecycler.AutoRefreshGridObjects();
			}
			else if(nShowEntry > nObjectEntry)
			{
				// 넘 많은 객체. 이런 상황은 발생하면 안된다 = 자동으로 개체를 늘려서 맞춤으로 해결되어야 한다.
				Debug.Log("MainHomeRankingInfo:RefreshRoomInfo, #ERROR showEntry=" + nShowEntry.ToString() + ", objectEntry=" + nObjectEntry.ToString());
				return;
			}
		}
		
		for(int i=0; i<nShowEntry; i++)
		{
			LinkRankingInfo cRoomInfo = RLRecycler.GetRoomInfoOfShowIndex(i);
			GameObject destObject = RLRecycler.GetGridObject(i);

			// cRoomInfo에 대응된 객체가 destObject가 아니면 destObject에 쐐고 기록해 준다.
			if(cRoomInfo.linkObject != destObject)
			{
				if(destObject == null)
				{
					Debug.Log("MainHomeRankingInfo:RefreshRoomInfo, #ERROR gridObject == null");
					return;
				}
				
				ChangeObject(destObject, cRoomInfo);
			}
		}

		// 생성되었던 객체가 하나라도 있으면 정열되어야 한다.
		if(addObject > 0)
		{
			ugRoot.Reposition();
		}
	}

	void AddOrEditRankLink(stINFO_RANKINFO bBuffer, bool bReposition)
	{
		// Links are keyed by nGOLDRANK, so a second entry with the same rank overwrites the first.
		LinkRankingInfo lrInfo = RLRecycler.FindLink(bBuffer.nGOLDRANK);
		if(lrInfo == null)
		{
			LinkRankingInfo AddLRI = RLRecycler.nextFree;
			
			AddLRI.rankingInfo = bBuffer;
			AddLRI.bEnable = true;
			int nAdd = RLRecycler.AddLink(AddLRI);
			AddLRI.bShow = RLRecycler.isShowArea(AddLRI);
			// The first visible link that is added becomes the start of the visible window.
			if(AddLRI.bShow && RLRecycler.linkStartPoint == -1)	{ RLRecycler.linkStartPoint = nAdd; }
			AddLRI.bReadyUpdate = true;
			if(AddLRI.bShow)	AddRankingItem(AddLRI, bReposition);
		}
		else
		{
			lrInfo.rankingInfo = bBuffer;
			lrInfo.bReadyUpdate = true;
			// Hidden links keep bReadyUpdate set and are drawn when ChangeObject binds them to a
			// row.
			if(lrInfo.bEnable && lrInfo.bShow)	UpdateRankLink(lrInfo);
		}
	}

	public void SetDragFinishedEvent()
	{
	}

	public void DeleteRankInfo(int rankNo)
	{
		LinkRankingInfo lrInfo = RLRecycler.FindLink(rankNo);
		if(lrInfo == null)
		{
			Debug.Log("MainHomeRankingInfo:DeleteRankInfo, #ERROR not found, nRankNo=" + rankNo.ToString());
			return;
		}
		
		// Read before DelLink, because the link is gone afterwards.
		bool bShow = lrInfo.bShow;
		
		// 오브젝트에 대한 처리는 따로 이뤄지므로...
		int nAuto = RLRecycler.AutoRepositionStartPoint(lrInfo);
		LinkRankingInfo jumpInfo = null;
		if(nAuto != -1)
		{
			// The new start is kept as a link rather than an index, and its index is looked up
			// again after DelLink, so the start point stays on the same entry whatever the
			// deletion does to positions.
			jumpInfo = RLRecycler.GetLinkInfoOfIndex(nAuto);
		}

		RLRecycler.DelLink(rankNo);

		if(jumpInfo != null)
		{
			RLRecycler.linkStartPoint = RLRecycler.GetIndexOfLink(jumpInfo);
		}

		// 갱신해주어야 한다.
		if(bShow)
		{
			RLRecycler.CalcStartPoint(RLRecycler.linkStartPoint);
			RefreshRankInfo();
		}
	}

	public void ResetRanking()
	{
		ResetRankingInfoList();
		RLRecycler.ResetLink();
	}

	public void UpdateRankingInfos()
	{
		int listCnt = gPTBuffer.INFO_CONNECT.lRANKLIST.Count;
		
		ResetRanking();

		// If either address sync option is 0, the list stays empty and myRankingNo is not updated.
		if(gPTBuffer.INFO_CONNECT.stMYOPTION.nAUTOSYNCADDRESS == 0 ||
		   gPTBuffer.INFO_CONNECT.stMYOPTION.nISSYNCADDRESS == 0)
		{
			return;
		}
		
		for(int i=0; i<listCnt; i++)
		{
			stINFO_RANKINFO lpbuffer = gPTBuffer.INFO_CONNECT.lRANKLIST[i];
			AddOrEditRankLink(lpbuffer, false);
		}
		ugRoot.Reposition();

		// auto all-in 기능 (1/2)
		bool bFreeAllinOn = false;
		
		int nNewMyNo = SetMyRankingNo();
		int nOldMyNo = myRankingNo;
		// Set only when both the old and new ranks are known and the new rank number is smaller
		// (for example 12 before, 9 now) and the previous scene was SCGameLobby; on the first call
		// the old rank is 0, so it stays false.
		if(nNewMyNo > 0 && myRankingNo > 0 && nNewMyNo < myRankingNo && gPTBuffer.LastSceneName().Equals("SCGameLobby"))
		{
			bFreeAllinOn = true;
		}
		myRankingNo = nNewMyNo;
		
		if(bFreeAllinOn)
		{

		}
		else if(gPTBuffer.freeAllinFlag)
		{
			// The flag is cleared before the timer is started, so the shop switch is scheduled
			// once per set flag, after 0.5 seconds.
			gPTBuffer.freeAllinFlag = false;
			AniTickMgrMain.Instance.UTIL_TimeCallBack(this.gameObject, "OnTimerChangeShopScene", 0, 0.5f);
		}
		// auto all-in 기능 끝 (2/2)
	}

	// auto all-in 기능 (2/2)
	void OnTimerChangeShopScene(int nID)
	{
		MainHomeMenu.Instance.OnChangeShopScene();
	}

	public void completeGoldGift(int sendGold)
	{
		// Null when no take button has been pressed since this component started.
		if(forGoldGift == null)
		{
			Debug.Log("completeGoldGift, #ERROR forGoldGift == null");
			return;
		}
		
		MainHomeRankingInfoItem rItem = forGoldGift.GetComponent<MainHomeRankingInfoItem>();
		
		// GetRankInfo can return null for this type, so it is a reference type and the changes
		// below apply to the entry object the row holds.
		stINFO_RANKINFO rankingInfo = rItem.GetRankingInfo();
		
		// 30탑 이상은 수여타입이 변경되었다.
		if(gPTBuffer.INFO_CONNECT.stMYINFO.nCARDLV >= 30 || gPTBuffer.isGameCovua())
		{
			rankingInfo.nISSENDGOLD = 0;
		}

		rankingInfo.nSENDGOLD = 0;
		rItem.SetUserInfo(null);
	}
}
