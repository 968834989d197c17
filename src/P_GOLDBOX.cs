/*
 * Drives the safe screen. On start it fills in the player's nickname, avatar, level display and
 * the pocket and safe balances from gPTBuffer, then lays out the deposit tab. The tab handlers
 * switch between deposit and withdraw modes, and the text of lAllOutMoney doubles as the mode
 * marker that setMoney and OnAllOutGold compare against the localized strings. Confirming an
 * amount opens the P_INGOLDBOXMSG or P_OUTGOLDBOXMSG popup, which sends the request. A safe info
 * reply passed to setMoney redraws the balances and returns to the deposit tab. The popups reach
 * this screen through the static Instance, so Start must have run before they are used.
 */
using System;
using UnityEngine;
using P31RestKit;

public class P_GOLDBOX : MonoBehaviour {
	/// <summary>
	/// Set in Start; the confirm popups hide themselves through it, and OnTotalOK and OnAllOutGold
	/// open them through it.
	/// </summary>
	public static P_GOLDBOX	Instance;

	public UILabel			m_lbTitle;
	public UILabel			lOutMoney;
	public UILabel			lInMoney;
	public UILabel			lAllOutMoney;
	public UILabel			lSafeMoney;
	public UILabel			lMyMoney;
	public UILabel			lGoldPocket;
	public UILabel			lGoldZango;
	public UISprite			sprGoldMarkPocket;
	public UISprite			sprGoldMarkZango;
	public UILabel			lUserID;
	public UILabel			lLevel;
	public UISprite			usLevelExpBar;
	public UISprite			usLevelExpBarGnd;
	public UISprite			usMyLevel;
	public UISprite			sprLevel;
	public UISprite			sprTITLE;
	public UILabel			lbCount;
	public UILabel			ulPassword;

	public UIButton			B_OutGold;
	public UIButton			B_InGold;
	public UIButton			B_AllOutMoney;
	public UIButton			B_ToTalCancel;
	public UIButton			B_TotalOK;

	public UISprite			sprInBack;
	public UISprite			sprOutBack;

	/// <summary>
	/// True while the deposit tab is active; OnTotalOK picks which popup to open from it.
	/// </summary>
	public bool				bInGold  = true;

	public UITexture		_sprAvt;
	public GameObject		P_MENU;
	public UIPanel			P_CHANNEL;
	public UIPanel			P_InGoldBoxMsg;
	public UIPanel			P_OutGoldBoxMsg;

	/// <summary>
	/// Fixed at six slots each; setMoney packs nonzero IN and OUT history entries from index 0, so
	/// more than six of one type would run past the end.
	/// </summary>
	public stINFO_SAFEGOLDINFO[] stInMoney = new stINFO_SAFEGOLDINFO[6];
	public stINFO_SAFEGOLDINFO[] stOutMoney = new stINFO_SAFEGOLDINFO[6];
	
	public int				nGoldBox_H_Money ;
	public int				nGoldBox_L_Money ;

	/// <summary>
	/// Safe balance cached by setMoney; it enables the withdraw-all button and is the amount
	/// OnAllOutGold offers.
	/// </summary>
	public long				totalSafeMoney;

	//-------------------------------------------------------------------------
	public UILabel			lbTotalMoney;
	public UILabel			lbBtnTotalCancel;
	public UILabel			lbBtnTotalOK;
	public UISprite			sprTotalGoldMark;

	/// <summary>
	/// Amount staged for the OK button; every tab switch and every cancel resets it to zero.
	/// </summary>
	public long				nTotalMoney;
	/// <summary>
	/// Pocket balance cached by setMoney; it enables the deposit-all button and is the amount that
	/// button offers.
	/// </summary>
	public long				nMyMoney;

	/// <summary>
	/// History row widgets; setMoney indexes them with the same counters it uses for stInMoney and
	/// stOutMoney.
	/// </summary>
	public B_Money[]		CMoney;

	public UISprite			m_sprBackCover;

