using UnityEngine;

/// <summary>
/// One row of the lobby's all-users panel (cPanelAllUser). The panel sorts the rows by reading
/// these labels back, so the level label holds the bare number and the place label holds either the
/// lobby text or the bare room number.
/// </summary>
public class IvUserItem : MonoBehaviour
{
	public UILabel ulID;
	public UILabel ulLevel;
	public UILabel ulWhere;

	public void SetInfo(string szID, int nLevel, string szWhere)
	{
		ulID.text = szID;
		ulLevel.text = nLevel.ToString();
		ulWhere.text = szWhere;
	}
}
