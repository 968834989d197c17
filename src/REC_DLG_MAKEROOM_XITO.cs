/*
 * Drives the make-room dialog. The caller passes the player info and room request to set_Info.
 * Show then rebuilds the ante button grid, picks a default ante and restores the last rule and
 * auto-bet choices from Config. Button handlers change the shared selection state (_nCurSelAnti,
 * _szCurSelAnti, _nCurSelRule, pokerMode, autobetIndex), and SwitchTraditionOrMission,
 * SetAutoBetMode and SetAutoBetFocus repaint sprites, colours and the rule message from it. OnOK
 * checks the optional numeric password, fills the stMAKEROOM fields, sends them through
 * gPTBuffer.req_MakeRoom and saves the choices to Config. EnableWindow shows or hides the panel by
 * moving it, changing depths and toggling the GameObject.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class REC_DLG_MAKEROOM_XITO : MonoBehaviour
{
	/// <summary>
	/// Static handle set in Awake; with several instances, the last one awakened wins.
	/// </summary>
	public static REC_DLG_MAKEROOM_XITO Instance = null;
	public UISprite	sprWScreen;
	
	public UILabel uOKLabel;
	public UILabel uCANCELLabel;
	public UILabel uMISSIONLabel;
	public UILabel uTRADLabel;
	
	public UILabel ul5PokerTradition;
	public UILabel ul5PokerMission;
	
	
	public UILabel ulTitle;
	public UILabel ulAnte;
	public UILabel ulRule;
	public UILabel ul5PokerRule;
	public UILabel ulMaxUser;
	public UILabel m_lbLimitMsg;
	
	public UILabel ulPassword;
	public UIInput uiPassword;
	
	public UIImageButton _scOk;
	public UIImageButton _scCancel;

	public UISprite ussTradition;
	public UISprite ussMission;

	public UIGrid _scAntiGrid;
	public UIPopupList _scFilterUsers;
	public UIPanel upAntiLIst;
	public UIImageButton[ ] ubAutoBets;
	public UISprite[ ] ussAutoBets; 
	public UILabel ulOption5Text;
	public UIImageButton btnMission1;
	public UIImageButton btnMission2;
	
	public UILabel lbRuleMsg;
	
	/// <summary>
	/// Room-item flags that set_Info fills from the lItemList entries whose bUse is set.
	/// </summary>
	private bool							_bUse_Lock;
	
	private bool							_bUse_AnteX2;

	private bool							_bUse_AnteX3;
	
	private bool							_bUse_AnteX5;
	
	private bool							_bUse_SuperRoom;
	
	private bool							_bUse_IpBlock;
	
	private stMYINFO						_stInfo;
	private stMAKEROOM						_pR_Info;
	
	/// <summary>
	/// Holds the selected ante amount, with its code string in _szCurSelAnti. OnOK turns the code
	/// back into an index and an amount.
	/// </summary>
	private long							_nCurSelAnti;
	private string							_szCurSelAnti = string.Empty;
	private List< stITEM >					_lList = new List< stITEM >();
	/// <summary>
	/// 0 pairs with SetAutoBetMode(5) and 1 with SetAutoBetMode(7). The value also picks which rule
	/// message appears and is sent as nRule4.
	/// </summary>
	private int                             _nCurSelRule = 1;
	/// <summary>
	/// Either 5 or 7. It sets the minimum player count in GetRoomOptionUsers and the options
	/// SetAutoBetMode offers.
	/// </summary>
	private int		pokerMode = 5; 
	/// <summary>
	/// 0 or 1, the highlighted auto-bet button. Only 1 shows a rule message, and the value is sent
	/// as nRule2.
	/// </summary>
	private int		autobetIndex = 1;
	/// <summary>
	/// Local position recorded in Awake; EnableWindow restores orgZ when hiding.
	/// </summary>
	private float orgX,orgY,orgZ;
	
	void Awake()
	{
		// Recorded before anything moves the panel, because EnableWindow(true) overwrites z with
		// -30.
		Instance = this;
		orgX = this.transform.localPosition.x;
		orgY = this.transform.localPosition.y;
		orgZ = this.transform.localPosition.z;
	}
	// Use this for initialization
	void Start ()
	{
		// Init paints the buttons first, then EnableWindow(false) hides the dialog, then the
		// labels get their localized text.
		if ( !Init() )
			Debug.Log( "REC_DLG_MAKEROOM : Start(), \tERROR Init()" );

		EnableWindow(false);
		SetUIText();
	}
	
	private bool Init()
	{
		Debug.Log("Initializing");
		// Paints the mission side as selected; Show repaints from Config later.
		SwitchTraditionOrMission(false);
		return true;
	}
	
	/// <summary>
	/// Fills every static label from LTEXTUI. It is public, so it can be run again to refresh the
	/// texts.
	/// </summary>
	public void SetUIText()
	{
		uOKLabel.text =		LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		uCANCELLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		uTRADLabel.text =	LTEXTUI.get(LTEXTUIIDX.COMMON_T_5POKER);
		uMISSIONLabel.text =LTEXTUI.get(LTEXTUIIDX.COMMON_T_7POKER);
		ulTitle.text =		LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_TITLE);
		ulAnte.text =		LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_ANTE);
		ulRule.text =		LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_RULE);
		ulMaxUser.text =	LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_MAXUSER);
		ul5PokerRule.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_5POKERHIDDENRULE);
		
		ul5PokerTradition.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_B_5POKEROPEN);
		ul5PokerMission.text	=   LTEXTUI.get(LTEXTUIIDX.MAKEROOM_B_5POKERHIDDEN);
		
		ulPassword.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_PW);
	}
	
	/// <summary>
	/// Stores the index, then gives that button the gold sprite set and the other button the cancel
	/// set. Only indices 0 and 1 are painted, so ubAutoBets and ussAutoBets need at least two
	/// entries.
	/// </summary>
	void SetAutoBetFocus(int index)
	{
		autobetIndex = index;
		
		for( int i=0; i<2; ++i)
		{
			if(i==autobetIndex)
			{
				ussAutoBets[i].spriteName = "btn_gold";
				
				ubAutoBets[i].normalSprite = "btn_gold";
				ubAutoBets[i].hoverSprite = "btn_gold_over";
				ubAutoBets[i].pressedSprite = "btn_gold_down";
						
			}
			else
			{
				ussAutoBets[i].spriteName = "btn_cancel";
				ubAutoBets[i].normalSprite = "btn_cancel";
				ubAutoBets[i].hoverSprite = "btn_cancel_over";
				ubAutoBets[i].pressedSprite = "btn_cancel_down";		
			}
		}
		// The rule message shows only for index 1. _nCurSelRule 1 picks the 7 texts and any other
		// value the 5 texts; channel level 1 picks STREET over FREE. Example: rule 0 at level 2
		// shows MAKEROOM_5FREEMSG.
		if(autobetIndex==1)
		{
			if(_nCurSelRule == 1)
			{
				if(gPTBuffer.stMyInfo.nChLevel == 1)
					lbRuleMsg.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_7STREETMSG);
				else
					lbRuleMsg.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_7FREEMSG);
				
			}
			else
			{
				if(gPTBuffer.stMyInfo.nChLevel == 1)
					lbRuleMsg.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_5STREETMSG);
				else
					lbRuleMsg.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_5FREEMSG);
			}
		}
		else
		{
			lbRuleMsg.text = string.Empty;
		}
		
		// Index 0 turns ul5PokerMission orange and ul5PokerTradition grey; index 1 does the
		// reverse.
		if( autobetIndex == 0 )
		{
			ul5PokerMission.color = new Color(1.0f, 0.6039216f, 0.18431373f);	
			ul5PokerTradition.color = new Color(0.74509805f, 0.74509805f, 0.74509805f);
		}
		else
		{
			ul5PokerMission.color = new Color(0.74509805f, 0.74509805f, 0.74509805f);		
			ul5PokerTradition.color = new Color(1.0f, 0.6039216f, 0.18431373f); 
		}
		
		
		
	}
	void EnableOption5Card(bool onOff)
	{
	}
	
	/// <summary>
	/// Sets pokerMode first, so GetRoomOptionUsers below clamps the current choice with the new
	/// mode's minimum.
	/// </summary>
	void SetAutoBetMode(int mode)
	{
		pokerMode = mode;
		
		if(pokerMode==7)
		{	
			EnableOption5Card(false);		
			// Read before the list is cleared, so the current pick survives the rebuild. Mode 7
			// offers 5 down to 2.
			int val = GetRoomOptionUsers();
			
			_scFilterUsers.items.Clear();
			
			_scFilterUsers.items.Add("5");
			_scFilterUsers.items.Add("4");
			_scFilterUsers.items.Add("3");
			_scFilterUsers.items.Add("2");
			
			if(val < 2 ) 
				val = 2;
			
			_scFilterUsers.value = val.ToString();
			
			// Mode 7 turns uMISSIONLabel orange and uTRADLabel grey.
			uMISSIONLabel.color = new Color(1.0f, 0.6039216f, 0.18431373f);	
			uTRADLabel.color = new Color(0.74509805f, 0.74509805f, 0.74509805f);
		}
		else
		{
			// Any mode other than 7 offers 5 down to 3. Example: leaving mode 7 with "2" selected,
			// GetRoomOptionUsers already lifts the value to 3, so "3" is shown.
			EnableOption5Card(true);
			
			int val = GetRoomOptionUsers();
			_scFilterUsers.items.Clear();
			
			_scFilterUsers.items.Add("5");
			_scFilterUsers.items.Add("4");
			_scFilterUsers.items.Add("3");
			
			if(val < 3 ) 
				val = 3;
			
			_scFilterUsers.value = val.ToString();
			
			
			uMISSIONLabel.color = new Color(0.74509805f, 0.74509805f, 0.74509805f);
			uTRADLabel.color = new Color(1.0f, 0.6039216f, 0.18431373f);
		}
		
	}
	
	/// <summary>
	/// true gives ussTradition and btnMission1 the gold set; false gives ussMission and btnMission2
	/// the gold set. The other pair gets the cancel set.
	/// </summary>
	void SwitchTraditionOrMission(bool bTradition)
	{
		
		if(bTradition)
		{
			ussTradition.spriteName = "btn_gold";
			ussMission.spriteName = "btn_cancel";
			
			btnMission1.normalSprite = "btn_gold";
			btnMission1.hoverSprite = "btn_gold_over";
			btnMission1.pressedSprite = "btn_gold_down";
			
			btnMission2.normalSprite = "btn_cancel";
			btnMission2.hoverSprite = "btn_cancel_over";
			btnMission2.pressedSprite = "btn_cancel_down";
			
		}
		else
		{
			ussTradition.spriteName = "btn_cancel";
			ussMission.spriteName = "btn_gold";
			
			btnMission2.normalSprite = "btn_gold";
			btnMission2.hoverSprite = "btn_gold_over";
			btnMission2.pressedSprite = "btn_gold_down";
			
			btnMission1.normalSprite = "btn_cancel";
			btnMission1.hoverSprite = "btn_cancel_over";
			btnMission1.pressedSprite = "btn_cancel_down";
		}
		
		// Same rule-message choice as SetAutoBetFocus, read from the current autobetIndex and
		// _nCurSelRule. Callers must therefore set _nCurSelRule before calling.
		if(autobetIndex==1)
		{
			if(_nCurSelRule == 1)
			{
				if(gPTBuffer.stMyInfo.nChLevel == 1)
					lbRuleMsg.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_7STREETMSG);
				else
					lbRuleMsg.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_7FREEMSG);
				
			}
			else
			{
				if(gPTBuffer.stMyInfo.nChLevel == 1)
					lbRuleMsg.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_5STREETMSG);
				else
					lbRuleMsg.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_5FREEMSG);
			}
		}
		else
		{
			lbRuleMsg.text = string.Empty;
		}
		
	}

	/// <summary>
	/// Must run before Show and OnOK, which read _stInfo and _pR_Info.csANTE. All flags are cleared
	/// first so items from an earlier call don't carry over.
	/// </summary>
	public void set_Info( stMYINFO pInfo, ref stMAKEROOM pR_Info)
	{
		_stInfo = pInfo;
		_pR_Info = pR_Info;

		_bUse_Lock = false;
		_bUse_AnteX2 = false;
		_bUse_AnteX3 = false;
		_bUse_AnteX5 = false;
		_bUse_SuperRoom = false;
		_bUse_IpBlock = false;
		
		// Codes 1, 2, 5, 6 and 11 set the lock, AnteX2, AnteX3, AnteX5 and IP-block flags. Code 7
		// sets both the super-room and lock flags. Other codes are ignored.
		for(int i = 0 ; i < _pR_Info.lItemList.Count ; i++) 
		{
			stITEM pItem = _pR_Info.lItemList[i];
			if(pItem.nCode == 1 && pItem.bUse)
				_bUse_Lock = true;
			if(pItem.nCode == 2 && pItem.bUse)
				_bUse_AnteX2 = true;
			if(pItem.nCode == 5 && pItem.bUse)
				_bUse_AnteX3 = true;
			if(pItem.nCode == 6 && pItem.bUse)
				_bUse_AnteX5 = true;
			if(pItem.nCode == 7 && pItem.bUse) {
				_bUse_SuperRoom = true; 
				_bUse_Lock = true;
			}
			if(pItem.nCode == 11 && pItem.bUse)
				_bUse_IpBlock = true;
		}
	}

	/// <summary>
	/// Rebuilds the ante grid from csANTE for the player's channel level. It then picks the default
	/// ante and restores the rule, mode and auto-bet choices saved in Config.
	/// </summary>
	public void Show()
	{
		int nIdx = 0;
		
		// Index 0 of GetComponentsInChildren is the grid's own transform, so the reverse loop
		// stops before it and deletes only the old buttons. Removal must be immediate, because
		// _input_EntryMoney scans the grid's children during this same call.
		Transform trsGrid = this.transform.FindChild( "PANEL_ANTILIST/Grid" ).transform;
		Transform[] arrObj = trsGrid.GetComponentsInChildren< Transform >(true);
		for( int i = arrObj.Length - 1 ; i > 0 ; --i )
			DestroyImmediate( arrObj[i].gameObject );
		
		// Set before get_Default and get_Count so both use the player's channel level.
		_pR_Info.csANTE.setLevel( _stInfo.nChLevel );
		
		int nAntiCount = 0;
		// Largest amount among enabled buttons only; it stays 0 if none is enabled.
		long maxAnti = 0;
		long defaultAnti = _pR_Info.csANTE.get_Default();
		
			
		// Platinum players; this branch builds the grid with the same steps as the branch below.
		if(_stInfo.nPlatinum == 1)//platinum
		{
			int nAnteLevelMax=0;
		
			nAntiCount = _pR_Info.csANTE.get_Count( _stInfo.nChLevel, ref nAnteLevelMax );
			
			// Walks ante indices from highest to lowest, so the grid lists them in that order.
			for( int i = nAntiCount-1 ; i >=0 ; --i)
			{
				
				// Clickable button: the amount isn't on the grid yet and check_entry accepts the
				// player's money for it.
				if( _input_EntryMoney( i, _stInfo.nChLevel ) )
				{
					string szChar = string.Empty;
					long nAntiMoney = _pR_Info.csANTE.getAnte_char( i, ref szChar );
					
					GameObject goAntiItem = (GameObject)Instantiate( Resources.Load( "Prefab/ITEM_ANTI" ) ); 
					goAntiItem.name = "ITEM_ANTI";
					goAntiItem.transform.parent = trsGrid;
					goAntiItem.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );
					goAntiItem.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
					
					UILabel[ ] labels = goAntiItem.GetComponentsInChildren<UILabel>(true);
					
					// A zero amount shows the COMMON_T_0ANTE text and hides the gold mark.
					// Otherwise SetGold writes the amount into the label and gold sprite.
					if( nAntiMoney == 0 )
					{
						labels[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);

						UISprite goldSprite = goAntiItem.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						goldSprite.enabled = false;
					}
					else
					{
						UISprite goldSprite = goAntiItem.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						labels[0].color = Color.white;
						
						gPTBuffer.SetGold( nAntiMoney, labels[ 0 ], goldSprite, GOLD_SORT.CENTER ,false,false,false);
					}
			
					UIButtonMessage button = goAntiItem.GetComponent<UIButtonMessage>();
					// Clicks on the button are sent to this dialog's GameObject.
					button.target = gameObject;
					
					// OnSELECTANTI and _set_Default read back the amount and code stored here.
					ITEM_ANTI itemAnti = goAntiItem.GetComponent<ITEM_ANTI>();
					itemAnti._nAntiMoney = nAntiMoney;
					itemAnti._szAntiMoney = szChar;
					
					if(maxAnti < nAntiMoney)
						maxAnti = nAntiMoney;
					
					nIdx++;
				}
				else
				{
					// The amount is already listed or check_entry rejects it. The button is still
					// added, but disabled, drawn grey and left out of maxAnti.
					string szChar = string.Empty;
					long nAntiMoney = _pR_Info.csANTE.getAnte_char( i, ref szChar );
					
					GameObject goAntiItem = (GameObject)Instantiate( Resources.Load( "Prefab/ITEM_ANTI" ) ); 
					goAntiItem.name = "ITEM_ANTI";
					goAntiItem.transform.parent = trsGrid;
					goAntiItem.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );
					goAntiItem.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
					
					UILabel[ ] labels = goAntiItem.GetComponentsInChildren<UILabel>(true);
					if( nAntiMoney == 0 )
					{
						labels[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
						
						UISprite goldSprite = goAntiItem.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						goldSprite.enabled = false;
					}
					else
					{
						UISprite goldSprite = goAntiItem.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						labels[0].color = Color.white;
						gPTBuffer.SetGold( nAntiMoney, labels[ 0 ], goldSprite, GOLD_SORT.CENTER ,false,false,false);
						// Grey is set after SetGold so it is the final colour.
						labels[0].color = Color.gray;
						goldSprite.color = Color.gray;
					}
					
					UIImageButton button = goAntiItem.GetComponent<UIImageButton>();
					button.isEnabled = false;
					// Greys the button's second UISprite; the index depends on the prefab's child
					// order.
					button.GetComponentsInChildren<UISprite>()[1].color = Color.gray;
					
					UIButtonMessage button2 = goAntiItem.GetComponent<UIButtonMessage>();
					button2.target = gameObject;
					
					ITEM_ANTI itemAnti = goAntiItem.GetComponent<ITEM_ANTI>();
					itemAnti._nAntiMoney = nAntiMoney;
					itemAnti._szAntiMoney = szChar;
					
					nIdx++;
				}
			}
			// A player with 0 money gets the 0 ante. If the default is 0 or above every enabled
			// amount, the largest enabled amount is used; otherwise the default itself. Example:
			// enabled amounts 100, 500 and 1000 with default 5000 select 1000.
			if(gPTBuffer.stMyInfo.n64Money == 0)
			{
				_set_Default(0);
			}
			//0 or no select.
			else if(defaultAnti == 0 || maxAnti < defaultAnti)
			{
				_set_Default(maxAnti);	
			}
			else
			{
			   _set_Default(defaultAnti);	
			}
			
		}
		else
		{
			// Regular players; same build and default choice as above.
			int nAnteLevelMax=0;
		
			nAntiCount = _pR_Info.csANTE.get_Count( _stInfo.nChLevel, ref nAnteLevelMax );
			
			for( int i = nAntiCount-1 ; i >=0 ; --i)
			{
				
				if( _input_EntryMoney( i, _stInfo.nChLevel ) )
				{
					string szChar = string.Empty;
					long nAntiMoney = _pR_Info.csANTE.getAnte_char( i, ref szChar );
					
					GameObject goAntiItem = (GameObject)Instantiate( Resources.Load( "Prefab/ITEM_ANTI" ) ); 
					goAntiItem.name = "ITEM_ANTI";
					goAntiItem.transform.parent = trsGrid;
					goAntiItem.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );
					goAntiItem.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
					
					UILabel[ ] labels = goAntiItem.GetComponentsInChildren<UILabel>(true);
					
					if( nAntiMoney == 0 )
					{
						labels[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);

						UISprite goldSprite = goAntiItem.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						goldSprite.enabled = false;
					}
					else
					{
						UISprite goldSprite = goAntiItem.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						labels[0].color = Color.white;
						
						gPTBuffer.SetGold( nAntiMoney, labels[ 0 ], goldSprite, GOLD_SORT.CENTER ,false,false,false);
					}
			
					UIButtonMessage button = goAntiItem.GetComponent<UIButtonMessage>();
					button.target = gameObject;
					
					ITEM_ANTI itemAnti = goAntiItem.GetComponent<ITEM_ANTI>();
					itemAnti._nAntiMoney = nAntiMoney;
					itemAnti._szAntiMoney = szChar;
					
					if(maxAnti < nAntiMoney)
						maxAnti = nAntiMoney;
					
					nIdx++;
				}
				else
				{
					string szChar = string.Empty;
					long nAntiMoney = _pR_Info.csANTE.getAnte_char( i, ref szChar );
					
					GameObject goAntiItem = (GameObject)Instantiate( Resources.Load( "Prefab/ITEM_ANTI" ) ); 
					goAntiItem.name = "ITEM_ANTI";
					goAntiItem.transform.parent = trsGrid;
					goAntiItem.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );
					goAntiItem.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
					
					UILabel[ ] labels = goAntiItem.GetComponentsInChildren<UILabel>(true);
					if( nAntiMoney == 0 )
					{
						labels[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
						
						UISprite goldSprite = goAntiItem.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						goldSprite.enabled = false;
					}
					else
					{
						UISprite goldSprite = goAntiItem.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						labels[0].color = Color.white;
						gPTBuffer.SetGold( nAntiMoney, labels[ 0 ], goldSprite, GOLD_SORT.CENTER ,false,false,false);
						labels[0].color = Color.gray;
						goldSprite.color = Color.gray;
					}
					
					UIImageButton button = goAntiItem.GetComponent<UIImageButton>();
					button.isEnabled = false;
					button.GetComponentsInChildren<UISprite>()[1].color = Color.gray;
					
					UIButtonMessage button2 = goAntiItem.GetComponent<UIButtonMessage>();
					button2.target = gameObject;
					
					ITEM_ANTI itemAnti = goAntiItem.GetComponent<ITEM_ANTI>();
					itemAnti._nAntiMoney = nAntiMoney;
					itemAnti._szAntiMoney = szChar;
					
					nIdx++;
				}
			}
			if(gPTBuffer.stMyInfo.n64Money == 0)
			{
				_set_Default(0);
			}
			//0 or no select.
			else if(defaultAnti == 0 || maxAnti < defaultAnti)
			{
				_set_Default(maxAnti);	
			}
			else
			{
			   _set_Default(defaultAnti);	
			}
		}
		
		// Lays out the new buttons; the scroll set in _set_Default is applied 0.1 s later, after
		// this layout.
		_scAntiGrid.Reposition();
		_scAntiGrid.repositionNow= true;
		
		// Restores the saved rule. SwitchTraditionOrMission(true) then paints the tradition side
		// whatever that rule is, while SetAutoBetMode uses 5 for a saved 0 and 7 for any other
		// value.
		_nCurSelRule = Config.getInt(CONFIGIDX.SAMCO_VALUE1);
		
		SwitchTraditionOrMission(true);
		
		if( Config.getInt(CONFIGIDX.SAMCO_VALUE1) == 0 ) 
			SetAutoBetMode(5);
		else
			SetAutoBetMode(7);
		
		// Restores the saved auto-bet index and sets the rule message from the rule just loaded.
		SetAutoBetFocus(Config.getInt(CONFIGIDX.SAMCO_VALUE2));
		string szMsg = LTEXTMSG.get(LTEXTMSGIDX.MAKEROOM_LIMITMSG);
		szMsg = szMsg.Replace("[@money]", "[fe9a2f]"+gPTBuffer.GetMoneyString(_pR_Info.csANTE.GetLimitAnti(_stInfo.nChLevel), true, true)+"[-]");
		szMsg = szMsg.Replace("[@channel]", gPTBuffer.stMyInfo.szChannelName);
	}

	/// <summary>
	/// Returns false when the amount at index nNo is already on a grid button. Otherwise it returns
	/// check_entry for the player's money. Each listed button's code is mapped back to an amount
	/// through check_Ante_char and getAnte before comparing.
	/// </summary>
	private bool _input_EntryMoney( int nNo, int nChLevel )
	{
		long nTempMoney = 0;
		nTempMoney = _pR_Info.csANTE.getAnte( nChLevel, nNo, ref nTempMoney );

		int cntObj = _scAntiGrid.gameObject.transform.childCount;

		string szTempChar = string.Empty;
// Without the include-inactive flag, only active buttons are scanned.
ITEM_ANTI[]	items = _scAntiGrid.gameObject.GetComponentsInChildren< ITEM_ANTI >();
		foreach( ITEM_ANTI item in items )
		{
			szTempChar = item._szAntiMoney;
			long now = 0;
			int Idx = _pR_Info.csANTE.check_Ante_char(_stInfo.nChLevel, ref szTempChar);
			long money = _pR_Info.csANTE.getAnte(_stInfo.nChLevel, Idx, ref now);
			if(money == nTempMoney)
				return false;
		}
		return _pR_Info.csANTE.check_entry( _stInfo.n64Money, nTempMoney );
	}
	
	/// <summary>
	/// Highlights every button whose code maps to nDefaulMoney and stores that button's amount and
	/// code as the selection. All other buttons get the unselected skin. With no match, the
	/// selection fields keep their earlier values.
	/// </summary>
	private void _set_Default( long nDefaulMoney )
	{
		string szTempChar = string.Empty;
		
		int i = 0;
	ITEM_ANTI[] items = _scAntiGrid.gameObject.GetComponentsInChildren<ITEM_ANTI>(true);
		
		foreach( ITEM_ANTI item in items )
		{
			szTempChar = item._szAntiMoney;
			long now = 0;
			int Idx = _pR_Info.csANTE.check_Ante_char(_stInfo.nChLevel, ref szTempChar);
			long money = _pR_Info.csANTE.getAnte(_stInfo.nChLevel, Idx, ref now);
			if( money == nDefaulMoney )
			{
				item.set_Default(true);
				
				_nCurSelAnti = item._nAntiMoney;
				_szCurSelAnti = item._szAntiMoney;
	
				// Scroll target from the match's position i among the items: 0.0 for the first
				// three, 1.0 when fewer than three buttons remain from i, otherwise 0.0. Example:
				// with 8 buttons, a match at i=6 gives 8-6=2, so 1.0; a match at i=4 gives 0.0.
				float sPos = 0.0f;
				float orgCnt = items.Length;
				
				if(i < 3)
					sPos = 0.0f; 
				else if(orgCnt-i < 3 )
				
					sPos = 1.0f; 
				fScroll = sPos; 
				// Every pending SerScroll call reads fScroll when it runs, so with several matches
				// the last match's value applies.
				Invoke("SerScroll",0.1f);
			}
			else
			{
				item.set_Default(false);
			}

			i++;
		}
	}
	/// <summary>
	/// Scroll value handed from _set_Default to SerScroll.
	/// </summary>
	float fScroll;
	/// <summary>
	/// Needs a UIScrollView with a horizontal scroll bar on upAntiLIst.
	/// </summary>
	void SerScroll()
	{
		upAntiLIst.GetComponent<UIScrollView>().horizontalScrollBar.value	= fScroll;
	}
	/// <summary>
	/// Makes the clicked button's amount and code the selection. It rehighlights buttons by amount,
	/// so buttons with equal amounts light up together.
	/// </summary>
	void OnSELECTANTI( GameObject obj )
	{
		ITEM_ANTI itemAnti = obj.GetComponent< ITEM_ANTI >();
		
		_nCurSelAnti = itemAnti._nAntiMoney;
		_szCurSelAnti = itemAnti._szAntiMoney;
		
		ITEM_ANTI[] items = _scAntiGrid.gameObject.GetComponentsInChildren< ITEM_ANTI >(true);
		
		foreach( ITEM_ANTI item in items )
		{
			if( item._nAntiMoney == _nCurSelAnti )
				item.set_Default(true);
			else
				item.set_Default(false);
		}
	}
	
	/// <summary>
	/// The rule is set first because SwitchTraditionOrMission reads it for the rule message.
	/// </summary>
	void OnTRADITION()
	{
	    _nCurSelRule = 0;
		SwitchTraditionOrMission(true);
		SetAutoBetMode(5);
	}
	
	void OnMISSION()
	{
	    _nCurSelRule = 1;
		SwitchTraditionOrMission(false);
		SetAutoBetMode(7);
		
	}
	
	/// <summary>
	/// Reads the player-count popup and falls back to gPTBuffer.MAX_USER when it has no value. It
	/// raises the count to at least 3 in mode 5, or 2 otherwise. Example: "2" in mode 5 returns 3.
	/// Convert.ToInt32 throws on non-numeric text; the lists built here hold only digits.
	/// </summary>
	int GetRoomOptionUsers()
	{
		int nRoomOptionUsers = gPTBuffer.MAX_USER;
		
		// Option List
		if( _scFilterUsers.value != null ) 
    		nRoomOptionUsers = System.Convert.ToInt32( _scFilterUsers.value );
    	if( pokerMode==5 )
    	{
			if(nRoomOptionUsers<3)
				nRoomOptionUsers=3;
		}
		else
		{
			if(nRoomOptionUsers<2)
				nRoomOptionUsers=2;
		}
    	return nRoomOptionUsers;
	}
	
	/// <summary>
	/// Closes without saving choices to Config, unlike OnCANCEL.
	/// </summary>
	void OnCLOSE()
	{
		EnableWindow(false);
	}
	
	/// <summary>
	/// True only when every character is an ASCII digit (codes 48 to 57); an empty string passes.
	/// </summary>
	bool check_password(string pwd)
	{
		int i;
		var arStr = pwd.ToCharArray(); 
		for(i=0; i<arStr.Length; i++) {
			var c = (int)arStr[i];
			if( c>=48 && c<=57 ) {
			} else {
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// An empty password makes an open room, and 1 to 4 digits make a private room with that
	/// number. A longer or non-digit password shows ROOM_ERR_INPUT_PW and returns before the
	/// loading screen, so the dialog stays open.
	/// </summary>
	void OnOK()
	{
		if( uiPassword.value.Length > 0 ) 
		{		
			if( uiPassword.value.Length > 4 ) 
			{
				PANMsgBox.Instance.MessageBox( string.Empty, LTEXTMSG.get( LTEXTMSGIDX.ROOM_ERR_INPUT_PW ), false );
				return;
			}
			if( !check_password(uiPassword.value) )
			{
				PANMsgBox.Instance.MessageBox( string.Empty, LTEXTMSG.get( LTEXTMSGIDX.ROOM_ERR_INPUT_PW ), false );
				return;
			}
							
			_pR_Info.bOpen = false;
			_pR_Info.szPrivateNo = uiPassword.value;
		}
		else
		{
			_pR_Info.bOpen = true;
		}
		
		PANLoading.Instance.EnableShow( LOADING_TYPE.LOADING, true );
		
		string szAnte = _szCurSelAnti;

		UnityEngine.Debug.Log("MAKEROOM SelAnte : " + szAnte);
		
		// The code string gives an index, and the index gives nMoney. nRule1 is then recomputed
		// from that amount with get_IDX.
		_pR_Info.nRule1 = _pR_Info.csANTE.check_Ante_char( _stInfo.nChLevel, ref szAnte );
		_pR_Info.nMoney = _pR_Info.csANTE.getAnte( _pR_Info.nRule1, ref _pR_Info.nMoney );
		
		_pR_Info.nRule1 = _pR_Info.csANTE.get_IDX( _pR_Info.nMoney ); 
		
		UnityEngine.Debug.Log("MAKEROOM Check Ante : " + _pR_Info.nMoney.ToString());
		UnityEngine.Debug.Log("MAKEROOM   IDX Ante : " + _pR_Info.nRule1.ToString());
		
		// nRule2 carries the auto-bet index and nRule4 the rule; nRule3, nRule5 and bIpblock are
		// sent as 0 and false.
		_pR_Info.nRule2 = autobetIndex;
		_pR_Info.nRule3 = 0;
		_pR_Info.nRule4 = _nCurSelRule;
		_pR_Info.nRule5 = 0;
		
		_pR_Info.bIpblock = false;
		
		_pR_Info.nMaxUser = GetRoomOptionUsers();

		gPTBuffer.req_MakeRoom( _pR_Info );
		// Cleared only after req_MakeRoom has received the filled fields. The saved rule and index
		// let the next Show restore them.
		_pR_Info.clear(true);

		Config.setInt( CONFIGIDX.SAMCO_VALUE1, _nCurSelRule );
		Config.setInt( CONFIGIDX.SAMCO_VALUE2, autobetIndex );
		
		EnableWindow(false);
	}
	
	/// <summary>
	/// Saves the choices like OnOK does, so Show restores them, but sends no request.
	/// </summary>
	void OnCANCEL()
	{
		Config.setInt( CONFIGIDX.SAMCO_VALUE1, _nCurSelRule );
		Config.setInt( CONFIGIDX.SAMCO_VALUE2, autobetIndex );
		EnableWindow(false);
	}
	
	private void SetBlendWallScreen(float blend)
	{	
		// Only the alpha changes; the colour stays white.
		sprWScreen.color = new Color( 1.0f, 1.0f, 1.0f, blend );	
	}
	
	/// <summary>
	/// Repaints rule, mode and auto-bet buttons from the current state. EnableWindow(true)
	/// schedules it by name.
	/// </summary>
	private void UpdateButton()
	{
		if(_nCurSelRule==0)
		{
			SwitchTraditionOrMission(true);
			SetAutoBetMode(5);
			SetAutoBetFocus(autobetIndex);
		}
		else
		{
			 SwitchTraditionOrMission(false);
				SetAutoBetMode(7);
				SetAutoBetFocus(autobetIndex);
		}
	}
	/// <summary>
	/// Showing moves the panel to z -30 and sets depths to 100 for the panel and 110 for the list.
	/// It starts the backdrop blend from alpha 0 with values 0.0 and 0.7, schedules UpdateButton
	/// with a 0.1 argument and clears the password. Hiding restores orgZ and negative depths, and
	/// SetActive runs last in both cases.
	/// </summary>
	public void EnableWindow(bool onOff)
	{
		if(onOff)
		{
			this.transform.localPosition = new Vector3(orgX, orgY, -30.0f);
			this.gameObject.GetComponent<UIPanel>().depth = 100;
			upAntiLIst.depth = 110;
			SetBlendWallScreen( 0.0f );			
			AniTickMgrMain.Instance.AddAniObject( sprWScreen.gameObject, false );
			AniTickMgrMain.Instance.SetAniBlend( sprWScreen.gameObject, sprWScreen, 60, 0.0f, 0.7f );
			AniTickMgrMain.Instance.EnableActiveMode( sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel );  
		 	AniTickMgrMain.Instance.UTIL_TimeCallBack(this.gameObject, "UpdateButton", 0, 0.1f);
		    uiPassword.value = string.Empty;
		}else
		{
			this.transform.localPosition = new Vector3(orgX, orgY, orgZ);
			this.gameObject.GetComponent<UIPanel>().depth = -100;
			upAntiLIst.depth = -110;
		}
		this.gameObject.SetActive(onOff);
	}
	/// <summary>
	/// Selects auto-bet index 0.
	/// </summary>
	private void OnAutoBet0()
	{
		SetAutoBetFocus(0);
	}
	
	/// <summary>
	/// Selects auto-bet index 1.
	/// </summary>
	private void OnAutoBet1()
	{
		SetAutoBetFocus(1);
	}
	private void OnAutoBet2()
	{
	}
	
	private void OnAutoBet3()
	{
	}
}