	//-------------------------------------------------------------------------
	private void Start() {

		nTotalMoney = 0;
		Instance	 = this;
        SetUIText();
		SetAvtMoneyBox();
		lUserID.text	 = gPTBuffer.INFO_CONNECT.stMYINFO.szNICK;
        sprTITLE.spriteName = gPTBuffer.GetLogoSprName();
		sprTITLE.MakePixelPerfect();
		// SPADE and MATGO show a single grade sprite instead of the card level label, bar and
		// badge; Convert24LvTo11Lv turns nGRADE into the suffix after "LV".
		if ( gPTBuffer.GAMECODE == (int)GAME_CODE.SPADE ||  gPTBuffer.GAMECODE == (int)GAME_CODE.MATGO)
		{
			lLevel.enabled = false;
			usLevelExpBar.enabled =false;
			usLevelExpBarGnd.enabled = false;
			sprLevel.enabled = false;
			usMyLevel.enabled = true;
			usMyLevel.spriteName = "LV" + gPTBuffer.Convert24LvTo11Lv (gPTBuffer.INFO_CONNECT.stMYINFO.nGRADE);
		}
		else
		{
			lLevel.enabled = true;
			usLevelExpBar.enabled = true;
			usLevelExpBarGnd.enabled = true;
			sprLevel.enabled = true;
			usMyLevel.enabled = false;
			lLevel.text = "Lv." + gPTBuffer.INFO_CONNECT.stMYINFO.nCARDLV.ToString();
			SetLevel(gPTBuffer.INFO_CONNECT.stMYINFO.nCARDLV);

			// Progress is measured from the start of the current level: with start 1000, current
			// 1500 and next 2000, TotalPoint is 1000, CurPoint 500 and percent 50.
			long TotalPoint = gPTBuffer.__INT64(gPTBuffer.INFO_CONNECT.stMYLEVEL.nNEXTLVPOINT_H, gPTBuffer.INFO_CONNECT.stMYLEVEL.nNEXTLVPOINT_L)-gPTBuffer.__INT64(gPTBuffer.INFO_CONNECT.stMYLEVEL.nCURLVSTARTPOINT_H, gPTBuffer.INFO_CONNECT.stMYLEVEL.nCURLVSTARTPOINT_L);
			long CurPoint  = gPTBuffer.__INT64(gPTBuffer.INFO_CONNECT.stMYLEVEL.nCURLVPOINT_H, gPTBuffer.INFO_CONNECT.stMYLEVEL.nCURLVPOINT_L)-gPTBuffer.__INT64(gPTBuffer.INFO_CONNECT.stMYLEVEL.nCURLVSTARTPOINT_H, gPTBuffer.INFO_CONNECT.stMYLEVEL.nCURLVSTARTPOINT_L);
			float percent  = ((float)CurPoint / (float)TotalPoint) * 100f;

			SetLevelExp((int)percent);
		}

        // setMoney ends by calling OnInGold, so the screen always opens on the deposit tab.
        setMoney(gPTBuffer.stSafeInfo);

	}


	//------------------------------------------------------------------------
	void SetUIText()
	{
		m_lbTitle.text 		= LTEXTUI.get(LTEXTUIIDX.SAFE_TITLE);
        lMyMoney.text 		= LTEXTUI.get(LTEXTUIIDX.SAFE_MYMONEY);
		lSafeMoney.text 	= LTEXTUI.get(LTEXTUIIDX.SAFE_SAFEMONEY);
		lAllOutMoney.text 	= LTEXTUI.get(LTEXTUIIDX.SAFE_ALLOUTMONEY);
		lOutMoney.text 		= LTEXTUI.get(LTEXTUIIDX.SAFE_OUTMONEY);
		lInMoney.text 		= LTEXTUI.get(LTEXTUIIDX.SAFE_INMONEY);
		
		lbBtnTotalCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);

