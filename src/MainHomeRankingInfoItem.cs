/*
 * Drives one row of the main-home ranking list, which shows a ranked player, a gold box message or
 * a friend-link prompt. SetUserInfo, SetGlodBox and SetLinkFriendInfo store their data and switch
 * the row's mode through SetMode. SetMode calls RefreshMode only when the mode actually changes.
 * RefreshMode toggles the buttons, swaps the take button's sprites and shifts the layout. Awake
 * records the starting photo and ID label layout that RefreshMode needs, so it must run before any
 * setter. Getters expose the stored data and mode to code that handles the row's button messages.
 */
using UnityEngine;
using System.Xml.Serialization;
using System;

public class MainHomeRankingInfoItem : MonoBehaviour
{
	public UIButton ubLinkFriend;
	public UILabel ulLinkFriendInfo;
	public UISprite usLinkFriendIcon;
	public UIButton ubUserInfo;
	public UILabel ulRankNum;
	public UILabel ulRankID;
	public UILabel ulRankGold;
	public UISprite usRankGoldMark;
	public UILabel ulRankSilver;
	public UISprite usRankSilverMark;
	public UITexture utPhoto;
	public UISprite sprBack;
	public UISprite sprRankBG;
	public UISprite sprBackLine;
	public UISprite usGoldSend;
	public UISprite usFocus;
	public UIImageButton ubTake;
	public UISprite usGoldCall;
	public UIButtonMessage ubmLinkFriend;
	public UIButtonMessage ubmUserInfo;
	public UIButtonMessage ubmTake;

	/// <summary>
	/// Starts at End, which RefreshMode has no branch for, so the first real mode always differs
	/// from it and triggers a refresh.
	/// </summary>
	private RankingBarMode INFO_MODE = RankingBarMode.End;
	private stINFO_RANKINFO rankInfo;

	private stINFO_GOLDBOXMSG goldBoxInfo;

	public	LinkRankingInfo GoldBoxLinkInfo;

	//Connect LinkKindInfo.
	private FriendLinkKind	linkageKind;

	private float[] posPhoto;
	private float[] posID;
	private int widthID;
	
	/// <summary>
	/// Saves the designer-set photo and ID label position and the label width, so GoldBox mode can
	/// offset them by 30 and RankingInfo mode can restore them.
	/// </summary>
	void Awake()
	{
		posPhoto = LogicHelper.ConvertToFloatArray(utPhoto.transform.localPosition);
		posID = LogicHelper.ConvertToFloatArray(ulRankID.transform.localPosition);
		widthID = ulRankID.width;
	}

	/// <summary>
	/// Only the controls named in each branch are touched. ReqLinkMessage leaves the label layout
	/// and rank widgets as the previous mode left them.
	/// </summary>
	public void RefreshMode()
	{
		if(INFO_MODE == RankingBarMode.RankingInfo)
		{
			ubLinkFriend.gameObject.SetActive(false);
			ubUserInfo.gameObject.SetActive(true);
			ubTake.gameObject.SetActive(true);

			//send
			ubTake.GetComponentInChildren<UISprite>().spriteName = "icon_sendGold";
			ubTake.normalSprite = "icon_sendGold";
			ubTake.hoverSprite = "icon_sendGold_over";
			ubTake.pressedSprite = "icon_sendGold_down";
			ulRankID.width = widthID;
			ulRankID.transform.localPosition = new Vector3(posID[0],posID[1],posID[2]);
			utPhoto.transform.localPosition = new Vector3(posPhoto[0],posPhoto[1],posPhoto[2]);
			ulRankNum.enabled = true;
			ulRankGold.enabled = true;
			usRankGoldMark.enabled = true;
			ulRankSilver.enabled = true;
			usRankSilverMark.enabled = true;

		}
		else if(INFO_MODE == RankingBarMode.GoldBox)
		{
			ubLinkFriend.gameObject.SetActive(false);
			ubUserInfo.gameObject.SetActive(true);
			ubTake.gameObject.SetActive(true);

			//receive
			ubTake.GetComponentInChildren<UISprite>().spriteName = "icon_receiveGold";
			ubTake.normalSprite = "icon_receiveGold";
			ubTake.hoverSprite = "icon_receiveGold_over";
			ubTake.pressedSprite = "icon_receiveGold_down";

			// Gold box rows have no rank or gold columns, so the ID label grows 30 wider and moves
			// 30 left, with the photo, into the freed space.
			ulRankID.width = widthID + 30;
			ulRankID.transform.localPosition = new Vector3(posID[0] - 30,posID[1],posID[2]);
			utPhoto.transform.localPosition = new Vector3(posPhoto[0] - 30,posPhoto[1],posPhoto[2]);
			ulRankNum.enabled = false;
			ulRankGold.enabled = false;
			usRankGoldMark.enabled = false;
			ulRankSilver.enabled = false;
			usRankSilverMark.enabled = false;
		}
		else if(INFO_MODE == RankingBarMode.ReqLinkMessage)
		{
			ubLinkFriend.gameObject.SetActive(true);
			ubUserInfo.gameObject.SetActive(false);
			ubTake.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Skipping an unchanged mode means repeated setter calls for the same kind of row do not
	/// re-run RefreshMode.
	/// </summary>
	private void SetMode(RankingBarMode InfoMode)
	{
		if(INFO_MODE == InfoMode)
			return;

		INFO_MODE = InfoMode;
		RefreshMode();
	}

	public RankingBarMode GetBarMode()
	{
		return INFO_MODE;
	}

	public stINFO_RANKINFO GetRankingInfo() {
		return rankInfo;
	}

	public stINFO_GOLDBOXMSG GetGoldBoxInfo()
	{
		return goldBoxInfo;
	}
	
	//Linkage information
	public FriendLinkKind GetLinkageKind() {
		return linkageKind;
	}

	//Linkage information
	public void SetLinkFriendInfo(FriendLinkKind linkKind) {
		SetMode(RankingBarMode.ReqLinkMessage);
		
		linkageKind = linkKind;

		if(linkKind == FriendLinkKind.PhoneConfirm){
			usLinkFriendIcon.spriteName = "i_phone";
			ulLinkFriendInfo.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_RANK_BTN_AUTH);

			usGoldCall.enabled = true;
			if(gPTBuffer.curLanguage == LANGUAGE.INDONESIA){
				usGoldCall.spriteName = "i_goldcall_i";
			}else{
				usGoldCall.spriteName = "i_goldcall";
			}
		}
		else if(linkKind == FriendLinkKind.Addressbook){
			
		}
		else if(linkKind == FriendLinkKind.Facebook){
			usLinkFriendIcon.spriteName = "i_facebook";
			ulLinkFriendInfo.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_RANK_BTN_FB);
			
			usGoldCall.enabled = true;
			if(gPTBuffer.curLanguage == LANGUAGE.INDONESIA){
				usGoldCall.spriteName = "i_goldcall_i";
			}else{
				usGoldCall.spriteName = "i_goldcall";
			}
		}
		else if(linkKind == FriendLinkKind.Cydazo){
			usLinkFriendIcon.spriteName = "i_cydazo";
			ulLinkFriendInfo.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_RANK_BTN_ON);
			
			usGoldCall.enabled = true;
			if(gPTBuffer.curLanguage == LANGUAGE.INDONESIA){
				usGoldCall.spriteName = "i_goldcall_i";
			}else{
				usGoldCall.spriteName = "i_goldcall";
			}
		}
		else if(linkKind == FriendLinkKind.Invite){
			usLinkFriendIcon.spriteName = "i_facebook_invite";
			ulLinkFriendInfo.text = LTEXTUI.get(LTEXTUIIDX.MAINHOME_RANK_BTN_IF);
			
			usGoldCall.enabled = true;
			if(gPTBuffer.curLanguage == LANGUAGE.INDONESIA){
				usGoldCall.spriteName = "i_goldcall_i";
			}else{
				usGoldCall.spriteName = "i_goldcall";
			}
		}
		else {
			// For a kind with no branch, the row shows the numeric code as text and hides the
			// gold-call sprite.
			ulLinkFriendInfo.text = "#ERROR unknown FriendLinkKind code = " + ((int)linkKind).ToString();
			usGoldCall.enabled = false;
		}
		
