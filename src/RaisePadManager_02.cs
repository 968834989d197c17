using UnityEngine;

/// <summary>
/// The raise pad that opens over the bet buttons on the local player's turn. Its gauge has
/// nGAGE_CELL_COUNT cells of stGAGE_CELL_MONEY each above the minimum raise (R_CURRENTTURN.stRAISE);
/// OK raises by the amount on the gauge. The pot, 3/4 pot, 1/2 pot and all-in buttons raise at once
/// by their own amounts (set by UIManager_02.BtnSet). The pad counts as open while p_RaisePad.depth
/// is above 0 (BetManager_02.BetBtnClick reads it so).
/// </summary>
public class RaisePadManager_02 : MonoBehaviour
{
	public static RaisePadManager_02 Instance;

	public UIPanel p_RaisePad;

	public UISprite spr_AllinBtn;
	public UISprite spr_PotBtn;
	public UISprite spr_Pot34Btn;
	public UISprite spr_Pot12Btn;

	public UISlider sld_RaiseGage;
	public UILabel lb_RaiseGold;
	public UILabel lb_RaiseSilver;
	public UISprite spr_RaiseGold;
	public UISprite spr_RaiseSilver;

	[HideInInspector]
	public long l_RaiseMoney;
	[HideInInspector]
	public long l_potBtnMoney;
	[HideInInspector]
	public long l_pot34BtnMoney;
	[HideInInspector]
	public long l_pot12BtnMoney;

	private long l_MinRaiseMoney;
	private long l_MyMoney;
	private long l_CallMoney;
	private int nGageCellCount;
	private long l_GageCellMoney;
	private int nGageCell;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		RaisePadOnoff(false);
	}

	/// <summary>
	/// Takes the raise info of the turn. buyinMoney is not used by the pad; the raise is limited by
	/// the player's money on the table. The gauge starts at the minimum raise.
	/// </summary>
	public void RaisePadSet(long raiseMoney, long buyinMoney, long myMoney, long callMoney, int gageCellCount, long gageCellMoney)
	{
		l_MinRaiseMoney = raiseMoney;
		l_MyMoney = myMoney;
		l_CallMoney = callMoney;
		nGageCellCount = gageCellCount;
		l_GageCellMoney = gageCellMoney;

		SetGageCell(0);
	}

	/// <summary>
	/// A raise is possible only with more money than the call takes.
	/// </summary>
	public bool isPadOpenByCallMoney()
	{
		return l_MyMoney > l_CallMoney;
	}

	/// <summary>
	/// Shown at depth 100 and hidden at -100, as the table's other panels are.
	/// </summary>
	public void RaisePadOnoff(bool onoff)
	{
		if (onoff)
		{
			p_RaisePad.gameObject.SetActive(true);
			p_RaisePad.depth = 100;
		}
		else
		{
			p_RaisePad.depth = -100;
			p_RaisePad.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// A pad button the server does not offer this turn is hidden; a disabled one shows but takes
	/// no click.
	/// </summary>
	public void RaiseBtnEnable(GameObject btn, BTN_STATE_02 state)
	{
		switch (state)
		{
			case BTN_STATE_02.BTN_NO_USE:
			case BTN_STATE_02.BTN_HIDE:
				btn.SetActive(false);
				break;

			case BTN_STATE_02.BTN_ENABLE:
				btn.SetActive(true);
				btn.GetComponent<UIButton>().isEnabled = true;
				break;

			case BTN_STATE_02.BTN_DISABLE:
				btn.SetActive(true);
				btn.GetComponent<UIButton>().isEnabled = false;
				break;
		}
	}

	/// <summary>
	/// cell 0 is the minimum raise, each cell adds one cell's money, up to all the player's money.
	/// </summary>
	private void SetGageCell(int cell)
	{
		nGageCell = System.Math.Clamp(cell, 0, nGageCellCount);

		l_RaiseMoney = l_MinRaiseMoney + nGageCell * l_GageCellMoney;
		if (l_RaiseMoney > l_MyMoney)
			l_RaiseMoney = l_MyMoney;

		sld_RaiseGage.value = (nGageCellCount > 0) ? (float)nGageCell / nGageCellCount : 0f;
		gPTBuffer.SetGoldSilver(l_RaiseMoney, lb_RaiseGold, spr_RaiseGold, lb_RaiseSilver, spr_RaiseSilver, GOLD_SORT.CENTER);
	}

	// Gauge buttons: one cell up or down.
	public void OnGageUp()
	{
		SetGageCell(nGageCell + 1);
	}

	public void OnGageDown()
	{
		SetGageCell(nGageCell - 1);
	}

	/// <summary>
	/// The gauge slider's change: snaps to the nearest cell.
	/// </summary>
	public void OnGageChange()
	{
		SetGageCell((int)System.Math.Round(sld_RaiseGage.value * nGageCellCount));
	}

	public void OnRaiseOK()
	{
		SendRaise(BTN_IDX_02.BTN_RAISE, l_RaiseMoney);
	}

	public void OnRaisePot()
	{
		SendRaise(BTN_IDX_02.BTN_RAISE_POT, l_potBtnMoney);
	}

	public void OnRaisePot34()
	{
		SendRaise(BTN_IDX_02.BTN_RAISE_34, l_pot34BtnMoney);
	}

	public void OnRaisePot12()
	{
		SendRaise(BTN_IDX_02.BTN_RAISE_12, l_pot12BtnMoney);
	}

	public void OnRaiseAllin()
	{
		SendRaise(BTN_IDX_02.BTN_RAISE_ALLIN, l_MyMoney);
	}

	/// <summary>
	/// Sends the bet, closes the pad and turns the bet buttons off until the next turn, as a bet
	/// from the buttons does.
	/// </summary>
	private void SendRaise(BTN_IDX_02 idx, long money)
	{
		new S_BETTING()
		{
			nBTNIDX = (int)idx,
			stBETMONEY = GameMain_02.Instance.HiLoMoneyConverter(money)
		}.send();

		RaisePadOnoff(false);
		for (int i = 0; i < 3; i++)
		{
			BetManager_02.Instance.SetBetBtnEnable(i, false);
		}
	}
}
