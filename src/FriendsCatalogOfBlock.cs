using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The block-list tab of SCFriends. FriendsSocketProcess hands it the blocked users; each is a
/// LinkFriendsInfo with one row under ugRoot. A row is a copy of pfITEM: a UILabel with the
/// nickname and a UIButtonMessage whose click unblocks that user.
/// </summary>
public class FriendsCatalogOfBlock : MonoBehaviour
{
	public static FriendsCatalogOfBlock Instance;

	public UIGrid		ugRoot;
	public GameObject	pfITEM;

	List<LinkFriendsInfo> INFOs = new List<LinkFriendsInfo>();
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
		gameObject.SetActive(onOff);

		if (onOff)
		{
			FriendsSocketProcess.Instance.PP_BlockListReq();
		}
	}

	public int GetBlockListCount()
	{
		return INFOs.Count;
	}

	public void AddInfos(R_INFO_BLOCKLISTREQ protocol, bool bReposition)
	{
		for (int i = 0; i < INFOs.Count; i++)
		{
			GameObject.DestroyImmediate(INFOs[i].linkObject);
		}
		INFOs.Clear();
		nObjectNo = 0;

		for (int i = 0; i < protocol.lBLOCKLIST.Count; i++)
		{
			LinkFriendsInfo LFI = new LinkFriendsInfo();
			LFI.active = 1;			// in use
			LFI.blockInfo = protocol.lBLOCKLIST[i];
			LFI.bEnable = true;
			LFI.bShow = true;
			INFOs.Add(LFI);

			AddBlockItem(LFI);
		}

		if (bReposition) ugRoot.Reposition();
	}

	/// <summary>
	/// The user was unblocked: the row goes.
	/// </summary>
	public void DeleteItem(string szID)
	{
		for (int i = 0; i < INFOs.Count; i++)
		{
			if (INFOs[i].blockInfo.stPROFILE.szID.Equals(szID))
			{
				GameObject.DestroyImmediate(INFOs[i].linkObject);
				INFOs.RemoveAt(i);
				ugRoot.Reposition();
				return;
			}
		}
		Debug.Log("FriendsCatalogOfBlock:DeleteItem, #ERROR not found id=" + szID);
	}

	void AddBlockItem(LinkFriendsInfo LFI)
	{
		GameObject newObject = NGUITools.AddChild(ugRoot.gameObject, pfITEM);
		newObject.name = nObjectNo.ToString("0000000");
		nObjectNo++;

		newObject.GetComponent<UILabel>().text = LFI.blockInfo.stPROFILE.szNICK;

		UIButtonMessage ubm = newObject.GetComponent<UIButtonMessage>();
		ubm.target = this.gameObject;
		ubm.functionName = "OnUnblock";

		LFI.linkObject = newObject;
	}

	/// <summary>
	/// Block type 1 lifts the block; the entry goes back with the profile, link flags and index it
	/// came with.
	/// </summary>
	void OnUnblock(GameObject obj)
	{
		if (GameSocket.isActive)
			return;

		for (int i = 0; i < INFOs.Count; i++)
		{
			if (INFOs[i].linkObject == obj)
			{
				stINFO_BLOCKFRIEND info = INFOs[i].blockInfo;
				FriendsSocketProcess.Instance.PP_BlockFriend(0, info.stPROFILE, info.stFRIENDTYPE, info.nHIDX, info.nLIDX, 1);
				return;
			}
		}
	}
}
