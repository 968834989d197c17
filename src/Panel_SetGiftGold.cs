/*
 * Lets the player build a gold amount to gift to another user and passes it to a confirmation
 * panel. Set_Info stores the recipient and shows the player's gold. A coroutine then runs
 * SetBtnMoney after 0.1 s, which loads six preset amounts from a comma list and builds the guide
 * text. The OnBtn handlers add a preset to _nGiftGold, capped by the player's gold and the amount
 * limit. OnOk checks the gold again and opens PANEL_GiftGoldConfirm, or offers a move to the shop.
 * While the window is visible and nUIMode is not 1, Update raycasts two roller columns every frame
 * and keeps their drag-end handlers installed.
 */
using UnityEngine;
using System.Collections;

public class PANEL_SetGiftGold : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so it refers to the most recently awakened instance.
	/// </summary>
	public static PANEL_SetGiftGold	Instance;

	/// <summary>
	/// A value of 1 makes Update skip all roller raycasting. EnableWindow gives the panel depth 330
	/// in either mode.
	/// </summary>
	public int	nUIMode;
	public UIPanel		upNumList, upZeroList;
	public UIGrid		ugNumList, ugZeroList;
	public UIScrollView	usvNumList, usvZeroList;
	public UIPanel		upBtnList;
	public UIGrid		ugBtnList;
	public GameObject	pfBtnItem;
	public UILabel		ulTitle, ulOk, ulCancel, ulToId, ulToIdText, ulCurGold, ulCurGoldText, ulGiftGoldInfo, lbGiftGold;
	public UISprite		sprWScreen;
	public GameObject	objUIRoll, objUIBtn;
	public UISprite		uSGold;
	string	_szToId, _szToNick;
	/// <summary>
	/// The amount being composed. EnableWindow and Set_Info reset it to 0, and OnBtn6 clears it.
	/// The OnBtn handlers raise it and Set_BtnSelection overwrites it. OnOk checks it against the
	/// player's gold and forwards it.
	/// </summary>
	long		_nGiftGold;
	/// <summary>
	/// Set only at drag end, from the roller item found under the probe point.
	/// </summary>
	long		_nCurNum, _nCurZero;
	/// <summary>
	/// Holds the argument of the last EnableWindow call. Update does nothing while it is false.
	/// </summary>
	bool	bVisiable = false;
	public RollNumberItem[]	rollNum1;
	public RollNumberItem[]	rollNum2;
	public RollNumberItem[]	rollNum3;
	public RollNumberItem[]	rollZero1;
	public RollNumberItem[]	rollZero2;
	public RollNumberItem[]	rollZero3;
	public UILabel lbSetMoney, lbBtn1, lbBtn2, lbBtn3, lbBtn4, lbBtn5, lbBtn7,lbBtnCancel;
	public UISprite sprBtnGoldMark1, sprBtnGoldMark2, sprBtnGoldMark3, sprBtnGoldMark4, sprBtnGoldMark5, sprBtnGoldMark7, sprSetGoldMark;
	/// <summary>
	/// SetBtnMoney fills these from list positions 1 to 6. The sixth position goes to nBtnMoney7
	/// and lbBtn7, because OnBtn6 is the reset button.
	/// </summary>
	public long nBtnMoney1 = 0;
	public long nBtnMoney2 = 0;
	public long nBtnMoney3 = 0;
	public long nBtnMoney4 = 0;
	public long nBtnMoney5 = 0;
	public long nBtnMoney7 = 0;
	public UISprite sprInfo;
	//--------------------------------------------------------------------
	void Awake ()
	{
		Instance = this;
	}

	//--------------------------------------------------------------------
	void Start ()
	{
		SetUIText();

		// Hiding the window here also deactivates the GameObject and sets its panel depth to -100.
		EnableWindow( false );
	}

	//--------------------------------------------------------------------
	void Update()
	{
		if( bVisiable == false ) return;

		if (nUIMode == 1)	return;

		ShotRay1();
		ShotRay2();
		// Delegates compare by target and method, so the handler is reassigned only when something
		// else has replaced it.
		if( usvNumList.onDragFinished != new UIScrollView.OnDragNotification(onDragEndNum) )
		{
			usvNumList.onDragFinished = new UIScrollView.OnDragNotification(onDragEndNum);
		}
		if( usvZeroList.onDragFinished != new UIScrollView.OnDragNotification(onDragEndZero) )
		{
			usvZeroList.onDragFinished = new UIScrollView.OnDragNotification(onDragEndZero);
		}
	}
	/// <summary>
	/// Splits the list on commas and maps entry i to button i+1. Entries after the sixth are
	/// ignored. An empty entry keeps that button's earlier value and clears bSetBtn. A list with
	/// fewer than six entries leaves the remaining buttons unchanged and still enables OK.
	/// Convert.ToInt64 throws on non-numeric text.
	/// </summary>
	public void SetBtnMoney(string szMoneyList)
	{
		int nPos = 0 ;
		bool bSetBtn = true;
		string[] szSplit = szMoneyList.Split(',');	
		for( int i = 0 ; i < szSplit.Length ; i++ )
		{
			nPos = i+1;
			switch( nPos )
			{
			case 1:
				if(szSplit[i] != string.Empty)
				{
					nBtnMoney1 = System.Convert.ToInt64(szSplit[i]);	
					gPTBuffer.SetGold(nBtnMoney1,lbBtn1,sprBtnGoldMark1,GOLD_SORT.CENTER,false);
				}
				else{bSetBtn = false;}
			break;
			case 2:
				if(szSplit[i] != string.Empty)
				{
					nBtnMoney2 = System.Convert.ToInt64(szSplit[i]);	
					gPTBuffer.SetGold(nBtnMoney2,lbBtn2,sprBtnGoldMark2,GOLD_SORT.CENTER,false);
				}
				else{bSetBtn = false;}
			break;
			case 3:
				if(szSplit[i] != string.Empty)
				{
					nBtnMoney3 = System.Convert.ToInt64(szSplit[i]);	
					gPTBuffer.SetGold(nBtnMoney3,lbBtn3,sprBtnGoldMark3,GOLD_SORT.CENTER,false);
				}
				else{bSetBtn = false;}
			break;
			case 4:
				if(szSplit[i] != string.Empty)
				{
					nBtnMoney4 = System.Convert.ToInt64(szSplit[i]);
					gPTBuffer.SetGold(nBtnMoney4,lbBtn4,sprBtnGoldMark4,GOLD_SORT.CENTER,false);
				}
				else{bSetBtn = false;}
			break;
			case 5:
				if(szSplit[i] != string.Empty)
				{
					nBtnMoney5 = System.Convert.ToInt64(szSplit[i]);
					gPTBuffer.SetGold(nBtnMoney5,lbBtn5,sprBtnGoldMark5,GOLD_SORT.CENTER,false);
				}
				else{bSetBtn = false;}
			break;
			case 6:
				if(szSplit[i] != string.Empty)
				{
					nBtnMoney7 = System.Convert.ToInt64(szSplit[i]);	
					gPTBuffer.SetGold(nBtnMoney7,lbBtn7,sprBtnGoldMark7,GOLD_SORT.CENTER,false);
				}
				else{bSetBtn = false;}
			break;
			}
		}
		string szGuideText = string.Empty;
		// Chooses one of four templates from the time limit and the fee. For example, time limit
		// 10 with fee 0 fails the first two tests and picks GUIDETEXTNOFEE with @count "10". The
		// fee is shown divided by 1000, so a fee of 50 prints "0.05". A time limit below 10 with a
		// nonzero fee falls to the last branch.
		if(gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nTIMELIMIT >= 10 && gPTBuffer.INFO_CONNECT.stNOTICEINFO.nGOLDGIFTPEEPER != 0)//limit
		{
			szGuideText = LTEXTUI.get( LTEXTUIIDX.GOLDGIFT_GUIDETEXTLIMIT );
			szGuideText = szGuideText.Replace( "@money", GetMoneyLimit(gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nAMOUNTLIMIT));
			szGuideText = szGuideText.Replace( "@time", gPTBuffer.GetMoneyString( gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nTIMELIMIT, true, true ));
			szGuideText = szGuideText.Replace( "@fee", (gPTBuffer.INFO_CONNECT.stNOTICEINFO.nGOLDGIFTPEEPER/1000f).ToString() );
		}else if(gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nTIMELIMIT >= 100000 && gPTBuffer.INFO_CONNECT.stNOTICEINFO.nGOLDGIFTPEEPER == 0)
		{
			szGuideText = LTEXTUI.get( LTEXTUIIDX.GOLDGIFT_GUIDETEXTNO );
			szGuideText = szGuideText.Replace( "@money", gPTBuffer.GetMoneyString(gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nAMOUNTLIMIT, true, true ));
		}else if(gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nTIMELIMIT < 100000 && gPTBuffer.INFO_CONNECT.stNOTICEINFO.nGOLDGIFTPEEPER == 0)
		{
			szGuideText = LTEXTUI.get( LTEXTUIIDX.GOLDGIFT_GUIDETEXTNOFEE );
			szGuideText = szGuideText.Replace( "@money", gPTBuffer.GetMoneyString(gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nAMOUNTLIMIT, true, true ));
			szGuideText = szGuideText.Replace( "@count", gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nTIMELIMIT.ToString() );
		}else
		{
			szGuideText = LTEXTUI.get( LTEXTUIIDX.GOLDGIFT_GUIDETEXT );
			szGuideText = szGuideText.Replace( "@money", gPTBuffer.GetMoneyString(gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nAMOUNTLIMIT, true, true ));
			szGuideText = szGuideText.Replace( "@count", gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nTIMELIMIT.ToString() );
			szGuideText = szGuideText.Replace( "@fee", (gPTBuffer.INFO_CONNECT.stNOTICEINFO.nGOLDGIFTPEEPER/1000f).ToString() );
		}
		//--------------------------------------------------------------------
		if(bSetBtn == true)
		{
			ulGiftGoldInfo.text = szGuideText;
			ulOk.transform.parent.GetComponent<UIButton>().SetState( UIButtonColor.State.Normal, true);
			ulOk.transform.parent.GetComponent<UIButton>().isEnabled = true;
			ulOk.transform.parent.GetComponent<UIButtonMessage>().enabled = true;
		}else
		{
			ulGiftGoldInfo.text = LTEXTUI.get( LTEXTUIIDX.ERR_TEXT_1 );
			ulOk.transform.parent.GetComponent<UIButton>().SetState( UIButtonColor.State.Disabled, true);
			ulOk.transform.parent.GetComponent<UIButton>().isEnabled = false;
			ulOk.transform.parent.GetComponent<UIButtonMessage>().enabled = false;
		}

		// Puts the info sprite 5 units left of the label's left edge, measured from a centered
		// label. For example, x 0, width 200 and scale 1 give -105. The two-argument Vector3 sets
		// z to 0.
		sprInfo.transform.localPosition = new Vector3(ulGiftGoldInfo.transform.localPosition.x - (ulGiftGoldInfo.width * ulGiftGoldInfo.transform.localScale.x/2f) - 5,sprInfo.transform.localPosition.y);
	}

	//--------------------------------------------------------------------
	void ShotRay1(bool bDragEnd = false)
	{
		// The probe point is given in a 960x640 layout and scaled to the user screen size. For
		// example, at 1920x1280, (562, 391) becomes (1124, 782). After a drag, y 370 is used
		// instead of 391.
		float xPos = 562f;
		float yPos = bDragEnd ? 370 : 391;	
		xPos 		*= ( ( float )ScreenSet.nUserScreenSetX / 960f );
		yPos 		*= ( ( float )ScreenSet.nUserScreenSetY / 640f );
		
		Vector3 vPos = new Vector3( xPos, yPos, -1000 );
		Ray ray = UICamera.currentCamera.ScreenPointToRay( vPos );
			
		RaycastHit[] hitInfo = Physics.RaycastAll( ray );
		
		for( int i = 0 ; i < hitInfo.Length ; i ++ )
		{
			// Every collider the ray hits is passed on. RepositionNum ignores objects that have no
			// RollNumberItem.
			RepositionNum(hitInfo[i].collider.gameObject,bDragEnd);
		}
	}

	//--------------------------------------------------------------------
	void ShotRay2(bool bDragEnd = false)
	{
		// Same probe as ShotRay1, but at x 730 for the second column, and it feeds RepositionZero.
		float xPos = 730f;
		float yPos = bDragEnd ? 370 : 391;	
		xPos 		*= ( ( float )ScreenSet.nUserScreenSetX / 960f );
		yPos 		*= ( ( float )ScreenSet.nUserScreenSetY / 640f );
		
		Vector3 vPos = new Vector3( xPos, yPos, -1000 );
		Ray ray = UICamera.currentCamera.ScreenPointToRay( vPos );
			
		RaycastHit[] hitInfo = Physics.RaycastAll( ray );
		
		for( int i = 0 ; i < hitInfo.Length ; i ++ )
		{
			RepositionZero(hitInfo[i].collider.gameObject,bDragEnd);
		}
	}

	//--------------------------------------------------------------------
	void RepositionNum(GameObject obj, bool bCentering = false)
	{
		RollNumberItem item = obj.GetComponent<RollNumberItem>();
		
		if( item == null )	return;
		// At drag end, the item under the probe is centered and its number becomes _nCurNum.
		if(bCentering)
		{
			item.Set_Center( false );
			_nCurNum = item.nNumber;
		}else
		{
			// During normal frames, reaching 3 in set 0 or 7 in set 2 re-centers the matching item
			// of the middle set, rollNum2[3] or rollNum2[6].
			if( item.nNumber == 3 && item.nSetNumber == 0) 
			{
				rollNum2[3].Set_Center(true);
			}
			
			if( item.nNumber == 7 && item.nSetNumber == 2) 
			{
				rollNum2[6].Set_Center(true);
			}
		}
	}

	//--------------------------------------------------------------------
	void RepositionZero(GameObject obj, bool bCentering = false)
	{
		RollNumberItem item = obj.GetComponent<RollNumberItem>();
		
		if( item == null )	return;
		// At drag end, the hit item is centered and its number becomes _nCurZero.
		if(bCentering)
		{
			item.Set_Center( false );
			_nCurZero = item.nNumber;
		}else
		{
			// During normal frames, 1000 in set 0 or 100000 in set 2 re-centers rollZero2[3] or
			// rollZero2[4].
			if( item.nNumber == 1000 && item.nSetNumber == 0) 	
			{
				rollZero2[3].Set_Center(true);
			}
			
			if( item.nNumber == 100000 && item.nSetNumber == 2) 
			{
				rollZero2[4].Set_Center(true);
			}
		}
	}
	//--------------------------------------------------------------------
	void onDragEndNum()
	{
		// Installed on usvNumList by Update. It probes with centering enabled.
		ShotRay1(true);
	}
	//--------------------------------------------------------------------
	void onDragEndZero()
	{
		ShotRay2(true);
	}
	//--------------------------------------------------------------------
	void SetUIText()
	{
		ulTitle.text = LTEXTUI.get( LTEXTUIIDX.COMMON_B_GIFT );
		ulOk.text = LTEXTUI.get( LTEXTUIIDX.RECOMMEND_T_SEND );
		ulCancel.text = LTEXTUI.get( LTEXTUIIDX.COMMON_B_CANCEL );
		ulToIdText.text = LTEXTUI.get( LTEXTUIIDX.SETGIFTGOLD_TOIDTEXT );
		ulCurGoldText.text = LTEXTUI.get( LTEXTUIIDX.SETGIFTGOLD_GOLDTEXT );
		lbBtnCancel.text = LTEXTUI.get( LTEXTUIIDX.COMMON_B_RESET );
		lbGiftGold.text = LTEXTUI.get( LTEXTUIIDX.SETGIFTGOLD_GIFTTEXT );
	}
	/// <summary>
	/// The amount and its label are reset on both show and hide. On show, the backdrop alpha is set
	/// to 0, then its blend is animated from 0 to 0.7.
	/// </summary>
	public void EnableWindow(bool onOff)
	{
		gameObject.SetActive( onOff );
		
		_nGiftGold = 0;
		lbSetMoney.text = "0";
		if( onOff == true )
		{
			if (nUIMode == 0)
				gameObject.GetComponent<UIPanel>().depth = 330;
			else
				gameObject.GetComponent<UIPanel>().depth = 330;


			SetBlendWallScreen(0);
			AniTickMgrMain.Instance.AddAniObject( sprWScreen.gameObject, false );
			AniTickMgrMain.Instance.SetAniBlend( sprWScreen.gameObject, sprWScreen, 30, 0f, 0.7f );
			AniTickMgrMain.Instance.EnableActiveMode( sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel );
		}else
		{
			gameObject.GetComponent<UIPanel>().depth = -100;
		}
		
		// Updated last, so Update starts its work only after the panel is set up.
		bVisiable = onOff;
	}

	//--------------------------------------------------------------------
	void RollerReset()
	{

	}

	//--------------------------------------------------------------------
	public bool	Get_IsVisible()
	{
		return bVisiable;
	}

	//--------------------------------------------------------------------
	void SetBlendWallScreen( float blend )
	{
		sprWScreen.color	=new Color ( 1, 1, 1, blend );
	}

	//--------------------------------------------------------------------	
	public void Set_Info( string szToId, string szToNick, string szSetMoney )
	{
		_szToId 		= szToId;
		_szToNick 		= szToNick;
		ulToId.text		= szToNick;
		ulCurGold.color = Color.white;
		gPTBuffer.SetGold(gPTBuffer.nCommonRefUserGold,ulCurGold,uSGold,GOLD_SORT.CENTER,false);
		_nGiftGold 		= 0;
		// Unity cannot start a coroutine on an inactive GameObject, so EnableWindow(true) must
		// come before this call.
		StartCoroutine("setMoney",szSetMoney);
	}
	IEnumerator setMoney (string szSetMoney)
	{
		yield return new WaitForSeconds (0.1f);
		SetBtnMoney(szSetMoney);
		// Normally shows 0, because _nGiftGold was reset in Set_Info, unless a button was pressed
		// during the delay.
		gPTBuffer.SetGold(_nGiftGold,lbSetMoney,sprSetGoldMark,GOLD_SORT.CENTER,true);
	}
	void UpdateBtnItem()
	{
		// DestroyImmediate removes the old items at once, so Set_BtnSelection finds only the new
		// ones.
		RollNumberItem[] compo = ugBtnList.GetComponentsInChildren<RollNumberItem>(true);
		for(int i = 0; i < compo.Length; i++) DestroyImmediate(compo[i].gameObject);
		string list = gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.szITEMARRAY;
        string[] element = list.Split(',');
		int btnselection = 0;
		for(int i = 0; i < element.Length; i++)
		{
			GameObject obj = NGUITools.AddChild (ugBtnList.gameObject, pfBtnItem);
			obj.GetComponent<UIDragScrollView>().scrollView = ugBtnList.GetComponent<UIScrollView>();
			obj.GetComponent<UIButtonMessage>().target = gameObject;
			RollNumberItem tm = obj.GetComponent<RollNumberItem>();
			// int.Parse throws on an empty or non-numeric entry. The first entry becomes the
			// preselected amount.
			tm.nNumber = int.Parse(element[i]);
			obj.GetComponentInChildren<UILabel>().text = gPTBuffer.GetMoneyString(tm.nNumber, true, true);
			
			if(i == 0)	btnselection = tm.nNumber;
		}		
		Set_BtnSelection(btnselection);
		
		// Always uses the GUIDETEXT template and replaces only @money and @count.
		string szGuideText = LTEXTUI.get( LTEXTUIIDX.GOLDGIFT_GUIDETEXT );
		szGuideText = szGuideText.Replace( "@money", gPTBuffer.GetMoneyString(gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nAMOUNTLIMIT, true, true ));
		szGuideText = szGuideText.Replace( "@count", gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nTIMELIMIT.ToString() );
		ulGiftGoldInfo.text = szGuideText;
		ugBtnList.Reposition();
	}
	/// <summary>
	/// Highlights every item whose number matches and sets _nGiftGold to nGold. If nothing matches,
	/// all items are shown off and _nGiftGold is unchanged.
	/// </summary>
	void Set_BtnSelection(int nGold)
	{
		RollNumberItem[] compo = ugBtnList.GetComponentsInChildren<RollNumberItem>(true);
		for(int i = 0; i < compo.Length; i++)
		{
			if( compo[i].nNumber == nGold)
			{
				compo[i].GetComponentInChildren<UISprite>().spriteName = "b_makeblue";
				_nGiftGold = nGold;
			}else
				compo[i].GetComponentInChildren<UISprite>().spriteName = "b_blue_off";
		}
	}
	public void OnCancel()
	{ 
		EnableWindow( false );
	}

	//--------------------------------------------------------------------
	public void OnOk()
	{
		// A shortfall shows a message, and Set_MoveShop receives the player's answer.
		if( gPTBuffer.nCommonRefUserGold < _nGiftGold )
		{
			PANEL_QAWithPointer.Instance.ShowMessage( LTEXTMSG.get( LTEXTMSGIDX.ALL_NOT_ENOUGH_GOLD_MOVESHOP ), gameObject, "Set_MoveShop" );
			return;
		}
		PANEL_GiftGoldConfirm.Instance.EnableWindow(true);
		PANEL_GiftGoldConfirm.Instance.Set_Info(_szToId, _szToNick, _nGiftGold);
	}
	public void Set_MoveShop(bool bOk)
	{
		// Acts only on a yes. Only SCMainHome and SCFriends are handled, so other scenes do
		// nothing.
		if( bOk == false )	return;

		if(Application.loadedLevelName.Equals("SCMainHome"))
			MainHomeMenu.Instance.OnChangeShopScene();
		else if(Application.loadedLevelName.Equals("SCFriends"))
		{
			gPTBuffer.freeAllinFlag = true;
			FriendsSocketProcess.Instance.GotoSceneMainHome();
		}
	}
	public void OnSelectItem(GameObject obj)	{ Set_BtnSelection(obj.GetComponentInChildren<RollNumberItem>().nNumber); }
	public void OnBtn1(){	
		// The sum is clamped to the player's gold, then capped by LimitMoney. A result under 100
		// drops to 0. For example, gold 5000, current 4500 and preset 1000 give 5000. Gold of 80
		// gives 0.
		if(gPTBuffer.nCommonRefUserGold < _nGiftGold + nBtnMoney1)
			_nGiftGold = gPTBuffer.nCommonRefUserGold;
		else
			_nGiftGold += nBtnMoney1;	
		LimitMoney(_nGiftGold);		
		if(_nGiftGold < 100) _nGiftGold = 0;
		gPTBuffer.SetGold(_nGiftGold,lbSetMoney,sprSetGoldMark,GOLD_SORT.CENTER,true);
	}
	public void OnBtn2(){	
		if(gPTBuffer.nCommonRefUserGold < _nGiftGold + nBtnMoney2)
			_nGiftGold = gPTBuffer.nCommonRefUserGold;
		else
			_nGiftGold += nBtnMoney2;
		LimitMoney(_nGiftGold);
		if(_nGiftGold < 100) _nGiftGold = 0;
		gPTBuffer.SetGold(_nGiftGold,lbSetMoney,sprSetGoldMark,GOLD_SORT.CENTER,true);
	}
	public void OnBtn3(){	
		if(gPTBuffer.nCommonRefUserGold < _nGiftGold + nBtnMoney3)
			_nGiftGold = gPTBuffer.nCommonRefUserGold;
		else
			_nGiftGold += nBtnMoney3;	
		LimitMoney (_nGiftGold);
		if(_nGiftGold < 100) _nGiftGold = 0;
		gPTBuffer.SetGold(_nGiftGold,lbSetMoney,sprSetGoldMark,GOLD_SORT.CENTER,true);	
	}
	public void OnBtn4(){
		if(gPTBuffer.nCommonRefUserGold < _nGiftGold + nBtnMoney4)
			_nGiftGold = gPTBuffer.nCommonRefUserGold;
		else
			_nGiftGold += nBtnMoney4;
		LimitMoney (_nGiftGold);
		if(_nGiftGold < 100) _nGiftGold = 0;
		gPTBuffer.SetGold(_nGiftGold,lbSetMoney,sprSetGoldMark,GOLD_SORT.CENTER,true);	
	}
	public void OnBtn5(){	
		if(gPTBuffer.nCommonRefUserGold < _nGiftGold + nBtnMoney5)
			_nGiftGold = gPTBuffer.nCommonRefUserGold;
		else
			_nGiftGold += nBtnMoney5;
		LimitMoney (_nGiftGold);
		if(_nGiftGold < 100) _nGiftGold = 0;
		gPTBuffer.SetGold(_nGiftGold,lbSetMoney,sprSetGoldMark,GOLD_SORT.CENTER,true);		
	}
	public void OnBtn7(){	
		if(gPTBuffer.nCommonRefUserGold < _nGiftGold + nBtnMoney7)
			_nGiftGold = gPTBuffer.nCommonRefUserGold;
		else	
			_nGiftGold += nBtnMoney7;
		LimitMoney (_nGiftGold);
		if(_nGiftGold < 100) _nGiftGold = 0;
		gPTBuffer.SetGold(_nGiftGold,lbSetMoney,sprSetGoldMark,GOLD_SORT.CENTER,true);	
	}
	/// <summary>
	/// Clears the amount with no limit checks.
	/// </summary>
	public void OnBtn6(){	_nGiftGold = 0;	gPTBuffer.SetGold(_nGiftGold,lbSetMoney,sprSetGoldMark,GOLD_SORT.CENTER,true);	}
	//--------------------------------------------------------------------
	void LimitMoney(long money)
	{
		// Every caller passes _nGiftGold, so the result is the smaller of that amount and
		// nAMOUNTLIMIT. For example, a limit of 3000 turns 5000 into 3000.
		long szMoney = System.Convert.ToInt64(money);	
		if(_nGiftGold > gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nAMOUNTLIMIT) _nGiftGold = gPTBuffer.INFO_CONNECT.stNOTICEINFO.stSELFGOLDGIFTINFO.nAMOUNTLIMIT;
		else _nGiftGold = szMoney;
	}
	//--------------------------------------------------------------------	
	string GetMoneyLimit( int money )
	{
		string szMoney	= string.Empty;
		// The comparisons are strict, so exactly 1000000 takes the plain branch. Integer division
		// truncates, so 1500000000 prints "1 Billion" in English and "1 Milyar" otherwise, and
		// 2500000 prints "2 Million" or "2 Juta".
		if( money > 1000000000 )
		{
			szMoney = string.Format(( money/1000000000 ).ToString() +((int)gPTBuffer.curLanguage == (int) LANGUAGE.ENGLISH?" Billion":" Milyar"));
		}
		else if( money > 1000000 )
		{
			szMoney = string.Format(( money/1000000 ).ToString() +((int)gPTBuffer.curLanguage == (int) LANGUAGE.ENGLISH?" Million":" Juta"));
		}else
		{
			szMoney = gPTBuffer.GetMoneyString( money, true, true );
		}
		return szMoney;
	}
}
