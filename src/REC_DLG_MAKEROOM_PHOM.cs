using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Room-creation dialog: lists the stakes for the player's channel level, keeps the chosen stake,
/// attach rule and mission option, and sends the room request from OnOK.
/// </summary>
public class REC_DLG_MAKEROOM_PHOM : MonoBehaviour
{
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

	private bool _bUse_Lock;

	private bool _bUse_AnteX2;

	private bool _bUse_AnteX3;

	private bool _bUse_AnteX5;

	private bool _bUse_SuperRoom;

	private bool _bUse_IpBlock;

	private stMYINFO _stInfo;

	private stMAKEROOM _pR_Info;

	private long _nCurSelAnti;

	private float orgX;

	private float orgY;

	private float orgZ;

	private float fScroll;

	private List<stITEM> _lList = new List<stITEM>();

	private string _szCurSelAnti = string.Empty;

	private int _nCurSelRule = 1;

	private int _nCurSelRuleAttach = 1;

	/// <summary>
	/// The starting position is kept so that EnableWindow(false) can put the dialog back where the
	/// scene placed it.
	/// </summary>
	private void Awake()
	{
		REC_DLG_MAKEROOM_PHOM.Instance = this;
		this.orgX = base.transform.localPosition.x;
		this.orgY = base.transform.localPosition.y;
		this.orgZ = base.transform.localPosition.z;
	}

