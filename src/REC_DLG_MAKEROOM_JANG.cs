/*
 * Runs a create-room dialog built on NGUI. set_Info receives the player's info and a room request.
 * Show fills a scrolling grid with ante buttons and preselects one. The time and chance button
 * rows keep their choices in Config, per game code. OnOK checks the optional password, fills the
 * request and sends it through gPTBuffer.req_MakeRoom. The chosen ante is kept in _nCurSelAnti and
 * _szCurSelAnti, written by _set_Default and OnSELECTANTI and read by OnOK, and set_Info must run
 * before Show because Show reads _stInfo and _pR_Info.csANTE.
 */
using UnityEngine;
using System.Collections.Generic;

public class REC_DLG_MAKEROOM_JANG : MonoBehaviour
{

    /// <summary>
    /// Set to whichever instance ran Awake last; other code reaches the dialog through this field.
    /// </summary>
    public static REC_DLG_MAKEROOM_JANG Instance;

    public UISprite sprWScreen;

    public UILabel uOKLabel;
    public UILabel uCANCELLabel;

    public UILabel ulTitle;
    public UILabel ulGoldField;
    public UILabel ulTimeField;
    public UILabel ulChanceField;
    public UILabel m_lbLimitMsg;

    public UILabel ulPassword;
    public UIInput uiPassword;

    /// <summary>
    /// Root of the dialog: Show finds the ante grid by a path under it, and every ante button's
    /// UIButtonMessage targets it.
    /// </summary>
    public GameObject _ojMakeRoom;

    /// <summary>
    /// Update_Time and Update_Chance index ubTimes/lbTimer and ubChances/lbChance from 0 to 2, so
    /// each array needs at least three entries.
    /// </summary>
    public UIImageButton[] ubTimes;
    public UIImageButton[] ubChances;
    public UILabel[] lbTimer;
    public UILabel[] lbChance;



    /// <summary>
    /// _input_EntryMoney, _set_Default and OnSELECTANTI scan this grid's ITEM_ANTI children, so it
    /// must be the grid that Show fills through the PANEL_ANTILIST/Grid path.
    /// </summary>
    public UIGrid _scAntiGrid;
    public UIPanel upAntiLIst;


    private List<stITEM> _lList = new List<stITEM>();

    private bool _bIsShow_Password = false;
    /// <summary>
    /// set_Info clears these flags and then sets them from the request's item list.
    /// </summary>
    private bool _bUse_Lock = false;
    private bool _bUse_AnteX2 = false;
    private bool _bUse_AnteX3 = false;

    private bool _bUse_AnteX5 = false;
    private bool _bUse_SuperRoom = false;
    private bool _bUse_IpBlock = false;

    private stMYINFO _stInfo;
    /// <summary>
    /// Request that OnOK fills and sends; set_Info assigns it from the ref argument.
    /// </summary>
    private stMAKEROOM _pR_Info;

    /// <summary>
    /// Selected ante; OnOK copies _nCurSelAnti into nMoney.
    /// </summary>
    private long _nCurSelAnti = 0;
    private string _szCurSelAnti = string.Empty;

    /// <summary>
    /// Index 0 to 2 into the time buttons; Start replaces this default with the value stored in
    /// Config.
    /// </summary>
    private int _nCurSelTime = 1;
    private int _nCurSelChance = 1;



    /// <summary>
    /// Local position captured in Awake. EnableWindow(false) returns here, and EnableWindow(true)
    /// keeps x and y but uses its own z.
    /// </summary>
    private float orgX = 0.0f;
    private float orgY = 0.0f;
    private float orgZ = 0.0f;
    /// <summary>
    /// Scroll bar value chosen by _set_Default and applied later by SerScroll.
    /// </summary>
    private float fScroll = 0.0f;

    void Awake()
    {
        Instance = this;

        // Read in Awake, before Start calls EnableWindow(false) and moves the dialog, so the
        // stored position is the one set in the scene.
        orgX = this.transform.localPosition.x;
        orgY = this.transform.localPosition.y;
        orgZ = this.transform.localPosition.z;

    }


