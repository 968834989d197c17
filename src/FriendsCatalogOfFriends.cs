using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The friends tab of SCFriends. FriendsSocketProcess hands it the friend list (already ordered:
/// online friends first, those in this game ahead of the others) and each friend added later; each
/// friend is a LinkFriendsInfo with one row under ugRoot. A row is a copy of pfITEM: a UILabel that
/// shows the nickname, level and where the friend is, and a UIButtonMessage whose click asks for
/// that friend's profile.
/// </summary>
public class FriendsCatalogOfFriends : MonoBehaviour
{
	public static FriendsCatalogOfFriends Instance;

	public UIGrid		ugRoot;
	public GameObject	pfITEM;

	List<LinkFriendsInfo> INFOs = new List<LinkFriendsInfo>();
	bool bFocus;
	int nObjectNo;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Showing the tab asks the server for the list again; the reply replaces the rows.
	/// </summary>
	public void EnableFocus(bool onOff)
	{
		bFocus = onOff;
		gameObject.SetActive(onOff);

		if (onOff)
		{
			FriendsSocketProcess.Instance.PP_FriendListReq();
		}
	}

	public bool isFocus()
	{
		return bFocus;
	}

	/// <summary>
	/// Whether the id is in the last friend list received (the list is kept while other tabs
	/// show).
	/// </summary>
	public bool isFriend(string szID)
	{
		return FindLink(szID) != null;
	}

	public void AddInfos(R_INFO_FRIENDLISTREQ protocol, bool bReposition)
	{
		ResetContents();

		for (int i = 0; i < protocol.lFRIENDLIST.Count; i++)
		{
			AddInfo(protocol.lFRIENDLIST[i], false);
		}

		if (bReposition) ugRoot.Reposition();
	}

	/// <summary>
	/// A friend already listed has its row redrawn instead of getting a second one.
	/// </summary>
	public void AddInfo(stINFO_FRIENDINFO info, bool bReposition)
	{
		LinkFriendsInfo LFI = FindLink(info.stFRIENDPROFILE.szID);
		if (LFI == null)
		{
			LFI = new LinkFriendsInfo();
			LFI.active = 1;			// in use
			LFI.friendInfo = info;
			LFI.bEnable = true;
			LFI.bShow = true;
			INFOs.Add(LFI);

			AddFriendItem(LFI);
		}

		LFI.friendInfo = info;
		LFI.bReadyUpdate = true;
		UpdateFriendLink(LFI);

		if (bReposition) ugRoot.Reposition();
	}

	public void DeleteItem(string szID)
	{
		LinkFriendsInfo LFI = FindLink(szID);
		if (LFI == null)
		{
			Debug.Log("FriendsCatalogOfFriends:DeleteItem, #ERROR not found id=" + szID);
			return;
		}

		GameObject.DestroyImmediate(LFI.linkObject);
		INFOs.Remove(LFI);
		ugRoot.Reposition();
	}

	LinkFriendsInfo FindLink(string szID)
	{
		for (int i = 0; i < INFOs.Count; i++)
		{
			if (INFOs[i].friendInfo.stFRIENDPROFILE.szID.Equals(szID)) return INFOs[i];
		}
		return null;
	}

	void ResetContents()
	{
		for (int i = 0; i < INFOs.Count; i++)
		{
			GameObject.DestroyImmediate(INFOs[i].linkObject);
		}
		INFOs.Clear();
		nObjectNo = 0;
	}

	void AddFriendItem(LinkFriendsInfo LFI)
	{
		GameObject newObject = NGUITools.AddChild(ugRoot.gameObject, pfITEM);
		// Seven-digit running numbers keep the rows in the order the server gave.
		newObject.name = nObjectNo.ToString("0000000");
		nObjectNo++;

		UIButtonMessage ubm = newObject.GetComponent<UIButtonMessage>();
		ubm.target = this.gameObject;
		ubm.functionName = "OnFriendInfo";

		LFI.linkObject = newObject;
	}

	void UpdateFriendLink(LinkFriendsInfo LFI)
	{
		if (LFI.bReadyUpdate == false)
			return;

		LFI.bReadyUpdate = false;

		stINFO_FRIENDINFO info = LFI.friendInfo;
		string text = info.stFRIENDPROFILE.szNICK + "  Lv. " + info.stFRIENDPROFILE.nCARDLV.ToString();
		// Online friends show the game they are in, as the profile does; offline ones nothing more.
		if (info.stCONNECTINFO.nISCONNECTED == 1)
		{
			if (info.stCONNECTINFO.szCURGAMECODE.Length == 0)
				text += "  ONLINE";
			else
				text += "  " + gPTBuffer.GetUIGameName(int.Parse(info.stCONNECTINFO.szCURGAMECODE));
		}
		LFI.linkObject.GetComponent<UILabel>().text = text;
	}

	void OnFriendInfo(GameObject obj)
	{
		// Row actions wait while a request is on the way, as the message rows do.
		if (GameSocket.isActive)
			return;

		for (int i = 0; i < INFOs.Count; i++)
		{
			if (INFOs[i].linkObject == obj)
			{
				FriendsSocketProcess.Instance.PP_UserInfoReq(INFOs[i].friendInfo.stFRIENDPROFILE.szID);
				return;
			}
		}
	}
}
