using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Keeps the lobby's room entries (LinkRoomInfo) in list order and a window of row objects over
/// them. Only enabled entries (those the option filter lets through) take part in the window: the
/// window starts at linkStartPoint, an index into the entry list, and holds at most the number of
/// rows given to the constructor. Row slot i shows the i-th enabled entry from the start point; the
/// rows themselves are made and destroyed by the owner (GameLobbyRoomInfos), which the recycler
/// asks through onDeleteObjectEventHandler (destroy a row it no longer needs) and
/// onBreakObjectEventHandler (stop the downloads of a row whose entry is gone).
/// </summary>
public class RoomListRecycler
{
	public delegate void OnDeleteObjectEventHandler(GameObject obj);
	public delegate void OnBreakObjectEventHandler(GameObject obj);

	public OnDeleteObjectEventHandler	onDeleteObjectEventHandler;
	public OnBreakObjectEventHandler	onBreakObjectEventHandler;

	/// <summary>
	/// Index of the first shown entry, -1 while nothing is shown.
	/// </summary>
	public int		linkStartPoint;
	/// <summary>
	/// Sort key for the next added room: it only grows, so keys follow the order of arrival.
	/// </summary>
	public int		roomSerial;

	private int					nMaxShow;
	private List<LinkRoomInfo>	links;
	private List<LinkRoomInfo>	frees;
	private List<GameObject>	gridObjects;

	public RoomListRecycler(int maxShow)
	{
		nMaxShow = maxShow;
		links = new List<LinkRoomInfo>();
		frees = new List<LinkRoomInfo>();
		gridObjects = new List<GameObject>();
		linkStartPoint = -1;
		roomSerial = 0;
	}

	/// <summary>
	/// The entry the next AddLink takes. It stays free until AddLink is called with it, so an
	/// entry filled and then dropped (a duplicate room) is handed out again.
	/// </summary>
	public LinkRoomInfo nextFree
	{
		get
		{
			if (frees.Count == 0) frees.Add(new LinkRoomInfo());
			return frees[0];
		}
	}

	#region ## Entries
	public int AddLink(LinkRoomInfo info)
	{
		frees.Remove(info);
		links.Add(info);
		return links.Count - 1;
	}

	/// <summary>
	/// Removes the entry of the room (plain or extended record). Its row, if any, stops its
	/// downloads; the row itself stays until the next refresh rebinds or trims it.
	/// </summary>
	public void DelLink(int roomNo)
	{
		int idx = IndexOfRoom(roomNo);
		if (idx == -1)
		{
			Debug.Log("RoomListRecycler:DelLink, #ERROR not found, roomNo=" + roomNo);
			return;
		}

		LinkRoomInfo info = links[idx];
		if (info.linkObject != null && onBreakObjectEventHandler != null)
			onBreakObjectEventHandler(info.linkObject);

		links.RemoveAt(idx);
		if (idx < linkStartPoint)
			linkStartPoint--;
		if (linkStartPoint >= links.Count)
			linkStartPoint = links.Count - 1;

		info.Reset();
		frees.Add(info);
	}

	public LinkRoomInfo FindLink(int roomNo)
	{
		for (int i = 0; i < links.Count; i++)
		{
			if (links[i].roomInfo != null && links[i].roomInfo.nNO == roomNo)
				return links[i];
		}
		return null;
	}

	public LinkRoomInfo FindLinkExt(int roomNo)
	{
		for (int i = 0; i < links.Count; i++)
		{
			if (links[i].roomInfoExt != null && links[i].roomInfoExt.nNO == roomNo)
				return links[i];
		}
		return null;
	}

	int IndexOfRoom(int roomNo)
	{
		for (int i = 0; i < links.Count; i++)
		{
			if (links[i].roomInfo != null && links[i].roomInfo.nNO == roomNo)
				return i;
			if (links[i].roomInfoExt != null && links[i].roomInfoExt.nNO == roomNo)
				return i;
		}
		return -1;
	}

	public int GetEntryLink()
	{
		return links.Count;
	}

	public int GetIndexOfLink(LinkRoomInfo info)
	{
		return links.IndexOf(info);
	}

