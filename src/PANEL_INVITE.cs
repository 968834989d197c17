using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The invite list of the table: players the server offers to invite (R_SESSIONINVITEREQUEST,
/// asked for by the seat's invite button), one row each with ID and gold. A click on a row selects
/// or unselects it; OK invites every selected player to this table and closes the list.
/// </summary>
public class PANEL_INVITE : MonoBehaviour
{
	public static PANEL_INVITE Instance;

	public UIPanel p_Invite;
	public UIGrid ugInviteList;
	// A row: lvGameUserItem for the ID and gold, and a UIButtonMessage calling OnSelectUser.
	public GameObject pfInviteUser;

	public UILabel lb_Ok;
	public UILabel lb_Cancel;

	private List<lvGameUserItem> listUsers = new List<lvGameUserItem>();
	private List<lvGameUserItem> listSelected = new List<lvGameUserItem>();

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		lb_Ok.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		lb_Cancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		EnableWindow(false);
	}

	/// <summary>
	/// Shown at depth 200 and hidden at -100, as the table's other panels are. Closing empties the
	/// list, so each answer of the server fills it anew.
	/// </summary>
	public void EnableWindow(bool onoff)
	{
		if (onoff)
		{
			p_Invite.gameObject.SetActive(true);
			p_Invite.depth = 200;
		}
		else
		{
			p_Invite.depth = -100;
			p_Invite.gameObject.SetActive(false);
			ResetContents();
		}
	}

	public void AddListUser(string szID, long money)
	{
		GameObject go = NGUITools.AddChild(ugInviteList.gameObject, pfInviteUser);
		go.name = "User" + listUsers.Count.ToString("000");
		go.GetComponent<UIButtonMessage>().target = gameObject;

		lvGameUserItem item = go.GetComponent<lvGameUserItem>();
		item.SetInfo(szID, money);
		listUsers.Add(item);
	}

	public void Reposition()
	{
		ugInviteList.Reposition();
	}

	/// <summary>
	/// Rows are destroyed at once, so a list filled in the same frame does not count them.
	/// </summary>
	private void ResetContents()
	{
		for (int i = 0; i < listUsers.Count; i++)
		{
			DestroyImmediate(listUsers[i].gameObject);
		}
		listUsers.Clear();
		listSelected.Clear();
	}

	/// <summary>
	/// A row's click: a selected row's ID shows in yellow.
	/// </summary>
	public void OnSelectUser(GameObject row)
	{
		lvGameUserItem item = row.GetComponent<lvGameUserItem>();
		if (listSelected.Contains(item))
		{
			listSelected.Remove(item);
			item.m_lbId.color = Color.white;
		}
		else
		{
			listSelected.Add(item);
			item.m_lbId.color = new Color(1f, 0.8f, 0f);
		}
	}

	public void OnInvite()
	{
		for (int i = 0; i < listSelected.Count; i++)
		{
			SendInvite(listSelected[i].m_lbId.text);
		}
		EnableWindow(false);
	}

	public void OnCancel()
	{
		EnableWindow(false);
	}

	/// <summary>
	/// S_SESSIONINVITE (1511): the player invited to this table, after the sequence number as in
	/// every 15xx request. The code has no class for it, so it is built here as the classes do.
	/// </summary>
	private void SendInvite(string szID)
	{
		ByteBuffer bBuffer = new ByteBuffer();
		PKMAKER.make_Long(bBuffer, GameSocket.__IDX++);
		PKMAKER.make_String(bBuffer, szID);
		GameSocket.WritePacket((int)PK.S_SESSIONINVITE, bBuffer.array(), bBuffer._nAddPos);
	}
}
