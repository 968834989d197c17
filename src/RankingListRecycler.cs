using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the main home's ranking entries (LinkRankingInfo) in list order and a window of row
/// objects over them, the same way RoomListRecycler does for the lobby: enabled entries from
/// linkStartPoint fill the rows, at most the number given to the constructor. An entry is found by
/// its rank (stINFO_RANKINFO.nGOLDRANK). The owner (MainHomeRankingInfo) makes and destroys the
/// rows; the recycler asks it through onDeleteObjectEventHandler and onBreakObjectEventHandler. The
/// Move/Check methods let the window slide over a list longer than the rows.
/// </summary>
public class RankingListRecycler
{
	public delegate void OnDeleteObjectEventHandler(GameObject obj);
	public delegate void OnBreakObjectEventHandler(GameObject obj);

	public OnDeleteObjectEventHandler	onDeleteObjectEventHandler;
	public OnBreakObjectEventHandler	onBreakObjectEventHandler;

	/// <summary>
	/// Index of the first shown entry, -1 while nothing is shown.
	/// </summary>
	public int		linkStartPoint;

	private int						nMaxShow;
	private List<LinkRankingInfo>	links;
	private List<LinkRankingInfo>	frees;
	private List<GameObject>		gridObjects;

	public RankingListRecycler(int maxShow)
	{
		nMaxShow = maxShow;
		links = new List<LinkRankingInfo>();
		frees = new List<LinkRankingInfo>();
		gridObjects = new List<GameObject>();
		linkStartPoint = -1;
	}

	/// <summary>
	/// The entry the next AddLink takes; it stays free until AddLink is called with it.
	/// </summary>
	public LinkRankingInfo nextFree
	{
		get
		{
			if (frees.Count == 0) frees.Add(new LinkRankingInfo());
			return frees[0];
		}
	}

	#region ## Entries
	public int AddLink(LinkRankingInfo info)
	{
		frees.Remove(info);
		links.Add(info);
		return links.Count - 1;
	}

	/// <summary>
	/// Removes the entry of the rank. Its row, if any, stops its downloads; the row itself stays
	/// until the next refresh rebinds or trims it.
	/// </summary>
	public void DelLink(int rankNo)
	{
		LinkRankingInfo info = FindLink(rankNo);
		if (info == null)
		{
			Debug.Log("RankingListRecycler:DelLink, #ERROR not found, rankNo=" + rankNo);
			return;
		}

		int idx = links.IndexOf(info);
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

	public LinkRankingInfo FindLink(int rankNo)
	{
		for (int i = 0; i < links.Count; i++)
		{
			if (links[i].rankingInfo != null && links[i].rankingInfo.nGOLDRANK == rankNo)
				return links[i];
		}
		return null;
	}

	public int GetEntryLink()
	{
		return links.Count;
	}

	public int GetIndexOfLink(LinkRankingInfo info)
	{
		return links.IndexOf(info);
	}

	public LinkRankingInfo GetLinkInfoOfIndex(int index)
	{
		if (index < 0 || index >= links.Count)
			return null;
		return links[index];
	}

	/// <summary>
	/// Drops every entry. The rows are the owner's to destroy (it resets them first).
	/// </summary>
	public void ResetLink()
	{
		for (int i = 0; i < links.Count; i++)
		{
			links[i].Reset();
			frees.Add(links[i]);
		}
		links.Clear();
		linkStartPoint = -1;
	}
	#endregion

	#region ## Show window
	/// <summary>
	/// True when the entry is enabled and falls among the first rows counted from the start point
	/// (from the entry itself while nothing is shown yet).
	/// </summary>
	public bool isShowArea(LinkRankingInfo info)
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
	public int AutoRepositionStartPoint(LinkRankingInfo info)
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
	/// True when no enabled entry lies before the start point.
	/// </summary>
	public bool isFirstStartPoint()
	{
		return GetBackEnableCountOnMax(linkStartPoint, 1) == 0;
	}

	/// <summary>
	/// Enabled entries before the start index, at most nMax: how far the window can move back.
	/// </summary>
	public int GetBackEnableCountOnMax(int start, int nMax)
	{
		int count = 0;
		for (int i = start - 1; i >= 0 && count < nMax; i--)
		{
			if (links[i].bEnable) count++;
		}
		return count;
	}

	/// <summary>
	/// Enabled entries after the last row of a window starting at the start index, at most nMax:
	/// how far the window can move on.
	/// </summary>
	public int GetNextEnableCountOnMax(int start, int nMax)
	{
		if (start < 0)
			return 0;

		int inWindow = 0;
		int count = 0;
		for (int i = start; i < links.Count && count < nMax; i++)
		{
			if (!links[i].bEnable) continue;
			if (inWindow < nMaxShow) inWindow++;
			else count++;
		}
		return count;
	}

	/// <summary>
	/// Index of the entry nCount enabled entries before the start point (the first enabled entry
	/// if there are fewer).
	/// </summary>
	public int MoveBackLikeStartPoint(int nCount)
	{
		int idx = linkStartPoint;
		int moved = 0;
		for (int i = linkStartPoint - 1; i >= 0 && moved < nCount; i--)
		{
			if (!links[i].bEnable) continue;
			idx = i;
			moved++;
		}
		return idx;
	}

	/// <summary>
	/// Index of the entry nCount enabled entries after the start point (the last enabled entry if
	/// there are fewer).
	/// </summary>
	public int MoveNextLikeStartPoint(int nCount)
	{
		int idx = linkStartPoint;
		if (idx < 0)
			return idx;

		int moved = 0;
		for (int i = linkStartPoint + 1; i < links.Count && moved < nCount; i++)
		{
			if (!links[i].bEnable) continue;
			idx = i;
			moved++;
		}
		return idx;
	}

	/// <summary>
	/// True when a window moved nCount enabled entries back still starts with at least nNeed
	/// enabled entries.
	/// </summary>
	public bool CheckBackEnableRoomInfos(int nCount, int nNeed)
	{
		return CountEnableFrom(MoveBackLikeStartPoint(nCount)) >= nNeed;
	}

	/// <summary>
	/// True when a window moved nCount enabled entries on still starts with at least nNeed enabled
	/// entries.
	/// </summary>
	public bool CheckNextEnableRoomInfos(int nCount, int nNeed)
	{
		return CountEnableFrom(MoveNextLikeStartPoint(nCount)) >= nNeed;
	}

	int CountEnableFrom(int start)
	{
		if (start < 0)
			return 0;

		int count = 0;
		for (int i = start; i < links.Count; i++)
		{
			if (links[i].bEnable) count++;
		}
		return count;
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
	public LinkRankingInfo GetRoomInfoOfShowIndex(int showIndex)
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
}