        ulPassword.text = LTEXTUI.get(LTEXTUIIDX.AVATAR_B_CHANGE_PW_SAFE);
    }
	//------------------------------------------------------------------------
	private void Update()
	{
		// Escape leaves the screen the same way as the back button.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			OnBack();
		}
	}

	//------------------------------------------------------------------------
	public void OnOutGold()
	{
		// Switches to the withdraw tab: the active tab label turns white and the other gray, and
		// the button sprites swap so the active tab uses the plain TABMENU set.
		lInMoney.color	 	 = Color.gray;
		lOutMoney.color		 = Color.white;

		sprOutBack.spriteName   = "TABMENU";
		sprInBack.spriteName	 = "TABMENU_OFF";
		
		B_OutGold.normalSprite		 = "TABMENU";
		B_OutGold.hoverSprite		 = "TABMENU_OVER";
		B_OutGold.pressedSprite		 = "TABMENU_DOWN";
		
		B_InGold.normalSprite		 = "TABMENU_OFF";
		B_InGold.hoverSprite		 = "TABMENU_OFF_OVER";
		B_InGold.pressedSprite		 = "TABMENU_OFF_DOWN";
		
		lbBtnTotalOK.text		 = LTEXTUI.get(LTEXTUIIDX.SAFE_OUTMONEY);
		
		// Writing SAFE_ALLOUTMONEY here puts the screen in withdraw mode for every later check of
		// lAllOutMoney.text.
		lAllOutMoney.text		 = LTEXTUI.get(LTEXTUIIDX.SAFE_ALLOUTMONEY);
		
		bInGold = false;
		
		// The staged amount is cleared on each tab switch, so OK and Cancel below end up disabled.
		nTotalMoney			= 0;
		gPTBuffer.SetGold(nTotalMoney , lbTotalMoney , sprTotalGoldMark , GOLD_SORT.CENTER, false, false); 
		if(nTotalMoney <= 0)
		{
			B_ToTalCancel.isEnabled	 = false;
			B_TotalOK.isEnabled		 = false;
		}
		else
		{
			B_ToTalCancel.isEnabled	 = true;
			B_TotalOK.isEnabled		 = true;
		}
		
		// The label was just set to SAFE_ALLOUTMONEY, so this takes the first branch: withdraw-all
		// is enabled only while the safe holds more than zero.
		if(lAllOutMoney.text.Equals(LTEXTUI.get(LTEXTUIIDX.SAFE_ALLOUTMONEY)))
		{
			if(totalSafeMoney <= 0)
			{
				B_AllOutMoney.isEnabled	 = false;
			}
			else
			{
				B_AllOutMoney.isEnabled	 = true;
			}
		}
		else
		{
			if(nMyMoney <= 0)
			{
				B_AllOutMoney.isEnabled	 = false;
			}
			else
			{
				B_AllOutMoney.isEnabled	 = true;
			}
		}
	}
	//------------------------------------------------------------------------
	public void	OnInGold()
	{

		lInMoney.color		 = Color.white;
		lOutMoney.color		 = Color.gray;
		
		sprOutBack.spriteName	 = "TABMENU_OFF";
		sprInBack.spriteName	 = "TABMENU";
		
		B_InGold.normalSprite		 = "TABMENU";
		B_InGold.hoverSprite		 = "TABMENU_OVER";
		B_InGold.pressedSprite		 = "TABMENU_DOWN";
		
		B_OutGold.normalSprite		 = "TABMENU_OFF";
		B_OutGold.hoverSprite		 = "TABMENU_OFF_OVER";
		B_OutGold.pressedSprite		 = "TABMENU_OFF_DOWN";
		
		bInGold = true;
		lbBtnTotalOK.text		 = LTEXTUI.get(LTEXTUIIDX.SAFE_INMONEY);
		// Unless the two localized strings match, the check below takes its second branch and
		// enables deposit-all only when nMyMoney is above zero.
		lAllOutMoney.text		 = LTEXTUI.get(LTEXTUIIDX.SAFE_ALLINMONEY);
		
		nTotalMoney			= 0;
		gPTBuffer.SetGold(nTotalMoney , lbTotalMoney , sprTotalGoldMark , GOLD_SORT.CENTER, false, false); 

		if(nTotalMoney <= 0)
		{
			B_ToTalCancel.isEnabled	 = false;
			B_TotalOK.isEnabled		 = false;
		}
		else
		{
			B_ToTalCancel.isEnabled	 = true;
			B_TotalOK.isEnabled		 = true;
		}
		
		if(lAllOutMoney.text.Equals(LTEXTUI.get(LTEXTUIIDX.SAFE_ALLOUTMONEY)))
		{
			if(totalSafeMoney <= 0)
			{
				B_AllOutMoney.isEnabled	 = false;
			}
			else
			{
				B_AllOutMoney.isEnabled	 = true;
			}
		}
		else
		{
			if(nMyMoney <= 0)
			{
				B_AllOutMoney.isEnabled	 = false;
			}
			else
			{
				B_AllOutMoney.isEnabled	 = true;
			}
		}

	}

	//------------------------------------------------------------------------
	public void OnBackGoldBox()
	{
		// Shows the menu object and resets the mode flag to deposit; the tab visuals are left as
		// they are.
		P_MENU.SetActive(true);
		bInGold		 = true;
	}

	//------------------------------------------------------------------------
	public void OnGoldBox()
	{
	}
	//------------------------------------------------------------------------
	public void OnTotalCancel()
	{
		// Clears the staged amount and its label; with zero staged, both OK and Cancel are
		// disabled.
		nTotalMoney			= 0;
		gPTBuffer.SetGold(nTotalMoney , lbTotalMoney , sprTotalGoldMark , GOLD_SORT.CENTER, false, false); 
		if(nTotalMoney <= 0)
		{
			B_ToTalCancel.isEnabled	 = false;
			B_TotalOK.isEnabled		 = false;
		}
		else
		{
			B_ToTalCancel.isEnabled	 = true;
			B_TotalOK.isEnabled		 = true;
		}
	}
	//------------------------------------------------------------------------
	public void OnTotalOK()
	{
		// Depth 185 raises the chosen popup above this panel; the popup gets the shown amount text
		// and the raw amount, which its OnOk sends.
		if(bInGold == true)
		{
			P_InGoldBoxMsg.gameObject.SetActive(true);
			P_InGoldBoxMsg.depth	 = 185;
			P_INGOLDBOXMSG.Instance.lGold.text 		= lbTotalMoney.text;
			P_INGOLDBOXMSG.Instance.SetMoney(nTotalMoney);
		}
		else
		{
			Instance.P_OutGoldBoxMsg.gameObject.SetActive(true);
			Instance.P_OutGoldBoxMsg.depth	 = 185;
			P_OUTGOLDBOXMSG.Instance.lGold.text 		= lbTotalMoney.text;
			P_OUTGOLDBOXMSG.Instance.SetMoney(nTotalMoney);
			// A staged withdrawal is partial, unlike the withdraw-all path in OnAllOutGold.
			P_OUTGOLDBOXMSG.Instance.bAllOut = false;
		}
	}
	//------------------------------------------------------------------------
	public void setMoney(R_INFO_SAFEBOXINFOREQ RIMI)
	{
		// Shows nLIMITCOUNT after its localized prefix.
		lbCount.text = LTEXTUI.get(LTEXTUIIDX.SAFE_COUNT) + RIMI.nLIMITCOUNT;

		// Each amount arrives as H and L parts joined by __INT64; the pocket and safe balances are
		// kept in nMyMoney and totalSafeMoney for the all-in and all-out buttons.
		long MyMoney = gPTBuffer.__INT64(RIMI.nMYGOLD_H, RIMI.nMYGOLD_L);
		nMyMoney = MyMoney;
		gPTBuffer.SetGold(MyMoney , lGoldPocket , sprGoldMarkPocket , GOLD_SORT.LEFT);

		long SafeMoney = gPTBuffer.__INT64(RIMI.nSAFEGOLD_H, RIMI.nSAFEGOLD_L);
		gPTBuffer.SetGold(SafeMoney , lGoldZango , sprGoldMarkZango , GOLD_SORT.LEFT);		
		totalSafeMoney = gPTBuffer.__INT64(RIMI.nSAFEGOLD_H, RIMI.nSAFEGOLD_L);
		
		if(lAllOutMoney.text.Equals (LTEXTUI.get(LTEXTUIIDX.SAFE_ALLOUTMONEY) ) )
		{
			if(totalSafeMoney <= 0)
			{
				B_AllOutMoney.isEnabled	 = false;
			}
			else
			{
				B_AllOutMoney.isEnabled	 = true;
			}
		}
		else
		{
			if(nMyMoney <= 0)
			{
				B_AllOutMoney.isEnabled	 = false;
			}
			else
			{
				B_AllOutMoney.isEnabled	 = true;
			}
		}
		
		// IN entries with a nonzero transfer amount are packed from slot 0; other types and zero
		// amounts are skipped, so slot numbers need not match list positions.
		int cout = 0;
		for(int i = 0 ; i < RIMI.lITEMINFO.Count ; ++i)
		{
			if(RIMI.lITEMINFO[i].szTYPE.Equals("IN") && gPTBuffer.__INT64(RIMI.lITEMINFO[i].nTRANSGOLD_H, RIMI.lITEMINFO[i].nTRANSGOLD_L) != 0)
			{
				stInMoney[cout] = RIMI.lITEMINFO[i];
				CMoney[cout].stInMoney = RIMI.lITEMINFO[i];
				CMoney[cout].SetMoney(gPTBuffer.__INT64(RIMI.lITEMINFO[i].nTRANSGOLD_H, RIMI.lITEMINFO[i].nTRANSGOLD_L));
				cout++;
			}
		}
		// The OUT pass restarts at slot 0 and shares CMoney with the IN pass, so where both have
		// an entry, the row's SetMoney is called last with the OUT amount.
		cout = 0;
		for(int i = 0 ; i < RIMI.lITEMINFO.Count ; ++i)
		{
			if(RIMI.lITEMINFO[i].szTYPE.Equals("OUT") && gPTBuffer.__INT64(RIMI.lITEMINFO[i].nTRANSGOLD_H, RIMI.lITEMINFO[i].nTRANSGOLD_L) != 0)
			{
				stOutMoney[cout] = RIMI.lITEMINFO[i];
				CMoney[cout].stOutMoney = RIMI.lITEMINFO[i];
				CMoney[cout].SetMoney(gPTBuffer.__INT64(RIMI.lITEMINFO[i].nTRANSGOLD_H, RIMI.lITEMINFO[i].nTRANSGOLD_L));
				cout++;
			}
		}
		
		// Ends on the deposit tab, which also resets the staged amount and refreshes the button
		// states with the new balances.
		OnInGold();
	}
	//---------------------------------------------------------------------------
	public void OnAllOutGold()
	{
		// In withdraw mode the whole safe balance is offered with bAllOut set; otherwise the whole
		// pocket balance is offered for deposit.
		if(lAllOutMoney.text.Equals(LTEXTUI.get(LTEXTUIIDX.SAFE_ALLOUTMONEY)))
		{
			Instance.P_OutGoldBoxMsg.gameObject.SetActive(true);
			Instance.P_OutGoldBoxMsg.depth	 = 185;
			P_OUTGOLDBOXMSG.Instance.lGold.text 		= lGoldZango.text;
			P_OUTGOLDBOXMSG.Instance.SetMoney(totalSafeMoney);
			P_OUTGOLDBOXMSG.Instance.bAllOut = true;
		}
		else
		{
			P_InGoldBoxMsg.gameObject.SetActive(true);
			P_InGoldBoxMsg.depth	 = 185;
			P_INGOLDBOXMSG.Instance.lGold.text 		= lbTotalMoney.text;
			P_INGOLDBOXMSG.Instance.SetMoney(nMyMoney);
		}
	}
	//---------------------------------------------------------------------------
	public void SetAvtMoneyBox()
	{
        // The photo flag is true only when szPHOTO is non-empty; the avatar loads into _sprAvt at
        // 55 by 55, using the player's nSEX.
        AvtDownloader.Instance.reqAvatar(false, (gPTBuffer.INFO_CONNECT.stMYINFO.szPHOTO.Length > 0 ? true : false), false, gPTBuffer.INFO_CONNECT.stMYINFO.szPHOTO, (GameObject)null, _sprAvt, 55, 55, false, false, gPTBuffer.INFO_CONNECT.stMYINFO.nSEX, false);
	}
	
	//---------------------------------------------------------------------------
	public void OnBack()
	{
		SafeSocketProcess.Instance.GotoSceneMainHome();

	}
	//------------------------------------------------------------------------
	private void SetLevelExp(int exp)
	{
		// Only 0 to 100 is accepted; any other value is logged and the bar keeps its width.
		if(exp < 0 || exp > 100){
			Debug.Log("MyInfoInterface:SetLevelExp, #ERROR exp = "+exp);
			return ;
		}
		
		// Full progress maps to 90 pixels: 50 gives 45 and 100 gives 90.
		usLevelExpBar.width = (int)(exp * 0.9f);
	}
	//------------------------------------------------------------------------
	public void SetLevel(int Level)
	{
		// Each badge covers ten levels: 0 to 9 gives Level1, and 25 gives Level3.
		sprLevel.spriteName = "Level" + (Level / 10 + 1);

	}
	//---------------------------------------------------------------------
	public void OnChangePwd()
	{
		PANChangePW.Instance.EnableWindow(true);
	}
	//------------------------------------------------------------------------
	public void SetBackOver()
	{
		// Hover shows the back-button cover fully and press dims it to half; leave hides it and
		// restores alpha, so the next show starts opaque.
		m_sprBackCover.enabled = true;
		m_sprBackCover.alpha = 1f;
	}
	//------------------------------------------------------------------------
	public void SetBackLeave()
	{
		m_sprBackCover.enabled = false;
		m_sprBackCover.alpha = 1f;
		
	}
	//------------------------------------------------------------------------
	public void SetBackPress()
	{
		m_sprBackCover.enabled = true;
		m_sprBackCover.alpha = 0.5f;
		
	}
		
}
