using UnityEngine;

/// <summary>
/// The buy-in pad that opens after a seat is clicked (R_BUYININFO): the player picks how much of
/// their gold to bring to the table, between the server's minimum and maximum and no more than
/// they hold. OK sends S_REQ_BUYINSET for the seat; the server then seats the player (R_CHAIRMOD,
/// R_BUYIN). Amounts move in steps of a tenth of the minimum buy-in.
/// </summary>
public class ByInPad_02 : MonoBehaviour
{
	public static ByInPad_02 Instance;

	public UIPanel p_ByInPad;

	public UILabel lb_Title;
	public UILabel lb_Ok;
	public UILabel lb_Cancel;

	// The chosen amount
	public UILabel lb_ByInGold;
	public UILabel lb_ByInSilver;
	public UISprite spr_ByInGold;
	public UISprite spr_ByInSilver;

	// The limits and the player's gold
	public UILabel lb_MinGold;
	public UILabel lb_MinSilver;
	public UISprite spr_MinGold;
	public UISprite spr_MinSilver;
	public UILabel lb_MaxGold;
	public UILabel lb_MaxSilver;
	public UISprite spr_MaxGold;
	public UISprite spr_MaxSilver;
	public UILabel lb_MyGold;
	public UILabel lb_MySilver;
	public UISprite spr_MyGold;
	public UISprite spr_MySilver;

	public UISlider sld_ByIn;

	private long l_MinByIn;
	private long l_MaxByIn;
	private long l_MyMoney;
	private long l_ByInMoney;
	private int nByInPer;
	private int nSitNo;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		lb_Title.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM99_BUYIN);
		lb_Ok.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		lb_Cancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		ByInPadOnoff(false);
	}

	/// <summary>
	/// Shown at depth 200 and hidden at -100, as the table's message panels are.
	/// </summary>
	public void ByInPadOnoff(bool onoff)
	{
		if (onoff)
		{
			p_ByInPad.gameObject.SetActive(true);
			p_ByInPad.depth = 200;
		}
		else
		{
			p_ByInPad.depth = -100;
			p_ByInPad.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// byinPer is the part of the player's gold, in percent, the pad starts at; the amount is kept
	/// within min and max and within the gold held (with less gold than the minimum it stays at the
	/// minimum, and the server answers the request).
	/// </summary>
	public void SetByInPad(long minByIn, long maxByIn, int byinPer, long myMoney, int sitNo)
	{
		l_MinByIn = minByIn;
		l_MaxByIn = maxByIn;
		l_MyMoney = myMoney;
		nByInPer = byinPer;
		nSitNo = sitNo;

		gPTBuffer.SetGoldSilver(l_MinByIn, lb_MinGold, spr_MinGold, lb_MinSilver, spr_MinSilver, GOLD_SORT.CENTER);
		gPTBuffer.SetGoldSilver(l_MaxByIn, lb_MaxGold, spr_MaxGold, lb_MaxSilver, spr_MaxSilver, GOLD_SORT.CENTER);
		gPTBuffer.SetGoldSilver(l_MyMoney, lb_MyGold, spr_MyGold, lb_MySilver, spr_MySilver, GOLD_SORT.CENTER);

		SetByInMoney(l_MyMoney * nByInPer / 100);
	}

	private long GetTopMoney()
	{
		long top = (l_MyMoney < l_MaxByIn) ? l_MyMoney : l_MaxByIn;
		return (top < l_MinByIn) ? l_MinByIn : top;
	}

	private void SetByInMoney(long money)
	{
		long top = GetTopMoney();
		if (money > top)
			money = top;
		if (money < l_MinByIn)
			money = l_MinByIn;
		l_ByInMoney = money;

		sld_ByIn.value = (top > l_MinByIn) ? (float)(l_ByInMoney - l_MinByIn) / (top - l_MinByIn) : 1f;
		gPTBuffer.SetGoldSilver(l_ByInMoney, lb_ByInGold, spr_ByInGold, lb_ByInSilver, spr_ByInSilver, GOLD_SORT.CENTER);
	}

	private long GetStep()
	{
		long step = l_MinByIn / 10;
		return (step < 1) ? 1 : step;
	}

	// Amount buttons
	public void OnByInUp()
	{
		SetByInMoney(l_ByInMoney + GetStep());
	}

	public void OnByInDown()
	{
		SetByInMoney(l_ByInMoney - GetStep());
	}

	public void OnByInMin()
	{
		SetByInMoney(l_MinByIn);
	}

	public void OnByInMax()
	{
		SetByInMoney(GetTopMoney());
	}

	/// <summary>
	/// The slider's change: the amount between the minimum and the top.
	/// </summary>
	public void OnByInSlider()
	{
		long top = GetTopMoney();
		SetByInMoney(l_MinByIn + (long)((top - l_MinByIn) * (double)sld_ByIn.value));
	}

	public void OnByInOk()
	{
		S_REQ_BUYINSET packet = new S_REQ_BUYINSET();
		packet.nSIT_NO = nSitNo;
		packet.stBUYINMONEY = GameMain_02.Instance.HiLoMoneyConverter(l_ByInMoney);
		// The part of the gold the player brings, in percent.
		packet.nBUYIN_PER = (l_MyMoney > 0) ? (int)(l_ByInMoney * 100 / l_MyMoney) : 0;
		packet.send();

		ByInPadOnoff(false);
	}

	public void OnByInCancel()
	{
		ByInPadOnoff(false);
	}
}