		usLinkFriendIcon.MakePixelPerfect();
	}

	/// <summary>
	/// A null argument keeps the previously stored rank info, so the row can be redrawn. If nothing
	/// was ever stored, it returns without changing mode.
	/// </summary>
	public void SetUserInfo(stINFO_RANKINFO info)
	{
		if(info != null) {
			rankInfo = info;
		}
		if (rankInfo == null)
		{
			return;
		}
		SetMode(RankingBarMode.RankingInfo);

		int rank = rankInfo.nGOLDRANK;
		// The rank label shows two digits at most, so rank 150 is displayed as 99.
		if(rank >= 100) rank = 99;

		ulRankNum.text = rank.ToString();
		ulRankID.text = rankInfo.szNICK;

		//Highlighter
		if(gPTBuffer.szLoginID.Equals(rankInfo.szID)){
			usFocus.enabled = true;
		}else{
			usFocus.enabled = false;
		}
		ulRankID.color = new Color(0f, 1.0f, 1.0f, 1.0f);
		
		// Joins the high and low parts of the gold amount into one 64-bit value before formatting
		// it into the gold and silver labels.
		long linkWinGold = gPTBuffer.__INT64(rankInfo.nHGOLD, rankInfo.nLGOLD);
		gPTBuffer.SetGoldSilver(linkWinGold
		, ulRankGold
		, usRankGoldMark
		, ulRankSilver
		, usRankSilverMark, GOLD_SORT.LEFT, false, false);

		if(gPTBuffer.INFO_CONNECT == null){
			// The send button shows only when the entry allows sending gold and the row is not the
			// player's own.
			if(rankInfo.nISSENDGOLD>0 && !rankInfo.szID.Equals(gPTBuffer.szLoginID))
			{
				ubTake.gameObject.SetActive(true);
			}
			else
			{
				ubTake.gameObject.SetActive(false);
			}
		}
		else{
			if(rankInfo.nISSENDGOLD>0 && !rankInfo.szID.Equals(gPTBuffer.szLoginID))
			{
				ubTake.gameObject.SetActive(true);
			}
			else
			{
				ubTake.gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Unlike SetUserInfo, a null argument returns immediately even if an earlier gold box was
	/// stored.
	/// </summary>
	public void SetGlodBox(stINFO_GOLDBOXMSG info)
	{
		if(info != null) {
			goldBoxInfo = info;
		}
		if (info== null)
		{
			return;
		}
		SetMode(RankingBarMode.GoldBox);

		ulRankID.text = goldBoxInfo.szMSG;
		ulRankID.color = new Color(1f, 1f, 1f, 1f);
		sprBackLine.enabled = false;
		sprRankBG.enabled = false;
		usFocus.enabled = false;
		ubTake.isEnabled = true;

	}

	void OverMouse()
	{
		sprBack.spriteName = "pad_list_over";
	}
	
	void OutMouse()
	{
		sprBack.spriteName = "pad_list";
	}
}
