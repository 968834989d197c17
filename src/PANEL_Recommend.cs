/*
 * Runs the friend-invite panel: it shows a player's invite-reward tiers and sends game invites to
 * their Facebook friends. Pressing the Facebook button first asks the game server for invite info,
 * then either logs in or opens a friend picker. Friends picked there are sent an "Invite" request,
 * and each confirmed recipient is added to nFBInviteCount and to the comma-joined
 * szInviteFBIDarray. Those two values drive the count and reward labels. Closing the panel sends
 * the collected IDs to a web endpoint to claim the reward before hiding. UpdateFacebookUI replaces
 * the tier list and clears both values, so it starts a fresh session.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PANEL_Recommend : MonoBehaviour
{
	public static PANEL_Recommend Instance;
	bool isVisiable;

	/// <summary>
	/// Reward tiers from the server; UpdateFacebookUI replaces it and Check_FBInviteReceiveGold
	/// reads it to work out the displayable reward.
	/// </summary>
	public List<stINFO_FBINVITEDATA> lInviteInfo = new List<stINFO_FBINVITEDATA>();

	/// <summary>
	/// Reset to -1 each time the window is shown.
	/// </summary>
	int currentFocus = -1;
	float saveScrollValue;

	string	lastResponse = "";
	bool bFacebookChecked = false;

	public UILabel	ulTitle;			// LTEXTUI.RECOMMEND_T_TITLE; // 추천 친구
	public UILabel	ulBtnSend;		// LTEXTUI.RECOMMEND_T_FB;  // 페이스북으로 보내기
	public UILabel	ulBtnCancel;	// LTEXTUI.COMMON_B_OK; // 확인

	public GameObject objNewFBUi;
	public UIPanel	upFBInviteStat;
	public UIGrid	ugFBInviteStat;
	public GameObject objpfInviteStat;		// 페이스북 초대 현황
	public UISprite		sprWScreen;

	public UILabel	ulInviteInfoMSG;	// LTEXTUI.RECOMMEND_T_GOLDINFO; // 페이스북 친구 초대 시 매일 최대 50,000원까지 받을 수 있습니다!
	public UILabel	ulInviteCnt;  // 초대수
	public UILabel	ulInviteCntMSG; // LTEXTUI.RECOMMEND_T_COUNTTEXT, // 초대 수
	public UILabel	ulInviteGold; // 받을 수 있는 금액
	public UILabel	ulInviteGoldMSG; // LTEXTUI.RECOMMEND_T_GOLDTEXT, // 받을 수 있는 금액
	public UILabel	ulInviteTextMSG; // LTEXTUI.RECOMMEND_T_INVITETEXT, // 초대 문구:

	public UIButton	ubFacebook;
	public UIButton	ubOK;

	/// <summary>
	/// Recipients confirmed in this session; it is not cleared by EnableWindow, only by
	/// UpdateFacebookUI.
	/// </summary>
	int	nFBInviteCount = 0;
	/// <summary>
	/// Comma-separated Facebook IDs invited this session, sent as the ids parameter of the reward
	/// request; empty means nothing to claim.
	/// </summary>
	public string	szInviteFBIDarray = string.Empty;

	void Awake()
	{
		Instance = this;
	}
	
	void Start ()
	{
		EnableWindow(false);
		SetUIText();
	}

	void SetUIText()
	{
		ulTitle.text = LTEXTUI.get(LTEXTUIIDX.RECOMMEND_T_TITLE); // 추천 친구
		ulBtnSend.text = LTEXTUI.get(LTEXTUIIDX.RECOMMEND_T_FB);  // 페이스북으로 보내기
		ulBtnCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK); // 확인

		ulInviteInfoMSG.text = LTEXTUI.get(LTEXTUIIDX.RECOMMEND_T_GOLDINFO); // 페이스북 친구 초대 시 매일 최대 50,000원까지 받을 수 있습니다!
		ulInviteTextMSG.text = LTEXTUI.get(LTEXTUIIDX.RECOMMEND_T_INVITETEXT); // 초대 문구:
		ulInviteCntMSG.text = LTEXTUI.get(LTEXTUIIDX.RECOMMEND_T_COUNTTEXT); // 초대 수
		ulInviteGoldMSG.text = LTEXTUI.get(LTEXTUIIDX.RECOMMEND_T_GOLDTEXT); // 받을 수 있는 금액
	}

	/// <summary>
	/// Facebook-type rows show a 60x60 friend picture; other types hide the photo. The download is
	/// requested only when the row has a non-empty Facebook ID.
	/// </summary>
	void AutoMatchItemToObject(LinkRecommendInfo info, RecommendFriendItem rItem)
	{
		if (info.itemType == RecommendListType.FACEBOOK)
		{
			string url = FBUserManager.Instance.get_FriendPictureUrl(info.szData);
			rItem.utPhoto.enabled = true;
			if (info.szData.Length > 0)
				AvtDownloader.Instance.reqAvatar(false, true, false, url, null, rItem.utPhoto, 60f, 60f, false, true, 0, false);
		}
		else
		{
			rItem.utPhoto.enabled = false;
		}
	}
	/// <summary>
	/// Facebook-only rows use a 47x47 picture and leave the texture untouched when the ID is empty.
	/// </summary>
	void AutoMatchItemToObject(LinkRecommendInfo info, RecommendFBFriendItem rItem)
	{
		if (info.szData.Length > 0)
		{
			string url = FBUserManager.Instance.get_FriendPictureUrl(info.szData);
			AvtDownloader.Instance.reqAvatar(false, true, false, url, null, rItem.utPhoto, 47f, 47f, false, true, 0, false);
		}
	}

	void UpdateFriendLink(LinkRecommendInfo LRI)
	{
		if (LRI == null)
		{
			Debug.Log("PANEL_Recommend:UpdateFriendLink, #ERROR LinkFriendsInfo == null");
			return;
		}

		if (LRI.linkObject == null)
		{
			Debug.Log("PANEL_Recommend:UpdateFriendLink, #ERROR LinkFriendsInfo.linkObject == null");
			return;
		}

		// bReadyUpdate is consumed here, so each data change is applied to its row once. The row
		// component is chosen by itemType to match the two item prefabs.
		if (LRI.bReadyUpdate == false)
			return;

		LRI.bReadyUpdate = false;
		
		if (LRI.itemType != RecommendListType.FACEBOOK)
		{
			RecommendFriendItem rItem = LRI.linkObject.GetComponent<RecommendFriendItem>();
			rItem.SetItemData(LRI);
		}
		else
		{
			RecommendFBFriendItem rItem = LRI.linkObject.GetComponent<RecommendFBFriendItem>();
			rItem.SetItemData(LRI);
		}
	}

	void OnDeleteObjectEventHandler(GameObject obj)
	{
		RecommendFriendItem rItem = obj.GetComponent<RecommendFriendItem>();
		if (rItem == null)
		{
			Debug.Log("PANEL_Recommend:OnDeleteObjectEventHandler, #ERROR rItem == null");
			return;
		}
		
		// The photo texture is handed to SetBreakUITexture before the row is destroyed with
		// DestroyImmediate.
		AvtDownloader.Instance.SetBreakUITexture(rItem.utPhoto);
		DestroyImmediate(rItem.gameObject);
	}

	public void OnBreakObjectEventHandler(GameObject obj)
	{
		RecommendFriendItem rItem = obj.GetComponent<RecommendFriendItem>();
		if (rItem == null)
		{
			Debug.Log("PANEL_Recommend:OnBreakObjectEventHandler, #ERROR rItem == null");
			return;
		}
		
		AvtDownloader.Instance.SetBreakUITexture(rItem.utPhoto);
	}

	void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1f, 1f, 1f, blend);
	}
	void SetBlendFBWallScreen(float blend)
	{
	}

	
	// 페이스북 친구 검색(from FBDemo).//
	void CreateFacebookFriends()
	{
		// Frictionless requests are switched off before any request dialog is opened.
		FBSettings.FrictionlessRequests = false;
		// Without a session the login callback opens the picker; with one the picker opens
		// directly. Both paths end in CallFBFriends.
		if (!FB.IsLoggedIn)
			FB.Login("email,publish_actions,user_friends", LoginCallback);
		else
			FB.AppRequest("Select Friends", null, null, null, null, string.Empty, string.Empty, CallFBFriends);
	}
	// 페이스북 친구 끝//

	public void EnableWindow(bool onOff)
	{
		// When shown, the panel sits at depth 300 and the invite-status panel at 310 so the status
		// list draws above it. The backdrop sprite fades in from alpha 0 to 0.7. When hidden, both
		// get negative depths and are pushed back.
		if (onOff == true)
		{
			this.transform.localPosition = new Vector3(0f, 0f, -10f);
			this.gameObject.GetComponent<UIPanel>().depth = 300;
			upFBInviteStat.depth = 310;

			SetBlendWallScreen(0f);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
			
			currentFocus = -1;
		}
		else
		{
			this.transform.localPosition = new Vector3(0f, 0f, 10f);
			this.gameObject.GetComponent<UIPanel>().depth = -100;
			upFBInviteStat.depth = -310;
		}
		
		this.gameObject.SetActive(onOff);
		isVisiable = onOff;

		// Both labels return to "0" on every show and hide; nFBInviteCount keeps its value.
		ulInviteCnt.text = "0";
		ulInviteGold.text = "0";
	}

	public bool isEnable()
	{
		return isVisiable;
	}

	public void UpdateFacebookUI(List<stINFO_FBINVITEDATA> lInviteList, bool bReloadFriendList = false)
	{
		// Clears the session's invite count and ID list before rebuilding.
		nFBInviteCount = 0;
		szInviteFBIDarray = string.Empty;

		lInviteInfo = lInviteList;
		// Inactive rows are included so no stale row survives the rebuild.
		FBInviteStatItem[] list = ugFBInviteStat.GetComponentsInChildren<FBInviteStatItem>(true);
		for (int i = 0; i < list.Length; i++)
			DestroyImmediate(list[i].gameObject);

		if (lInviteInfo.Count > 0)
		{
			for (int i = 0; i < lInviteInfo.Count; i++)
			{
				GameObject go = NGUITools.AddChild(ugFBInviteStat.gameObject, objpfInviteStat);
				// Each new row is linked to the grid's scroll view so dragging on a row scrolls
				// the list.
				go.GetComponent<UIDragScrollView>().scrollView = ugFBInviteStat.GetComponent<UIScrollView>();
				FBInviteStatItem item = go.GetComponent<FBInviteStatItem>();
				item.UpdateStat(lInviteInfo[i]);
			}
			ugFBInviteStat.Reposition();
		}


		if (bReloadFriendList == false)
			return;
	}

	public int Get_FBInviteCnt() { return nFBInviteCount; }

	//FB

	void LoginCallback(FBResult result) {
		if (result.Error != null) {
			lastResponse = "Error Response:\n" + result.Error;
		}
		else if (!FB.IsLoggedIn) {
			lastResponse = "Login cancelled by Player";
		}
		else {
			lastResponse = "Login was successful!";
			
			FB.AppRequest("Select Friends", null, null, null, 0, string.Empty, string.Empty, CallFBFriends);
		}
		Debug.Log(lastResponse);
	}
	/// <summary>
	/// Reads the picker result JSON. A "cancelled" flag stops the flow; otherwise each ID in "to"
	/// is collected and one "Invite" request goes to all of them.
	/// </summary>
	void CallFBFriends(FBResult result)
	{
		Debug.Log(result.Text);
		SimpleJSON.JSONNode jsonNode = SimpleJSON.JSON.Parse(result.Text);
		if (jsonNode["cancelled"].AsBool == true)
			return;

		string[] tos = new string[jsonNode["to"].Count];
		for (int i = 0; i < jsonNode["to"].Count; i++)
			tos[i] = (string)jsonNode["to"][i];

		FB.AppRequest("Invite", tos, null, null, null, string.Empty, string.Empty, CallFBInvite);
	}

	/// <summary>
	/// Example: a session with 2 earlier recipients gets 3 more, so nFBInviteCount becomes 5. The
	/// three new IDs are appended to szInviteFBIDarray, with a comma before each non-empty ID when
	/// the list already has content.
	/// </summary>
	void CallFBInvite(FBResult result)
	{
		Debug.Log(result.Text);
		SimpleJSON.JSONNode jsonNode = SimpleJSON.JSON.Parse(result.Text);
		if (jsonNode["cancelled"].AsBool == true)
			return;

		nFBInviteCount += jsonNode["to"].Count;

		string[] tos = new string[nFBInviteCount];
		for (int i = 0; i < jsonNode["to"].Count; i++)
			tos[i] = (string)jsonNode["to"][i];

		for (int i = 0; i < jsonNode["to"].Count; i++)
		{
			if ((szInviteFBIDarray.Length != 0) && tos[i].Length != 0)
				szInviteFBIDarray += "," + tos[i];
			else
				szInviteFBIDarray += tos[i];
		}

		Check_FBInviteReceiveGold();
	}

	/// <summary>
	/// With no invited IDs nothing is claimed and no coroutine starts.
	/// </summary>
	void ReceiveFBFriendsGold()
	{
		if (szInviteFBIDarray.Length == 0)
			return;

		StartCoroutine(ClaimRewardThenClose());
	}

	/// <summary>
	/// The window hides only after the reward request has finished.
	/// </summary>
	IEnumerator ClaimRewardThenClose()
	{
		yield return StartCoroutine(Check_FBInviteReward());
		EnableWindow(false);
	}

	void OnFacebook()
	{
		// The invite-info request goes to the socket handler of whichever scene is loaded; in any
		// other scene the button does nothing.
		if (Application.loadedLevelName.Equals("SCMainHome") == true)
		{
			MainHomeSocketProcess.Instance.PP_FBInviteInfo();
			CreateFacebookFriends();
		}
		else if (Application.loadedLevelName.Equals("SCFriends") == true)
		{
			FriendsSocketProcess.Instance.PP_FBInviteInfo();
			CreateFacebookFriends();
		}
	}

	// 페이스북 친구와 계속 하기.
	void OnFB_ApprequestFriends()
	{
		// Unsubscribes itself so it runs once per subscription. Req_FBInviteReward is then called
		// by name one second later, so renaming that method breaks this path.
		FacebookAddressManager.Instance.onApprequestFriends -= OnFB_ApprequestFriends;
		PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.SENT_INVITE_MESSAGE), false);
		Invoke("Req_FBInviteReward", 1f);
	}

	void Req_FBInviteReward()
	{
		// Claims only when there are invited IDs and the player's own Facebook ID is known.
		if ((szInviteFBIDarray.Length != 0) && (FBUserManager.myInfo.id.Length != 0))
		{
			StopCoroutine("Check_FBInviteReward");
			StartCoroutine(Check_FBInviteReward());
		}
	}
	// 페이스북 친구 초대 reward.
	IEnumerator Check_FBInviteReward()
	{
		// The query carries the responding Facebook user, the comma-joined invited IDs, the
		// escaped login ID and the game code.
		string url = string.Format(webServerSet.Get_UrlStatic(WEBURL.REQ_FBINVITE_REWARD_MOBILE) + "?responseid={0}&ids={1}&userid={2}&gcode={3}",
			 FB.UserId, szInviteFBIDarray, WWW.EscapeURL(gPTBuffer.szLoginID), gPTBuffer.GetGameCode());

		Debug.Log(url);
		
		WWW www = new WWW(url);
		yield return www;
		if (www.error != null)
		{
			Debug.Log(www.error);
		}
		else
		{
			// A body of exactly "1" counts as success and triggers a fresh invite-count request on
			// the current scene's socket. Errors are only logged.
			if (www.text.Equals("1") == true)
			{
				if (Application.loadedLevelName.Equals("SCMainHome") == true)
				{
					MainHomeSocketProcess.Instance.PP_FBInviteCount();
				}
				else if (Application.loadedLevelName.Equals("SCFriends") == true)
				{
					FriendsSocketProcess.Instance.PP_FBInviteCount();
				}
			}
		}
	}
	// 페이스북 친구 초대 reward end//

	public void FBInviteResultFromWeb(string code)
	{
		// Code "1" refreshes the invite count; anything else shows the sent-invite message. Either
		// way the panel's GameObject is deactivated directly, not through EnableWindow, so
		// isEnable() keeps its previous value.
		if(code.Equals("1") == true )
		{
			if (Application.loadedLevelName.Equals("SCMainHome") == true)
			{
				MainHomeSocketProcess.Instance.PP_FBInviteCount();
			}
			else if (Application.loadedLevelName.Equals("SCFriends") == true)
			{
				FriendsSocketProcess.Instance.PP_FBInviteCount();
			}
		}
		else
		{
			PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.SENT_INVITE_MESSAGE), false);
		}

		Instance.gameObject.SetActive(false);
	}

	void OnCancel()
	{
		// Closing the panel is what claims the reward for invites sent in this session; with a
		// claim pending the panel hides once the claim has completed.
		ReceiveFBFriendsGold();
		if (szInviteFBIDarray.Length == 0)
			EnableWindow(false);
	}

	/// <summary>
	/// Worked example with tiers {5 invites, 10, already got}, {10, 20, not got} and {20, 30, not
	/// got} and 12 invites: claimed gold is 10. The last unclaimed tier reached is 20, and 10+20 is
	/// at most 50, so 20 is shown. With 20 invites the tier is 30, 10+30=40, so 30 is shown. If the
	/// sum exceeds 50, "0" is shown.
	/// </summary>
	void Check_FBInviteReceiveGold()
	{
		int nFB_ReceiveGold = 0;
		int nReceiveGold = 0;

		int nInviteCount = nFBInviteCount;

		for (int i = 0; i < lInviteInfo.Count; i++)
		{
			if (lInviteInfo[i].nISGET == 1)
			{
				nFB_ReceiveGold += lInviteInfo[i].nRECEIVEGOLD;
			}

			if (lInviteInfo[i].nISGET == 0)
			{
				// Later matching tiers overwrite earlier ones, so list order decides which reward
				// is kept.
				if (lInviteInfo[i].nINVITECOUNT <= nInviteCount)
				{
					nReceiveGold = lInviteInfo[i].nRECEIVEGOLD;
				}
			}
		}

		ulInviteCnt.text = nInviteCount.ToString();

		int nNewGold = 0;
		if ((nFB_ReceiveGold + nReceiveGold) <= 50)
		{
			nNewGold = nReceiveGold;
		}
		
		if (nNewGold != 0)
		{
			ulInviteGold.text = gPTBuffer.GetMoneyString(nNewGold, true, true);
		}
		else
		{
			ulInviteGold.text = "0";
		}
	}
}