	private void Start()
	{
		if (!this.Init())
		{
			UnityEngine.Debug.Log("REC_DLG_MAKEROOM_PHOM : Start(), \tERROR Init()");
		}
		// The dialog starts hidden and is only shown through EnableWindow(true).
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

	/// <summary>
	/// The gold sprite marks the chosen option. true highlights the tradition button (btnMission1),
	/// false the mission button (btnMission2).
	/// </summary>
	private void SwitchTraditionOrMission(bool bTradition)
	{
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

	/// <summary>
	/// All item flags are reset first so that items from an earlier call do not carry over. Code 7
	/// also sets the lock flag.
	/// </summary>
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

	/// <summary>
	/// Rebuilds the stake list, picks a default stake, and restores the saved rule choices and the
	/// limit message.
	/// </summary>
	public void Show()
	{
		int num = 0;
		Transform transform = base.transform.FindChild("PANEL_ANTILIST/Grid").transform;
		// GetComponentsInChildren includes the grid itself at index 0, so the loop stops above 0
		// and keeps the grid.
		Transform[] componentsInChildren = transform.GetComponentsInChildren<Transform>(true);
		for (int i = componentsInChildren.Length - 1; i > 0; i--)
		{
			// DestroyImmediate is needed here. _input_EntryMoney scans the grid's children, and
			// stale items would still be found if their destruction were deferred.
			UnityEngine.Object.DestroyImmediate(componentsInChildren[i].gameObject);
		}
		this._pR_Info.csANTE.setLevel(this._stInfo.nChLevel);
		int num2 = 0;
		long num3 = 0L;
		long num4 = this._pR_Info.csANTE.get_Default();
		if (this._stInfo.nPlatinum == 1)
		{
			int num5 = 0;
			num2 = this._pR_Info.csANTE.get_Count(this._stInfo.nChLevel, ref num5);
			// Stakes are added from the last index down to 0.
			for (int j = num2 - 1; j >= 0; j--)
			{
				if (this._input_EntryMoney(j, this._stInfo.nChLevel))
				{
					string text = string.Empty;
					long anteText = this._pR_Info.csANTE.getAnte_char(j, ref text);
					GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("Prefab/ITEM_ANTI")) as GameObject;
					gameObject.name = "ITEM_ANTI";
					gameObject.transform.parent = transform;
					gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
					gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
					UILabel componentInChildren = gameObject.GetComponentInChildren<UILabel>();
					if (anteText == 0L)
					{
						componentInChildren.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
						UISprite component = gameObject.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						component.enabled = false;
					}
					else
					{
						UISprite component2 = gameObject.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						componentInChildren.color = Color.white;
						gPTBuffer.SetGold(anteText, componentInChildren, component2, GOLD_SORT.CENTER, false, false, false);
					}
					UIButtonMessage component3 = gameObject.GetComponent<UIButtonMessage>();
					component3.target = base.gameObject;
					ITEM_ANTI component4 = gameObject.GetComponent<ITEM_ANTI>();
					component4._nAntiMoney = anteText;
					component4._szAntiMoney = text;
					// num3 tracks the largest stake the player can enter. Disabled items never
					// raise it.
					if (num3 < anteText)
					{
						num3 = anteText;
					}
					num++;
				}
				else
				{
					// Stakes that are unaffordable, or whose amount is already in the grid, are
					// still listed but greyed and disabled.
					string text2 = string.Empty;
					long anteText2 = this._pR_Info.csANTE.getAnte_char(j, ref text2);
					GameObject gameObject2 = UnityEngine.Object.Instantiate(Resources.Load("Prefab/ITEM_ANTI")) as GameObject;
					gameObject2.name = "ITEM_ANTI";
					gameObject2.transform.parent = transform;
					gameObject2.transform.localPosition = new Vector3(0f, 0f, 0f);
					gameObject2.transform.localScale = new Vector3(1f, 1f, 1f);
					UILabel componentInChildren2 = gameObject2.GetComponentInChildren<UILabel>();
					if (anteText2 == 0L)
					{
						componentInChildren2.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
						UISprite component5 = gameObject2.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						component5.enabled = false;
					}
					else
					{
						UISprite component6 = gameObject2.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						componentInChildren2.color = Color.white;
						gPTBuffer.SetGold(anteText2, componentInChildren2, component6, GOLD_SORT.CENTER, false, false, false);
						// Grey is applied after the amount is written, so the item reads as
						// unavailable.
						componentInChildren2.color = Color.gray;
						component6.color = Color.gray;
					}
					UIImageButton component7 = gameObject2.GetComponent<UIImageButton>();
					component7.isEnabled = false;
					component7.GetComponentsInChildren<UISprite>()[1].color = Color.gray;
					UIButtonMessage component8 = gameObject2.GetComponent<UIButtonMessage>();
					component8.target = base.gameObject;
					ITEM_ANTI component9 = gameObject2.GetComponent<ITEM_ANTI>();
					component9._nAntiMoney = anteText2;
					component9._szAntiMoney = text2;
					num++;
				}
			}
			this._scAntiGrid.Reposition();
			// With no money the 0 stake is chosen. If there is no default, or the largest
			// affordable stake is below it, the largest affordable one is chosen. Otherwise the
			// default is used. Example: default 1000 and largest affordable 500 gives 500.
			if (gPTBuffer.stMyInfo.n64Money == 0L)
			{
				this._set_Default(0L);
			}
			else if (num4 == 0L || num3 < num4)
			{
				this._set_Default(num3);
			}
			else
			{
				this._set_Default(num4);
			}
		}
		else
		{
			int num6 = 0;
			num2 = this._pR_Info.csANTE.get_Count(this._stInfo.nChLevel, ref num6);
			for (int k = num2 - 1; k >= 0; k--)
			{
				if (this._input_EntryMoney(k, this._stInfo.nChLevel))
				{
					string text3 = string.Empty;
					long anteText3 = this._pR_Info.csANTE.getAnte_char(k, ref text3);
					GameObject gameObject3 = UnityEngine.Object.Instantiate(Resources.Load("Prefab/ITEM_ANTI")) as GameObject;
					gameObject3.name = "ITEM_ANTI";
					gameObject3.transform.parent = transform;
					gameObject3.transform.localPosition = new Vector3(0f, 0f, 0f);
					gameObject3.transform.localScale = new Vector3(1f, 1f, 1f);
					UILabel[] componentsInChildren2 = gameObject3.GetComponentsInChildren<UILabel>(true);
					if (anteText3 == 0L)
					{
						componentsInChildren2[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
						UISprite component10 = gameObject3.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						component10.enabled = false;
					}
					else
					{
						UISprite component11 = gameObject3.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						componentsInChildren2[0].color = Color.white;
						gPTBuffer.SetGold(anteText3, componentsInChildren2[0], component11, GOLD_SORT.CENTER, false, false, false);
					}
					UIButtonMessage component12 = gameObject3.GetComponent<UIButtonMessage>();
					component12.target = base.gameObject;
					ITEM_ANTI component13 = gameObject3.GetComponent<ITEM_ANTI>();
					component13._nAntiMoney = anteText3;
					component13._szAntiMoney = text3;
					if (num3 < anteText3)
					{
						num3 = anteText3;
					}
					num++;
				}
				else
				{
					string text4 = string.Empty;
					long anteText4 = this._pR_Info.csANTE.getAnte_char(k, ref text4);
					GameObject gameObject4 = UnityEngine.Object.Instantiate(Resources.Load("Prefab/ITEM_ANTI")) as GameObject;
					gameObject4.name = "ITEM_ANTI";
					gameObject4.transform.parent = transform;
					gameObject4.transform.localPosition = new Vector3(0f, 0f, 0f);
					gameObject4.transform.localScale = new Vector3(1f, 1f, 1f);
					UILabel[] componentsInChildren3 = gameObject4.GetComponentsInChildren<UILabel>(true);
					if (anteText4 == 0L)
					{
						componentsInChildren3[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
						UISprite component14 = gameObject4.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						component14.enabled = false;
					}
					else
					{
						UISprite component15 = gameObject4.transform.FindChild("K_GOLD").GetComponent<UISprite>();
						componentsInChildren3[0].color = Color.white;
						gPTBuffer.SetGold(anteText4, componentsInChildren3[0], component15, GOLD_SORT.CENTER, false, false, false);
						componentsInChildren3[0].color = Color.gray;
						component15.color = Color.gray;
					}
					UIImageButton component16 = gameObject4.GetComponent<UIImageButton>();
					component16.isEnabled = false;
					component16.GetComponentsInChildren<UISprite>()[1].color = Color.gray;
					UIButtonMessage component17 = gameObject4.GetComponent<UIButtonMessage>();
					component17.target = base.gameObject;
					ITEM_ANTI component18 = gameObject4.GetComponent<ITEM_ANTI>();
					component18._nAntiMoney = anteText4;
					component18._szAntiMoney = text4;
					num++;
				}
			}
			this._scAntiGrid.Reposition();
			if (gPTBuffer.stMyInfo.n64Money == 0L)
			{
				this._set_Default(0L);
			}
			else if (num4 == 0L || num3 < num4)
			{
				this._set_Default(num3);
			}
			else
			{
				this._set_Default(num4);
			}
		}
		// HOLLA_VALUE2 holds the mission checkbox (1 = checked). HOLLA_VALUE1 holds the attach
		// rule (1 = mission, anything else = tradition). Both are written back in OnOK.
		this._nCurSelRule = Config.getInt(CONFIGIDX.HOLLA_VALUE2);
		this._nCurSelRuleAttach = Config.getInt(CONFIGIDX.HOLLA_VALUE1);
		this.ucbAll.value = ((Config.getInt(CONFIGIDX.HOLLA_VALUE2) != 1) ? false : true);
		this.SwitchTraditionOrMission((Config.getInt(CONFIGIDX.HOLLA_VALUE1) != 1) ? true : false);
		string text5 = LTEXTMSG.get(LTEXTMSGIDX.MAKEROOM_LIMITMSG);
		// The amount is wrapped in NGUI colour markup; "[-]" ends the colour.
		text5 = text5.Replace("[@money]", "[fe9a2f]" + gPTBuffer.GetMoneyString(this._pR_Info.csANTE.GetLimitAnti(this._stInfo.nChLevel), true, true) + "[-]");
		text5 = text5.Replace("[@channel]", gPTBuffer.stMyInfo.szChannelName);
		this.m_lbLimitMsg.text = text5;
	}

	/// <summary>
	/// Returns false if a grid item already resolves to the same amount, so each amount is enabled
	/// at most once. Otherwise it returns whether the player's money passes the entry check for
	/// this stake.
	/// </summary>
	private bool _input_EntryMoney(int nNo, int nChLevel)
	{
		long num = 0L;
		num = this._pR_Info.csANTE.getAnte(nChLevel, nNo, ref num);
		int childCount = this._scAntiGrid.gameObject.transform.childCount;
		string text = string.Empty;
		ITEM_ANTI[] componentsInChildren = this._scAntiGrid.gameObject.GetComponentsInChildren<ITEM_ANTI>();
		foreach (ITEM_ANTI iTEM_ANTI in componentsInChildren)
		{
			text = iTEM_ANTI._szAntiMoney;
			long num2 = 0L;
			int num3 = this._pR_Info.csANTE.check_Ante_char(this._stInfo.nChLevel, ref text);
			long anti = this._pR_Info.csANTE.getAnte(this._stInfo.nChLevel, num3, ref num2);
			if (anti == num)
			{
				return false;
			}
		}
		return this._pR_Info.csANTE.check_entry(this._stInfo.n64Money, num);
	}

	/// <summary>
	/// Marks every item whose resolved stake equals nDefaulMoney and makes it the current
	/// selection.
	/// </summary>
	private void _set_Default(long nDefaulMoney)
	{
		int num = 0;
		string text = string.Empty;
		ITEM_ANTI[] componentsInChildren = this._scAntiGrid.gameObject.GetComponentsInChildren<ITEM_ANTI>(true);
		int num2 = 0;
		// The scroll bar is reset first. The position for the chosen item is applied 0.1 s later
		// by SerScroll.
		this.upAntiLIst.GetComponent<UIScrollView>().horizontalScrollBar.value = 0f;
		foreach (ITEM_ANTI iTEM_ANTI in componentsInChildren)
		{
			text = iTEM_ANTI._szAntiMoney;
			long nAnte = 0L;
			int num3 = this._pR_Info.csANTE.check_Ante_char(this._stInfo.nChLevel, ref text);
			long anti = this._pR_Info.csANTE.getAnte(this._stInfo.nChLevel, num3, ref nAnte);
			if (anti == nDefaulMoney)
			{
				iTEM_ANTI.set_Default(true);
				this._nCurSelAnti = iTEM_ANTI._nAntiMoney;
				this._szCurSelAnti = iTEM_ANTI._szAntiMoney;
				float num4 = 0f;
				float num5 = (float)componentsInChildren.Length;
				// Items in the first three positions scroll to the start and items in the last
				// three scroll to the end. All others leave the bar at 0. Example: 10 items with
				// the match at index 8 gives 10 - 8 = 2 < 3, so the bar goes to 1.
				if (num2 < 3)
				{
					num4 = 0f;
				}
				else if (num5 - (float)num2 < 3f)
				{
					num4 = 1f;
				}
				this.fScroll = num4;
				base.Invoke("SerScroll", 0.1f);
			}
			else
			{
				iTEM_ANTI.set_Default(false);
			}
			num2++;
		}
	}

	private void SerScroll()
	{
		this.upAntiLIst.GetComponent<UIScrollView>().horizontalScrollBar.value = this.fScroll;
	}

	/// <summary>
	/// Selection is matched by amount, so every item with that amount is highlighted.
	/// </summary>
	private void OnSELECTANTI(GameObject obj)
	{
		ITEM_ANTI component = obj.GetComponent<ITEM_ANTI>();
		this._nCurSelAnti = component._nAntiMoney;
		this._szCurSelAnti = component._szAntiMoney;
		ITEM_ANTI[] componentsInChildren = this._scAntiGrid.gameObject.GetComponentsInChildren<ITEM_ANTI>(true);
		foreach (ITEM_ANTI iTEM_ANTI in componentsInChildren)
		{
			if (iTEM_ANTI._nAntiMoney == this._nCurSelAnti)
			{
				iTEM_ANTI.set_Default(true);
			}
			else
			{
				iTEM_ANTI.set_Default(false);
			}
		}
	}

	private void OnTRADITION()
	{
		// 0 = tradition and 1 = mission. The value is sent as nRule1 and saved to HOLLA_VALUE1.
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
	/// An empty string returns true. OnOK only calls this for non-empty input.
	/// </summary>
	private bool check_password(string pwd)
	{
		char[] array = pwd.ToCharArray();
		for (int i = 0; i < array.Length; i++)
		{
			char c = array[i];
			int hashCode = (int)c;
			if (hashCode < 48 || hashCode > 57)
			{
				return false;
			}
		}
		return true;
	}

	private void OnOK()
	{
		// An empty password makes an open room. A password of 1 to 4 characters that passes
		// check_password makes a locked one.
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
		// The loading screen is shown before the request is sent.
		PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);
		string szText = this._szCurSelAnti;
		// The stake text is resolved to an index, then to an amount, and the index is taken again
		// from that amount through get_IDX.
		this._pR_Info.nRule4 = this._pR_Info.csANTE.check_Ante_char(this._stInfo.nChLevel, ref szText);
		this._pR_Info.nMoney = this._pR_Info.csANTE.getAnte(this._pR_Info.nRule4, ref this._pR_Info.nMoney);
		this._pR_Info.nRule4 = this._pR_Info.csANTE.get_IDX(this._pR_Info.nMoney);
		this._pR_Info.nRule1 = this._nCurSelRuleAttach;
		this._pR_Info.nRule2 = this._nCurSelRule;
		// nRule5 is 1 for a password room and 0 for an open room.
		this._pR_Info.nRule5 = ((!this._pR_Info.bOpen) ? 1 : 0);
		this._pR_Info.bIpblock = false;
		this._pR_Info.nMaxUser = this.GetRoomOptionUsers();
		int num = this._pR_Info.csANTE.check_Ante_char(this._stInfo.nChLevel, ref szText);
		long nMoney = 0L;
		nMoney = this._pR_Info.csANTE.getAnte(this._stInfo.nChLevel, num, ref nMoney);
		// The request is sent before clear(true) resets the room info. Swapping these two steps
		// would send an empty request.
		gPTBuffer.req_MakeRoom(this._pR_Info);
		this._pR_Info.clear(true);
		// The choices are saved only after a request has been sent; closing or cancelling the
		// dialog keeps the old values.
		Config.setInt(CONFIGIDX.HOLLA_VALUE1, this._nCurSelRuleAttach);
		Config.setInt(CONFIGIDX.HOLLA_VALUE2, this._nCurSelRule);
		this.EnableWindow(false);
	}

	private void OnUSERSCHANGE()
	{
	}

	private int GetRoomOptionUsers()
	{
		// With no popup value, MAX_USER is used. Anything below 2 is raised to 2. Convert.ToInt32
		// throws on text that is not a number.
		int num = gPTBuffer.MAX_USER;
		if (this._scFilterUsers.value != null)
		{
			num = Convert.ToInt32(this._scFilterUsers.value);
		}
		if (num < 2)
		{
			num = 2;
		}
		return num;
	}

	private void OnCANCEL()
	{
		this.EnableWindow(false);
	}

	private void SetBlendWallScreen(float blend)
	{
		this.sprWScreen.color = new Color(1f, 1f, 1f, blend);
	}

	public void EnableWindow(bool onOff)
	{
		if (onOff)
		{
			// When shown, the dialog moves to z -30 and its depths are raised, with the stake list
			// (110) above the dialog panel (100). The backdrop fades from 0 to 0.7.
			base.transform.localPosition = new Vector3(this.orgX, this.orgY, -30f);
			base.gameObject.GetComponent<UIPanel>().depth = 100;
			this.upAntiLIst.depth = 110;
			this.SetBlendWallScreen(0f);
			AniTickMgrMain.Instance.AddAniObject(this.sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(this.sprWScreen.gameObject, this.sprWScreen, 60, 0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(this.sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
			// The password is cleared on every open so it does not carry over to the next room.
			this.uiPassword.value = string.Empty;
		}
		else
		{
			// When hidden, the dialog returns to its original position and both depths go
			// negative.
			base.transform.localPosition = new Vector3(this.orgX, this.orgY, this.orgZ);
			base.gameObject.GetComponent<UIPanel>().depth = -100;
			this.upAntiLIst.depth = -110;
		}
		base.gameObject.SetActive(onOff);
	}
}
