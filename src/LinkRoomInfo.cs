using UnityEngine;

/// <summary>
/// Links one lobby room entry to its room data (plain or extended) and its row object.
/// </summary>
public class LinkRoomInfo
{
	public stGAMEROOMINFO		roomInfo;
	public stGAMEROOMINFOEXT	roomInfoExt;
	public GameObject			linkObject;
	public int					nSortKey;
	public bool					bEnable;
	public bool					bShow;
	public bool					bReadyUpdate;

	public LinkRoomInfo()
	{
		Reset();
	}

	public void Reset()
	{
		// Reset clears every data reference and flag, so a recycled entry starts as a fresh one.
		roomInfo = null;
		roomInfoExt = null;
		linkObject = null;
		nSortKey = 0;
		bEnable = false;
		bShow = false;
		bReadyUpdate = false;
	}
}
