/*
 * Drives the betting display of a card table: the main and side pot readouts, the three bet
 * buttons with their booking marks, and the messages and sounds a click produces. SetPotmoney
 * stores the new pot total at once, waits, then counts the labels up through MoneyEff and
 * moneyChange, and splits the layout when a side pot is flagged. SetBetBtnText picks one of four
 * label layouts from the call amount and betTurn. BetBtnClick reads those label texts back through
 * GetBTNIdx to decide what to send, so the texts written and the texts matched must stay in step.
 */
using UnityEngine;
using System.Collections;

public class BetManager_02 : MonoBehaviour 
{
	public static BetManager_02 Instance;
	
	/// <summary>
	/// Index 0 is the fold button, 1 the call or check button and 2 the raise or any-call button;
	/// the other button arrays use the same indexes.
	/// </summary>
	public UIButton[] wg_BetObj;
	
	public UISprite[] spr_BetBox;
	public UILabel[] lb_BetLabel;

	/// <summary>
	/// Gold and silver readout of the call amount on button 1; SetBetBtnEnable and SetBetBtnActive
	/// dim or hide it together with that button.
	/// </summary>
	public UILabel lb_Gold;
	public UILabel lb_Silver;
	public UISprite spr_Gold;
	public UISprite spr_Silver;
	
	public UISprite[] spr_BetBook;
	/// <summary>
	/// One booking flag per bet button; SetBetBookOnoff leaves at most one set, and disabling a
	/// button clears its flag.
	/// </summary>
	public bool[] bBetBook;

	public GameObject m_objPotPad;
	public UISprite m_sprPotPad;
	public UISprite m_sprPotPadOver;
	public UISprite m_sprPotGold;
	public UISprite m_sprPotSilver;
	public UILabel m_lbPotGold;
	public UILabel m_lbPotSilver;
	public UILabel m_lbPotText;

	public GameObject m_objSidePotPad;
	public UISprite m_sprSidePotPad;
	public UISprite m_sprSidePotPadOver;
	public UISprite m_sprSidePotGold;
	public UISprite m_sprSidePotSilver;
	public UILabel m_lbSidePotGold;
	public UILabel m_lbSidePotSilver;
	public UILabel m_lbSidePotText;

	public PF_BETTING_GOLD m_objPotGold;
	public PF_BETTING_GOLD m_objSidePotGold;

	/// <summary>
	/// Pot total as last passed to SetPotmoney; it is updated before that coroutine's delay, so it
	/// already holds the new value while the labels still show the old one.
	/// </summary>
	public long nPotMoney = 0;
	/// <summary>
	/// Read by SetPotmoney when bSideMoney is set; SetEnableSidePot(false) resets both.
	/// </summary>
	public long nSideMoney = 0;

	public bool bSideMoney = false;

	private bool waring;
	private long gameAnte;

	void Awake()
	{
		Instance = this;
	}


