/*
 * Drives a modal dialog for creating a domino room, where the player picks an ante, a rule and a
 * player count, and may set a numeric password. The caller must call set_Info before SetWindow,
 * because SetWindow reads the stored player info and room record to rebuild the ante grid and
 * choose a default ante. Clicks from the ante items and the rule buttons update the current ante
 * and rule. OnOK then fills the room record from that state, sends it through
 * gPTBuffer.req_MakeRoom and hides the window. The last chosen rule is kept in Config under
 * DOMINO_VALUE1 and read back each time the dialog is built.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class REC_DLG_MAKEROOM_DOMINO : MonoBehaviour
{
	public enum GAME_TYPE
	{
		DRAW,
		MUGGINS,
		BLOCK
	}

	/// <summary>
	/// Set in Awake, so it points at the most recently awakened dialog.
	/// </summary>
	public static REC_DLG_MAKEROOM_DOMINO Instance;
	public UISprite sprWScreen;
	public UILabel _lbTitle;
	public UILabel _lbExplanation;
	public UILabel _lbGameMoney;
	public UILabel _lbGameRule;
	public UILabel _lbRule_Draw;
	public UILabel _lbRule_Muggins;
	public UILabel _lbRule_Block;
	public UILabel _lbMaxPlayer;
	public UILabel _lbPassword;
	public UILabel _lbOkBtn;
	public UILabel _lbCancelBtn;
	public UIInput _inputPassword;
	public UIButton _btnOk;
	public UIButton _btnCancel;
	public UISprite _sprRule_Draw;
	public UISprite _sprRule_Block;
	public UISprite _sprRule_Muggins;
	/// <summary>
	/// Index 1 gets the gold sprite set when DRAW (0) is chosen, and index 0 gets it for any other
	/// value except 1.
	/// </summary>
	public UIImageButton[] imgbtn_BD;
	public UIGrid _gridRoomMoney;
	public UIPopupList _popupMaxPlayer;
	public UIPanel upAntiLIst;
	public UIButton[] ubAutoBets;
	public UISprite[] ussAutoBets;
	/// <summary>
	/// Player and room data supplied by set_Info; nearly every method below reads them.
	/// </summary>
	private stMYINFO _stInfo;
	private stMAKEROOM _pR_Info;
	/// <summary>
	/// The currently selected ante, set by _set_Default or OnSELECTANTI. OnOK uses only the string
	/// form.
	/// </summary>
	private long _nCurSelAnti;
	private string _szCurSelAnti = string.Empty;
	private List<stITEM> _lList = new List<stITEM>();
	/// <summary>
	/// 0 is DRAW, 1 is MUGGINS and 2 is BLOCK, matching what OnDRAW, OnMUGGINS and OnBLOCK assign.
	/// </summary>
	private int _CurSelRule = 1;
	/// <summary>
	/// The original local position, saved so EnableWindow can restore it after moving the dialog
	/// forward.
	/// </summary>
	private float _fOrgPosX;
	private float _fOrgPosY;
	private float _fOrgPosZ;
	private void Awake()
	{
		REC_DLG_MAKEROOM_DOMINO.Instance = this;
		_fOrgPosX = base.transform.localPosition.x;
		_fOrgPosY = base.transform.localPosition.y;
		_fOrgPosZ = base.transform.localPosition.z;
	}
	private void Start()
	{
		// Init always returns true, so this log line never runs.
		if (!Init())
		{
			UnityEngine.Debug.Log("REC_DLG_MAKEROOM : Start(), \tERROR Init()");
		}
		// The dialog starts hidden; it becomes visible only through an outside call to
		// EnableWindow(true).
		EnableWindow(false);
		SetUIText();
	}
	private bool Init()
	{
		UnityEngine.Debug.Log("Initializing");
		_CurSelRule = Config.getInt(CONFIGIDX.DOMINO_VALUE1);
		// A stored MUGGINS value is shown as DRAW on start-up.
		if (_CurSelRule == 1)
		{
			_CurSelRule = 0;
		}
		ChangeGameType(_CurSelRule);
		return true;
	}
	public void SetUIText()
	{
		_lbTitle.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_TITLE);
		_lbGameMoney.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_ANTE);
		_lbGameRule.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_RULE);
		_lbRule_Draw.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE_DRAW);
		_lbRule_Muggins.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE_MUGGINS);
		_lbRule_Block.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_RULE_BLOCK);
		_lbMaxPlayer.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_MAXUSER);
		_lbPassword.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_PW);
		_lbOkBtn.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		_lbCancelBtn.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
	}
	/// <summary>
	/// Must be called before SetWindow. The room record passed by ref is assigned to a field, and
	/// OnOK later writes to that field.
	/// </summary>
	public void set_Info(stMYINFO pInfo, ref stMAKEROOM pR_Info)
	{
		_stInfo = pInfo;
		_pR_Info = pR_Info;
	}
	public void SetWindow()
	{
		// GetComponentsInChildren includes the Grid transform itself at index 0, so the loop stops
		// above 0 and removes only the old ante items. DestroyImmediate matters here:
		// _input_EntryMoney scans the grid during this same call and must not see the old items.
		Transform tfTransform = base.transform.FindChild("PANEL_ANTILIST/Grid").transform;
		Transform[] childList = tfTransform.GetComponentsInChildren<Transform>(true);
		for (int i = childList.Length - 1; i > 0; i--)
		{
			UnityEngine.Object.DestroyImmediate(childList[i].gameObject);
		}
		_pR_Info.csANTE.setLevel(_stInfo.nChLevel);
		int anteCount = 0;
		long maxAnte = 0L;
		long defaultAnte = _pR_Info.csANTE.get_Default();
		// Both branches build the same items. The only difference is that the first takes the
		// first UILabel it finds, while the second collects all labels, including inactive ones,
		// and uses the first.
		if (_stInfo.nPlatinum == 1)
		{
			int nMasterIdx = 0;
			anteCount = _pR_Info.csANTE.get_Count(_stInfo.nChLevel, ref nMasterIdx);
			// Indices are walked from highest to lowest, so items are added to the grid in that
			// order.
			for (int idx = anteCount - 1; idx >= 0; idx--)
			{
				// An index gets a usable item only if its ante is not already in the grid and
				// check_entry accepts it for the player's money. Otherwise it is added greyed out
				// with its button disabled, so a repeated ante value appears as a disabled second
				// item.
				if (_input_EntryMoney(idx, _stInfo.nChLevel))
				{
					string szBuffer = string.Empty;
					long anteMoney = _pR_Info.csANTE.getAnte_char(idx, ref szBuffer);
					GameObject item = UnityEngine.Object.Instantiate(Resources.Load("Prefab/ITEM_ANTI")) as GameObject;
					item.name = "ITEM_ANTI";
					item.transform.parent = tfTransform;
					item.transform.localPosition = new Vector3(0f, 0f, 0f);
					item.transform.localScale = new Vector3(1f, 1f, 1f);
					UILabel pL = item.GetComponentInChildren<UILabel>();
					// A zero ante shows a fixed text and hides the gold icon instead of a
					// formatted amount.
					if (anteMoney == 0)
					{
						pL.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
						UISprite pS = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						pS.enabled = false;
					}
					else
					{
						UISprite pS = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						pL.color = Color.white;
						gPTBuffer.SetGold(anteMoney, pL, pS, GOLD_SORT.CENTER, false, false, false);
					}
					UIButtonMessage pUIRoomEntryButton = item.GetComponent<UIButtonMessage>();
					pUIRoomEntryButton.target = base.gameObject;
					ITEM_ANTI pITEM_Anti = item.GetComponent<ITEM_ANTI>();
					pITEM_Anti._nAntiMoney = anteMoney;
					pITEM_Anti._szAntiMoney = szBuffer;
					// maxAnte tracks only the enabled items. It is the fallback default when the
					// configured default is missing or too high.
					if (maxAnte < anteMoney)
					{
						maxAnte = anteMoney;
					}
				}
				else
				{
					string szBuffer = string.Empty;
					long anteMoney = _pR_Info.csANTE.getAnte_char(idx, ref szBuffer);
					GameObject item = UnityEngine.Object.Instantiate(Resources.Load("Prefab/ITEM_ANTI")) as GameObject;
					item.name = "ITEM_ANTI";
					item.transform.parent = tfTransform;
					item.transform.localPosition = new Vector3(0f, 0f, 0f);
					item.transform.localScale = new Vector3(1f, 1f, 1f);
					UILabel pL = item.GetComponentInChildren<UILabel>();
					if (anteMoney == 0)
					{
						pL.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
						UISprite pS = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						pS.enabled = false;
					}
					else
					{
						UISprite pS = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						pL.color = Color.white;
						gPTBuffer.SetGold(anteMoney, pL, pS, GOLD_SORT.CENTER, false, false, false);
						// SetGold runs before the grey tint is applied, so the grey overrides the
						// white set just above.
						pL.color = Color.gray;
						pS.color = Color.gray;
					}
					UIImageButton pB = item.GetComponent<UIImageButton>();
					pB.isEnabled = false;
					UIButtonMessage pUIRoomEntryButton = item.GetComponent<UIButtonMessage>();
					pUIRoomEntryButton.target = base.gameObject;
					ITEM_ANTI pITEM_Anti = item.GetComponent<ITEM_ANTI>();
					pITEM_Anti._nAntiMoney = anteMoney;
					pITEM_Anti._szAntiMoney = szBuffer;
				}
			}
			// Default choice, for example: the enabled antes are 100 and 500 and the default is
			// 1000. Since 500 < 1000, 500 is selected. With zero money, the ante 0 is selected
			// instead.
			if (gPTBuffer.stMyInfo.n64Money == 0L)
			{
				_set_Default(0L);
			}
			else if (defaultAnte == 0L || maxAnte < defaultAnte)
			{
				_set_Default(maxAnte);
			}
			else
			{
				_set_Default(defaultAnte);
			}
		}
		else
		{
			int nMasterIdx = 0;
			anteCount = _pR_Info.csANTE.get_Count(_stInfo.nChLevel, ref nMasterIdx);
			for (int idx = anteCount - 1; idx >= 0; idx--)
			{
				if (_input_EntryMoney(idx, _stInfo.nChLevel))
				{
					string szBuffer = string.Empty;
					long anteMoney = _pR_Info.csANTE.getAnte_char(idx, ref szBuffer);
					GameObject item = UnityEngine.Object.Instantiate(Resources.Load("Prefab/ITEM_ANTI")) as GameObject;
					item.name = "ITEM_ANTI";
					item.transform.parent = tfTransform;
					item.transform.localPosition = new Vector3(0f, 0f, 0f);
					item.transform.localScale = new Vector3(1f, 1f, 1f);
					UILabel[] pLs = item.GetComponentsInChildren<UILabel>(true);
					if (anteMoney == 0)
					{
						pLs[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
						UISprite pS = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						pS.enabled = false;
					}
					else
					{
						UISprite pS = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						pLs[0].color = Color.white;
						gPTBuffer.SetGold(anteMoney, pLs[0], pS, GOLD_SORT.CENTER, false, false, false);
					}
					UIButtonMessage pUIRoomEntryButton = item.GetComponent<UIButtonMessage>();
					pUIRoomEntryButton.target = base.gameObject;
					ITEM_ANTI pITEM_Anti = item.GetComponent<ITEM_ANTI>();
					pITEM_Anti._nAntiMoney = anteMoney;
					pITEM_Anti._szAntiMoney = szBuffer;
					if (maxAnte < anteMoney)
					{
						maxAnte = anteMoney;
					}
				}
				else
				{
					string szBuffer = string.Empty;
					long anteMoney = _pR_Info.csANTE.getAnte_char(idx, ref szBuffer);
					GameObject item = UnityEngine.Object.Instantiate(Resources.Load("Prefab/ITEM_ANTI")) as GameObject;
					item.name = "ITEM_ANTI";
					item.transform.parent = tfTransform;
					item.transform.localPosition = new Vector3(0f, 0f, 0f);
					item.transform.localScale = new Vector3(1f, 1f, 1f);
					UILabel[] pLs = item.GetComponentsInChildren<UILabel>(true);
					if (anteMoney == 0)
					{
						pLs[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
						UISprite pS = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						pS.enabled = false;
					}
					else
					{
						UISprite pS = item.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						pLs[0].color = Color.white;
						gPTBuffer.SetGold(anteMoney, pLs[0], pS, GOLD_SORT.CENTER, false, false, false);
						pLs[0].color = Color.gray;
						pS.color = Color.gray;
					}
					UIImageButton pB = item.GetComponent<UIImageButton>();
					pB.isEnabled = false;
					UIButtonMessage pUIRoomEntryButton = item.GetComponent<UIButtonMessage>();
					pUIRoomEntryButton.target = base.gameObject;
					ITEM_ANTI pITEM_Anti = item.GetComponent<ITEM_ANTI>();
					pITEM_Anti._nAntiMoney = anteMoney;
					pITEM_Anti._szAntiMoney = szBuffer;
				}
			}
			if (gPTBuffer.stMyInfo.n64Money == 0L)
			{
				_set_Default(0L);
			}
			else if (defaultAnte == 0L || maxAnte < defaultAnte)
			{
				_set_Default(maxAnte);
			}
			else
			{
				_set_Default(defaultAnte);
			}
		}
		_gridRoomMoney.Reposition();
		_gridRoomMoney.repositionNow = true;
		// Unlike Init, this reapplies the stored rule without mapping 1 to 0.
		_CurSelRule = Config.getInt(CONFIGIDX.DOMINO_VALUE1);
		ChangeGameType(_CurSelRule);
	}
	/// <summary>
	/// Reads the ante for the index, then compares it with the ante of each item already in the
	/// grid. Each item's ante is resolved from its stored string through check_Ante_char and
	/// getAnte. The call to getAnte without the true flag skips inactive items.
	/// </summary>
	private bool _input_EntryMoney(int nNo, int nChLevel)
	{
		long anteMoney = 0L;
		anteMoney = _pR_Info.csANTE.getAnte(nChLevel, nNo, ref anteMoney);
		string szAntiMoney = string.Empty;
		ITEM_ANTI[] pITEM_ANTI = _gridRoomMoney.gameObject.GetComponentsInChildren<ITEM_ANTI>();
		foreach (ITEM_ANTI it in pITEM_ANTI)
		{
			szAntiMoney = it._szAntiMoney;
			long getMoney2 = 0L;
			int getIdx1 = _pR_Info.csANTE.check_Ante_char(_stInfo.nChLevel, ref szAntiMoney);
			long itemAnte = _pR_Info.csANTE.getAnte(_stInfo.nChLevel, getIdx1, ref getMoney2);
			if (itemAnte == anteMoney)
			{
				return false;
			}
		}
		return _pR_Info.csANTE.check_entry(_stInfo.n64Money, anteMoney);
	}
	/// <summary>
	/// Marks every item whose resolved ante equals nDefaulMoney as the default and unmarks the
	/// rest. When several items match, the last one visited sets the current selection. When none
	/// match, the previous selection is kept.
	/// </summary>
	private void _set_Default(long nDefaulMoney)
	{
		string pBuf = string.Empty;
		ITEM_ANTI[] pITEM_ANTIs = _gridRoomMoney.gameObject.GetComponentsInChildren<ITEM_ANTI>(true);
		foreach (ITEM_ANTI it in pITEM_ANTIs)
		{
			pBuf = it._szAntiMoney;
			long getMoney2 = 0L;
			int getIdx1 = _pR_Info.csANTE.check_Ante_char(_stInfo.nChLevel, ref pBuf);
			long itemAnte = _pR_Info.csANTE.getAnte(_stInfo.nChLevel, getIdx1, ref getMoney2);
			if (itemAnte == nDefaulMoney)
			{
				it.set_Default(true);
				_nCurSelAnti = it._nAntiMoney;
				_szCurSelAnti = it._szAntiMoney;
			}
			else
			{
				it.set_Default(false);
			}
		}
	}
	/// <summary>
	/// Accepts only characters whose code is in 48..57, the ASCII digits '0' to '9'. An empty
	/// string passes, since the loop never runs; OnOK skips this check for an empty password
	/// anyway.
	/// </summary>
	private bool check_password(string pwd)
	{
		char[] arr = pwd.ToCharArray();
		for (int i = 0; i < arr.Length; i++)
		{
			int key = (int)arr[i];
			if (key >= 48 && key <= 57)
			{
				continue;
			}
			return false;
		}
		return true;
	}
	/// <summary>
	/// Receives clicks from the ante items, whose UIButtonMessage targets this object. It compares
	/// the raw _nAntiMoney value rather than re-resolving the string as _set_Default does. Disabled
	/// duplicates with the same amount are marked as well.
	/// </summary>
	private void OnSELECTANTI(GameObject obj)
	{
		ITEM_ANTI pITEM_ANTI = obj.GetComponent<ITEM_ANTI>();
		_nCurSelAnti = pITEM_ANTI._nAntiMoney;
		_szCurSelAnti = pITEM_ANTI._szAntiMoney;
		ITEM_ANTI[] pITEM_ANTIs = _gridRoomMoney.gameObject.GetComponentsInChildren<ITEM_ANTI>(true);
		foreach (ITEM_ANTI it in pITEM_ANTIs)
		{
			if (it._nAntiMoney == _nCurSelAnti)
			{
				it.set_Default(true);
			}
			else
			{
				it.set_Default(false);
			}
		}
	}
	/// <summary>
	/// Case 1 only swaps the three rule sprites and leaves the imgbtn_BD sprite sets and label
	/// colors unchanged. Any value other than 0 or 1 is styled as BLOCK.
	/// </summary>
	private void ChangeGameType(int type)
	{
		if (type == 0)
		{
			_sprRule_Draw.spriteName = "btn_gold";
			_sprRule_Block.spriteName = "btn_cancel";
			imgbtn_BD[0].normalSprite = "btn_cancel";
			imgbtn_BD[0].hoverSprite = "btn_cancel_over";
			imgbtn_BD[0].pressedSprite = "btn_cancel_down";
			imgbtn_BD[1].normalSprite = "btn_gold";
			imgbtn_BD[1].hoverSprite = "btn_gold_over";
			imgbtn_BD[1].pressedSprite = "btn_gold_down";
			// The chosen rule's label gets this color and the other rule's label gets the grey set
			// in the opposite branch.
			_lbRule_Draw.color = new Color(1f, 154f / 255f, 47f / 255f);
			_lbRule_Block.color = new Color(0.7450981f, 0.7450981f, 0.7450981f);
		}
		else if (type == 1)
		{
			_sprRule_Draw.spriteName = "b_blue_off";
			_sprRule_Block.spriteName = "b_blue_off";
			_sprRule_Muggins.spriteName = "b_makeblue";
		}
		else
		{
			_sprRule_Draw.spriteName = "btn_cancel";
			_sprRule_Block.spriteName = "btn_gold";
			imgbtn_BD[0].normalSprite = "btn_gold";
			imgbtn_BD[0].hoverSprite = "btn_gold_over";
			imgbtn_BD[0].pressedSprite = "btn_gold_down";
			imgbtn_BD[1].normalSprite = "btn_cancel";
			imgbtn_BD[1].hoverSprite = "btn_cancel_over";
			imgbtn_BD[1].pressedSprite = "btn_cancel_down";
			_lbRule_Draw.color = new Color(0.7450981f, 0.7450981f, 0.7450981f);
			_lbRule_Block.color = new Color(1f, 154f / 255f, 47f / 255f);
		}
	}
	/// <summary>
	/// With no popup value, it uses gPTBuffer.MAX_USER. Convert.ToInt32 throws on a non-numeric
	/// value. Results below 2 are raised to 2, so a popup value of "1" gives 2.
	/// </summary>
	private int GetRoomOptionUsers()
	{
		int maxUser = gPTBuffer.MAX_USER;
		if (_popupMaxPlayer.value != null)
		{
			maxUser = Convert.ToInt32(_popupMaxPlayer.value);
		}
		if (maxUser < 2)
		{
			maxUser = 2;
		}
		return maxUser;
	}
	private void OnDRAW()
	{
		_CurSelRule = 0;
		// DRAW and BLOCK are saved to Config right away; MUGGINS is not.
		Config.setInt(CONFIGIDX.DOMINO_VALUE1, _CurSelRule);
		ChangeGameType(_CurSelRule);
	}
	private void OnBLOCK()
	{
		_CurSelRule = 2;
		Config.setInt(CONFIGIDX.DOMINO_VALUE1, _CurSelRule);
		ChangeGameType(_CurSelRule);
	}
	private void OnMUGGINS()
	{
		_CurSelRule = 1;
		ChangeGameType(_CurSelRule);
	}
	private void OnOK()
	{
		// A password of 1 to 4 digits makes the room private. An empty field makes it open. A
		// longer or non-digit entry shows an error and returns before the loading screen or any
		// request.
		if (_inputPassword.value.Length > 0)
		{
			if (_inputPassword.value.Length > 4)
			{
				PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ROOM_ERR_INPUT_PW), false);
				return;
			}
			if (!check_password(_inputPassword.value))
			{
				PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ROOM_ERR_INPUT_PW), false);
				return;
			}
			_pR_Info.bOpen = false;
			_pR_Info.szPrivateNo = _inputPassword.value;
		}
		else
		{
			_pR_Info.bOpen = true;
		}
		PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);
		string szBuffer = _szCurSelAnti;
		UnityEngine.Debug.Log("MAKEROOM SelAnte : " + szBuffer);
		// MUGGINS is sent as rule 0 and is also saved that way below, so this method never stores
		// 1.
		if (_CurSelRule == 1)
		{
			_CurSelRule = 0;
		}
		_pR_Info.nRule1 = _CurSelRule;
		// The selected ante string is first resolved to an index, the index to an amount, and the
		// amount back to the index stored in nRule4.
		_pR_Info.nRule4 = _pR_Info.csANTE.check_Ante_char(_stInfo.nChLevel, ref szBuffer);
		_pR_Info.nMoney = _pR_Info.csANTE.getAnte(_pR_Info.nRule4, ref _pR_Info.nMoney);
		_pR_Info.nRule4 = _pR_Info.csANTE.get_IDX(_pR_Info.nMoney);
		UnityEngine.Debug.Log("MAKEROOM Check Ante : " + _pR_Info.nMoney.ToString());
		UnityEngine.Debug.Log("MAKEROOM   IDX Ante : " + _pR_Info.nRule1.ToString());
		_pR_Info.nRule2 = 0;
		_pR_Info.nRule3 = 0;
		_pR_Info.bIpblock = false;
		_pR_Info.nMaxUser = GetRoomOptionUsers();
		// The record is cleared right after the request, so set_Info must be called again before
		// the next SetWindow or OnOK.
		gPTBuffer.req_MakeRoom(_pR_Info);
		_pR_Info.clear(true);
		Config.setInt(CONFIGIDX.DOMINO_VALUE1, _CurSelRule);
		EnableWindow(false);
	}
	private void OnCANCEL()
	{
		EnableWindow(false);
	}
	private void OnCLOSE()
	{
		EnableWindow(false);
	}
	private void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1f, 1f, 1f, blend);
	}
	private void UpdateButton()
	{
		ChangeGameType(_CurSelRule);
	}
	public void EnableWindow(bool onOff)
	{
		if (onOff)
		{
			// Moving the dialog to z -30 and raising the depths puts it in front, with the ante
			// list panel drawn above the dialog panel.
			base.transform.localPosition = new Vector3(_fOrgPosX, _fOrgPosY, -30f);
			base.gameObject.GetComponent<UIPanel>().depth = 100;
			upAntiLIst.depth = 110;
			// The wall screen starts transparent and is animated toward an alpha of 0.7.
			SetBlendWallScreen(0f);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
			// Calls UpdateButton after 0.1 to reapply the rule visuals once the window is active.
			AniTickMgrMain.Instance.UTIL_TimeCallBack(base.gameObject, "UpdateButton", 0, 0.1f);
			_inputPassword.value = string.Empty;
		}
		else
		{
			// Restores the saved position and sends both panels to negative depths before the
			// object is deactivated.
			base.transform.localPosition = new Vector3(_fOrgPosX, _fOrgPosY, _fOrgPosZ);
			base.gameObject.GetComponent<UIPanel>().depth = -100;
			upAntiLIst.depth = -110;
		}
		// SetActive runs last, so the position and depth changes above apply before the object is
		// shown or hidden.
		base.gameObject.SetActive(onOff);
	}
}
