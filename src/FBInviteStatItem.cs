using UnityEngine;

/// <summary>
/// One row of the Facebook invite reward table in PANEL_Recommend: how many invites a tier needs,
/// the gold it pays, and a mark once it has been collected.
/// </summary>
public class FBInviteStatItem : MonoBehaviour
{
	public UILabel	ulInviteCount;
	public UILabel	ulReceiveGold;
	public UISprite	usCheck;

	public void UpdateStat(stINFO_FBINVITEDATA info)
	{
		ulInviteCount.text = info.nINVITECOUNT.ToString();
		ulReceiveGold.text = gPTBuffer.GetMoneyString(info.nRECEIVEGOLD, true, true);
		usCheck.enabled = (info.nISGET == 1);
	}
}
