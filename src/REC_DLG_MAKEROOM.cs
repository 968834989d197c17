/*
 * Runs a room-creation dialog. The caller hands over player info and a room request through
 * set_Info, then calls Show. Show needs that order, because it reads both objects. Show rebuilds a
 * grid of ante buttons, greying out the ones the player cannot use, picks a default ante and
 * restores the last rule from Config. The button handlers record the chosen ante and rule. OnOK
 * checks the password, fills in the request, sends it through gPTBuffer.req_MakeRoom and hides the
 * dialog. EnableWindow shows or hides the dialog by changing its depth, its Z position and its
 * active state.
 */
using UnityEngine;
using System.Collections.Generic;
public class REC_DLG_MAKEROOM : MonoBehaviour {
	/// <summary>
	/// Assigned in Awake, so it points at whichever instance woke last.
	/// </summary>
	public static REC_DLG_MAKEROOM Instance;
	public UISprite 	sprWScreen 	= null;
	public UILabel		uOKLabel 	= null;	
	public UILabel		uCANCELLabel 	= null;	
	public UILabel		uMISSIONLabel 	= null;	
	public UILabel		uTRADLabel 	= null;	
	public UILabel		ulTitle 	= null;	
	public UILabel		ulAnte 	= null;	
	public UILabel		ulRule 	= null;	
	public UILabel		ulMaxUser 	= null;	
	public UILabel		ulPassword 	= null;	
	public UILabel		m_lbLimitMsg	= null;
	public UIInput	uiPassword	= null;
	public UIPanel		upAntiLIst	= null;
	public GameObject  	_obj3Buttons 	= null;
	public GameObject  	_obj2Buttons	= null;
	public UILabel		lbBtnR	= null;
	public UILabel		lbBtnC	= null;
	public UILabel		lbBtnW	= null;
	private List<stITEM> _lList = new List<stITEM>();

	public UISprite		sprBtnR	= null;
	public UISprite		sprBtnC	= null;
	public UISprite		sprBtnW	= null;
	public UIImageButton	btnR	= null;
	public UIImageButton	btnC	= null;
	public UIImageButton	btnW	= null;
	public UIImageButton	_scOk	 	= null;
	public UIImageButton	_scCancel	= null;
	public UISprite		ussTradition= null;
	public UISprite		ussMission	= null;	
	public GameObject      pfITEM = null;
	public UIGrid			ugRoot = null;
	public UIPopupList	_scFilterUsers 			= null;
	public UIImageButton	btnMission1	= null;
	public UIImageButton	btnMission2	= null;
	public UILabel		lbRull = null;

	/// <summary>
	/// Filled by set_Info from the room's item codes; item code 7 also turns on _bUse_Lock.
	/// </summary>
	private bool _bUse_Lock 	= false;
	private bool _bUse_AnteX2 	= false;
	private bool _bUse_AnteX3 	= false;
	private bool _bUse_AnteX5 	= false;
	private bool _bUse_SuperRoom= false;
	private bool _bUse_IpBlock	= false;

	/// <summary>
	/// String form of the chosen ante. OnOK turns it back into an index with check_Ante_char.
	/// </summary>
	private string _szCurSelAnti 	= string.Empty;
	/// <summary>
	/// 0 is tradition, 1 is mission or the W button, 2 is R and 3 is C. OnOK copies it into nRule1
	/// and saves it under BIXA_VALUE1.
	/// </summary>
	private int 	_nCurSelRule	= 1;
	private stMYINFO		_stInfo;
	/// <summary>
	/// Holds the stMAKEROOM object given to set_Info, so OnOK writes straight into the caller's
	/// object.
	/// </summary>
	private stMAKEROOM		_pR_Info	= null;
	private long			_nCurSelAnti	= 0;
    /// <summary>
    /// Starting local position, taken in Awake so EnableWindow(false) can put the dialog back
    /// there.
    /// </summary>
    private float orgX, orgY, orgZ;
    /// <summary>
    /// Scroll-bar value worked out by _set_Default and applied later by SerScroll.
    /// </summary>
    private float fScroll;