	public LinkRoomInfo GetLinkInfoOfIndex(int index)
	{
		if (index < 0 || index >= links.Count)
			return null;
		return links[index];
	}

	/// <summary>
	/// Drops every entry and destroys every row.
	/// </summary>
	public void Clear()
	{
		for (int i = 0; i < gridObjects.Count; i++)
		{
			if (gridObjects[i] != null && onDeleteObjectEventHandler != null)
				onDeleteObjectEventHandler(gridObjects[i]);
		}
		gridObjects.Clear();

		for (int i = 0; i < links.Count; i++)
		{
			links[i].Reset();
			frees.Add(links[i]);
		}
		links.Clear();

		linkStartPoint = -1;
		roomSerial = 0;
	}
	#endregion

	#region ## Show window
	/// <summary>
	/// True when the entry is enabled and falls among the first rows counted from the start point
	/// (from the entry itself while nothing is shown yet).
	/// </summary>
	public bool isShowArea(LinkRoomInfo info)
	{
		if (!info.bEnable)
			return false;

		int idx = links.IndexOf(info);
		if (idx == -1)
			return false;

		int start = (linkStartPoint == -1) ? idx : linkStartPoint;
		if (idx < start)
			return false;

		int count = 0;
		for (int i = start; i < idx; i++)
		{
			if (links[i].bEnable) count++;
		}
		return count < nMaxShow;
	}

	/// <summary>
	/// Sets the start point to the given index, moved onto an enabled entry (forward first, then
	/// backward), and marks which entries are shown from there.
	/// </summary>
	public void CalcStartPoint(int start)
	{
		int s = -1;
		if (links.Count > 0)
		{
			if (start < 0) start = 0;
			if (start >= links.Count) start = links.Count - 1;

			for (int i = start; i < links.Count && s == -1; i++)
			{
				if (links[i].bEnable) s = i;
			}
			for (int i = start - 1; i >= 0 && s == -1; i--)
			{
				if (links[i].bEnable) s = i;
			}
		}

		linkStartPoint = s;

		int count = 0;
		for (int i = 0; i < links.Count; i++)
		{
			links[i].bShow = (s != -1 && i >= s && links[i].bEnable && count < nMaxShow);
			if (links[i].bShow) count++;
		}
	}

	/// <summary>
	/// The start point to use once the given entry is deleted: unchanged unless the entry is the
	/// start itself, which passes to the next enabled entry (or the previous one at the end).
	/// Returns -1 when no entry is left to start from.
	/// </summary>
	public int AutoRepositionStartPoint(LinkRoomInfo info)
	{
		int idx = links.IndexOf(info);
		if (idx != linkStartPoint)
			return linkStartPoint;

		for (int i = idx + 1; i < links.Count; i++)
		{
			if (links[i].bEnable) return i;
		}
		for (int i = idx - 1; i >= 0; i--)
		{
			if (links[i].bEnable) return i;
		}
		return -1;
	}

	/// <summary>
	/// Puts the start point on the first enabled entry and returns it (-1 if none is enabled).
	/// </summary>
	public int ResetFindStartPoint()
	{
		linkStartPoint = -1;
		for (int i = 0; i < links.Count; i++)
		{
			if (links[i].bEnable)
			{
				linkStartPoint = i;
				break;
			}
		}
		return linkStartPoint;
	}

	/// <summary>
	/// Number of entries shown from the start point: enabled ones, at most one per row.
	/// </summary>
	public int GetShowEntryLink()
	{
		if (linkStartPoint == -1)
			return 0;

		int count = 0;
		for (int i = linkStartPoint; i < links.Count && count < nMaxShow; i++)
		{
			if (links[i].bEnable) count++;
		}
		return count;
	}

	/// <summary>
	/// The entry shown in row slot showIndex, null if there is none.
	/// </summary>
	public LinkRoomInfo GetRoomInfoOfShowIndex(int showIndex)
	{
		if (linkStartPoint == -1)
			return null;

		int count = 0;
		for (int i = linkStartPoint; i < links.Count; i++)
		{
			if (!links[i].bEnable) continue;
			if (count == showIndex) return links[i];
			count++;
		}
		return null;
	}
	#endregion

