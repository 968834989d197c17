using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Find-a-friend popup of SCFriends: the player types a nickname and OnFind sends it through
/// FriendsSocketProcess.PP_FindFriend; the users found come back to UpdateInfos and are listed
/// under ugRoot, each a copy of pfITEM (a UILabel and a UIButtonMessage) whose click opens that
/// user's profile, from where a friend request can be sent.
/// </summary>
public class PANEL_FindFriend : MonoBehaviour
{
	public static PANEL_FindFriend Instance;

	public UILabel		ulTitle;
	public UIInput		uiNick;
	public UILabel		ulBtnFind;
	public UILabel		ulBtnClose;
	public UIGrid		ugRoot;
	public GameObject	pfITEM;

	List<stINFO_FRIENDINFO> lFINDLIST = new List<stINFO_FRIENDINFO>();
	List<GameObject> lITEMS = new List<GameObject>();

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		SetUIText();
		EnableWindow(false);
	}

	void SetUIText()
	{
		ulTitle.text = LTEXTUI.get(LTEXTUIIDX.FRIENDS_T_FIND);
		ulBtnFind.text = LTEXTUI.get(LTEXTUIIDX.FRIENDS_B_FIND);
		ulBtnClose.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CLOSE);
		uiNick.defaultText = LTEXTUI.get(LTEXTUIIDX.FRIENDS_I_FIND_INPUT);
	}

	/// <summary>
	/// Every opening starts with an empty field and no results.
	/// </summary>
	public void EnableWindow(bool onOff)
	{
		if (onOff)
		{
			uiNick.value = string.Empty;
			ResetContents();
		}
		gameObject.SetActive(onOff);
	}

	public void UpdateInfos(R_INFO_FINDFRIEND protocol)
	{
		ResetContents();

		lFINDLIST = protocol.lFINDLIST;
		for (int i = 0; i < lFINDLIST.Count; i++)
		{
			GameObject newObject = NGUITools.AddChild(ugRoot.gameObject, pfITEM);
			newObject.name = i.ToString("0000000");
			newObject.GetComponent<UILabel>().text = lFINDLIST[i].stFRIENDPROFILE.szNICK + "  Lv. " + lFINDLIST[i].stFRIENDPROFILE.nCARDLV.ToString();

			UIButtonMessage ubm = newObject.GetComponent<UIButtonMessage>();
			ubm.target = this.gameObject;
			ubm.functionName = "OnFoundUser";

			lITEMS.Add(newObject);
		}
		ugRoot.Reposition();
	}

	void ResetContents()
	{
		for (int i = 0; i < lITEMS.Count; i++)
		{
			GameObject.DestroyImmediate(lITEMS[i]);
		}
		lITEMS.Clear();
		lFINDLIST = new List<stINFO_FRIENDINFO>();
	}

	void OnFind()
	{
		// One request at a time, and nothing to look for in an empty field.
		if (GameSocket.isActive)
			return;

		string szNick = uiNick.value.Trim();
		if (szNick.Length == 0)
			return;

		FriendsSocketProcess.Instance.PP_FindFriend(szNick);
	}

	void OnFoundUser(GameObject obj)
	{
		if (GameSocket.isActive)
			return;

		FriendsSocketProcess.Instance.PP_UserInfoReq(lFINDLIST[lITEMS.IndexOf(obj)].stFRIENDPROFILE.szID);
	}

	void OnClose()
	{
		EnableWindow(false);
	}
}