	// Use this for initialization
	void Start () {
		// Three flags to match the three bet buttons; every button starts hidden.
		bBetBook = new bool[3];
		for(int i=0; i<bBetBook.Length; ++i)
		{
			bBetBook[i] = false;
			SetBetBtnActive(i, false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetEnablePot(bool bEnable)
	{
		m_sprPotPad.gameObject.SetActive(bEnable);
		m_sprPotPadOver.gameObject.SetActive(bEnable);
		m_sprPotGold.gameObject.SetActive(bEnable);
		m_sprPotSilver.gameObject.SetActive(bEnable);
		m_lbPotGold.gameObject.SetActive(bEnable);
		m_lbPotSilver.gameObject.SetActive(bEnable);
		m_lbPotText.gameObject.SetActive(bEnable);

		// Hiding the pot also zeroes its total and returns the chip stack to the centre position
		// it uses when there is no side pot.
		if(!bEnable)
		{
			nPotMoney = 0;
			m_objPotGold.transform.localPosition = new Vector3(0.0f, 10.0f, 0.0f);
			m_objPotGold.SetBettingGold(0);
			m_objPotGold.Clear();
		}
	}

	public void SetEnableSidePot(bool bEnable)
	{
		m_sprSidePotPad.gameObject.SetActive(bEnable);
		m_sprSidePotPadOver.gameObject.SetActive(bEnable);
		m_sprSidePotGold.gameObject.SetActive(bEnable);
		m_sprSidePotSilver.gameObject.SetActive(bEnable);
		m_lbSidePotGold.gameObject.SetActive(bEnable);
		m_lbSidePotSilver.gameObject.SetActive(bEnable);
		m_lbSidePotText.gameObject.SetActive(bEnable);

		if(!bEnable)
		{
			nSideMoney = 0;
			bSideMoney = false;
			m_objSidePotGold.transform.localPosition = new Vector3(0.0f, 10.0f, 0.0f);
			m_objSidePotGold.SetBettingGold(0);
			m_objSidePotGold.Clear();
		}
	}

	public void SetInitPotMoney()
	{
		m_lbPotGold.text = "0";
		m_lbPotSilver.text = "0";
	}

	public IEnumerator SetPotmoney(float nTime, long nMoney, long nBeforeSideMoney, bool bAni = false, bool bBlind = false)
	{
		// Example: with nPotMoney 1000 and nMoney 3000, the field becomes 3000 at once, and after
		// nTime seconds the labels count from 1000 to 3000 over 0.5 seconds.
		long nBeforePotMoney = nPotMoney;
		nPotMoney = nMoney;

		yield return new WaitForSeconds(nTime);
		
		// The pot is shown on demand, so the first update after SetEnablePot(false) also brings it
		// back.
		if(!m_sprPotPad.gameObject.activeSelf)
			SetEnablePot(true);
		
		if(bAni)
		{
			StartCoroutine(GarnerelCoroutines.Instance.AlphaOnOffLoop(m_sprPotPadOver, 0.2f, 0.2f, true, false, 1));
		}
		MoneyEff(nBeforePotMoney, nMoney, 0.5f, m_lbPotGold, m_sprPotGold, m_lbPotSilver, m_sprPotSilver);
		m_objPotGold.SetBettingGold(nMoney);
		StartCoroutine(GarnerelCoroutines.Instance.AlphaChange(m_objPotGold.GetComponent<UISprite>(), 0.6f, 1.0f, true, 1.2f));

		// bSideMoney is read after the wait, so a flag set during the delay still splits the
		// layout, moving the main pot to x -115 and the side pot to x 115.
		if(bSideMoney)
		{
			m_objPotPad.transform.localPosition = new Vector3(-115.0f, -40.0f);
			m_objSidePotPad.transform.localPosition = new Vector3(115.0f, -40.0f);
			m_objPotGold.transform.localPosition = new Vector3(-115.0f, 10.0f);
			m_objSidePotGold.transform.localPosition = new Vector3(115.0f, 10.0f);

			SetEnableSidePot(true);

			if(bAni)
			{
				StartCoroutine(GarnerelCoroutines.Instance.AlphaOnOffLoop(m_sprSidePotPadOver, 0.2f, 0.2f, true, false, 1));
			}
			// The side pot counts from the caller's nBeforeSideMoney to the current nSideMoney
			// field, not to a value passed in.
			MoneyEff(nBeforeSideMoney, nSideMoney, 0.5f, m_lbSidePotGold, m_sprSidePotGold, m_lbSidePotSilver, m_sprSidePotSilver);
			StartCoroutine(GarnerelCoroutines.Instance.AlphaChange(m_objSidePotGold.GetComponent<UISprite>(), 0.6f, 1.0f, true, 1.2f));
			m_objSidePotGold.SetBettingGold(nSideMoney);
		}
	}

	/// <summary>
	/// The label and sprite parameters shadow the fields of the same names, so the widgets passed
	/// in are updated, not the call-amount readout.
	/// </summary>
	public void MoneyEff(long startMoney, long endMoney, float time, UILabel lb_Gold,
	                   UISprite spr_Gold, UILabel lb_Silver, UISprite spr_Silver)
	{
		StartCoroutine(moneyChange(startMoney, endMoney, time, lb_Gold, spr_Gold, lb_Silver, spr_Silver));
	}

	IEnumerator moneyChange(long startMoney, long endMoney, float time, UILabel lb_Gold,
	                      UISprite spr_Gold, UILabel lb_Silver, UISprite spr_Silver)
	{
		// The tiny wait defers the first update to a later frame.
		yield return new WaitForSeconds(0.0001f);
		
		float elapseTime = 0;
		long gap = endMoney - startMoney;
		
		// If time is zero or less, the loop never runs and the labels are left unchanged.
		while(elapseTime < time)
		{
			elapseTime += Time.deltaTime;
			// Clamping makes the last pass use a factor of exactly 1. Example: counting from 1000
			// to 3000 over 0.5 s, at 0.25 s the factor is 0.5 and 2000 is shown.
			if(elapseTime > time)	elapseTime = time;
			
			float calMoney = gap * (elapseTime / time);
			
			// Intermediate totals below zero are shown as 0.
			if(startMoney + (long)calMoney < 0)
				gPTBuffer.SetGoldSilver(0, lb_Gold, spr_Gold, lb_Silver, spr_Silver, GOLD_SORT.CENTER, false, false);
			else
				gPTBuffer.SetGoldSilver(startMoney + (long)calMoney, lb_Gold, spr_Gold, lb_Silver, spr_Silver, GOLD_SORT.CENTER, false, false);
			
			yield return new WaitForEndOfFrame();
		}
	}

	public void SetBetBtnText(long callMoney, bool betTurn)
	{
		int BtnIdx = 1;

		// Font size 18 applies to amounts from 100,000 to 999,999 and above 10,000,000, unless the
		// amount is a multiple of 100; every other amount gets 25. Example: 250,001 gets 18, while
		// 250,000 and 5,000,000 get 25.
		if(callMoney < 1000000 && callMoney > 99999 || callMoney > 10000000)
		{
			lb_Gold.fontSize = 18;
			lb_Silver.fontSize = 18;

			if( callMoney % 100 == 0)
			{
				lb_Gold.fontSize = 25;
				lb_Silver.fontSize = 25;
			}
		}
		else
		{
			lb_Gold.fontSize = 25;
			lb_Silver.fontSize = 25;
		}

		gPTBuffer.SetGoldSilver(callMoney, lb_Gold, spr_Gold,
		                        lb_Silver, spr_Silver, GOLD_SORT.CENTER, false, false);

		// Layout 1 or 2 is used when there is an amount to call and 3 or 4 when there is none; the
		// lower number of each pair is used when betTurn is true.
		if(callMoney > 0)
		{
			BtnIdx = (betTurn) ? 1 : 2;
			lb_Gold.gameObject.SetActive(true);
			spr_Gold.gameObject.SetActive(true);
			lb_Silver.gameObject.SetActive(true);
			spr_Silver.gameObject.SetActive(true);
		}
		else
		{
			BtnIdx = (betTurn) ? 3 : 4;
			lb_Gold.gameObject.SetActive(false);
			spr_Gold.gameObject.SetActive(false);
			lb_Silver.gameObject.SetActive(false);
			spr_Silver.gameObject.SetActive(false);
		}

		switch(BtnIdx)
		{
		case 1:
			
            lb_BetLabel[0].text = "Fold";
			// The trailing spaces do not disturb BetBtnClick, because GetBTNIdx reduces any text
			// containing Call but not Any to Call.
			lb_BetLabel[1].text = "Call                 ";
			lb_BetLabel[2].text = "Raise";

			lb_BetLabel[0].color = new Color(206.0f / 255.0f, 231.0f / 255.0f, 1.0f);
			lb_BetLabel[1].color = new Color(224.0f / 255.0f, 1.0f, 190.0f / 255.0f);
			lb_BetLabel[2].color = new Color(1.0f, 204.0f / 255.0f, 0.0f);

			lb_BetLabel[0].alpha = 1.0f;
			lb_BetLabel[1].alpha = 1.0f;
			lb_BetLabel[2].alpha = 1.0f;

            spr_BetBox[1].GetComponent<UIButton>().normalSprite = "BTN_CALL";
            spr_BetBox[1].GetComponent<UIButton>().hoverSprite = "BTN_CALL_OVER";
            spr_BetBox[1].GetComponent<UIButton>().pressedSprite = "BTN_CALL_DOWN";
            spr_BetBox[1].GetComponent<UIButton>().disabledSprite = "BTN_CALL_OFF";

            spr_BetBox[2].GetComponent<UIButton>().normalSprite = "BTN_RAISE";
            spr_BetBox[2].GetComponent<UIButton>().hoverSprite = "BTN_RAISE_OVER";
            spr_BetBox[2].GetComponent<UIButton>().pressedSprite = "BTN_RAISE_DOWN";
            spr_BetBox[2].GetComponent<UIButton>().disabledSprite = "BTN_RAISE_OFF";
			break;
		case 2:
			
            lb_BetLabel[0].text = "Fold";
			lb_BetLabel[1].text = "Call                 ";
			// A third label of Any Call makes BetBtnClick send every click as a booking rather
			// than a bet.
			lb_BetLabel[2].text = "Any Call";

			lb_BetLabel[0].color = new Color(156.0f / 255.0f, 167.0f / 255.0f, 230.0f / 255.0f);
			lb_BetLabel[1].color = new Color(161.0f / 255.0f, 202.0f / 255.0f, 144.0f / 255.0f);
			lb_BetLabel[2].color = new Color(251.0f / 255.0f, 180.0f / 255.0f, 138.0f / 255.0f);

			lb_BetLabel[0].alpha = 1.0f;
			lb_BetLabel[1].alpha = 1.0f;
			lb_BetLabel[2].alpha = 1.0f;

			// When the fold button is disabled, all three labels are drawn greyed, matching how
			// SetBetBtnEnable draws a disabled label.
			if(spr_BetBox[0].GetComponent<UIButton>().isEnabled == false)
			{
				lb_BetLabel[0].color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
				lb_BetLabel[1].color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
				lb_BetLabel[2].color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
				
				lb_BetLabel[0].alpha = 0.3f;
				lb_BetLabel[1].alpha = 0.3f;
				lb_BetLabel[2].alpha = 0.3f;
			}

            spr_BetBox[1].GetComponent<UIButton>().normalSprite = "BTN_CALL";
            spr_BetBox[1].GetComponent<UIButton>().hoverSprite = "BTN_CALL_OVER";
            spr_BetBox[1].GetComponent<UIButton>().pressedSprite = "BTN_CALL_DOWN";
            spr_BetBox[1].GetComponent<UIButton>().disabledSprite = "BTN_CALL_OFF";

            spr_BetBox[2].GetComponent<UIButton>().normalSprite = "BTN_CALLANY";
            spr_BetBox[2].GetComponent<UIButton>().hoverSprite = "BTN_CALLANY_OVER";
            spr_BetBox[2].GetComponent<UIButton>().pressedSprite = "BTN_CALLANY_DOWN";
            spr_BetBox[2].GetComponent<UIButton>().disabledSprite = "BTN_CALLANY_OFF";
			break;
		case 3:
			
            lb_BetLabel[0].text = "Fold";
            lb_BetLabel[1].text = "Check";
            lb_BetLabel[2].text = "Raise";

			lb_BetLabel[0].color = new Color(206.0f / 255.0f, 231.0f / 255.0f, 1.0f);
			lb_BetLabel[1].color = new Color(224.0f / 255.0f, 1.0f, 190.0f / 255.0f);
			lb_BetLabel[2].color = new Color(1.0f, 204.0f / 255.0f, 0.0f);
			
			lb_BetLabel[0].alpha = 1.0f;
			lb_BetLabel[1].alpha = 1.0f;
			lb_BetLabel[2].alpha = 1.0f;

            spr_BetBox[1].GetComponent<UIButton>().normalSprite = "BTN_CHECK";
            spr_BetBox[1].GetComponent<UIButton>().hoverSprite = "BTN_CHECK_OVER";
            spr_BetBox[1].GetComponent<UIButton>().pressedSprite = "BTN_CHECK_DOWN";
            spr_BetBox[1].GetComponent<UIButton>().disabledSprite = "BTN_CHECK_OFF";

            spr_BetBox[2].GetComponent<UIButton>().normalSprite = "BTN_RAISE";
            spr_BetBox[2].GetComponent<UIButton>().hoverSprite = "BTN_RAISE_OVER";
            spr_BetBox[2].GetComponent<UIButton>().pressedSprite = "BTN_RAISE_DOWN";
            spr_BetBox[2].GetComponent<UIButton>().disabledSprite = "BTN_RAISE_OFF";

			lb_Gold.gameObject.SetActive(false);
			spr_Gold.gameObject.SetActive(false);
			lb_Silver.gameObject.SetActive(false);
			spr_Silver.gameObject.SetActive(false);

			break;
		case 4:

            lb_BetLabel[0].text = "Fold";
            lb_BetLabel[1].text = "Check";
            lb_BetLabel[2].text = "Any Call";
			
			lb_BetLabel[0].color = new Color(156.0f / 255.0f, 167.0f / 255.0f, 230.0f / 255.0f);
			lb_BetLabel[1].color = new Color(161.0f / 255.0f, 202.0f / 255.0f, 144.0f / 255.0f);
			lb_BetLabel[2].color = new Color(251.0f / 255.0f, 180.0f / 255.0f, 138.0f / 255.0f);
			
			lb_BetLabel[0].alpha = 1.0f;
			lb_BetLabel[1].alpha = 1.0f;
			lb_BetLabel[2].alpha = 1.0f;
			
			if(spr_BetBox[0].GetComponent<UIButton>().isEnabled == false)
			{
				lb_BetLabel[0].color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
				lb_BetLabel[1].color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
				lb_BetLabel[2].color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
				
				lb_BetLabel[0].alpha = 0.3f;
				lb_BetLabel[1].alpha = 0.3f;
				lb_BetLabel[2].alpha = 0.3f;
			}

            spr_BetBox[1].GetComponent<UIButton>().normalSprite = "BTN_CHECK";
            spr_BetBox[1].GetComponent<UIButton>().hoverSprite = "BTN_CHECK_OVER";
            spr_BetBox[1].GetComponent<UIButton>().pressedSprite = "BTN_CHECK_DOWN";
            spr_BetBox[1].GetComponent<UIButton>().disabledSprite = "BTN_CHECK_OFF";

            spr_BetBox[2].GetComponent<UIButton>().normalSprite = "BTN_CALLANY";
            spr_BetBox[2].GetComponent<UIButton>().hoverSprite = "BTN_CALLANY_OVER";
            spr_BetBox[2].GetComponent<UIButton>().pressedSprite = "BTN_CALLANY_DOWN";
            spr_BetBox[2].GetComponent<UIButton>().disabledSprite = "BTN_CALLANY_OFF";

			lb_Gold.gameObject.SetActive(false);
			spr_Gold.gameObject.SetActive(false);
			lb_Silver.gameObject.SetActive(false);
			spr_Silver.gameObject.SetActive(false);
			
			break;
		}
	}

	public void SetBetBtnEnable(int idx, bool bEnable)
	{
		// Switches both the wg_BetObj component and the UIButton on spr_BetBox for the same index.
		wg_BetObj[idx].enabled = bEnable;
		
		// Enabling restores only the money readout's alpha; the label keeps its greyed colour
		// until SetBetBtnText repaints it.
		if(bEnable)
		{
			if(idx == 1)
			{
				lb_Gold.alpha = 1.0f;
				spr_Gold.alpha = 1.0f;
				lb_Silver.alpha = 1.0f;
				spr_Silver.alpha = 1.0f;
			}
		}
		else
		{
			lb_BetLabel[idx].color = new Color(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
			lb_BetLabel[idx].alpha = 0.3f;
			
			if(idx == 1)
			{
				lb_Gold.alpha = 0.196078431f;
				spr_Gold.alpha = 0.196078431f;
				lb_Silver.alpha = 0.196078431f;
				spr_Silver.alpha = 0.196078431f;
			}
			
			// A disabled button loses its booking flag, though its booking sprite is left as it
			// is.
			bBetBook[idx] = false;
		}

		spr_BetBox[idx].GetComponent<UIButton>().isEnabled = bEnable;
	}

	public void SetBetBtnActive(int idx, bool bActive)
	{
		spr_BetBox[idx].gameObject.SetActive(bActive);
		lb_BetLabel[idx].gameObject.SetActive(bActive);

		if(idx == 1)
		{
			lb_Gold.gameObject.SetActive(bActive);
			spr_Gold.gameObject.SetActive(bActive);
			lb_Silver.gameObject.SetActive(bActive);
			spr_Silver.gameObject.SetActive(bActive);

			// When both readout labels hold exactly the zero texts compared here, the readout
			// stays hidden even though the button is shown.
			if(lb_Gold.text.Equals("[ffffff]0") && lb_Silver.text.Equals("[FFFFFF]0"))
			{
				lb_Gold.gameObject.SetActive(false);
				spr_Gold.gameObject.SetActive(false);
				lb_Silver.gameObject.SetActive(false);
				spr_Silver.gameObject.SetActive(false);
			}
		}

		// Outside play mode, the button, its label, its booking mark and the readout are all
		// hidden, whatever bActive asked for.
		if(!GameMain_02.Instance.bPlayMode)
		{
			spr_BetBox[idx].gameObject.SetActive(false);
			lb_BetLabel[idx].gameObject.SetActive(false);
			spr_BetBook[idx].gameObject.SetActive(false);
			lb_Gold.gameObject.SetActive(false);
			spr_Gold.gameObject.SetActive(false);
			lb_Silver.gameObject.SetActive(false);
			spr_Silver.gameObject.SetActive(false);
		}
	}

	public void SetBetBookOnoff(int idx, bool onoff)
	{
		// All marks and flags are cleared first, so turning one on makes it the only booking; idx
		// is only used when onoff is true.
		spr_BetBook[0].gameObject.SetActive(false);
		spr_BetBook[1].gameObject.SetActive(false);
		spr_BetBook[2].gameObject.SetActive(false);

		bBetBook[0] = false;
		bBetBook[1] = false;
		bBetBook[2] = false;

		if(onoff)
		{
			spr_BetBook[idx].gameObject.SetActive(true);
			bBetBook[idx] = true;
		}
	}

	public void BetBtnClick(int a)
	{
		// Any player timer still showing is turned off before the click is handled.
		for(int j = 0; j < GameMain_02.Instance.nMaxPeople; j++)
		{
			if(GameMain_02.Instance.players[j].turnTimer.sprTimerBG.gameObject.activeSelf) {
				GameMain_02.Instance.players[j].SetTimerOnOff(false, 5f);
			}
		}

		UIManager_02.Instance.SidePopupOff(SIDEPOPUP.NORMAL);
		// When button 2 reads Any Call, a click on any button is sent as a booking carrying the
		// clicked button's index instead of a bet.
		if(GetBTNIdx(lb_BetLabel[2].text) == BTN_IDX_02.BTN_ANYCALL)
		{
			new S_BET_BOOKING()
			{
				nBTNIDX = (int)GetBTNIdx(lb_BetLabel[a].text),
			}.send();
		}
		else if(GetBTNIdx(lb_BetLabel[a].text) == BTN_IDX_02.BTN_RAISE)
		{
			// A raise only proceeds when isPadOpenByCallMoney allows it. A click while the pad's
			// depth is above zero confirms with BTN_RAISE_OK and disables all three buttons;
			// otherwise the click opens the pad.
			if(RaisePadManager_02.Instance.isPadOpenByCallMoney())
			{
				if(RaisePadManager_02.Instance.p_RaisePad.depth > 0)
				{					
					new S_BETTING()
					{
						nBTNIDX = (int)BTN_IDX_02.BTN_RAISE_OK
						}.send();

					for(int i = 0; i < 3; i++)
					{
						SetBetBtnEnable(i, false);
					}
				}
				else
					RaisePadManager_02.Instance.RaisePadOnoff(true);

			}
		}
		else
		{
			S_BETTING tempBetting = new S_BETTING();
			tempBetting.nBTNIDX = (int)GetBTNIdx(lb_BetLabel[a].text);

            // A call carries the current call money converted by HiLoMoneyConverter; fold and
            // check are sent with the index alone.
            if (tempBetting.nBTNIDX == (int)BTN_IDX_02.BTN_CALL)
            {
                tempBetting.stBETMONEY = GameMain_02.Instance.HiLoMoneyConverter(GameMain_02.Instance.l_callMoney);
            }
            else if (tempBetting.nBTNIDX == (int)BTN_IDX_02.BTN_RAISE)
            {
                tempBetting.stBETMONEY = GameMain_02.Instance.HiLoMoneyConverter(RaisePadManager_02.Instance.l_RaiseMoney);
            }

			tempBetting.send();

			// The clicked button stays enabled while the other two are disabled.
			for(int i = 0; i < 3; i++)
			{
				if(a != i)
				{
					SetBetBtnEnable(i, false);
				}
			}
		}
	}


	public void BetSound(long minBet, long totalBet)
	{
    }

    public void BetSound(BTN_IDX_02 idx, int sex)
    {
        // sex is compared only with Male, so any other value selects the _W sound.
        if (idx == BTN_IDX_02.BTN_CALL || idx == BTN_IDX_02.BTN_ANYCALL)
        {
            Sound_02.Instance.play((sex == (int)PLAYERINFO.SEX.Male) ? SOUNDIDX_02.BET_CALL_M : SOUNDIDX_02.BET_CALL_W);
        }
        else if (idx == BTN_IDX_02.BTN_CHECK || idx == BTN_IDX_02.BTN_CHECKFOLD)
        {
            Sound_02.Instance.play((sex == (int)PLAYERINFO.SEX.Male) ? SOUNDIDX_02.BET_CHECK_M : SOUNDIDX_02.BET_CHECK_W);
        }
        else if (idx == BTN_IDX_02.BTN_RAISE || idx == BTN_IDX_02.BTN_RAISE_OK)
        {
            Sound_02.Instance.play((sex == (int)PLAYERINFO.SEX.Male) ? SOUNDIDX_02.BET_RAISE_M : SOUNDIDX_02.BET_RAISE_W);
        }
        else if (idx == BTN_IDX_02.BTN_RAISE_12 || idx == BTN_IDX_02.BTN_RAISE_34)
        {
            Sound_02.Instance.play((sex == (int)PLAYERINFO.SEX.Male) ? SOUNDIDX_02.BET_RAISE_M : SOUNDIDX_02.BET_RAISE_W);
        }
        else if (idx == BTN_IDX_02.BTN_RAISE_POT || idx == BTN_IDX_02.BTN_RAISE_X3 || idx == BTN_IDX_02.BTN_RAISE_X5)
        {
            Sound_02.Instance.play((sex == (int)PLAYERINFO.SEX.Male) ? SOUNDIDX_02.BET_RAISE_M : SOUNDIDX_02.BET_RAISE_W);
        }
        else if (idx == BTN_IDX_02.BTN_RAISE_ALLIN)
        {
            Sound_02.Instance.play((sex == (int)PLAYERINFO.SEX.Male) ? SOUNDIDX_02.BET_ALLIN_M : SOUNDIDX_02.BET_ALLIN_W);
        }
        else
        {
            // Fold and any unmatched index, including BTN_MAX, play the fold sound.
            Sound_02.Instance.play((sex == (int)PLAYERINFO.SEX.Male) ? SOUNDIDX_02.BET_FOLD_M : SOUNDIDX_02.BET_FOLD_W);
        }
    }

	private BTN_IDX_02 GetBTNIdx(string arrIdxStr)
	{
		// This lets padded call text, such as the Call label written by SetBetBtnText, match,
		// while Any Call stays distinct.
		if( !arrIdxStr.Contains("Any")  && arrIdxStr.Contains("Call") )
		{
			arrIdxStr = "Call";
		}

		if(arrIdxStr.Equals("Fold"))
		{
			return BTN_IDX_02.BTN_FOLD;
		}
		else if(arrIdxStr.Equals("Check/Fold"))
		{
			return BTN_IDX_02.BTN_CHECKFOLD;
		}
		else if(arrIdxStr.Equals("Call"))
		{
			return BTN_IDX_02.BTN_CALL;
		}
		else if(arrIdxStr.Equals("Check"))
		{
			return BTN_IDX_02.BTN_CHECK;
		}
		else if(arrIdxStr.Equals("Raise"))
		{
			return BTN_IDX_02.BTN_RAISE;
		}
		else if(arrIdxStr.Equals("OK"))
		{
			return BTN_IDX_02.BTN_RAISE_OK;
		}
		else if(arrIdxStr.Equals("Any Call"))
		{
			return BTN_IDX_02.BTN_ANYCALL;
		}

		// Unrecognised text returns BTN_MAX.
		return BTN_IDX_02.BTN_MAX;
	}

	public string GetBTNSprName(BTN_IDX_02 idx, long sumBetMoney)
	{
		// Returns the same sprite name whatever the arguments.
		return "PAD_BET";
	}
}
