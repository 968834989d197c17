/*
 * Builds and runs the room-creation dialog for a card game. set_Info must come before Show because
 * it supplies the player data and the room request that Show reads. Show rebuilds a horizontal
 * grid of stake buttons from the ante table: each button is enabled or grayed by
 * _input_EntryMoney, and one is preselected by _set_Default. Button clicks and the
 * tradition/mission toggles update the selected stake and rule fields. OnOK then fills the room
 * request, sends it through gPTBuffer.req_MakeRoom and saves the rule choices to Config, so the
 * next Show restores them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class REC_DLG_MAKEROOM_PHOM : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so the last dialog instance to wake is the one other code reaches through this
	/// field.
	/// </summary>
	public static REC_DLG_MAKEROOM_PHOM Instance;

	public UISprite sprWScreen;

	public UILabel uOKLabel;

	public UILabel uCANCELLabel;

	public UILabel uMISSIONLabel;

	public UILabel uTRADLabel;

	public UILabel ulTitle;

	public UILabel ulAnte;

	public UILabel ulRule;

	public UILabel ulMaxUser;

	public UILabel ulPassword;

	public UIInput uiPassword;

	public UILabel ulHeart;

	public UILabel m_lbLimitMsg;

	public UIToggle ucbAll;

	public UIPanel upAntiLIst;

	public UIPopupList _scFilterUsers;

	public UIImageButton _scOk;

	public UIImageButton _scCancel;

	public UISprite ussTradition;

	public UISprite ussMission;

	public UIGrid _scAntiGrid;

	public UIImageButton btnMission1;

	public UIImageButton btnMission2;

	/// <summary>
	/// The flags below are rebuilt on every set_Info call from the room request's item list.
	/// </summary>
	private bool _bUse_Lock;

	private bool _bUse_AnteX2;

	private bool _bUse_AnteX3;

	private bool _bUse_AnteX5;

	private bool _bUse_SuperRoom;

	private bool _bUse_IpBlock;

	private stMYINFO _stInfo;

	private stMAKEROOM _pR_Info;

	/// <summary>
	/// Amount and text key of the selected stake, written by _set_Default and OnSELECTANTI and read
	/// by OnOK.
	/// </summary>
	private long _nCurSelAnti;

	/// <summary>
	/// Resting position captured in Awake; EnableWindow keeps X and Y and only swaps Z between this
	/// value and -30.
	/// </summary>
	private float orgX;

	private float orgY;

	private float orgZ;

	/// <summary>
	/// Scrollbar value chosen by _set_Default and applied later by SerScroll.
	/// </summary>
	private float fScroll;

	private List<stITEM> _lList = new List<stITEM>();

	private string _szCurSelAnti = string.Empty;

	/// <summary>
	/// Saved to and restored from Config HOLLA_VALUE2; 1 when the ucbAll toggle is checked,
	/// otherwise 0.
	/// </summary>
	private int _nCurSelRule = 1;

	/// <summary>
	/// Saved to and restored from Config HOLLA_VALUE1; OnTRADITION sets 0 and OnMISSION sets 1.
	/// </summary>
	private int _nCurSelRuleAttach = 1;

	private void Awake()
	{
		REC_DLG_MAKEROOM_PHOM.Instance = this;
		this.orgX = base.transform.localPosition.x;
		this.orgY = base.transform.localPosition.y;
		this.orgZ = base.transform.localPosition.z;
	}

	private void Start()
	{
		// Init applies the mission styling and always returns true, so this log line is never
		// reached in the shown code.
		if (!this.Init())
		{
			UnityEngine.Debug.Log("REC_DLG_MAKEROOM_PHOM : Start(), \tERROR Init()");
		}
		// The dialog is hidden right after setup and stays hidden until EnableWindow(true) is
		// called.
		this.EnableWindow(false);
		this.SetUIText();
	}

	public void SetUIText()
	{
		this.uOKLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		this.uCANCELLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		this.uTRADLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_ATTACHMINE_PHOM);
		this.uMISSIONLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_ATTACHALL_PHOM);
		this.ulTitle.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_TITLE);
		this.ulRule.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_RULE);
		this.ulMaxUser.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_MAXUSER);
		this.ulPassword.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_PW);
		this.ulHeart.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_MISSION);
	}

	private bool Init()
	{
		UnityEngine.Debug.Log("Initializing");
		this.SwitchTraditionOrMission(false);
		return true;
	}

	private void SwitchTraditionOrMission(bool bTradition)
	{
		// Exactly one of the two buttons gets the gold sprites and the other gets the cancel
		// sprites, so only the chosen mode looks highlighted.
		if (bTradition)
		{
			this.ussTradition.spriteName = "btn_gold";
			this.ussMission.spriteName = "btn_cancel";
			this.btnMission1.normalSprite = "btn_gold";
			this.btnMission1.hoverSprite = "btn_gold_over";
			this.btnMission1.pressedSprite = "btn_gold_down";
			this.btnMission2.normalSprite = "btn_cancel";
			this.btnMission2.hoverSprite = "btn_cancel_over";
			this.btnMission2.pressedSprite = "btn_cancel_down";
		}
		else
		{
			this.ussTradition.spriteName = "btn_cancel";
			this.ussMission.spriteName = "btn_gold";
			this.btnMission2.normalSprite = "btn_gold";
			this.btnMission2.hoverSprite = "btn_gold_over";
			this.btnMission2.pressedSprite = "btn_gold_down";
			this.btnMission1.normalSprite = "btn_cancel";
			this.btnMission1.hoverSprite = "btn_cancel_over";
			this.btnMission1.pressedSprite = "btn_cancel_down";
		}
	}

	public void set_Info(stMYINFO pInfo, ref stMAKEROOM pR_Info)
	{
		this._stInfo = pInfo;
		this._pR_Info = pR_Info;
		this._bUse_Lock = false;
		this._bUse_AnteX2 = false;
		this._bUse_AnteX3 = false;
		this._bUse_AnteX5 = false;
		this._bUse_SuperRoom = false;
		this._bUse_IpBlock = false;
		// Each flag is set when any item in the list has the matching nCode and bUse is true; code
		// 7 sets both _bUse_SuperRoom and _bUse_Lock.
		for (int i = 0; i < this._pR_Info.lItemList.Count; i++)
		{
			if (this._pR_Info.lItemList[i].nCode == 1 && this._pR_Info.lItemList[i].bUse)
			{
				this._bUse_Lock = true;
			}
			if (this._pR_Info.lItemList[i].nCode == 2 && this._pR_Info.lItemList[i].bUse)
			{
				this._bUse_AnteX2 = true;
			}
			if (this._pR_Info.lItemList[i].nCode == 5 && this._pR_Info.lItemList[i].bUse)
			{
				this._bUse_AnteX3 = true;
			}
			if (this._pR_Info.lItemList[i].nCode == 6 && this._pR_Info.lItemList[i].bUse)
			{
				this._bUse_AnteX5 = true;
			}
			if (this._pR_Info.lItemList[i].nCode == 7 && this._pR_Info.lItemList[i].bUse)
			{
				this._bUse_SuperRoom = true;
				this._bUse_Lock = true;
			}
			if (this._pR_Info.lItemList[i].nCode == 11 && this._pR_Info.lItemList[i].bUse)
			{
				this._bUse_IpBlock = true;
			}
		}
	}

	public void Show()
	{
		int i1 = 0;
		// GetComponentsInChildren on a transform includes the Grid itself at index 0, so the loop
		// stops before index 0 and keeps the Grid. DestroyImmediate clears the old buttons at
		// once, so the duplicate check in _input_EntryMoney does not match buttons from an earlier
		// Show.
		Transform tfTransform = base.transform.FindChild("PANEL_ANTILIST/Grid").transform;
		Transform[] childList = tfTransform.GetComponentsInChildren<Transform>(true);
		for (int i = childList.Length - 1; i > 0; i--)
		{
			UnityEngine.Object.DestroyImmediate(childList[i].gameObject);
		}
		this._pR_Info.csANTE.setLevel(this._stInfo.nChLevel);
		int nMaxSize = 0;
		long nMaxMoney = 0L;
		// Read after setLevel so the default reflects the player's channel level.
		long nDefaulMoney = this._pR_Info.csANTE.get_Default();
		if (this._stInfo.nPlatinum == 1)
		{
			int nDefaulIdx = 0;
			nMaxSize = this._pR_Info.csANTE.get_Count(this._stInfo.nChLevel, ref nDefaulIdx);
			// Ante indices are walked from last to first, so the grid gets buttons in reverse
			// table order. Every index produces a button, and those refused by _input_EntryMoney
			// are added grayed and disabled.
			for (int j = nMaxSize - 1; j >= 0; j--)
			{
				if (this._input_EntryMoney(j, this._stInfo.nChLevel))
				{
					string szAntiMoney = string.Empty;
					long nAntiMoney = this._pR_Info.csANTE.getAnte_char(j, ref szAntiMoney);
					GameObject item = UnityEngine.Object.Instantiate(Resources.Load("Prefab/ITEM_ANTI")) as GameObject;
					item.name = "ITEM_ANTI";
					item.transform.parent = tfTransform;
					item.transform.localPosition = new Vector3(0f, 0f, 0f);
					item.transform.localScale = new Vector3(1f, 1f, 1f);
					UILabel pL = item.GetComponentInChildren<UILabel>();
					// A zero stake shows the localized zero-ante text and hides the gold icon,
					// because SetGold is not called for it.
					if (nAntiMoney == 0L)
					{
						pL.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
						UISprite pS = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						pS.enabled = false;
					}
					else
					{
						UISprite pS = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						pL.color = Color.white;
						gPTBuffer.SetGold(nAntiMoney, pL, pS, GOLD_SORT.CENTER, false, false, false);
					}
					UIButtonMessage pUIRoomEntryButton = item.GetComponent<UIButtonMessage>();
					pUIRoomEntryButton.target = base.gameObject;
					ITEM_ANTI pITEM_Anti = item.GetComponent<ITEM_ANTI>();
					pITEM_Anti._nAntiMoney = nAntiMoney;
					pITEM_Anti._szAntiMoney = szAntiMoney;
					// nMaxMoney tracks the largest stake the player can enter. Disabled items never
					// raise it.
					if (nMaxMoney < nAntiMoney)
					{
						nMaxMoney = nAntiMoney;
					}
					i1++;
				}
				else
				{
					string szAntiMoney = string.Empty;
					long nAntiMoney = this._pR_Info.csANTE.getAnte_char(j, ref szAntiMoney);
					GameObject item = UnityEngine.Object.Instantiate(Resources.Load("Prefab/ITEM_ANTI")) as GameObject;
					item.name = "ITEM_ANTI";
					item.transform.parent = tfTransform;
					item.transform.localPosition = new Vector3(0f, 0f, 0f);
					item.transform.localScale = new Vector3(1f, 1f, 1f);
					UILabel pL = item.GetComponentInChildren<UILabel>();
					if (nAntiMoney == 0L)
					{
						pL.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
						UISprite pS = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						pS.enabled = false;
					}
					else
					{
						UISprite pS = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						pL.color = Color.white;
						gPTBuffer.SetGold(nAntiMoney, pL, pS, GOLD_SORT.CENTER, false, false, false);
						// Grayed only after SetGold, which runs with the label set to white first.
						pL.color = Color.gray;
						pS.color = Color.gray;
					}
					UIImageButton pB = item.GetComponent<UIImageButton>();
					pB.isEnabled = false;
					// Index 1 is the second UISprite under the button, counting the button's own
					// sprite if it has one.
					pB.GetComponentsInChildren<UISprite>()[1].color = Color.gray;
					UIButtonMessage pUIRoomEntryButton = item.GetComponent<UIButtonMessage>();
					pUIRoomEntryButton.target = base.gameObject;
					ITEM_ANTI pITEM_Anti = item.GetComponent<ITEM_ANTI>();
					pITEM_Anti._nAntiMoney = nAntiMoney;
					pITEM_Anti._szAntiMoney = szAntiMoney;
					i1++;
				}
			}
			this._scAntiGrid.Reposition();
			// Picks the preselected stake. With no money, the zero stake is chosen. If the table
			// default is 0 or above the largest enterable stake, that largest stake is chosen; for
			// example, a default of 1000 with a top enterable stake of 500 selects 500. Otherwise
			// the table default is kept.
			if (gPTBuffer.stMyInfo.n64Money == 0L)
			{
				this._set_Default(0L);
			}
			else if (nDefaulMoney == 0L || nMaxMoney < nDefaulMoney)
			{
				this._set_Default(nMaxMoney);
			}
			else
			{
				this._set_Default(nDefaulMoney);
			}
		}
		else
		{
			// Same as the branch above, except the label is taken as the first UILabel, inactive
			// ones included, rather than through GetComponentInChildren.
			int nDefaulIdx = 0;
			nMaxSize = this._pR_Info.csANTE.get_Count(this._stInfo.nChLevel, ref nDefaulIdx);
			for (int k = nMaxSize - 1; k >= 0; k--)
			{
				if (this._input_EntryMoney(k, this._stInfo.nChLevel))
				{
					string szAntiMoney = string.Empty;
					long nAntiMoney = this._pR_Info.csANTE.getAnte_char(k, ref szAntiMoney);
					GameObject item = UnityEngine.Object.Instantiate(Resources.Load("Prefab/ITEM_ANTI")) as GameObject;
					item.name = "ITEM_ANTI";
					item.transform.parent = tfTransform;
					item.transform.localPosition = new Vector3(0f, 0f, 0f);
					item.transform.localScale = new Vector3(1f, 1f, 1f);
					UILabel[] pLs = item.GetComponentsInChildren<UILabel>(true);
					if (nAntiMoney == 0L)
					{
						pLs[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
						UISprite pS = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						pS.enabled = false;
					}
					else
					{
						UISprite pS = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						pLs[0].color = Color.white;
						gPTBuffer.SetGold(nAntiMoney, pLs[0], pS, GOLD_SORT.CENTER, false, false, false);
					}
					UIButtonMessage pUIRoomEntryButton = item.GetComponent<UIButtonMessage>();
					pUIRoomEntryButton.target = base.gameObject;
					ITEM_ANTI pITEM_Anti = item.GetComponent<ITEM_ANTI>();
					pITEM_Anti._nAntiMoney = nAntiMoney;
					pITEM_Anti._szAntiMoney = szAntiMoney;
					if (nMaxMoney < nAntiMoney)
					{
						nMaxMoney = nAntiMoney;
					}
					i1++;
				}
				else
				{
					string szAntiMoney = string.Empty;
					long nAntiMoney = this._pR_Info.csANTE.getAnte_char(k, ref szAntiMoney);
					GameObject item = UnityEngine.Object.Instantiate(Resources.Load("Prefab/ITEM_ANTI")) as GameObject;
					item.name = "ITEM_ANTI";
					item.transform.parent = tfTransform;
					item.transform.localPosition = new Vector3(0f, 0f, 0f);
					item.transform.localScale = new Vector3(1f, 1f, 1f);
					UILabel[] pLs = item.GetComponentsInChildren<UILabel>(true);
					if (nAntiMoney == 0L)
					{
						pLs[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
						UISprite pS = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						pS.enabled = false;
					}
					else
					{
						UISprite pS = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						pLs[0].color = Color.white;
						gPTBuffer.SetGold(nAntiMoney, pLs[0], pS, GOLD_SORT.CENTER, false, false, false);
						pLs[0].color = Color.gray;
						pS.color = Color.gray;
					}
					UIImageButton pB = item.GetComponent<UIImageButton>();
					pB.isEnabled = false;
					pB.GetComponentsInChildren<UISprite>()[1].color = Color.gray;
					UIButtonMessage pUIRoomEntryButton = item.GetComponent<UIButtonMessage>();
					pUIRoomEntryButton.target = base.gameObject;
					ITEM_ANTI pITEM_Anti = item.GetComponent<ITEM_ANTI>();
					pITEM_Anti._nAntiMoney = nAntiMoney;
					pITEM_Anti._szAntiMoney = szAntiMoney;
					i1++;
				}
			}
			this._scAntiGrid.Reposition();
			if (gPTBuffer.stMyInfo.n64Money == 0L)
			{
				this._set_Default(0L);
			}
			else if (nDefaulMoney == 0L || nMaxMoney < nDefaulMoney)
			{
				this._set_Default(nMaxMoney);
			}
			else
			{
				this._set_Default(nDefaulMoney);
			}
		}
		// Restores the choices that the last OnOK saved. The checkbox is on only when HOLLA_VALUE2
		// is 1, and tradition styling is shown whenever HOLLA_VALUE1 is not 1, matching
		// OnTRADITION storing 0.
		this._nCurSelRule = Config.getInt(CONFIGIDX.HOLLA_VALUE2);
		this._nCurSelRuleAttach = Config.getInt(CONFIGIDX.HOLLA_VALUE1);
		this.ucbAll.value = ((Config.getInt(CONFIGIDX.HOLLA_VALUE2) != 1) ? false : true);
		this.SwitchTraditionOrMission((Config.getInt(CONFIGIDX.HOLLA_VALUE1) != 1) ? true : false);
		string str = LTEXTMSG.get(LTEXTMSGIDX.MAKEROOM_LIMITMSG);
		// Fills the [@money] and [@channel] placeholders of the localized message, wrapping the
		// limit amount in an NGUI color tag.
		str = str.Replace("[@money]", "[fe9a2f]" + gPTBuffer.GetMoneyString(this._pR_Info.csANTE.GetLimitAnti(this._stInfo.nChLevel), true, true) + "[-]");
		str = str.Replace("[@channel]", gPTBuffer.stMyInfo.szChannelName);
		this.m_lbLimitMsg.text = str;
	}

	/// <summary>
	/// Returns false when the stake at nNo is already on a button in the grid. Each existing
	/// button's text is turned back into an index and then into an amount for the comparison.
	/// Otherwise the result of csANTE.check_entry with the player's money decides. Only active
	/// children are scanned.
	/// </summary>
	private bool _input_EntryMoney(int nNo, int nChLevel)
	{
		long getMoney = 0L;
		// getAnte both fills the ref argument and returns the amount, and the return value is what
		// is kept.
		getMoney = this._pR_Info.csANTE.getAnte(nChLevel, nNo, ref getMoney);
		string szAntiMoney = string.Empty;
		ITEM_ANTI[] pITEM_ANTI = this._scAntiGrid.gameObject.GetComponentsInChildren<ITEM_ANTI>();
		foreach (ITEM_ANTI it in pITEM_ANTI)
		{
			szAntiMoney = it._szAntiMoney;
			long getMoney2 = 0L;
			int getIdx1 = this._pR_Info.csANTE.check_Ante_char(this._stInfo.nChLevel, ref szAntiMoney);
			long getMoney3 = this._pR_Info.csANTE.getAnte(this._stInfo.nChLevel, getIdx1, ref getMoney2);
			if (getMoney3 == getMoney)
			{
				return false;
			}
		}
		return this._pR_Info.csANTE.check_entry(this._stInfo.n64Money, getMoney);
	}

	/// <summary>
	/// Marks the button whose stake resolves to nDefaulMoney and unmarks the rest, inactive ones
	/// included. If several buttons match, the last one becomes the selection; if none match,
	/// _nCurSelAnti and _szCurSelAnti keep their earlier values.
	/// </summary>
	private void _set_Default(long nDefaulMoney)
	{
		string szAntiMoney = string.Empty;
		ITEM_ANTI[] pITEM_ANTIs = this._scAntiGrid.gameObject.GetComponentsInChildren<ITEM_ANTI>(true);
		int i2 = 0;
		// The scrollbar is reset to the left first, so it stays there unless a match sets fScroll
		// otherwise.
		this.upAntiLIst.GetComponent<UIScrollView>().horizontalScrollBar.value = 0f;
		foreach (ITEM_ANTI it in pITEM_ANTIs)
		{
			szAntiMoney = it._szAntiMoney;
			long getMoney2 = 0L;
			int getIdx1 = this._pR_Info.csANTE.check_Ante_char(this._stInfo.nChLevel, ref szAntiMoney);
			long getMoney3 = this._pR_Info.csANTE.getAnte(this._stInfo.nChLevel, getIdx1, ref getMoney2);
			if (getMoney3 == nDefaulMoney)
			{
				it.set_Default(true);
				this._nCurSelAnti = it._nAntiMoney;
				this._szCurSelAnti = it._szAntiMoney;
				float pos = 0f;
				float size = (float)pITEM_ANTIs.Length;
				// The scroll goes to the start for the first three buttons and to the end when
				// fewer than three buttons follow the match; any other position also uses 0. With
				// 10 buttons, a match at index 8 gives 10 - 8 = 2 < 3, so the value is 1; index 5
				// gives 0.
				if (i2 < 3)
				{
					pos = 0f;
				}
				else if (size - (float)i2 < 3f)
				{
					pos = 1f;
				}
				this.fScroll = pos;
				// The scrollbar value is written 0.1 seconds later by SerScroll, not here.
				base.Invoke("SerScroll", 0.1f);
			}
			else
			{
				it.set_Default(false);
			}
			i2++;
		}
	}

	private void SerScroll()
	{
		this.upAntiLIst.GetComponent<UIScrollView>().horizontalScrollBar.value = this.fScroll;
	}

	/// <summary>
	/// Receives clicks through the UIButtonMessage target set in Show. Highlighting compares
	/// amounts, so every button with the same stake is marked.
	/// </summary>
	private void OnSELECTANTI(GameObject obj)
	{
		ITEM_ANTI pITEM_ANTI = obj.GetComponent<ITEM_ANTI>();
		this._nCurSelAnti = pITEM_ANTI._nAntiMoney;
		this._szCurSelAnti = pITEM_ANTI._szAntiMoney;
		ITEM_ANTI[] pITEM_ANTIs = this._scAntiGrid.gameObject.GetComponentsInChildren<ITEM_ANTI>(true);
		foreach (ITEM_ANTI it in pITEM_ANTIs)
		{
			if (it._nAntiMoney == this._nCurSelAnti)
			{
				it.set_Default(true);
			}
			else
			{
				it.set_Default(false);
			}
		}
	}

	private void OnTRADITION()
	{
		this._nCurSelRuleAttach = 0;
		this.SwitchTraditionOrMission(true);
	}

	private void OnMISSION()
	{
		this._nCurSelRuleAttach = 1;
		this.SwitchTraditionOrMission(false);
	}

	public void OnCHECKMISSION()
	{
		this._nCurSelRule = ((!this.ucbAll.value) ? 0 : 1);
	}

	private void OnCLOSE()
	{
		this.EnableWindow(false);
	}

	/// <summary>
	/// Accepts only the characters '0' through '9' (codes 48 to 57). An empty string passes, but
	/// OnOK only calls this for non-empty input.
	/// </summary>
	private bool check_password(string pwd)
	{
		char[] arr = pwd.ToCharArray();
		for (int i = 0; i < arr.Length; i++)
		{
			char c = arr[i];
			int key = (int)c;
			if (key < 48 || key > 57)
			{
				return false;
			}
		}
		return true;
	}

	private void OnOK()
	{
		// A non-empty password must be 1 to 4 digits and makes the room private (bOpen false).
		// Invalid input shows a message and returns before the loading screen is shown or anything
		// is sent. An empty password makes the room open.
		if (this.uiPassword.value.Length > 0)
		{
			if (this.uiPassword.value.Length > 4)
			{
				PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ROOM_ERR_INPUT_PW), false);
				return;
			}
			if (!this.check_password(this.uiPassword.value))
			{
				PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ROOM_ERR_INPUT_PW), false);
				return;
			}
			this._pR_Info.bOpen = false;
			this._pR_Info.szPrivateNo = this.uiPassword.value;
		}
		else
		{
			this._pR_Info.bOpen = true;
		}
		PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);
		string szAntiMoney = this._szCurSelAnti;
		// The selected stake text is turned into an ante index, then an amount, then back into an
		// index with get_IDX, so nRule4 and nMoney describe the same stake.
		this._pR_Info.nRule4 = this._pR_Info.csANTE.check_Ante_char(this._stInfo.nChLevel, ref szAntiMoney);
		this._pR_Info.nMoney = this._pR_Info.csANTE.getAnte(this._pR_Info.nRule4, ref this._pR_Info.nMoney);
		this._pR_Info.nRule4 = this._pR_Info.csANTE.get_IDX(this._pR_Info.nMoney);
		this._pR_Info.nRule1 = this._nCurSelRuleAttach;
		this._pR_Info.nRule2 = this._nCurSelRule;
		// nRule5 is 1 for a password room and 0 for an open one.
		this._pR_Info.nRule5 = ((!this._pR_Info.bOpen) ? 1 : 0);
		this._pR_Info.bIpblock = false;
		this._pR_Info.nMaxUser = this.GetRoomOptionUsers();
		int getIdx1 = this._pR_Info.csANTE.check_Ante_char(this._stInfo.nChLevel, ref szAntiMoney);
		long getMoney = 0L;
		getMoney = this._pR_Info.csANTE.getAnte(this._stInfo.nChLevel, getIdx1, ref getMoney);
		// The request is sent before clear(true) resets _pR_Info. The rule choices are then saved
		// to Config for the next Show.
		gPTBuffer.req_MakeRoom(this._pR_Info);
		this._pR_Info.clear(true);
		Config.setInt(CONFIGIDX.HOLLA_VALUE1, this._nCurSelRuleAttach);
		Config.setInt(CONFIGIDX.HOLLA_VALUE2, this._nCurSelRule);
		this.EnableWindow(false);
	}

	private void OnUSERSCHANGE()
	{
	}

	/// <summary>
	/// Reads the player-count popup and falls back to gPTBuffer.MAX_USER when it has no value.
	/// Convert.ToInt32 throws on non-numeric text. Results below 2 are raised to 2, so "1" gives 2.
	/// </summary>
	private int GetRoomOptionUsers()
	{
		int nLastSel = gPTBuffer.MAX_USER;
		if (this._scFilterUsers.value != null)
		{
			nLastSel = Convert.ToInt32(this._scFilterUsers.value);
		}
		if (nLastSel < 2)
		{
			nLastSel = 2;
		}
		return nLastSel;
	}

	private void OnCANCEL()
	{
		this.EnableWindow(false);
	}

	private void SetBlendWallScreen(float blend)
	{
		this.sprWScreen.color = new Color(1f, 1f, 1f, blend);
	}

	/// <summary>
	/// Showing moves the panel forward to Z = -30 and sets the stake list's depth (110) above the
	/// dialog (100). It clears the password and starts the wall sprite fading from alpha 0 toward
	/// 0.7. Hiding restores the captured Z and pushes both depths negative. SetActive runs last,
	/// after the position and depths are set.
	/// </summary>
	public void EnableWindow(bool onOff)
	{
		if (onOff)
		{
			base.transform.localPosition = new Vector3(this.orgX, this.orgY, -30f);
			base.gameObject.GetComponent<UIPanel>().depth = 100;
			this.upAntiLIst.depth = 110;
			this.SetBlendWallScreen(0f);
			AniTickMgrMain.Instance.AddAniObject(this.sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(this.sprWScreen.gameObject, this.sprWScreen, 60, 0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(this.sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
			this.uiPassword.value = string.Empty;
		}
		else
		{
			base.transform.localPosition = new Vector3(this.orgX, this.orgY, this.orgZ);
			base.gameObject.GetComponent<UIPanel>().depth = -100;
			this.upAntiLIst.depth = -110;
		}
		base.gameObject.SetActive(onOff);
	}
}
