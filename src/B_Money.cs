/*
 * Acts as one clickable money-amount button in the P_GOLDBOX panel. SetMoney stores the amount and
 * draws it, and each click adds it to the panel's shared running total. The total is capped by the
 * panel's own-money or safe-money limit, then redrawn, and the total's OK and cancel buttons are
 * enabled only while it is above zero.
 */
using UnityEngine;

public class B_Money : MonoBehaviour
{
	
	public UILabel lGold;
	public stINFO_SAFEGOLDINFO stInMoney;
	public stINFO_SAFEGOLDINFO stOutMoney;
	public UIButton	BMoney;
	
	public BoxCollider BoxC;
	
	public UISprite sprBack;
	public UISprite sprMoney;
	public UISprite sprGold;

	public long nMoney;
	
	void Start ()
	{		
	}
	
	void Update ()
	{
	}
	
	/// <summary>
	/// Which cap applies follows bInGold: nMyMoney when true, totalSafeMoney otherwise. Example: a
	/// total of 900, nMoney 500 and a cap of 1000 give 1000 rather than 1400.
	/// </summary>
	void OnClick()
	{
		if (P_GOLDBOX.Instance.bInGold)
		{
			if (P_GOLDBOX.Instance.nTotalMoney + nMoney > P_GOLDBOX.Instance.nMyMoney)
			{
				P_GOLDBOX.Instance.nTotalMoney = P_GOLDBOX.Instance.nMyMoney;
			}
			else
			{
				P_GOLDBOX.Instance.nTotalMoney += nMoney;
			}
			gPTBuffer.SetGold(P_GOLDBOX.Instance.nTotalMoney , P_GOLDBOX.Instance.lbTotalMoney , 
				P_GOLDBOX.Instance.sprTotalGoldMark, GOLD_SORT.CENTER, false, false, false);
		}
		else
		{
			if (P_GOLDBOX.Instance.nTotalMoney + nMoney > P_GOLDBOX.Instance.totalSafeMoney)
			{
				P_GOLDBOX.Instance.nTotalMoney = P_GOLDBOX.Instance.totalSafeMoney;
			}
			else
			{
				P_GOLDBOX.Instance.nTotalMoney += nMoney;
			}
			gPTBuffer.SetGold(P_GOLDBOX.Instance.nTotalMoney , P_GOLDBOX.Instance.lbTotalMoney , 
				P_GOLDBOX.Instance.sprTotalGoldMark, GOLD_SORT.CENTER, false, false, false);
		}
		if (P_GOLDBOX.Instance.nTotalMoney <= 0)
		{
			P_GOLDBOX.Instance.B_ToTalCancel.isEnabled = false;
			P_GOLDBOX.Instance.B_TotalOK.isEnabled = false;
		}
		else
		{
			P_GOLDBOX.Instance.B_ToTalCancel.isEnabled = true;
			P_GOLDBOX.Instance.B_TotalOK.isEnabled = true;
		}		
	}
	
	public void setUse(stINFO_SAFEGOLDINFO stbox)
	{
		BoxC.enabled = true;
		sprBack.alpha = 1.0f;
		sprMoney.alpha = 1.0f;
		sprGold.alpha = 1.0f;
		lGold.alpha = 1.0f;
	}
	public void SetMoney(long money)
	{
		nMoney = money;
		gPTBuffer.SetGold(nMoney , lGold , sprGold, GOLD_SORT.CENTER, false, false, false);
	}
}