    // Use this for initialization
    void Start()
    {

        // Loads the stored choices and highlights the matching buttons before the dialog is
        // hidden.
        Update_Time();
        Update_Chance();

        EnableWindow(false);
        SetUIText();
    }

    /// <summary>
    /// Fills the fixed labels from LTEXTUI; it is public, so it can be run again.
    /// </summary>
    public void SetUIText()
    {
        uOKLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
        uCANCELLabel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);

        ulGoldField.text = LTEXTUI.get(LTEXTUIIDX.OPTION_T_JANG_ANTE);
        ulTimeField.text = LTEXTUI.get(LTEXTUIIDX.OPTION_T_JANG_TIME);
        ulChanceField.text = LTEXTUI.get(LTEXTUIIDX.OPTION_T_JANG_CHANCE);

        ulTitle.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_TITLE);
        ulPassword.text = LTEXTUI.get(LTEXTUIIDX.MAKEROOM_T_PW);
    }



    /// <summary>
    /// Stores the player info and the request, then sets flags from the items whose bUse is true.
    /// All six flags are cleared first, so flags from an earlier call don't carry over. Code 7 sets
    /// both _bUse_SuperRoom and _bUse_Lock; for example, codes 2 and 7 in use give AnteX2,
    /// SuperRoom and Lock true and the rest false.
    /// </summary>
    public void set_Info(stMYINFO pInfo, ref stMAKEROOM pR_Info)
    {
        _stInfo = pInfo;
        _pR_Info = pR_Info;
        _bUse_Lock = false;
        _bUse_AnteX2 = false;
        _bUse_AnteX3 = false;
        _bUse_AnteX5 = false;
        _bUse_SuperRoom = false;
        _bUse_IpBlock = false;

        for (int a = 0; a < _pR_Info.lItemList.Count; a++)
        {
            stITEM pItem = _pR_Info.lItemList[a];

            if (pItem.nCode == 1 && pItem.bUse == true)
            {
                _bUse_Lock = true;
            }

            if (pItem.nCode == 2 && pItem.bUse == true)
            {
                _bUse_AnteX2 = true;
            }

            if (pItem.nCode == 5 && pItem.bUse == true)
            {
                _bUse_AnteX3 = true;
            }

            if (pItem.nCode == 6 && pItem.bUse == true)
            {
                _bUse_AnteX5 = true;
            }

            if (pItem.nCode == 7 && pItem.bUse == true)
            {
                _bUse_SuperRoom = true;
                _bUse_Lock = true;
            }

            if (pItem.nCode == 11 && pItem.bUse == true)
            {
                _bUse_IpBlock = true;
            }
        }
    }

    /// <summary>
    /// Rebuilds the ante list for the player's channel level. Each ante index becomes a button; an
    /// index that fails _input_EntryMoney is still shown, but disabled and grayed. Then a default
    /// ante is selected and the grid is laid out.
    /// </summary>
    public void Show()
    {
        int nCnt = 0;
        Transform pObj = _ojMakeRoom.transform.FindChild("PANEL_ANTILIST/Grid").transform;
        // GetComponentsInChildren includes pObj itself at index 0. The loop stops at a > 0, so the
        // grid stays and only its descendants are destroyed.
        Transform[] pObjs = pObj.GetComponentsInChildren<Transform>(true);
        for (int a = pObjs.Length - 1; a > 0; a--)
        {
            // DestroyImmediate removes the old buttons at once, so the duplicate scan in
            // _input_EntryMoney, done later in this same call, doesn't see them.
            DestroyImmediate(pObjs[a].gameObject);
        }

        // Level is set before get_Default and get_Count read the ante table.
        _pR_Info.csANTE.setLevel(_stInfo.nChLevel);
        int nMaxAnte = 0;
        long n64Tmp = 0;
        long n64Default = _pR_Info.csANTE.get_Default();

        if (_stInfo.nPlatinum == 1)
        {
            int nIdx = 0;
            nMaxAnte = _pR_Info.csANTE.get_Count(_stInfo.nChLevel, ref nIdx);
            // Walks the ante indexes from nMaxAnte-1 down to 0, so buttons are added to the grid
            // in that order.
            for (int b = nMaxAnte - 1; b >= 0; b--)
            {
                if (_input_EntryMoney(b, _stInfo.nChLevel) == true)
                {
                    string szMoney = string.Empty;
                    long lMoney = _pR_Info.csANTE.getAnte_char(b, ref szMoney);

                    GameObject pItemOjObj = (GameObject)Instantiate(Resources.Load("Prefab/ITEM_ANTI"));
                    pItemOjObj.name = "ITEM_ANTI";

                    pItemOjObj.transform.parent = pObj;
                    pItemOjObj.transform.localPosition = new Vector3(0, 0, 0);
                    pItemOjObj.transform.localScale = new Vector3(1, 1, 1);
                    UILabel[] pItemLabel = pItemOjObj.GetComponentsInChildren<UILabel>(true);
                    // A zero ante shows the COMMON_T_0ANTE text and hides the gold sprite instead
                    // of showing an amount.
                    if (lMoney == 0)
                    {
                        pItemLabel[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);

                        UISprite pItemSpr = pItemOjObj.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        pItemSpr.enabled = false;
                    }
                    else
                    {
                        UISprite pItemSpr = pItemOjObj.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        pItemLabel[0].color = Color.white;
                        gPTBuffer.SetGold(lMoney, pItemLabel[0], pItemSpr);
                    }

                    UIButtonMessage pItemBtn = pItemOjObj.GetComponent<UIButtonMessage>();
                    pItemBtn.target = _ojMakeRoom;

                    ITEM_ANTI pTA = pItemOjObj.GetComponent<ITEM_ANTI>();
                    pTA._nAntiMoney = lMoney;
                    pTA._szAntiMoney = szMoney;

                    // n64Tmp ends as the largest ante among the enabled buttons, or 0 if none is
                    // enabled.
                    if (n64Tmp < lMoney)
                    {
                        n64Tmp = lMoney;
                    }

                    nCnt++;
                }
                else
                {
                    string szMoney = string.Empty;
                    long lMoney = _pR_Info.csANTE.getAnte_char(b, ref szMoney);

                    GameObject pItemOjObj = (GameObject)Instantiate(Resources.Load("Prefab/ITEM_ANTI"));
                    pItemOjObj.name = "ITEM_ANTI";

                    pItemOjObj.transform.parent = pObj;
                    pItemOjObj.transform.localPosition = new Vector3(0, 0, 0);
                    pItemOjObj.transform.localScale = new Vector3(1, 1, 1);
                    UILabel[] pItemLabel = pItemOjObj.GetComponentsInChildren<UILabel>(true);
                    if (lMoney == 0)
                    {
                        pItemLabel[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);
                        UISprite pItemSpr = pItemOjObj.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        pItemSpr.enabled = false;
                    }
                    else
                    {
                        UISprite pItemSpr = pItemOjObj.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        pItemLabel[0].color = Color.white;
                        gPTBuffer.SetGold(lMoney, pItemLabel[0], pItemSpr);
                        // Gray is applied after SetGold, so it is the color left on the label and
                        // sprite.
                        pItemLabel[0].color = Color.gray;
                        pItemSpr.color = Color.gray;
                    }

                    UIImageButton pIB = pItemOjObj.GetComponent<UIImageButton>();
                    pIB.isEnabled = false;
                    UISprite[] pISPR = pIB.GetComponentsInChildren<UISprite>();
                    // Relies on the prefab button having at least two UISprites; the second one is
                    // grayed.
                    pISPR[1].color = Color.gray;

                    UIButtonMessage pItemBtn = pItemOjObj.GetComponent<UIButtonMessage>();
                    pItemBtn.target = _ojMakeRoom;

                    ITEM_ANTI pTA = pItemOjObj.GetComponent<ITEM_ANTI>();
                    pTA._nAntiMoney = lMoney;
                    pTA._szAntiMoney = szMoney;
                    nCnt++;
                }

            }

            // Default rule: no money picks 0. Otherwise, if the table has no default or the
            // largest enterable ante is below it, that largest one is picked; if not, the table
            // default is. Example: default 1000 and largest enterable 500 picks 500; default 200
            // and largest 500 picks 200.
            if (gPTBuffer.stMyInfo.n64Money == 0)
            {
                _set_Default(0);
            }
            else
            {
                if (n64Default == 0 || n64Tmp < n64Default)
                {
                    _set_Default(n64Tmp);
                }
                else
                {
                    _set_Default(n64Default);
                }
            }
        }
        else
        {
            int nIdx = 0;
            nMaxAnte = _pR_Info.csANTE.get_Count(_stInfo.nChLevel, ref nIdx);
            for (int b = nMaxAnte - 1; b >= 0; b--)
            {
                if (_input_EntryMoney(b, _stInfo.nChLevel) == true)
                {

                    string szMoney = string.Empty;
                    long lMoney = _pR_Info.csANTE.getAnte_char(b, ref szMoney);

                    GameObject pItemOjObj = (GameObject)Instantiate(Resources.Load("Prefab/ITEM_ANTI"));
                    pItemOjObj.name = "ITEM_ANTI";

                    pItemOjObj.transform.parent = pObj;
                    pItemOjObj.transform.localPosition = new Vector3(0, 0, 0);
                    pItemOjObj.transform.localScale = new Vector3(1, 1, 1);
                    UILabel[] pItemLabel = pItemOjObj.GetComponentsInChildren<UILabel>(true);
                    if (lMoney == 0)
                    {
                        pItemLabel[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);

                        UISprite pItemSpr = pItemOjObj.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        pItemSpr.enabled = false;
                    }
                    else
                    {
                        UISprite pItemSpr = pItemOjObj.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        pItemLabel[0].color = Color.white;
                        gPTBuffer.SetGold(lMoney, pItemLabel[0], pItemSpr);
                    }

                    UIButtonMessage pItemBtn = pItemOjObj.GetComponent<UIButtonMessage>();
                    pItemBtn.target = _ojMakeRoom;

                    ITEM_ANTI pTA = pItemOjObj.GetComponent<ITEM_ANTI>();
                    pTA._nAntiMoney = lMoney;
                    pTA._szAntiMoney = szMoney;


                    if (n64Tmp < lMoney)
                    {
                        n64Tmp = lMoney;
                    }

                    nCnt++;
                }
                else
                {
                    string szMoney = string.Empty;
                    long lMoney = _pR_Info.csANTE.getAnte_char(b, ref szMoney);

                    GameObject pItemOjObj = (GameObject)Instantiate(Resources.Load("Prefab/ITEM_ANTI"));
                    pItemOjObj.name = "ITEM_ANTI";

                    pItemOjObj.transform.parent = pObj;
                    pItemOjObj.transform.localPosition = new Vector3(0, 0, 0);
                    pItemOjObj.transform.localScale = new Vector3(1, 1, 1);
                    UILabel[] pItemLabel = pItemOjObj.GetComponentsInChildren<UILabel>(true);
                    if (lMoney == 0)
                    {
                        pItemLabel[0].text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_0ANTE);

                        UISprite pItemSpr = pItemOjObj.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        pItemSpr.enabled = false;
                    }
                    else
                    {
                        UISprite pItemSpr = pItemOjObj.transform.FindChild("K_GOLD").GetComponent<UISprite>();
                        pItemLabel[0].color = Color.white;
                        gPTBuffer.SetGold(lMoney, pItemLabel[0], pItemSpr);
                        pItemLabel[0].color = Color.gray;
                        pItemSpr.color = Color.gray;
                    }

                    UIImageButton pIB = pItemOjObj.GetComponent<UIImageButton>();
                    pIB.isEnabled = false;
                    UISprite[] pISPR = pIB.GetComponentsInChildren<UISprite>();
                    pISPR[1].color = Color.gray;

                    UIButtonMessage pItemBtn = pItemOjObj.GetComponent<UIButtonMessage>();
                    pItemBtn.target = _ojMakeRoom;

                    ITEM_ANTI pTA = pItemOjObj.GetComponent<ITEM_ANTI>();
                    pTA._nAntiMoney = lMoney;
                    pTA._szAntiMoney = szMoney;


                    nCnt++;
                }

            }

            if (gPTBuffer.stMyInfo.n64Money == 0)
            {
                _set_Default(0);
            }
            else
            {
                if (n64Default == 0 || n64Tmp < n64Default)
                {
                    _set_Default(n64Tmp);
                }
                else
                {
                    _set_Default(n64Default);
                }
            }
        }

        // Lays the grid out after every button exists.
        _scAntiGrid.Reposition();

        string szMessage = LTEXTMSG.get(LTEXTMSGIDX.MAKEROOM_LIMITMSG);
        // The amount is wrapped in NGUI color markup before it replaces the placeholder.
        szMessage = szMessage.Replace("[@money]", "[fe9a2f]" + gPTBuffer.GetMoneyString(_pR_Info.csANTE.GetLimitAnti(_stInfo.nChLevel), true, true) + "[-]");
        szMessage = szMessage.Replace("[@channel]", gPTBuffer.stMyInfo.szChannelName);


    }

    /// <summary>
    /// Returns false if the grid already has a button with the same ante value as index nNo.
    /// Otherwise it returns check_entry for the player's money and that ante. Show calls it before
    /// adding each button, so only the first button of a value can be enabled.
    /// </summary>
    private bool _input_EntryMoney(int nNo, int nChLevel)
    {
        long n64Ante = 0;
        // The returned value overwrites what getAnte wrote through the ref argument.
        n64Ante = _pR_Info.csANTE.getAnte(nChLevel, nNo, ref n64Ante);

        int nCount = _scAntiGrid.gameObject.transform.childCount;
        string szMoney = string.Empty;

        // Without includeInactive, inactive buttons are skipped in this duplicate check.
        ITEM_ANTI[] pItem = _scAntiGrid.gameObject.GetComponentsInChildren<ITEM_ANTI>();
        foreach (ITEM_ANTI item in pItem)
        {
            szMoney = item._szAntiMoney;

            long n64AnteSub = 0;
            // Each button's stored string is turned back into an index and then into an ante, so
            // buttons are compared by value.
            int nNoSub = _pR_Info.csANTE.check_Ante_char(_stInfo.nChLevel, ref szMoney);
            long n64AnteTmp = _pR_Info.csANTE.getAnte(_stInfo.nChLevel, nNoSub, ref n64AnteSub);

            if (n64AnteTmp == n64Ante)
            {
                return false;
            }

        }

        return _pR_Info.csANTE.check_entry(_stInfo.n64Money, n64Ante);
    }

    /// <summary>
    /// Marks as default each button whose ante equals nDefaulMoney and clears the mark on the rest.
    /// A match stores the selection and picks a scroll position; if several buttons match, the last
    /// one's values remain.
    /// </summary>
    private void _set_Default(long nDefaulMoney)
    {
        string szMoney = string.Empty;
        int nCount = 0;
        ITEM_ANTI[] pItem = _scAntiGrid.gameObject.GetComponentsInChildren<ITEM_ANTI>(true);
        foreach (ITEM_ANTI item in pItem)
        {
            szMoney = item._szAntiMoney;

            long n64AnteSub = 0;
            int nNoSub = _pR_Info.csANTE.check_Ante_char(_stInfo.nChLevel, ref szMoney);
            long n64AnteTmp = _pR_Info.csANTE.getAnte(_stInfo.nChLevel, nNoSub, ref n64AnteSub);

            if (n64AnteTmp == nDefaulMoney)
            {
                item.set_Default(true);
                _nCurSelAnti = item._nAntiMoney;
                _szCurSelAnti = item._szAntiMoney;

                float nScroll = 0.0f;
                float nTotalImg = pItem.Length;
                // Scroll rule by position: the first three buttons give 0 (start), the last three
                // give 1 (end), and others keep 0. Example: with 10 buttons, index 8 gives 10-8=2,
                // which is under 3, so 1; index 5 gives 0.
                if (nCount < 3)
                {
                    nScroll = 0.0f;
                }
                else if (nTotalImg - nCount < 3)
                {
                    nScroll = 1.0f;
                }

                fScroll = nScroll;

                // Invoke finds the method by its string name, so renaming SerScroll silently stops
                // the scroll. The value is applied 0.1 s later.
                Invoke("SerScroll", 0.1f);

            }
            else
            {
                item.set_Default(false);
            }

            nCount++;
        }
    }

    /// <summary>
    /// Sets the list's horizontal scroll bar to the value chosen in _set_Default.
    /// </summary>
    void SerScroll()
    {
        upAntiLIst.GetComponent<UIScrollView>().horizontalScrollBar.value = fScroll;
    }

    /// <summary>
    /// Handles a click on an ante button: it stores that button's ante and moves the selection mark
    /// to it.
    /// </summary>
    void OnSELECTANTI(GameObject obj)
    {
        ITEM_ANTI item = obj.GetComponent<ITEM_ANTI>();
        _nCurSelAnti = item._nAntiMoney;
        _szCurSelAnti = item._szAntiMoney;

        ITEM_ANTI[] pItem = _scAntiGrid.gameObject.GetComponentsInChildren<ITEM_ANTI>(true);
        foreach (ITEM_ANTI item2 in pItem)
        {
            // Compares by value, so every button with the same amount shows as selected.
            if (item2._nAntiMoney == _nCurSelAnti)
            {
                item2.set_Default(true);
            }
            else
            {
                item2.set_Default(false);
            }
        }
    }



    /// <summary>
    /// Reads the stored time index for the current game code and highlights that one of three
    /// buttons. The others get the cancel look and a gray label. A stored value outside 0 to 2
    /// leaves no button highlighted.
    /// </summary>
    void Update_Time()
    {
        if (gPTBuffer.GAMECODE == (int)PACKET_GAMECODE.COTUONG)
        {
            _nCurSelTime = Config.getInt(CONFIGIDX.COTUONG_VALUE1);
        }
        else
        {
            _nCurSelTime = Config.getInt(CONFIGIDX.CHESS_VALUE1);
        }

        for (int a = 0; a < 3; a++)
        {
            if (_nCurSelTime == a)
            {
                ubTimes[a].GetComponentInChildren<UISprite>().spriteName = "btn_gold";
                ubTimes[a].normalSprite = "btn_gold";
                ubTimes[a].hoverSprite = "btn_gold_over";
                ubTimes[a].pressedSprite = "btn_gold_down";
                lbTimer[a].color = new Color(255.0f / 255.0f, 154.0f / 255.0f, 47.0f / 255.0f);

            }
            else
            {
                ubTimes[a].GetComponentInChildren<UISprite>().spriteName = "btn_cancel";
                ubTimes[a].normalSprite = "btn_cancel";
                ubTimes[a].hoverSprite = "btn_cancel_over";
                ubTimes[a].pressedSprite = "btn_cancel_down";
                lbTimer[a].color = new Color(190.0f / 255.0f, 190.0f / 255.0f, 190.0f / 255.0f);
            }
        }
    }

    /// <summary>
    /// Same scheme as Update_Time, for the chance buttons and the VALUE2 setting.
    /// </summary>
    void Update_Chance()
    {
        if (gPTBuffer.GAMECODE == (int)PACKET_GAMECODE.COTUONG)
        {
            _nCurSelChance = Config.getInt(CONFIGIDX.COTUONG_VALUE2);
        }
        else
        {
            _nCurSelChance = Config.getInt(CONFIGIDX.CHESS_VALUE2);
        }

        for (int a = 0; a < 3; a++)
        {
            if (_nCurSelChance == a)
            {
                ubChances[a].GetComponentInChildren<UISprite>().spriteName = "btn_gold";
                ubChances[a].normalSprite = "btn_gold";
                ubChances[a].hoverSprite = "btn_gold_over";
                ubChances[a].pressedSprite = "btn_gold_down";
                lbChance[a].color = new Color(255.0f / 255.0f, 154.0f / 255.0f, 47.0f / 255.0f);

            }
            else
            {
                ubChances[a].GetComponentInChildren<UISprite>().spriteName = "btn_cancel";
                ubChances[a].normalSprite = "btn_cancel";
                ubChances[a].hoverSprite = "btn_cancel_over";
                ubChances[a].pressedSprite = "btn_cancel_down";
                lbChance[a].color = new Color(190.0f / 255.0f, 190.0f / 255.0f, 190.0f / 255.0f);
            }
        }
    }

    /// <summary>
    /// Stores the index before calling Update_Time, which reads Config again; in the other order
    /// the highlight would go back to the old choice.
    /// </summary>
    void OnTime0()
    {
        _nCurSelTime = 0;
        if (gPTBuffer.GAMECODE == (int)PACKET_GAMECODE.COTUONG)
        {
            Config.setInt(CONFIGIDX.COTUONG_VALUE1, _nCurSelTime);
        }
        else
        {
            Config.setInt(CONFIGIDX.CHESS_VALUE1, _nCurSelTime);
        }
        Update_Time();
    }

    /// <summary>
    /// Same pattern as OnTime0, with index 1.
    /// </summary>
    void OnTime1()
    {
        _nCurSelTime = 1;
        if (gPTBuffer.GAMECODE == (int)PACKET_GAMECODE.COTUONG)
        {
            Config.setInt(CONFIGIDX.COTUONG_VALUE1, _nCurSelTime);
        }
        else
        {
            Config.setInt(CONFIGIDX.CHESS_VALUE1, _nCurSelTime);
        }
        Update_Time();
    }

    /// <summary>
    /// Same pattern as OnTime0, with index 2.
    /// </summary>
    void OnTime2()
    {
        _nCurSelTime = 2;
        if (gPTBuffer.GAMECODE == (int)PACKET_GAMECODE.COTUONG)
        {
            Config.setInt(CONFIGIDX.COTUONG_VALUE1, _nCurSelTime);
        }
        else
        {
            Config.setInt(CONFIGIDX.CHESS_VALUE1, _nCurSelTime);
        }
        Update_Time();
    }

    /// <summary>
    /// Stores the chance index in Config before Update_Chance reads it back.
    /// </summary>
    void OnChance0()
    {
        _nCurSelChance = 0;
        if (gPTBuffer.GAMECODE == (int)PACKET_GAMECODE.COTUONG)
        {
            Config.setInt(CONFIGIDX.COTUONG_VALUE2, _nCurSelChance);
        }
        else
        {
            Config.setInt(CONFIGIDX.CHESS_VALUE2, _nCurSelChance);
        }
        Update_Chance();
    }

    void OnChance1()
    {
        _nCurSelChance = 1;
        if (gPTBuffer.GAMECODE == (int)PACKET_GAMECODE.COTUONG)
        {
            Config.setInt(CONFIGIDX.COTUONG_VALUE2, _nCurSelChance);
        }
        else
        {

            Config.setInt(CONFIGIDX.CHESS_VALUE2, _nCurSelChance);
        }
        Update_Chance();
    }

    void OnChance2()
    {
        _nCurSelChance = 2;
        if (gPTBuffer.GAMECODE == (int)PACKET_GAMECODE.COTUONG)
        {
            Config.setInt(CONFIGIDX.COTUONG_VALUE2, _nCurSelChance);
        }
        else
        {
            Config.setInt(CONFIGIDX.CHESS_VALUE2, _nCurSelChance);
        }
        Update_Chance();
    }

    /// <summary>
    /// Returns true only if every character code is from 48 to 57, the ASCII digits '0' to '9'. An
    /// empty string returns true.
    /// </summary>
    private bool check_password(string pwd)
    {
        char[] szTemp = pwd.ToCharArray();

        for (int a = 0; a < szTemp.Length; a++)
        {
            int nRst = szTemp[a];
            if (nRst >= 48 && nRst <= 57)
            {
                continue;
            }
            else
            {
                return false;
            }

        }
        return true;
    }

    /// <summary>
    /// Checks the password, fills the request and sends it, stores the time and chance choices,
    /// then closes the dialog.
    /// </summary>
    void OnOK()
    {
        _pR_Info.clear(true);
        // An empty password makes an open room. Otherwise it must be exactly four digits, which
        // becomes szPrivateNo with bOpen false.
        if (uiPassword.value.Length > 0)
        {
            if (uiPassword.value.Length != 4)
            {
                // Returning here keeps the dialog open so the password can be entered again; the
                // request was already cleared above.
                PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ROOM_ERR_INPUT_PW), false);
                return;
            }
            else
            {
                if (check_password(uiPassword.value) == false)
                {
                    PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ROOM_ERR_INPUT_PW), false);
                    return;
                }
            }


            _pR_Info.bOpen = false;
            _pR_Info.szPrivateNo = uiPassword.value;
        }
        else
        {
            _pR_Info.bOpen = true;
        }

        // nMaxUser and nRule1 are fixed; only the ante, time and chance come from the player's
        // choices.
        _pR_Info.nMaxUser = 5;
        _pR_Info.nMoney = _nCurSelAnti;
        Debug.Log("MAKEROOM : Ante " + _pR_Info.nMoney.ToString());

        _pR_Info.nRule1 = 1;


        // TIME
        if (_nCurSelTime == 0)
        {
            // Time index maps as 0 to 5, 1 to 10 and 2 to 30. Any other index leaves nRule4 as
            // clear left it.
            _pR_Info.nRule4 = 5;
        }
        else if (_nCurSelTime == 1)
        {
            _pR_Info.nRule4 = 10;
        }
        else if (_nCurSelTime == 2)
        {
            _pR_Info.nRule4 = 30;
        }


        // CHANCE
        if (_nCurSelChance == 0)
        {
            // Chance index maps as 0 to 1, 1 to 3 and 2 to 5. Any other index leaves nRule5 as
            // clear left it.
            _pR_Info.nRule5 = 1;
        }
        else if (_nCurSelChance == 1)
        {
            _pR_Info.nRule5 = 3;
        }
        else if (_nCurSelChance == 2)
        {
            _pR_Info.nRule5 = 5;
        }

        // The loading screen is shown before the request is sent and is not hidden in this class.
        PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);

        Debug.Log("Room Make time = " + _pR_Info.nRule4.ToString() + " , return count = " + _pR_Info.nRule5.ToString());

        gPTBuffer.req_MakeRoom(_pR_Info);
        // The request is cleared again right after sending.
        _pR_Info.clear(true);

        // Saves both choices again, so they are stored even if Config was changed elsewhere while
        // the dialog was open.
        if (gPTBuffer.GAMECODE == (int)PACKET_GAMECODE.COTUONG)
        {
            Config.setInt(CONFIGIDX.COTUONG_VALUE1, _nCurSelTime);
            Config.setInt(CONFIGIDX.COTUONG_VALUE2, _nCurSelChance);
        }
        else
        {
            Config.setInt(CONFIGIDX.CHESS_VALUE1, _nCurSelTime);
            Config.setInt(CONFIGIDX.CHESS_VALUE2, _nCurSelChance);
        }


        EnableWindow(false);
    }

    void OnCANCEL()
    {
        EnableWindow(false);
    }


    /// <summary>
    /// Only the alpha changes; the color stays white.
    /// </summary>
    private void SetBlendWallScreen(float blend)
    {
        sprWScreen.color = new Color(1.0f, 1.0f, 1.0f, blend);
    }

    /// <summary>
    /// Shows or hides the dialog by moving it, changing panel depths and toggling the GameObject.
    /// </summary>
    public void EnableWindow(bool onOff)
    {
        if (onOff == true)
        {
            // z of -30 puts the dialog in front; hiding restores the original z.
            this.transform.localPosition = new Vector3(orgX, orgY, -30.0f);
            gameObject.GetComponent<UIPanel>().depth = 100;
            // The ante list panel sits 10 above the dialog panel both when shown (110 over 100)
            // and when hidden (-110 against -100).
            upAntiLIst.depth = 110;

            // Alpha is reset to 0 first, so each opening starts the wall blend from transparent.
            SetBlendWallScreen(0.0f);
            AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
            AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0.0f, 0.7f);
            AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);

            // Clears the password each time the dialog opens.
            uiPassword.value = string.Empty;
        }
        else
        {
            this.transform.localPosition = new Vector3(orgX, orgY, orgZ);
            gameObject.GetComponent<UIPanel>().depth = -100;
            upAntiLIst.depth = -110;
        }

        // SetActive runs last, after the position and depths are set.
        gameObject.SetActive(onOff);
    }
}
