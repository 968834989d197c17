using UnityEngine;

/// <summary>
/// Links one entry of the recommend (invite) list to its row object: the friend's name, the data
/// the invite goes to (a Facebook id, a phone number or an e-mail address, by itemType) and whether
/// the player picked it.
/// </summary>
public class LinkRecommendInfo
{
	public RecommendListType	itemType;
	public string				szName;
	public string				szData;
	public bool					isSelected;
	public GameObject			linkObject;
	public bool					bReadyUpdate;

	public LinkRecommendInfo()
	{
		Reset();
	}

	public void Reset()
	{
		itemType = RecommendListType.SMS;
		szName = string.Empty;
		szData = string.Empty;
		isSelected = false;
		linkObject = null;
		bReadyUpdate = false;
	}
}