	void Awake() {
		Instance = this;
        orgX = transform.localPosition.x;
        orgY = transform.localPosition.y;
        orgZ = transform.localPosition.z;
	}
	/// <summary>
	/// Starting look is mission rule plus the W button highlighted, with the window hidden.
	/// </summary>
	void Start() 
	{
		SwitchTraditionOrMission(false);
		Switch3Button(1);
		EnableWindow(false);
		SetUIText();
	}
	/// <summary>
	/// Game codes 2 and 13 swap to the two-button layout and their own rule captions. Any other
	/// code keeps the layout as set up in the scene.
	/// </summary>
	public void SetUIText() {
		uOKLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		uCANCELLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		if(gPTBuffer.GAMECODE == 2) {
			_obj3Buttons.SetActive(false);
			_obj2Buttons.SetActive(true);
			uTRADLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_TRADITION);
			uMISSIONLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_MISSION);
		}else if(gPTBuffer.GAMECODE == 13) {
			_obj3Buttons.SetActive(false);
			_obj2Buttons.SetActive(true);
			uTRADLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_TRADITION_BIXA);
			uMISSIONLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_MISSION_BIXA);
		}
		ulTitle.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_TITLE);
		ulAnte.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_ANTE);
		ulRule.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_RULE);
		ulMaxUser.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_MAXUSER);
		ulPassword.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_PW);
	}
	/// <summary>
	/// All flags are cleared first, so a flag stays on only if a matching used item is in this
	/// list. For example, one item with nCode 7 and bUse true sets both _bUse_SuperRoom and
	/// _bUse_Lock.
	/// </summary>
	public void set_Info(stMYINFO pInfo, ref stMAKEROOM pR_Info) {
		_stInfo		= pInfo;
		_pR_Info		= pR_Info;
		_bUse_Lock 	= false;
		_bUse_AnteX2 	= false;
		_bUse_AnteX3 	= false;
		_bUse_AnteX5 	= false;
		_bUse_SuperRoom= false;
		_bUse_IpBlock	=  false;

		for(int i=0; i<_pR_Info.lItemList.Count; i++) 
		{
			stITEM sItem = _pR_Info.lItemList[i];
			if(sItem.nCode == 1 && sItem.bUse)				{ _bUse_Lock = true;}
			if(sItem.nCode == 2 && sItem.bUse)				{ _bUse_AnteX2 = true;}
			if(sItem.nCode == 5 && sItem.bUse)				{ _bUse_AnteX3 = true;}
			if(sItem.nCode == 6 && sItem.bUse)				{ _bUse_AnteX5 = true;}
			if(sItem.nCode == 7 && sItem.bUse)				{ 
					_bUse_SuperRoom = true;
					_bUse_Lock = true;
			}
			if(sItem.nCode == 11 && sItem.bUse)				{ _bUse_IpBlock	=  true;}
		}
	}
	/// <summary>
	/// Rebuilds the ante buttons from _pR_Info.csANTE for the player's channel level, chooses a
	/// default ante, then sets the rule buttons from Config.
	/// </summary>
	public void Show() 
	{
		int i1 = 0;
		Transform tfTransform = ugRoot.transform;
		// GetComponentsInChildren also returns the grid's own transform at index 0, so the loop
		// stops above 0 and keeps the grid itself. DestroyImmediate makes the old items disappear
		// at once, so _input_EntryMoney does not find them while the new list is built.
		Transform[] childList = tfTransform.GetComponentsInChildren<Transform>(true);
		for(int i = childList.Length-1; i > 0 ; i--)
			DestroyImmediate(childList[i].gameObject);

		// The level is set before get_Count and the ante lookups below, which take the same level.
		_pR_Info.csANTE.setLevel(_stInfo.nChLevel);

		//배팅금액 설정 
		int 	nMaxSize	= 0;
		long 	nMaxMoney	= 0;
		long 	nDefaulMoney= _pR_Info.csANTE.get_Default();

		// This platinum branch and the else branch build the same items. They differ only in how
		// they find the label, and only this branch resets the three buttons to W at the end.
		if(_stInfo.nPlatinum == 1) 
		{
			int 	nDefaulIdx		= 0;
			nMaxSize				= _pR_Info.csANTE.get_Count(_stInfo.nChLevel, ref nDefaulIdx);

            // Goes from the highest index down to 0, so the grid gets the entries in reverse index
            // order.
            for (int i = nMaxSize - 1; i >= 0; i--)
            {
				// Returns true for an ante that is not already shown and that the player may
				// enter. All others are still added, but as greyed-out, disabled buttons.
				if(_input_EntryMoney(i, _stInfo.nChLevel))
				{
                    string szAntiMoney	= string.Empty;
                    long nAntiMoney 	= _pR_Info.csANTE.getAnte_char(i, ref szAntiMoney);
                    GameObject item   = NGUITools.AddChild(ugRoot.gameObject, pfITEM);
					item.name = ("ITEM_ANTI");
					item.transform.parent = tfTransform;
					UILabel    pL     = item.GetComponentInChildren<UILabel>();
					// An ante of zero shows a text label in place of an amount, and its gold icon
					// is hidden.
					if(nAntiMoney == 0) {
						pL.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
						UISprite pS = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						pS.enabled = false;
					}else{
						UISprite 	pS 		 = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						pL.color 		= Color.white; // 기본은 화이트
						gPTBuffer.SetGold(nAntiMoney, pL, pS,GOLD_SORT.CENTER, false,false,false);
					}

					UIButtonMessage pUIRoomEntryButton = item.GetComponent<UIButtonMessage>();
					pUIRoomEntryButton.target = gameObject;

                    ITEM_ANTI 	   pITEM_Anti  	  = item.GetComponent<ITEM_ANTI>();
					pITEM_Anti._nAntiMoney 		  = nAntiMoney;
					pITEM_Anti._szAntiMoney 		  = szAntiMoney;

					// Only enabled entries count toward nMaxMoney, so it ends up as the largest
					// ante the player can choose.
					if(nMaxMoney < nAntiMoney)
						nMaxMoney = nAntiMoney;

					i1++;
				}
				else
				{
                    string szAntiMoney	= string.Empty;
                    long nAntiMoney 	= _pR_Info.csANTE.getAnte_char(i, ref szAntiMoney);
                    GameObject item   = NGUITools.AddChild(ugRoot.gameObject, pfITEM);
					item.name = ("ITEM_ANTI");
					item.transform.parent = tfTransform;
					UILabel    pL     = item.GetComponentInChildren<UILabel>();
					if(nAntiMoney == 0) {
						pL.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
						UISprite pS = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						pS.enabled = false;
					}else{
						UISprite 	pS 		 = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						pL.color 		= Color.white; // 기본은 화이트
						gPTBuffer.SetGold(nAntiMoney, pL, pS,GOLD_SORT.CENTER, false,false,false);
						pL.color 		= Color.gray;
						pS.color		= Color.gray;
					}
					UIImageButton pB 		= item.GetComponent<UIImageButton>();
					pB.isEnabled 			= false;
					pB.GetComponentsInChildren<UISprite>()[1].color = Color.gray;

					UIButtonMessage pUIRoomEntryButton 	= item.GetComponent<UIButtonMessage>();
					pUIRoomEntryButton.target 			= gameObject;

                    ITEM_ANTI 	   pITEM_Anti  	  		= item.GetComponent<ITEM_ANTI>();
					pITEM_Anti._nAntiMoney 		  = nAntiMoney;
					pITEM_Anti._szAntiMoney 		  = szAntiMoney;

					i1++;
				}
			}

			// With zero money the zero ante is chosen. Otherwise the channel default is used if it
			// is set and no larger than nMaxMoney. If not, nMaxMoney is used: a default of 1000
			// with a best enabled ante of 500 selects 500.
			if(gPTBuffer.stMyInfo.n64Money == 0) 
			{
				_set_Default(0);
			}
			else 
			{
				if(nDefaulMoney == 0 || nMaxMoney < nDefaulMoney) _set_Default(nMaxMoney);
				else 													 _set_Default(nDefaulMoney);
			}
			Switch3Button(1);
		}
		else 
		{
			int 	nDefaulIdx		= 0;
			nMaxSize				= _pR_Info.csANTE.get_Count(_stInfo.nChLevel, ref nDefaulIdx);
            for (int i = nMaxSize - 1; i >= 0; i--)
            {
				if(_input_EntryMoney(i, _stInfo.nChLevel))
				{
                    string szAntiMoney	= string.Empty;
                    long nAntiMoney 	= _pR_Info.csANTE.getAnte_char(i, ref szAntiMoney);
                    GameObject item   = NGUITools.AddChild(ugRoot.gameObject, pfITEM);
					item.name = ("ITEM_ANTI");
					item.transform.parent = tfTransform;
					UILabel[]  	pLs = item.GetComponentsInChildren<UILabel>(true);
					if(nAntiMoney == 0) {
						pLs[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
						UISprite pS 	= item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						pS.enabled 		= false;
					}else{
						UISprite 	pS 		 = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						pLs[0].color 		= Color.white; // 공백일때 추가한 부분
						gPTBuffer.SetGold(nAntiMoney, pLs[0], pS,GOLD_SORT.CENTER, false,false,false);
					}
					UIButtonMessage pUIRoomEntryButton = item.GetComponent<UIButtonMessage>();
					pUIRoomEntryButton.target = gameObject;

                    ITEM_ANTI 	   pITEM_Anti  	  = item.GetComponent<ITEM_ANTI>();
					pITEM_Anti._nAntiMoney 		  = nAntiMoney;
					pITEM_Anti._szAntiMoney 		  = szAntiMoney;

					if(nMaxMoney < nAntiMoney)
						nMaxMoney = nAntiMoney;

					i1++;
				}
				else
				{
                    string szAntiMoney	= string.Empty;
                    long nAntiMoney 	= _pR_Info.csANTE.getAnte_char(i, ref szAntiMoney);
                    GameObject item   = NGUITools.AddChild(ugRoot.gameObject, pfITEM);
					item.name = ("ITEM_ANTI");
					item.transform.parent = tfTransform;
					UILabel[]  	pLs = item.GetComponentsInChildren<UILabel>(true);
					if(nAntiMoney == 0) {
						pLs[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
						UISprite pS 	= item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						pS.enabled		= false;
					}else{
						UISprite 	pS 		 = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						pLs[0].color 		= Color.white;	// Default 공백추가.
						gPTBuffer.SetGold(nAntiMoney, pLs[0], pS,GOLD_SORT.CENTER, false,false,false);
						pLs[0].color 		= Color.gray;
						pS.color			= Color.gray;
					}

					UIImageButton pB = item.GetComponent<UIImageButton>();
					pB.isEnabled = false;
					pB.GetComponentsInChildren<UISprite>()[1].color = Color.gray;

					UIButtonMessage pUIRoomEntryButton = item.GetComponent<UIButtonMessage>();
					pUIRoomEntryButton.target = gameObject;

                    ITEM_ANTI 	   pITEM_Anti  	              = item.GetComponent<ITEM_ANTI>();
					pITEM_Anti._nAntiMoney 		  = nAntiMoney;
					pITEM_Anti._szAntiMoney 		  = szAntiMoney;

					i1++;
				}
			}
			if(gPTBuffer.stMyInfo.n64Money == 0) {
				_set_Default(0);
			}else{
				if(nDefaulMoney == 0 || nMaxMoney < nDefaulMoney) 	_set_Default(nMaxMoney);
				else 													_set_Default(nDefaulMoney);
			}
		}
		//배팅금액 설정 

		ugRoot.Reposition();
		ugRoot.repositionNow = true;

        // A saved 1 gives the mission rule and look. Any other value, including 2 or 3 saved after
        // R or C, gives rule 0 and the tradition look.
        _nCurSelRule = Config.getInt(CONFIGIDX.BIXA_VALUE1) == 1 ? 1 : 0;
        SwitchTraditionOrMission(Config.getInt(CONFIGIDX.BIXA_VALUE1) == 1 ? false : true);

        //limits
        string str = LTEXTMSG.get(LTEXTMSGIDX.MAKEROOM_LIMITMSG);
        str = str.Replace("[@money]", "[fe9a2f]"+gPTBuffer.GetMoneyString(_pR_Info.csANTE.GetLimitAnti(_stInfo.nChLevel), true,true)+"[-]");
        str = str.Replace("[@channel]", gPTBuffer.stMyInfo.szChannelName);

	}

	/// <summary>
	/// An ante counts as already shown when an active item's string, mapped back through
	/// check_Ante_char and getAnte, gives the same amount. A repeated amount therefore comes back
	/// false and is added greyed out. Otherwise check_entry decides, from the player's money,
	/// whether the ante may be chosen.
	/// </summary>
	private bool _input_EntryMoney(int nNo, int nChLevel)
	{		
		long getMoney = 0;
		getMoney = _pR_Info.csANTE.getAnte(nChLevel, nNo, ref getMoney);

		string szAntiMoney	= string.Empty;	
		ITEM_ANTI[] pITEM_ANTI = ugRoot.gameObject.GetComponentsInChildren<ITEM_ANTI>();
		foreach(ITEM_ANTI it in pITEM_ANTI) {
			szAntiMoney	= it._szAntiMoney;	
			long getMoney2 = 0;
			int  getIdx1  = _pR_Info.csANTE.check_Ante_char(_stInfo.nChLevel, ref szAntiMoney);
			long getMoney3 = _pR_Info.csANTE.getAnte(_stInfo.nChLevel, getIdx1, ref getMoney2);

			if(getMoney3 == getMoney)
				return false;
		}

        return _pR_Info.csANTE.check_entry(_stInfo.n64Money, getMoney);
    }


	/// <summary>
	/// Marks each item whose amount, worked out from its string, equals nDefaulMoney, and clears
	/// the mark on the rest. If nothing matches, nothing is marked and the earlier _nCurSelAnti
	/// stays.
	/// </summary>
	private void _set_Default(long nDefaulMoney) 
	{	
		string szAntiMoney	= string.Empty;	
		int    i2 = 0;
		ITEM_ANTI[] pITEM_ANTIs = ugRoot.gameObject.GetComponentsInChildren<ITEM_ANTI>(true);
		foreach(ITEM_ANTI it in pITEM_ANTIs) {
			szAntiMoney	= it._szAntiMoney;	
			long getMoney2 = 0;
			int  getIdx1  = _pR_Info.csANTE.check_Ante_char(_stInfo.nChLevel, ref szAntiMoney);
			long getMoney3 = _pR_Info.csANTE.getAnte(_stInfo.nChLevel, getIdx1, ref getMoney2);

			if(getMoney3 == nDefaulMoney) {
				it.set_Default(true);

				_nCurSelAnti 	= it._nAntiMoney;
				_szCurSelAnti		= it._szAntiMoney;

                // Snaps the list to the left end when the match is among the first three items,
                // and to the right end when fewer than three items are left. With 8 items, a match
                // at index 6 gives 8-6=2, so pos=1. Other positions keep 0.
                float pos = 0f;
                float size = (float)pITEM_ANTIs.Length;
                if (i2 < 3) pos = 0f;
                else if ((size - i2) < 3) pos = 1f;

                fScroll = pos;
				// Delayed by 0.1 s so the value is set after Show has returned and asked the grid
				// to reposition.
				Invoke("SerScroll", 0.1f);
            }
			else 
				it.set_Default(false);

			i2++;
		}
	}
    void SerScroll()
    {
        // 0 scrolls the list fully left and 1 fully right.
        upAntiLIst.GetComponent<UIScrollView>().horizontalScrollBar.value = fScroll;
    }
	/// <summary>
	/// true highlights tradition (btnMission1) in gold and orange and greys out mission
	/// (btnMission2); false does the opposite. It only changes the look, and callers set
	/// _nCurSelRule themselves.
	/// </summary>
	private void SwitchTraditionOrMission(bool bTradition) 
	{
		if(bTradition) {
			ussTradition.spriteName = ("btn_gold");
			ussMission.spriteName = ("btn_cancel");
			btnMission1.normalSprite		= "btn_gold"; 
			btnMission1.hoverSprite	= "btn_gold_over"; 
			btnMission1.pressedSprite		= "btn_gold_down"; 
			btnMission2.normalSprite		= "btn_cancel"; 
			btnMission2.hoverSprite	= "btn_cancel_over"; 
			btnMission2.pressedSprite	=  "btn_cancel_down"; 
			uMISSIONLabel.color = new Color(0.74509805f, 0.74509805f, 0.74509805f, 1f);
			uTRADLabel.color 	= new Color(1f, 0.6039216f, 0.18431373f, 1);
		}else{
			ussTradition.spriteName = ("btn_cancel");
			ussMission.spriteName = ("btn_gold");
			btnMission2.normalSprite		= "btn_gold"; 
			btnMission2.hoverSprite	= "btn_gold_over"; 
			btnMission2.pressedSprite		= "btn_gold_down"; 
			btnMission1.normalSprite		= "btn_cancel"; 
			btnMission1.hoverSprite	= "btn_cancel_over"; 
			btnMission1.pressedSprite	=  "btn_cancel_down"; 
			uMISSIONLabel.color = new Color(1f, 0.6039216f, 0.18431373f, 1);
			uTRADLabel.color 	= new Color(0.74509805f, 0.74509805f, 0.74509805f, 1f);
		}
	}
	/// <summary>
	/// Highlights R for 2, C for 3 and W for 1 and greys out the other two. Any other value changes
	/// nothing.
	/// </summary>
	private void Switch3Button(int nType) 
	{
		if(nType == 2) {
			sprBtnR.spriteName 			= "btn_gold";
			sprBtnC.spriteName 			= "btn_cancel";
			sprBtnW.spriteName 			= "btn_cancel";
			btnR.normalSprite			= "btn_gold"; 
			btnR.hoverSprite			= "btn_gold_over"; 
			btnR.pressedSprite			= "btn_gold_down"; 
			btnC.normalSprite			= "btn_cancel"; 
			btnC.hoverSprite			= "btn_cancel_over"; 
			btnC.pressedSprite			= "btn_cancel_down"; 
			btnW.normalSprite			= "btn_cancel"; 
			btnW.hoverSprite			= "btn_cancel_over"; 
			btnW.pressedSprite			= "btn_cancel_down"; 
			lbBtnR.color 	= new Color(1f, 0.6039216f, 0.18431373f, 1);
			lbBtnC.color 	= new Color(0.74509805f, 0.74509805f, 0.74509805f, 1f);
			lbBtnW.color 	= new Color(0.74509805f, 0.74509805f, 0.74509805f, 1f);
		}else if(nType == 3) {
			sprBtnR.spriteName 			= "btn_cancel";
			sprBtnC.spriteName 			= "btn_gold";
			sprBtnW.spriteName 			= "btn_cancel";
			btnC.normalSprite			= "btn_gold"; 
			btnC.hoverSprite			= "btn_gold_over"; 
			btnC.pressedSprite			= "btn_gold_down"; 
			btnR.normalSprite			= "btn_cancel"; 
			btnR.hoverSprite			= "btn_cancel_over"; 
			btnR.pressedSprite			= "btn_cancel_down"; 
			btnW.normalSprite			= "btn_cancel"; 
			btnW.hoverSprite			= "btn_cancel_over"; 
			btnW.pressedSprite			= "btn_cancel_down"; 
			lbBtnC.color 	= new Color(1f, 0.6039216f, 0.18431373f, 1);
			lbBtnR.color 	= new Color(0.74509805f, 0.74509805f, 0.74509805f, 1f);
			lbBtnW.color 	= new Color(0.74509805f, 0.74509805f, 0.74509805f, 1f);
		}else if(nType == 1) {
			sprBtnR.spriteName 			= "btn_cancel";
			sprBtnC.spriteName 			= "btn_cancel";
			sprBtnW.spriteName 			= "btn_gold";
			btnW.normalSprite			= "btn_gold"; 
			btnW.hoverSprite			= "btn_gold_over"; 
			btnW.pressedSprite			= "btn_gold_down"; 
			btnC.normalSprite			= "btn_cancel"; 
			btnC.hoverSprite			= "btn_cancel_over"; 
			btnC.pressedSprite			= "btn_cancel_down"; 
			btnR.normalSprite			= "btn_cancel"; 
			btnR.hoverSprite			= "btn_cancel_over"; 
			btnR.pressedSprite			= "btn_cancel_down"; 
			lbBtnW.color 	= new Color(1f, 0.6039216f, 0.18431373f, 1);
			lbBtnC.color 	= new Color(0.74509805f, 0.74509805f, 0.74509805f, 1f);
			lbBtnR.color 	= new Color(0.74509805f, 0.74509805f, 0.74509805f, 1f);
		}
	}
	/// <summary>
	/// Called through the UIButtonMessage that Show points at this object. Every item whose amount
	/// equals the click is marked, including greyed duplicates that share the same amount.
	/// </summary>
	private void OnSELECTANTI(GameObject obj) 
	{
		ITEM_ANTI 	pITEM_ANTI = obj.GetComponent<ITEM_ANTI>();

		_nCurSelAnti 		= pITEM_ANTI._nAntiMoney;
		_szCurSelAnti			= pITEM_ANTI._szAntiMoney;
		ITEM_ANTI[] pITEM_ANTIs = ugRoot.gameObject.GetComponentsInChildren<ITEM_ANTI>(true);
		foreach(ITEM_ANTI it in pITEM_ANTIs) {
			if(it._nAntiMoney == _nCurSelAnti) 	it.set_Default(true);
			else 								it.set_Default(false);
		}
	}
	private void OnTRADITION() 
	{
		_nCurSelRule = 0;
		SwitchTraditionOrMission(true);
	}
	private void OnMISSION() 
	{
		_nCurSelRule = 1;
		SwitchTraditionOrMission(false);
	}
	private void OnR() 
	{
		_nCurSelRule = 2;
		Switch3Button(2);
	}
	private void OnC() 
	{
		_nCurSelRule = 3;
		Switch3Button(3);
	}
	/// <summary>
	/// W uses rule 1, the same value as mission, so Show restores either of them as mission.
	/// </summary>
	private void OnW() 
	{
		_nCurSelRule = 1;
		Switch3Button(1);
	}
	private void OnUSERSCHANGE() 
	{

	}
	/// <summary>
	/// The popup's value is read as an integer, and Convert.ToInt32 throws on text that is not a
	/// number. With no value, MAX_USER is used. Anything under 2 is raised to 2.
	/// </summary>
	private int GetRoomOptionUsers() 
	{
		int 	nLastSel	= gPTBuffer.MAX_USER;
		if(_scFilterUsers.value != null) 
			nLastSel = System.Convert.ToInt32(_scFilterUsers.value);
		if(nLastSel < 2) nLastSel = 2;

		return nLastSel;
	}
	private void OnCLOSE() 
	{
		EnableWindow(false);
	}


	/// <summary>
	/// Allows only the characters 0 to 9, by their character codes 48 to 57. An empty string
	/// passes.
	/// </summary>
	private bool check_password(string pwd)
	{
		char[] arr = pwd.ToCharArray();
		for(int i=0; i<arr.Length; i++)
		{
			int key = (int)arr[i];
			if(key < 48 || key > 57)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// An entered password must be 1 to 4 digits and makes the room private. A bad password shows a
	/// message and returns before the loading screen appears. An empty password makes the room open
	/// and leaves szPrivateNo as it was.
	/// </summary>
	private void OnOK() 
	{
		if(uiPassword.value.Length > 0) 
		{
			if(uiPassword.value.Length > 4)
			{
				PANMsgBox.Instance.MessageBox("", LTEXTMSG.get(LTEXTMSGIDX.ROOM_ERR_INPUT_PW), false);
				return;
			}
			if(check_password(uiPassword.value) == false)
			{
				PANMsgBox.Instance.MessageBox("", LTEXTMSG.get(LTEXTMSGIDX.ROOM_ERR_INPUT_PW), false);
				return;
			}
			_pR_Info.bOpen		= false;
			_pR_Info.szPrivateNo	= uiPassword.value;
		}else{
			_pR_Info.bOpen = true;
		}

		// The chosen ante goes from string to index, then to amount, then back to an index with
		// get_IDX. nRule4 ends up with that index and nMoney with the amount.
		string szAntiMoney 	= _szCurSelAnti;
		_pR_Info.nRule4 = _pR_Info.csANTE.check_Ante_char(_stInfo.nChLevel, ref szAntiMoney);
		_pR_Info.nMoney = _pR_Info.csANTE.getAnte(_pR_Info.nRule4, ref _pR_Info.nMoney);
		_pR_Info.nRule4 = _pR_Info.csANTE.get_IDX(_pR_Info.nMoney);

        PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);

		_pR_Info.nRule1 = _nCurSelRule;
		// 1 for a private room and 0 for an open one.
		_pR_Info.nRule5 = _pR_Info.bOpen ? 0 : 1;
		_pR_Info.bIpblock =  false; 
		_pR_Info.nMaxUser = GetRoomOptionUsers();


		int getIdx1 = _pR_Info.csANTE.check_Ante_char(_stInfo.nChLevel, ref szAntiMoney);
		long getMoney = 0;
		getMoney = _pR_Info.csANTE.getAnte(_stInfo.nChLevel, getIdx1, ref getMoney);

		bool[]  bLimitUV 		= new bool[3] {false, false, false};
		bool[]  bLimitForChannel 	= new bool[3] {false, false, false};

		if (bLimitForChannel[0] && bLimitUV[0]) {
			return;
		}else if (bLimitForChannel[1] && bLimitUV[1]) {
			return;
		}else if (bLimitForChannel[2] && bLimitUV[2]) {
			return;
		}

		// Right after the request is sent, the same object the caller gave to set_Info is cleared.
		gPTBuffer.req_MakeRoom( _pR_Info);
		_pR_Info.clear(true);

		// Saved so the next Show starts with this rule.
		Config.setInt(CONFIGIDX.BIXA_VALUE1, _nCurSelRule);

		EnableWindow(false);
	}
	private void OnCANCEL() 
	{
		EnableWindow(false);
	}
	private void SetBlendWallScreen(float blend) {
		// Only the alpha changes; 0 is fully see-through.
		sprWScreen.color = new Color(1f, 1f, 1f, blend);
	}
	/// <summary>
	/// Showing moves the dialog to Z -30 and gives it depth 100, with the ante list at 110 so it
	/// draws on top. The backdrop fades from alpha 0 toward 0.7 and the password box is emptied.
	/// Hiding restores the saved position and sets negative depths. The active state is set last.
	/// </summary>
	public void EnableWindow(bool onOff) 
	{
		if(onOff) {
            gameObject.transform.localPosition = new Vector3(orgX,orgY, -30);
            gameObject.GetComponent<UIPanel>().depth = 100;

            upAntiLIst.depth = 110;

            SetBlendWallScreen(0f);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0.0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
			uiPassword.value = string.Empty;
		}else{
            gameObject.transform.localPosition = new Vector3(orgX, orgY, orgZ);
            gameObject.GetComponent<UIPanel>().depth = -100;

            upAntiLIst.depth = -110;

        }

		gameObject.SetActive(onOff);
	}

}
