/*
 * One row of the room user list, showing an id and an amount that gPTBuffer splits across gold and
 * silver labels and icons.
 */
using UnityEngine;

public class lvGameUserItem : MonoBehaviour {

	public UILabel m_lbId;
	public UILabel m_lbGold;
	public UILabel m_lbSilver;

	public UISprite	m_sprGold;
	public UISprite m_sprSilver;

	public void SetInfo(string strID, long lGold)
	{
		m_lbId.text = strID;

		gPTBuffer.SetGoldSilver(lGold, m_lbGold, m_sprGold, m_lbSilver, m_sprSilver, GOLD_SORT.LEFT);
	}
}
