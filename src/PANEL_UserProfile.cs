/*
 * Shows another player's profile in a popup panel, filled from one of two records. UpdateUserInfo
 * takes a full profile record, and UpdateUserInfoInGame takes a lobby or in-game record. The like,
 * add-friend, message, gift and request-gift handlers compare the loaded scene name to decide
 * which record to read and which send path to use. Start disables every action button and hides
 * the panel, and the two update methods turn the buttons back on for the player shown.
 * EnableWindow switches visibility, draw depth and a fading backdrop, and records the state in
 * bVisiable, which the like-count methods check.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class PANEL_UserProfile : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so it stays null until this component has awakened; if several exist, the last
	/// one to awaken is kept.
	/// </summary>
	public static PANEL_UserProfile Instance;

	public UILabel lbTitle;

	public UILabel ulTitle;

	public UILabel ulID;

	public UILabel ulLevel;

	public UISprite usLevel;

	public UILabel ulWin;

	public UILabel ulLose;

	public UILabel ulGold;

	public UILabel ulSilver;

	public UILabel ulLikeCount;

	public UILabel ulOnline;

	public UISprite sprLV;

	public UILabel lbTitle1;

	public UILabel lbTitle2;

	public UILabel lbTitle3;

	public UILabel lbTitle4;

	public UILabel ulClose;

	public UISprite usGoldMark;

	public UISprite usSilverMark;

	public UISprite usPlatformIcon;

	public UIImageButton ubLike;

	public UIImageButton ubAddFriend;

	public UIImageButton ubMessage;

	public UIImageButton ubGift;

	public UIImageButton ubReqGift;

	public UITexture utPhoto;

	public UISprite sprWScreen;

	public UILabel m_lbAddFriend;

	public UILabel m_lbGift;

	public UILabel m_lbMessage;

	public UILabel m_lbReqGift;

	/// <summary>
	/// Full profile record, set only by UpdateUserInfo; handlers read it in scenes other than the
	/// lobby and game scenes.
	/// </summary>
	private stINFO_USERINFO stUSERINFO;

	/// <summary>
	/// Lobby or in-game record, set only by UpdateUserInfoInGame; handlers read it in the lobby and
	/// game scenes.
	/// </summary>
	private R_LOBBYUSERINFOREQUEST stUSERINFOinGAME;

	/// <summary>
	/// Both arrays are filled in Start from the starting local positions of the panel and the
	/// message button.
	/// </summary>
	private float[] orgPos;

	private float[] orgMessagePos;

	/// <summary>
	/// Rebuilt from scratch on every OnMessage or OnReqGift call before it is handed to the reply
	/// panel.
	/// </summary>
	private stINFO_MESSAGE forSendMessageInfo;

	/// <summary>
	/// Mirrors the last EnableWindow argument, so LikeCountInc and LikeCountIncInGame skip updates
	/// while the panel is hidden.
	/// </summary>
	private bool bVisiable;

	public PANEL_UserProfile()
	{
	}

	private void Awake()
	{
		PANEL_UserProfile.Instance = this;
	}

	public void EnableButton_AddFriend(bool onOff)
	{
		this.ubAddFriend.isEnabled = onOff;
	}

	public void EnableButton_Like(bool onOff)
	{
		this.ubLike.isEnabled = onOff;
	}

	public void EnableButton_Message(bool onOff)
	{
		this.ubMessage.isEnabled = onOff;
	}

	/// <summary>
	/// Picks a draw depth by scene. In the game scene, codes 1 and 2 get depth 100 and are moved to
	/// (512, -315), code 6 gets 320, and any other code gets 100. Outside the game scene the depth
	/// is 320. No branch moves the panel back, so a moved position stays for later opens.
	/// </summary>
	public void EnableWindow(bool onOff)
	{
		if (onOff)
		{
			if (Application.loadedLevelName.Equals(gPTBuffer.GameSceneName))
			{
				int gAMECODE = gPTBuffer.GAMECODE;
				if (gAMECODE != 1)
				{
					if (gAMECODE != 2)
					{
						if (gAMECODE != 6)
						{
							if (gAMECODE != 13)
							{
								base.gameObject.GetComponent<UIPanel>().depth = 100;
							}
							else
							{
								base.gameObject.GetComponent<UIPanel>().depth = 100;
							}
						}
						else
						{
							base.gameObject.GetComponent<UIPanel>().depth = 320;
						}
					}
					else
					{
						base.gameObject.GetComponent<UIPanel>().depth = 100;
						base.gameObject.transform.localPosition = new Vector3(512f, -315f, 0f);
					}
				}
				else
				{
					base.gameObject.GetComponent<UIPanel>().depth = 100;
					base.gameObject.transform.localPosition = new Vector3(512f, -315f, 0f);
				}
			}
			else
			{
				base.gameObject.GetComponent<UIPanel>().depth = 320;
			}
			// The backdrop alpha is reset to 0 before the blend is registered, so every open
			// animates from fully transparent.
			this.SetBlendWallScreen(0f);
			AniTickMgrMain.Instance.AddAniObject(this.sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(this.sprWScreen.gameObject, this.sprWScreen, 30, 0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(this.sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
			// Re-enabled on every open because OnLike disables it after each use.
			this.ubLike.isEnabled = true;
		}
		else
		{
			// Hiding drops the depth to -100 before the object is deactivated.
			base.gameObject.GetComponent<UIPanel>().depth = -100;
		}
		base.gameObject.SetActive(onOff);
		this.bVisiable = onOff;
	}

	public stINFO_USERINFO GetUserInfo()
	{
		return this.stUSERINFO;
	}

	public R_LOBBYUSERINFOREQUEST GetUserInfoInGame()
	{
		return this.stUSERINFOinGAME;
	}

	private void OnAddFriend()
	{
		// These scene checks are separate ifs, not else-if, so one click can send twice if
		// GameSceneName equals one of the fixed scene names.
		if (Application.loadedLevelName.Equals("SCFriends"))
		{
			FriendsSocketProcess.Instance.PP_SendMessage(this.stUSERINFO.stPROFILE.szID, this.stUSERINFO.stPROFILE.szNICK, 1, string.Empty, 0, 0);
		}
		if (Application.loadedLevelName.Equals("SCMainHome"))
		{
			MainHomeSocketProcess.Instance.PP_SendMessage(this.stUSERINFO.stPROFILE.szID, this.stUSERINFO.stPROFILE.szNICK, 1, string.Empty, 0, 0);
		}
		if (Application.loadedLevelName.Equals("SCGameLobby"))
		{
			// The lobby and game scenes send a type 1 message with the text "invite" to the
			// in-game record's ID instead of going through a socket process.
			S_REQ_SENDMESSAGE s_REQ_SENDMESSAGE = new S_REQ_SENDMESSAGE();
			s_REQ_SENDMESSAGE.szTOID = this.stUSERINFOinGAME.szID;
			s_REQ_SENDMESSAGE.szMSG = "invite";
			s_REQ_SENDMESSAGE.nMSGTYPE = 1;
			s_REQ_SENDMESSAGE.send();
		}
		if (Application.loadedLevelName.Equals(gPTBuffer.GameSceneName))
		{
			S_REQ_SENDMESSAGE s_REQ_SENDMESSAGE2 = new S_REQ_SENDMESSAGE();
			s_REQ_SENDMESSAGE2.szTOID = this.stUSERINFOinGAME.szID;
			s_REQ_SENDMESSAGE2.szMSG = "invite";
			s_REQ_SENDMESSAGE2.nMSGTYPE = 1;
			s_REQ_SENDMESSAGE2.send();
		}
		// Disabled whatever the scene, so a click in a scene that matches no branch still uses up
		// the button.
		ubAddFriend.isEnabled = false;
	}

	private void OnClose()
	{
		this.EnableWindow(false);
	}

	private void OnGift()
	{
		if (Application.loadedLevelName.Equals(gPTBuffer.GameSceneName))
		{
			// Gifting is not offered in the game scene, and UpdateUserInfoInGame also disables
			// this button outside the lobby.
			return;
		}
		PANEL_SetGiftGold.Instance.EnableWindow(true);
		if (Application.loadedLevelName.Equals("SCGameLobby"))
		{
			// szID fills both the ID and the name arguments, matching how UpdateUserInfoInGame
			// shows szID as the name.
			PANEL_SetGiftGold.Instance.Set_Info(this.stUSERINFOinGAME.szID, this.stUSERINFOinGAME.szID, gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.szITEMARRAY);
		}
		else
		{
			PANEL_SetGiftGold.Instance.Set_Info(this.stUSERINFO.stPROFILE.szID, this.stUSERINFO.stPROFILE.szNICK, gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.szITEMARRAY);
		}
	}

	/// <summary>
	/// Follows the same scene dispatch as OnAddFriend. The button stays disabled until the next
	/// EnableWindow(true) or a later update.
	/// </summary>
	private void OnLike()
	{
		if (Application.loadedLevelName.Equals("SCMainHome"))
		{
			MainHomeSocketProcess.Instance.PP_SendLikeReq(this.stUSERINFO.stPROFILE.szID);
		}
		if (Application.loadedLevelName.Equals("SCFriends"))
		{
			FriendsSocketProcess.Instance.PP_SendLikeReq(this.stUSERINFO.stPROFILE.szID);
		}
		if (Application.loadedLevelName.Equals("SCGameLobby"))
		{
			S_REQ_SENDLIKE s_REQ_SENDLIKE = new S_REQ_SENDLIKE();
			s_REQ_SENDLIKE.szREQID = this.stUSERINFOinGAME.szID;
			s_REQ_SENDLIKE.send();
		}
		if (Application.loadedLevelName.Equals(gPTBuffer.GameSceneName))
		{
			S_REQ_SENDLIKE s_REQ_SENDLIKE2 = new S_REQ_SENDLIKE();
			s_REQ_SENDLIKE2.szREQID = this.stUSERINFOinGAME.szID;
			s_REQ_SENDLIKE2.send();
		}
		this.ubLike.isEnabled = false;
	}

	private void OnMessage()
	{
		// The target player is stored as the message's sender profile with empty text, zero
		// indices and type 0, then the reply panel opens. In the lobby and game scenes szID also
		// fills the nickname.
		if (Application.loadedLevelName.Equals(gPTBuffer.GameSceneName) || Application.loadedLevelName.Equals("SCGameLobby"))
		{
			this.forSendMessageInfo = new stINFO_MESSAGE();
			this.forSendMessageInfo.stFROMPROFILE.szID = this.stUSERINFOinGAME.szID;
			this.forSendMessageInfo.stFROMPROFILE.szNICK = this.stUSERINFOinGAME.szID;
			this.forSendMessageInfo.stFROMPROFILE.szPHOTO = this.stUSERINFOinGAME.stPHOTO.szPHOTO;
			this.forSendMessageInfo.stFROMPROFILE.nSEX = this.stUSERINFOinGAME.nSEX;
			this.forSendMessageInfo.szMSG = string.Empty;
			this.forSendMessageInfo.nHMSGIDX = 0;
			this.forSendMessageInfo.nLMSGIDX = 0;
			this.forSendMessageInfo.nMSGTYPE = 0;
			PANEL_MessageReply.Instance.EnableWindow(true);
			PANEL_MessageReply.Instance.SetEnviroment(this.forSendMessageInfo, false);
		}
		else
		{
			this.forSendMessageInfo = new stINFO_MESSAGE();
			this.forSendMessageInfo.stFROMPROFILE.szID = this.stUSERINFO.stPROFILE.szID;
			this.forSendMessageInfo.stFROMPROFILE.szNICK = this.stUSERINFO.stPROFILE.szNICK;
			this.forSendMessageInfo.stFROMPROFILE.szPHOTO = this.stUSERINFO.stPROFILE.szPHOTO;
			this.forSendMessageInfo.stFROMPROFILE.nSEX = this.stUSERINFO.stPROFILE.nSEX;
			this.forSendMessageInfo.szMSG = string.Empty;
			this.forSendMessageInfo.nHMSGIDX = 0;
			this.forSendMessageInfo.nLMSGIDX = 0;
			this.forSendMessageInfo.nMSGTYPE = 0;
			PANEL_MessageReply.Instance.EnableWindow(true);
			PANEL_MessageReply.Instance.SetEnviroment(this.forSendMessageInfo, false);
		}
	}

	/// <summary>
	/// Builds the same message as OnMessage but with type 5.
	/// </summary>
	private void OnReqGift()
	{
		if (Application.loadedLevelName.Equals(gPTBuffer.GameSceneName) || Application.loadedLevelName.Equals("SCGameLobby"))
		{
			this.forSendMessageInfo = new stINFO_MESSAGE();
			this.forSendMessageInfo.stFROMPROFILE.szID = this.stUSERINFOinGAME.szID;
			this.forSendMessageInfo.stFROMPROFILE.szNICK = this.stUSERINFOinGAME.szID;
			this.forSendMessageInfo.stFROMPROFILE.szPHOTO = this.stUSERINFOinGAME.stPHOTO.szPHOTO;
			this.forSendMessageInfo.stFROMPROFILE.nSEX = this.stUSERINFOinGAME.nSEX;
			this.forSendMessageInfo.szMSG = string.Empty;
			this.forSendMessageInfo.nHMSGIDX = 0;
			this.forSendMessageInfo.nLMSGIDX = 0;
			this.forSendMessageInfo.nMSGTYPE = 5;
			PANEL_MessageReply.Instance.EnableWindow(true);
			PANEL_MessageReply.Instance.SetEnviroment(this.forSendMessageInfo, false);
		}
		else
		{
			this.forSendMessageInfo = new stINFO_MESSAGE();
			this.forSendMessageInfo.stFROMPROFILE.szID = this.stUSERINFO.stPROFILE.szID;
			this.forSendMessageInfo.stFROMPROFILE.szNICK = this.stUSERINFO.stPROFILE.szNICK;
			this.forSendMessageInfo.stFROMPROFILE.szPHOTO = this.stUSERINFO.stPROFILE.szPHOTO;
			this.forSendMessageInfo.stFROMPROFILE.nSEX = this.stUSERINFO.stPROFILE.nSEX;
			this.forSendMessageInfo.szMSG = string.Empty;
			this.forSendMessageInfo.nHMSGIDX = 0;
			this.forSendMessageInfo.nLMSGIDX = 0;
			this.forSendMessageInfo.nMSGTYPE = 5;
			PANEL_MessageReply.Instance.EnableWindow(true);
			PANEL_MessageReply.Instance.SetEnviroment(this.forSendMessageInfo, false);
		}
	}

	public void SetLevel(int Level)
	{
		// Only acts when isGameCovua is true. Otherwise the sprite is hidden by SetUIText and the
		// numeric label is used.
		if (gPTBuffer.isGameCovua())
		{
			if (Level == 0)
			{
				this.usLevel.spriteName = "LV0";
			}
			else
			{
				// The cast to byte wraps values above 255; for example, Level 300 becomes 44
				// before conversion.
				this.usLevel.spriteName = "LV" + gPTBuffer.Convert24LvTo11Lv((byte)Level);
			}
		}
	}

	private void SetBlendWallScreen(float blend)
	{
		this.sprWScreen.color = new Color(1f, 1f, 1f, blend);
	}

	private void SetUIText()
	{
		// In isGameCovua mode the level is shown as a sprite. Otherwise the sprite is hidden and
		// the "Lv." text label is shown.
		if (gPTBuffer.isGameCovua())
		{
			this.usLevel.enabled = true;
		}
		else
		{
			this.usLevel.enabled = false;
			this.ulLevel.enabled = true;
		}
		this.ulClose.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CLOSE);
		this.lbTitle.text = LTEXTUI.get(LTEXTUIIDX.USERINFO_TITLE);
		this.lbTitle1.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_NICKNAME);
		this.lbTitle2.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_LEVEL);
		this.lbTitle3.text = LTEXTUI.get(LTEXTUIIDX.USERINFO_TITLE3);
		this.lbTitle4.text = LTEXTUI.get(LTEXTUIIDX.USERINFO_TITLE4);
	}

	private void Start()
	{
		// Positions are captured before EnableWindow(false) deactivates the object.
		this.orgPos = LogicHelper.ConvertToFloatArray(base.transform.localPosition);
		this.orgMessagePos = LogicHelper.ConvertToFloatArray(this.ubMessage.transform.localPosition);
		this.SetUIText();
		// All action buttons stay off until an update method fills in a player.
		this.ubGift.isEnabled = false;
		this.ubAddFriend.isEnabled = false;
		this.ubReqGift.isEnabled = false;
		this.ubMessage.isEnabled = false;
		this.ubLike.isEnabled = false;
		this.EnableWindow(false);
	}

	public void UpdateUserInfo(stINFO_USERINFO info)
	{
		// Buttons are enabled before the null check, so null input leaves them on and keeps the
		// previous record and labels. Like is only turned off here, for the player's own nickname;
		// turning it on is left to EnableWindow.
		this.ubAddFriend.isEnabled = true;
		this.ubMessage.isEnabled = true;
		this.ubGift.isEnabled = true;
		this.ubReqGift.isEnabled = true;
		this.usPlatformIcon.enabled = false;
		if (info != null && info.stPROFILE.szNICK.Equals(gPTBuffer.INFO_CONNECT.stMYINFO.szNICK))
		{
			this.ubLike.isEnabled = false;
		}
		if (info == null)
		{
			UnityEngine.Debug.Log("PANEL_UserProfile:UpdateUserInfo, #ERROR stUSERINFO == null");
			return;
		}
		this.stUSERINFO = info;
		// The status text passes through the slang filter, and an empty result shows the
		// placeholder message.
		this.ulTitle.text = CSlangFilter.Instance.filterSlang(this.stUSERINFO.stPROFILE.szSTATUSMSG);
		if (this.ulTitle.text.Length == 0)
		{
			this.ulTitle.text = LTEXTMSG.get(LTEXTMSGIDX.T_NO_STATUS_MSG);
		}
		this.ulID.text = this.stUSERINFO.stPROFILE.szNICK;
		if (gPTBuffer.isGameCovua())
		{
			this.SetLevel((int)this.stUSERINFO.stPROFILE.nCARDLV);
		}
		else
		{
			this.ulLevel.text = "Lv. " + this.stUSERINFO.stPROFILE.nCARDLV.ToString();
			this.SetLevel((int)this.stUSERINFO.stPROFILE.nCARDLV);
		}
		// The [rrggbb] and [-] tags color the W and L prefixes in the label.
		string text = "[ff6600]W : [-]" + gPTBuffer.GetMoneyString(this.stUSERINFO.stRECORD.nWIN, true, true) + "  ";
		text = text + " [676767]L : [-]" + gPTBuffer.GetMoneyString(this.stUSERINFO.stRECORD.nLOSE, true, true);
		this.ulWin.text = text;
		// With an empty game code this shows "ONLINE". Otherwise it shows the game name with the
		// channel and room added when present; for example, channel "A" and room 3 give "Name / A
		// / 3". int.Parse throws on a code that is not numeric.
		if (this.stUSERINFO.stCONNECTINFO.nISCONNECTED == 1)
		{
			if (this.stUSERINFO.stCONNECTINFO.szCURGAMECODE.Length == 0)
			{
				this.ulOnline.text = "ONLINE";
			}
			else
			{
				this.ulOnline.text = gPTBuffer.GetUIGameName(int.Parse(this.stUSERINFO.stCONNECTINFO.szCURGAMECODE));
				if (this.stUSERINFO.stCONNECTINFO.szCURCHANNEL.Length > 0)
				{
					UILabel uILabel = this.ulOnline;
					uILabel.text = uILabel.text + " / " + this.stUSERINFO.stCONNECTINFO.szCURCHANNEL;
				}
				if (this.stUSERINFO.stCONNECTINFO.nCURROOMNO > 0)
				{
					UILabel uILabel2 = this.ulOnline;
					uILabel2.text = uILabel2.text + " / " + this.stUSERINFO.stCONNECTINFO.nCURROOMNO.ToString();
				}
			}
		}
		else
		{
			this.ulOnline.text = string.Empty;
		}
		// The gold total is combined from the high and low parts before SetGoldSilver splits it
		// across the gold and silver labels and marks.
		long nGold = gPTBuffer.__INT64(this.stUSERINFO.stPROFILE.nHGOLD, this.stUSERINFO.stPROFILE.nLGOLD);
		this.ulGold.color = Color.white;
		this.ulSilver.color = Color.white;
		gPTBuffer.SetGoldSilver(nGold, this.ulGold, this.usGoldMark, this.ulSilver, this.usSilverMark, GOLD_SORT.CENTER, false, false);
		this.ulLikeCount.text = this.stUSERINFO.stPROFILE.nLIKECNT.ToString();
		// The second argument is true only when a photo string is present.
		AvtDownloader.Instance.reqAvatar(false, (this.stUSERINFO.stPROFILE.szPHOTO.Length <= 0) ? false : true, false, this.stUSERINFO.stPROFILE.szPHOTO, null, this.utPhoto, 90f, 90f, false, false, (int)this.stUSERINFO.stPROFILE.nSEX, false);
		// The player's own profile has every action disabled, matched by login ID. A friend only
		// loses add-friend.
		if (gPTBuffer.szLoginID.Equals(this.stUSERINFO.stPROFILE.szID))
		{
			this.ubAddFriend.isEnabled = false;
			this.ubMessage.isEnabled = false;
			this.ubGift.isEnabled = false;
			this.ubReqGift.isEnabled = false;
			this.ubLike.isEnabled = false;
		}
		else if (this.stUSERINFO.nISFRIEND == 1)
		{
			this.ubAddFriend.isEnabled = false;
		}
	}

	public void UpdateUserInfoInGame(R_LOBBYUSERINFOREQUEST info, R_INTOSESSIONROOMOK roominfo, bool bLobby = false)
	{
		this.ubAddFriend.isEnabled = true;
		this.ubMessage.isEnabled = true;
		// Gift is offered only in the lobby scene, which agrees with OnGift returning early in the
		// game scene.
		if (gPTBuffer.CurrentSceneName().Equals("SCGameLobby"))
		{
			this.ubGift.isEnabled = true;
		}
		else
		{
			this.ubGift.isEnabled = false;
		}
		this.ubReqGift.isEnabled = true;
		// Here the player's own record is matched by comparing szID with the player's own
		// nickname.
		if (info != null && info.szID.Equals(gPTBuffer.INFO_CONNECT.stMYINFO.szNICK))
		{
			this.ubLike.isEnabled = false;
		}
		// When bLobby is true this check is skipped, so info must be non-null; roominfo is read
		// only when bLobby is false.
		if (!bLobby && (info == null || roominfo == null))
		{
			UnityEngine.Debug.Log("PANEL_UserProfile:UpdateUserInfoInGame, #ERROR stUSERINFO == null");
		}
		else
		{
			this.stUSERINFOinGAME = info;
			this.ulTitle.text = CSlangFilter.Instance.filterSlang(this.stUSERINFOinGAME.szSTATUSMSG);
			if (this.ulTitle.text.Length == 0)
			{
				this.ulTitle.text = LTEXTMSG.get(LTEXTMSGIDX.T_NO_STATUS_MSG);
			}
			this.ulID.text = this.stUSERINFOinGAME.szID;
			if (gPTBuffer.isGameCovua())
			{
				this.SetLevel((int)this.stUSERINFOinGAME.stLV.nLEVEL);
			}
			else
			{
				this.ulLevel.text = "Lv. " + this.stUSERINFOinGAME.stLV.nLEVEL.ToString();
				this.SetLevel((int)this.stUSERINFOinGAME.stLV.nLEVEL);
			}
			string text = "[ff6600]W : [-]" + gPTBuffer.GetMoneyString(this.stUSERINFOinGAME.nWIN, true, true) + "  ";
			text = text + " [676767]L : [-]" + gPTBuffer.GetMoneyString(this.stUSERINFOinGAME.nLOSE, true, true);
			this.ulWin.text = text;
			if (!bLobby)
			{
				// The room is shown as nNO + 1; for example, nNO 0 is shown as room 1.
				this.ulOnline.text = string.Concat(new string[]
				{
					gPTBuffer.GET_GAMENAME(),
					" / ",
					gPTBuffer.stMyInfo.szChannelName,
					" / ",
					(roominfo.nNO + 1).ToString()
				});
			}
			else
			{
				this.ulOnline.text = gPTBuffer.GET_GAMENAME() + " / " + gPTBuffer.stMyInfo.szChannelName;
			}
			long nGold = gPTBuffer.__INT64(this.stUSERINFOinGAME.nHMONEY, this.stUSERINFOinGAME.nLMONEY);
			this.ulGold.color = Color.white;
			this.ulSilver.color = Color.white;
			gPTBuffer.SetGoldSilver(nGold, this.ulGold, this.usGoldMark, this.ulSilver, this.usSilverMark, GOLD_SORT.CENTER, false, false);
			this.ulLikeCount.text = this.stUSERINFOinGAME.nLIKECNT.ToString();
			AvtDownloader.Instance.reqAvatar(false, (this.stUSERINFOinGAME.stPHOTO.szPHOTO.Length <= 0) ? false : true, false, this.stUSERINFOinGAME.stPHOTO.szPHOTO, null, this.utPhoto, 90f, 90f, false, false, (int)this.stUSERINFOinGAME.nSEX, false);
			this.usPlatformIcon.enabled = true;
			// nCONN 1 or 5 shows the mobile icon and 3 shows the fb icon; any other value hides
			// it. MakePixelPerfect then sizes the sprite to its image.
			if (info.stPHOTO.nCONN == 1 || info.stPHOTO.nCONN == 5)
			{
				this.usPlatformIcon.spriteName = "i_flatform_mobile";
			}
			else if (info.stPHOTO.nCONN == 3)
			{
				this.usPlatformIcon.spriteName = "i_flatform_fb";
			}
			else
			{
				this.usPlatformIcon.enabled = false;
			}
			this.usPlatformIcon.MakePixelPerfect();
			if (gPTBuffer.INFO_CONNECT.stMYINFO.szNICK.Equals(this.stUSERINFOinGAME.szID))
			{
				this.ubAddFriend.isEnabled = false;
				this.ubMessage.isEnabled = false;
				this.ubGift.isEnabled = false;
				this.ubReqGift.isEnabled = false;
				this.ubLike.isEnabled = false;
			}
			else if (this.stUSERINFOinGAME.nISFRIEND == 1)
			{
				this.ubAddFriend.isEnabled = false;
			}
		}
	}

	/// <summary>
	/// Increments the cached record and the label locally, without re-reading the server. It does
	/// nothing while the panel is hidden.
	/// </summary>
	public void LikeCountInc()
	{
		if (!this.bVisiable)
		{
			return;
		}
		if (this.stUSERINFO == null)
		{
			UnityEngine.Debug.Log("ANEL_UserProfile:LikeCountInc, #ERROR stUSERINFO == null");
			return;
		}
		this.stUSERINFO.stPROFILE.nLIKECNT++;
		this.ulLikeCount.text = this.stUSERINFO.stPROFILE.nLIKECNT.ToString();
	}

	/// <summary>
	/// Does the same as LikeCountInc, but for the in-game record set by UpdateUserInfoInGame.
	/// </summary>
	public void LikeCountIncInGame()
	{
		if (!this.bVisiable)
		{
			return;
		}
		if (this.stUSERINFOinGAME == null)
		{
			UnityEngine.Debug.Log("ANEL_UserProfile:LikeCountInc, #ERROR stUSERINFOinGAME == null");
			return;
		}
		this.stUSERINFOinGAME.nLIKECNT++;
		this.ulLikeCount.text = this.stUSERINFOinGAME.nLIKECNT.ToString();
	}
}
