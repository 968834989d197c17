using UnityEngine;

/// <summary>
/// Links one main-home list entry to its ranking or gold-box data and its row object.
/// </summary>
public class LinkRankingInfo
{
	public stINFO_RANKINFO		rankingInfo;
	public stINFO_GOLDBOXMSG	goldBoxInfo;
	public GameObject			linkObject;
	public bool					bEnable;
	public bool					bShow;
	public bool					bReadyUpdate;

	public LinkRankingInfo()
	{
		Reset();
	}

	public void Reset()
	{
		// Reset clears every data reference and flag, so a recycled entry starts as a fresh one.
		rankingInfo = null;
		goldBoxInfo = null;
		linkObject = null;
		bEnable = false;
		bShow = false;
		bReadyUpdate = false;
	}
}