	#region ## Row objects
	public void SetGridObject(int index, GameObject obj)
	{
		while (gridObjects.Count <= index)
			gridObjects.Add(null);
		gridObjects[index] = obj;
	}

	public GameObject GetGridObject(int index)
	{
		if (index < 0 || index >= gridObjects.Count)
			return null;
		return gridObjects[index];
	}

	public int GetEntryGridObjects()
	{
		int count = 0;
		for (int i = 0; i < gridObjects.Count; i++)
		{
			if (gridObjects[i] != null) count++;
		}
		return count;
	}

	/// <summary>
	/// Forgets every row; the owner has destroyed them.
	/// </summary>
	public void ResetGridObjects()
	{
		gridObjects.Clear();
	}

	/// <summary>
	/// Destroys the rows beyond the shown entries and returns how many went. An entry bound to a
	/// destroyed row loses its row, so the next refresh binds it again.
	/// </summary>
	public int AutoRefreshGridObjects()
	{
		int show = GetShowEntryLink();
		int removed = 0;

		for (int i = gridObjects.Count - 1; i >= show; i--)
		{
			GameObject obj = gridObjects[i];
			gridObjects.RemoveAt(i);
			if (obj == null) continue;

			for (int j = 0; j < links.Count; j++)
			{
				if (links[j].linkObject == obj) links[j].linkObject = null;
			}
			if (onDeleteObjectEventHandler != null)
				onDeleteObjectEventHandler(obj);
			removed++;
		}
		return removed;
	}
	#endregion

	#region ## Sorting
	// Stable sorts: rooms with equal keys keep their order of arrival.
	public void SortRoomNoToHigh()			{ links = links.OrderBy(l => l.roomInfo.nNO).ToList(); }
	public void SortRoomNoToLow()			{ links = links.OrderByDescending(l => l.roomInfo.nNO).ToList(); }
	public void SortRoomNoToHighExt()		{ links = links.OrderBy(l => l.roomInfoExt.nNO).ToList(); }
	public void SortRoomNoToLowExt()		{ links = links.OrderByDescending(l => l.roomInfoExt.nNO).ToList(); }

	public void SortTableMoneyToHigh()		{ links = links.OrderBy(l => gPTBuffer.__INT64(l.roomInfo.nHIPANMONEY, l.roomInfo.nLOPANMONEY)).ToList(); }
	public void SortTableMoneyToLow()		{ links = links.OrderByDescending(l => gPTBuffer.__INT64(l.roomInfo.nHIPANMONEY, l.roomInfo.nLOPANMONEY)).ToList(); }
	public void SortTableMoneyToHighExt()	{ links = links.OrderBy(l => gPTBuffer.__INT64(l.roomInfoExt.nHIPANMONEY, l.roomInfoExt.nLOPANMONEY)).ToList(); }
	public void SortTableMoneyToLowExt()	{ links = links.OrderByDescending(l => gPTBuffer.__INT64(l.roomInfoExt.nHIPANMONEY, l.roomInfoExt.nLOPANMONEY)).ToList(); }

	public void SortUserCountToHigh()		{ links = links.OrderBy(l => l.roomInfo.nCURCNT).ToList(); }
	public void SortUserCountToLow()		{ links = links.OrderByDescending(l => l.roomInfo.nCURCNT).ToList(); }
	public void SortUserCountToHighExt()	{ links = links.OrderBy(l => l.roomInfoExt.lUSERS.Count).ToList(); }
	public void SortUserCountToLowExt()		{ links = links.OrderByDescending(l => l.roomInfoExt.lUSERS.Count).ToList(); }

	// Speed is the extended room's nRULE1: 0 normal, 1 fast.
	public void SortSpeedToHigh()			{ links = links.OrderBy(l => l.roomInfoExt.nRULE1).ToList(); }
	public void SortSpeedToLow()			{ links = links.OrderByDescending(l => l.roomInfoExt.nRULE1).ToList(); }
	#endregion
}
