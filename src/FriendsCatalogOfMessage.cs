using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The message tab of SCFriends. FriendsSocketProcess clears it when it asks for page 1 and hands
/// it each page of messages; each message is a LinkFriendsInfo with one row under ugRoot, a copy of
/// pfITEM holding a FriendsInfoMessageItem (which draws the message and handles its buttons).
/// </summary>
public class FriendsCatalogOfMessage : MonoBehaviour
{
	public static FriendsCatalogOfMessage Instance;

	public UIGrid		ugRoot;
	public GameObject	pfITEM;

	List<LinkFriendsInfo> INFOs = new List<LinkFriendsInfo>();
	bool bFocus;
	int nObjectNo;

	stINFO_MESSAGE blockMessage;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Showing the tab asks the server for the messages again, from page 1.
	/// </summary>
	public void EnableFocus(bool onOff)
	{
		bFocus = onOff;
		gameObject.SetActive(onOff);

		if (onOff)
		{
			FriendsSocketProcess.Instance.PP_MsgListReq();
		}
	}

	public bool isFocus()
	{
		return bFocus;
	}

	public void ResetContents(bool bReposition)
	{
		for (int i = 0; i < INFOs.Count; i++)
		{
			DestroyItem(INFOs[i]);
		}
		INFOs.Clear();
		nObjectNo = 0;

		if (bReposition) ugRoot.Reposition();
	}

	/// <summary>
	/// A page of messages, added after those of the pages before it.
	/// </summary>
	public void AddInfos(R_INFO_MSGLISTREQ protocol, bool bReposition)
	{
		for (int i = 0; i < protocol.lMESSAGELIST.Count; i++)
		{
			LinkFriendsInfo LFI = new LinkFriendsInfo();
			LFI.active = 1;			// in use
			LFI.messageInfo = protocol.lMESSAGELIST[i];
			LFI.bEnable = true;
			LFI.bShow = true;
			INFOs.Add(LFI);

			AddMessageItem(LFI);
		}

		if (bReposition) ugRoot.Reposition();
	}

	/// <summary>
	/// The server deleted the message (by its two-part index): its row goes and the count drops.
	/// </summary>
	public void DeleteItem(int nHMSGIDX, int nLMSGIDX)
	{
		for (int i = 0; i < INFOs.Count; i++)
		{
			if (INFOs[i].messageInfo.nHMSGIDX == nHMSGIDX && INFOs[i].messageInfo.nLMSGIDX == nLMSGIDX)
			{
				DestroyItem(INFOs[i]);
				INFOs.RemoveAt(i);
				ugRoot.Reposition();
				FriendsInterface.Instance.DecMessageCount();
				return;
			}
		}
		Debug.Log("FriendsCatalogOfMessage:DeleteItem, #ERROR not found lIdx=" + nLMSGIDX);
	}

	/// <summary>
	/// The block button of a friend request: asks first, then blocks the sender, naming the message
	/// so the server can drop it.
	/// </summary>
	public void OnAddBlockProcess(stINFO_MESSAGE info)
	{
		blockMessage = info;
		PANEL_QA.Instance.MessageYesNo(LTEXTUI.get(LTEXTUIIDX.FRIENDS_BLOCK_QA), OnBlockQA);
		PANEL_QA.Instance.SetInfoMessage(LTEXTUI.get(LTEXTUIIDX.FRIENDS_BLOCK_QA_INFO));
	}

	void OnBlockQA(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
			return;

		// The blocked entry carries no phone, Facebook or game-account link flags, as in
		// PANEL_MessageView.
		stINFO_FRIENDTYPE friendType = new stINFO_FRIENDTYPE();
		friendType.nISPHONE		= (int)FLAG.OFF;
		friendType.nISFACEBOOK	= (int)FLAG.OFF;
		friendType.nISONGAME	= (int)FLAG.OFF;

		int nIsFriend = FriendsCatalogOfFriends.Instance.isFriend(blockMessage.stFROMPROFILE.szID) ? 1 : 0;
		FriendsSocketProcess.Instance.PP_BlockFriend(nIsFriend, blockMessage.stFROMPROFILE, friendType, blockMessage.nHMSGIDX, blockMessage.nLMSGIDX, 0);
	}

	void AddMessageItem(LinkFriendsInfo LFI)
	{
		GameObject newObject = NGUITools.AddChild(ugRoot.gameObject, pfITEM);
		// Seven-digit running numbers keep the rows in the order of the pages.
		newObject.name = nObjectNo.ToString("0000000");
		nObjectNo++;
		LFI.linkObject = newObject;

		newObject.GetComponent<FriendsInfoMessageItem>().UpdateInfo(LFI.messageInfo);
	}

	void DestroyItem(LinkFriendsInfo LFI)
	{
		// The photo download is stopped before its texture goes.
		FriendsInfoMessageItem item = LFI.linkObject.GetComponent<FriendsInfoMessageItem>();
		AvtDownloader.Instance.SetBreakUITexture(item.utPhoto);
		GameObject.DestroyImmediate(LFI.linkObject);
	}
}
