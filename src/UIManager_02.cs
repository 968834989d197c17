/*
 * Drives the on-table interface of a betting card game: the slide-out side menu, the confirmation
 * and message popups, a two-line chat preview, the sound and full-screen toggles, the macro chat
 * buttons and the hover covers on the side buttons. Other scripts reach it through the static
 * Instance set in Awake. Game logic sets button states through BtnSet. BtnSet resolves a button id
 * into the shared TmpBtnObj/TmpLabel fields or a bet slot, then routes the state to UIBtnEnable,
 * RaisePadManager_02 or BetManager_02. Each popup is shown by activating its panel and raising its
 * depth to 200, and hidden by lowering the depth to -100 and deactivating it. SidePopupOff keeps
 * at most one side popup open by closing every popup except the one that was clicked.
 */
using UnityEngine;
using System;
using System.Collections;
using cutil.net;
using P31Kit.cls;
using P31Kit.OvrPopup;

public class UIManager_02 : MonoBehaviour
{
    //인스턴스
    public static UIManager_02 Instance = null;

    //메뉴펼치기 박스, 패널
    public UISprite spr_MenuBox;
    public UISprite spr_MenucloseCollider = null;

    /// <summary>
    /// True while the side menu is expanded; only TogleMenuPage flips it, and SidePopupOff reads it
    /// to know whether a close is needed.
    /// </summary>
    private bool bMenuOn;

    //나가기 박스
    public UISprite spr_OutBox;

    //일어나기 박스
    public UISprite spr_StandUpBox;

	public UIPanel p_PublicMsg;
	
    public UIPanel p_DisconnectMsg;

    public UIPanel p_GoShopReqMsg;

    public UIPanel p_FoldOutReqMsg;

    public UIPanel p_FoldStandUpReqMsg;

    public UILabel lb_FoldOutBtnOk;
    public UILabel lb_FoldOutBtnCancel;

    public UIPanel p_AloneNotPlay;

    //족보보기 박스
    public UISprite spr_JokboBox;
    private bool bJokboViewOpen;
    [HideInInspector]
    public bool bAutoSetOn;

    //이모티콘 박스
    public UISprite spr_EmoticonBox;
    public UISprite spr_EmoCloseCollider;

    //채팅 박스
    public UISprite spr_ChatBox;
    public UISprite spr_ChatImg;

    //채팅 창 텍스트
    public UILabel lb_chat1;
    public UILabel lb_chat2;

    //음소거 버튼
    public UISprite spr_MuteBox;
    private float _nVolume;

    //히스토리 버튼
    public UISprite spr_HistoryBox;
    public UISprite spr_HistoryImg;

    //전체 화면 버튼
    public UISprite spr_FullScrBox;

    //매크로 버튼 그룹
    public GameObject objMacroBtnsGroup;
    public UISprite[] spr_MacroBoxs;
    public UILabel[] lb_MacroLabels;

    //FRAME CHECK
    public UILabel lb_FrameCheck;

    public UILabel m_lbGoShop;
    public UILabel m_lbOut;
    public UILabel m_lbStandUp;
    public UILabel m_lbDisconnet;
    /// <summary>
    /// Hover/press covers indexed by button: 0 menu, 1 back, 2 stand-up, 3 mute, 4 hand-rankings, 5
    /// screen, 6 history, as used by the Set*Over/Leave/Press handlers.
    /// </summary>
    public UISprite[] m_sprBtnCover;
    public UIButton m_btnEmoClose;
    public UIButton m_btnShuffle;
    public UISprite m_sprShuffleCover;
    public UILabel m_lbShuffle;
	
    /// <summary>
    /// Frames counted since the last FPS label refresh; Update resets it together with frameTime.
    /// </summary>
    int frameCnt = 0;

    public GameObject obj_GameWaitMsg;
    /// <summary>
    /// Guard that blocks a second menu toggle while the 0.1 s slide started by TogleMenuPage is
    /// still running.
    /// </summary>
    private bool bListAni = false;

    float elapseTime = 0.0f;

    float frameTime = 0.0f;

    void Awake()
    {
        // Overwritten by every new instance, so the last one awakened is the one other scripts
        // see.
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // Both slots must hold a string before ChatBtnTxtAdd runs, because it calls Equals on
        // chatSave[1].
        chatSave[0] = "";
        chatSave[1] = "";

        chatColor[0] = Color.white;
        chatColor[1] = Color.white;

        SetChatTxt();

        SetUIText();

        GoShopRegMsgOnoff(false);

        // The mute sprite pairs volume 0 with "BTN_SOUND" and any other volume with
        // "BTN_SOUND_OFF", the same pairing TogleMuteBtn uses.
        if (NGUITools.soundVolume == 0)
        {
            spr_MuteBox.spriteName = "BTN_SOUND";
            spr_MuteBox.GetComponent<UIButton>().normalSprite = "BTN_SOUND";
            spr_MuteBox.GetComponent<UIButton>().hoverSprite = "BTN_SOUND_OVER";
            spr_MuteBox.GetComponent<UIButton>().pressedSprite = "BTN_SOUND_DOWN";
        }
        else
        {
            spr_MuteBox.spriteName = "BTN_SOUND_OFF";
            spr_MuteBox.GetComponent<UIButton>().normalSprite = "BTN_SOUND_OFF";
            spr_MuteBox.GetComponent<UIButton>().hoverSprite = "BTN_SOUND_OFF_OVER";
            spr_MuteBox.GetComponent<UIButton>().pressedSprite = "BTN_SOUND_OFF_DOWN";
        }

        //전체화면 버튼
        if (Screen.fullScreen)
        {
            spr_FullScrBox.spriteName = "BTN_MINI";
            spr_FullScrBox.GetComponent<UIButton>().normalSprite = "BTN_MINI";
            spr_FullScrBox.GetComponent<UIButton>().hoverSprite = "BTN_MINI_OVER";
            spr_FullScrBox.GetComponent<UIButton>().pressedSprite = "BTN_MINI_DOWN";
        }
        else
        {
            spr_FullScrBox.spriteName = "BTN_FULL";
            spr_FullScrBox.GetComponent<UIButton>().normalSprite = "BTN_FULL";
            spr_FullScrBox.GetComponent<UIButton>().hoverSprite = "BTN_FULL_OVER";
            spr_FullScrBox.GetComponent<UIButton>().pressedSprite = "BTN_FULL_DOWN";
        }
        // The full-screen button's parent starts inactive, even though TogleMenuPage still slides
        // and enables the button itself.
        spr_FullScrBox.transform.parent.gameObject.SetActive(false);

        // The menu starts collapsed, so its close-collider starts off; TogleMenuPage turns it on
        // only while the menu is open.
        spr_MenucloseCollider.collider.enabled = false;
        spr_StandUpBox.GetComponent<UIButton>().isEnabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Counts frames over at least one second and then shows the count. For example, 62 frames
        // in 1.01 s shows "FRAME:62". The extra 0.01 s is dropped when frameTime resets to 0.
        frameTime += Time.deltaTime;
        ++frameCnt;
        if (frameTime >= 1.0f)
        {
            lb_FrameCheck.text = "FRAME:" + frameCnt.ToString();
            frameCnt = 0;
            frameTime = 0.0f;
        }
    }

    void SetUIText()
    {
        // Any language other than English gets the Indonesian strings.
        if (gPTBuffer.curLanguage == LANGUAGE.ENGLISH)
        {
            m_lbGoShop.text = "Insufficient gold. \nDo you want to move to shop?";
            m_lbOut.text = "Are you sure to leave the room?";
            m_lbStandUp.text = "Do you want to quit the game?";
            m_lbDisconnet.text = "Please check your internet connection and try again.";
            lb_FoldOutBtnOk.text = "Yes";
            lb_FoldOutBtnCancel.text = "Cancel";
        }
        else
        {
            m_lbGoShop.text = "Gold Habis \nApa kamu mau pergi ke toko?";
            m_lbOut.text = "Apakah Kamu yakin mau keluar dari ruangan?";
            m_lbStandUp.text = "Apa kamu mau keluar dari game?";
            m_lbDisconnet.text = "Tolong cek koneksi internetmu dan coba lagi";
            lb_FoldOutBtnOk.text = "YA";
            lb_FoldOutBtnCancel.text = "Batal";
        }
    }

    public void OtherPanelOff()
    {
        // Closes the chat extension window, the emoticon window, the shop and public popups, and
        // the macro group. It does not collapse the side menu.
        Panel_Chat_02.Instance.EnableExtWindow(false);
        Panel_Chat_02.Instance.EnableEmoticon(false);
		GoShopRegMsgOnoff(false);
        PublicMsgOnoff (false, "", "");
        MacroGroupClose();
    }

    public void SidePopupOff(SIDEPOPUP pClick = SIDEPOPUP.NORMAL)
    {
        // Each block closes one popup unless that popup is the one named by pClick. The default
        // NORMAL matches none of the checks, so every popup closes.
        if(pClick != SIDEPOPUP.MENU)
        {
            if (bMenuOn == true)
            {
                // The menu is closed through the toggle, so the slide and the collider state stay
                // in step with bMenuOn.
                TogleMenuPage();
            }
        }
        if (pClick != SIDEPOPUP.MACRO)
        {
            MacroGroupClose();
        }
        if (pClick != SIDEPOPUP.EMOTICON)
        {
            if (Panel_Chat_02.Instance.bEmoticon == true)
            {
                spr_EmoCloseCollider.enabled = false;
                Panel_Chat_02.Instance.EnableEmoticon(false);
            }
        }
        if (pClick != SIDEPOPUP.CHAT)
        {
            // Only the VIP1 chat mode counts as open here. OnClickMode is the same call
            // ChatBtnClick uses to switch it.
            if (Panel_Chat_02.Instance.GetWinMode() == WIN_MODE.WIN_MODE_VIP1)
            {
                Panel_Chat_02.Instance.OnClickMode();
            }
        }
    }

    //메뉴 펼치기
    public void MenuBtnClick()
    {
        // MENU is excluded so the toggle on the next line acts on the menu's real state and does
        // not close it twice.
        SidePopupOff(SIDEPOPUP.MENU);
        TogleMenuPage();
    }

    public void TogleMenuPage()
    {
        // A click during the 0.1 s slide is ignored. Without this guard, bMenuOn could flip while
        // the boxes are still moving.
        if(bListAni)
        {
            return;
        }
        bListAni = true;
        if (bMenuOn == true)
        {   
            spr_MenucloseCollider.collider.enabled = false;
            bMenuOn = !bMenuOn;
            // Closing passes negative offsets and opening passes the same positive ones. Each box
            // gets a multiple of 80 (80, 160, 240, 320) by its slot in the list.
            StartCoroutine(GarnerelCoroutines.Instance.DownMove(spr_OutBox, -80.0f, 0.1f, false, 5.0f));
            StartCoroutine(GarnerelCoroutines.Instance.DownMove(spr_StandUpBox, -160.0f, 0.1f, false, 5.0f));
            StartCoroutine(GarnerelCoroutines.Instance.DownMove(spr_MuteBox, -240.0f, 0.1f, false, 5.0f));

            // The full-screen box only takes part on non-mobile platforms, and its button is made
            // clickable only while the menu is open.
            if (!gPTBuffer.isPlatformMobile())
            {
                spr_FullScrBox.GetComponent<UIButton>().isEnabled = false;
                StartCoroutine(GarnerelCoroutines.Instance.DownMove(spr_FullScrBox, -320.0f, 0.1f, false, 5.0f));
            }
        }
        else
        {
            spr_MenucloseCollider.collider.enabled = true;
            bMenuOn = !bMenuOn;
            StartCoroutine(GarnerelCoroutines.Instance.DownMove(spr_OutBox, 80.0f, 0.1f, false, 5.0f));
            StartCoroutine(GarnerelCoroutines.Instance.DownMove(spr_StandUpBox, 160.0f, 0.1f, false, 5.0f));
            StartCoroutine(GarnerelCoroutines.Instance.DownMove(spr_MuteBox, 240.0f, 0.1f, false, 5.0f));
            if (!gPTBuffer.isPlatformMobile())
            {
                spr_FullScrBox.GetComponent<UIButton>().isEnabled = true;
                StartCoroutine(GarnerelCoroutines.Instance.DownMove(spr_FullScrBox, 320.0f, 0.1f, false, 5.0f));
            }
        }
        // Clears bListAni after the same 0.1 s used as the slide duration above.
        StartCoroutine(SetListAni());
    }

    /// <summary>
    /// Waits 0.1 s and then clears bListAni, which lets TogleMenuPage accept the next toggle.
    /// </summary>
    private IEnumerator SetListAni()
    {
        yield return new WaitForSeconds(0.1f);
        bListAni = false;
    }

    /// <summary>
    /// Scratch targets filled by BtnSet and read by UIBtnEnable, which is why UIBtnEnable takes no
    /// object parameter.
    /// </summary>
    GameObject TmpBtnObj;
    UILabel TmpLabel;

    /// <summary>
    /// Works in two passes. The first switch maps idx to a button object, a macro label or a bet
    /// slot. The second switch picks the handler by button group. Ids in neither group of the
    /// second switch, such as BTN_RAISE_OK, change nothing. For example, BTN_MACRO_L3 with msg "hi"
    /// writes "hi" to lb_MacroLabels[2], and no handler runs for it.
    /// </summary>
    public void BtnSet(BTN_IDX_02 idx, BTN_STATE_02 state, string msg = "", long betMoney = 0)
    {
        // The bet slot passed to BetManager_02: FOLD and CHECKFOLD use 0, CHECK and CALL use 1,
        // ANYCALL and RAISE use 2.
        int tmpBetIdx = 0;
        // Both are reset, so an id that maps no object here, such as BTN_MACRO, changes no other
        // call's button.
        TmpBtnObj = null;
        TmpLabel = null;
        switch (idx)
        {
            case BTN_IDX_02.BTN_MENU:
                TmpBtnObj = spr_MenuBox.transform.parent.gameObject;
                break;

            case BTN_IDX_02.BTN_EXIT:
                TmpBtnObj = spr_OutBox.transform.parent.gameObject;
                break;

            case BTN_IDX_02.BTN_JOKBO:
                TmpBtnObj = spr_JokboBox.transform.parent.gameObject;
                break;

            case BTN_IDX_02.BTN_SOUND_ON:
            case BTN_IDX_02.BTN_SOUND_OFF:
                TmpBtnObj = spr_MuteBox.transform.parent.gameObject;
                break;

            case BTN_IDX_02.BTN_STANDUP:
                TmpBtnObj = spr_StandUpBox.transform.parent.gameObject;
                break;

            case BTN_IDX_02.BTN_EMO:
                TmpBtnObj = spr_EmoticonBox.transform.parent.gameObject;
                break;

            case BTN_IDX_02.BTN_CHAT:
                TmpBtnObj = spr_ChatBox.transform.parent.gameObject;
                break;

            case BTN_IDX_02.BTN_MACRO:
                break;

            // The four macro variants of each number share one box and label, so they differ only
            // in the text passed as msg.
            case BTN_IDX_02.BTN_MACRO_W1:
            case BTN_IDX_02.BTN_MACRO_L1:
            case BTN_IDX_02.BTN_MACRO_T1:
            case BTN_IDX_02.BTN_MACRO_E1:
                TmpBtnObj = spr_MacroBoxs[0].transform.parent.gameObject;
                TmpLabel = lb_MacroLabels[0];
                break;

            case BTN_IDX_02.BTN_MACRO_W2:
            case BTN_IDX_02.BTN_MACRO_L2:
            case BTN_IDX_02.BTN_MACRO_T2:
            case BTN_IDX_02.BTN_MACRO_E2:
                TmpBtnObj = spr_MacroBoxs[1].transform.parent.gameObject;
                TmpLabel = lb_MacroLabels[1];
                break;

            case BTN_IDX_02.BTN_MACRO_W3:
            case BTN_IDX_02.BTN_MACRO_L3:
            case BTN_IDX_02.BTN_MACRO_T3:
            case BTN_IDX_02.BTN_MACRO_E3:
                TmpBtnObj = spr_MacroBoxs[2].transform.parent.gameObject;
                TmpLabel = lb_MacroLabels[2];
                break;

            case BTN_IDX_02.BTN_MACRO_W4:
            case BTN_IDX_02.BTN_MACRO_L4:
            case BTN_IDX_02.BTN_MACRO_T4:
            case BTN_IDX_02.BTN_MACRO_E4:
                TmpBtnObj = spr_MacroBoxs[3].transform.parent.gameObject;
                TmpLabel = lb_MacroLabels[3];
                break;

            case BTN_IDX_02.BTN_MACRO_W5:
            case BTN_IDX_02.BTN_MACRO_L5:
            case BTN_IDX_02.BTN_MACRO_T5:
            case BTN_IDX_02.BTN_MACRO_E5:
                TmpBtnObj = spr_MacroBoxs[4].transform.parent.gameObject;
                TmpLabel = lb_MacroLabels[4];
                break;

            case BTN_IDX_02.BTN_RAISE_ALLIN:
                TmpBtnObj = RaisePadManager_02.Instance.spr_AllinBtn.gameObject;
                break;

            case BTN_IDX_02.BTN_RAISE_POT:
                TmpBtnObj = RaisePadManager_02.Instance.spr_PotBtn.gameObject;
                // The pot-based raise buttons also store betMoney on the raise pad, so each press
                // carries the amount set here.
                RaisePadManager_02.Instance.l_potBtnMoney = betMoney;
                break;

            case BTN_IDX_02.BTN_RAISE_34:
                TmpBtnObj = RaisePadManager_02.Instance.spr_Pot34Btn.gameObject;
                RaisePadManager_02.Instance.l_pot34BtnMoney = betMoney;
                break;

            case BTN_IDX_02.BTN_RAISE_12:
                TmpBtnObj = RaisePadManager_02.Instance.spr_Pot12Btn.gameObject;
                RaisePadManager_02.Instance.l_pot12BtnMoney = betMoney;
                break;

            case BTN_IDX_02.BTN_RAISE_OK:
                break;

            case BTN_IDX_02.BTN_CHECK:
				tmpBetIdx = 1;
				break;

            case BTN_IDX_02.BTN_CALL:
				tmpBetIdx = 1;
				break;

            case BTN_IDX_02.BTN_FOLD:
				tmpBetIdx = 0;
				break;

            case BTN_IDX_02.BTN_ANYCALL:
				tmpBetIdx = 2;
				break;

            case BTN_IDX_02.BTN_CHECKFOLD:
				tmpBetIdx = 0;
				break;

            case BTN_IDX_02.BTN_RAISE:
				tmpBetIdx = 2;
				break;
        }

        // The label is written only for macro ids and only for a non-empty msg, so BtnSet can
        // change a macro's state without clearing its text.
        if (TmpLabel != null && msg.Equals("") == false)
        {
            TmpLabel.text = msg;
        }


        switch (idx)
        {
            //OnOff있는 버튼들
            case BTN_IDX_02.BTN_MENU:
            case BTN_IDX_02.BTN_EXIT:
            case BTN_IDX_02.BTN_JOKBO:
            case BTN_IDX_02.BTN_SOUND_ON:
            case BTN_IDX_02.BTN_SOUND_OFF:
            case BTN_IDX_02.BTN_STANDUP:
            case BTN_IDX_02.BTN_EMO:
            case BTN_IDX_02.BTN_CHAT:
            case BTN_IDX_02.BTN_MACRO:
                UIBtnEnable(state);
                break;

            //금액선택버튼
            case BTN_IDX_02.BTN_RAISE_ALLIN:
            case BTN_IDX_02.BTN_RAISE_POT:
            case BTN_IDX_02.BTN_RAISE_34:
            case BTN_IDX_02.BTN_RAISE_12:
                RaisePadManager_02.Instance.RaiseBtnEnable(TmpBtnObj, state);
                break;

            //하위 배팅버튼들
            case BTN_IDX_02.BTN_RAISE:
            case BTN_IDX_02.BTN_CHECK:
            case BTN_IDX_02.BTN_CALL:
            case BTN_IDX_02.BTN_FOLD:
            case BTN_IDX_02.BTN_ANYCALL:
            case BTN_IDX_02.BTN_CHECKFOLD:
                BetBtnEnable(tmpBetIdx, state);
                break;
        }

    }

    /// <summary>
    /// Every state leaves the object active and only switches its first child BoxCollider. NO_USE,
    /// HIDE and DISABLE all end the same way: visible but not clickable. Nothing happens when
    /// BtnSet mapped no object.
    /// </summary>
    private void UIBtnEnable(BTN_STATE_02 state)
    {
        switch (state)
        {
            case BTN_STATE_02.BTN_NO_USE:
            case BTN_STATE_02.BTN_HIDE:
                if (TmpBtnObj != null)
                {
                    TmpBtnObj.SetActive(true);
                    TmpBtnObj.GetComponentInChildren<BoxCollider>().enabled = false;
                }
                break;

            case BTN_STATE_02.BTN_ENABLE:
                if (TmpBtnObj != null)
                {
                    TmpBtnObj.SetActive(true);
                    TmpBtnObj.GetComponentInChildren<BoxCollider>().enabled = true;
                }
                break;

            case BTN_STATE_02.BTN_DISABLE:
                if (TmpBtnObj != null)
                {
                    TmpBtnObj.SetActive(true);
                    TmpBtnObj.GetComponentInChildren<BoxCollider>().enabled = false;
                }
                break;
        }
    }

    /// <summary>
    /// NO_USE and HIDE deactivate the bet button outright. ENABLE and DISABLE first make sure it is
    /// active and then set whether it can be clicked.
    /// </summary>
    private void BetBtnEnable(int betIdx, BTN_STATE_02 state)
    {
        switch (state)
        {
            case BTN_STATE_02.BTN_NO_USE:
            case BTN_STATE_02.BTN_HIDE:
                BetManager_02.Instance.SetBetBtnActive(betIdx, false);
                break;

            case BTN_STATE_02.BTN_ENABLE:
                BetManager_02.Instance.SetBetBtnActive(betIdx, true);
                BetManager_02.Instance.SetBetBtnEnable(betIdx, true);
                break;

            case BTN_STATE_02.BTN_DISABLE:
                BetManager_02.Instance.SetBetBtnActive(betIdx, true);
                BetManager_02.Instance.SetBetBtnEnable(betIdx, false);
                break;
        }
    }
    
    public void MacroChatBtnOver(int idx)
    {
        // Hover and release keep the label at y = -4. Press drops it to -6 so the text looks
        // pushed in.
        lb_MacroLabels[idx].transform.localPosition = new Vector3(lb_MacroLabels[idx].transform.localPosition.x, -4.0f, 0.0f);
    }

    public void MacroChatBtnOut(int idx)
    {
        lb_MacroLabels[idx].transform.localPosition = new Vector3(lb_MacroLabels[idx].transform.localPosition.x, -4.0f, 0.0f);
    }

    public void MacroChatBtnPress(int idx)
    {
        lb_MacroLabels[idx].transform.localPosition = new Vector3(lb_MacroLabels[idx].transform.localPosition.x, -6.0f, 0.0f);
    }

    /// <summary>
    /// Works as a toggle. When the group is closed, a click opens it. When the group is open, the
    /// clicked label's text is sent as a chat request with the player's id, and the group closes.
    /// </summary>
    public void MacroChatBtnClick(int idx)
    {
        lb_MacroLabels[idx].transform.localPosition = new Vector3(lb_MacroLabels[idx].transform.localPosition.x, -4.0f, 0.0f);
        // MACRO is excluded so the group's open state survives until the check below.
        SidePopupOff(SIDEPOPUP.MACRO);
        if (objMacroBtnsGroup.activeSelf == true)
        {
            new S_REQ_CHAT()
            {
                szMSG = lb_MacroLabels[idx].text,
				szREQID = GameMain_02.Instance.GetMyID() 
            }.send();
            objMacroBtnsGroup.SetActive(false);
            // Dims the sent label to 126/255 ≈ 0.49 alpha. Nothing in this class sets it back.
            lb_MacroLabels[idx].alpha = 126.0f / 255.0f;
        }
        else
        {
            objMacroBtnsGroup.SetActive(true);
        }
    }

    public void MacroGroupClose()
    {
        objMacroBtnsGroup.SetActive(false);
    }

    public void OutBtnClick()
    {
        FoldOutMsgOnoff(true);
        SidePopupOff();
    }

    public void StandUpBtnClick()
    {
        // The stand-up confirmation appears only in play mode. The side popups close either way.
        if (GameMain_02.Instance.bPlayMode == true)
        {
            FoldStandUpMsgOnoff(true);
        }
        SidePopupOff();
    }

	public void GoShopRegMsgOnoff( bool onoff )
	{
		if( onoff == true )
		{
			// Activated before its depth is raised and lowered before it is deactivated. The other
			// popup toggles below follow the same order.
			p_GoShopReqMsg.gameObject.SetActive( true );
			p_GoShopReqMsg.depth = 200;
        }
		else
		{
			p_GoShopReqMsg.depth = -100;
			p_GoShopReqMsg.gameObject.SetActive( false );
		}
	}

    public void GoShopRegYes()
    {
        GoShopRegMsgOnoff(false);
        // Confirming the shop prompt only asks the server to leave to the session room. This class
        // does no scene change itself.
        S_OUTTOSESSIONROOM s = new S_OUTTOSESSIONROOM();
        s.send();
    }

    public void GoShopReqNo()
    {
        GoShopRegMsgOnoff(false);
    }

	public void FoldOutMsgOnoff( bool onoff )
	{
		if( onoff == true )
		{
            p_FoldOutReqMsg.gameObject.SetActive( true );
            p_FoldOutReqMsg.depth = 200;
        }
		else
		{
            p_FoldOutReqMsg.depth = -100;
			p_FoldOutReqMsg.gameObject.SetActive( false );
		}
	}

    public void FoldOutRegYes()
    {
        // When bNotOut is set, the popup closes at once and the leave request goes out 2 s later
        // through SetOut. Otherwise it is sent immediately.
        if (GameMain_02.Instance.bNotOut == true)
        {
            StartCoroutine(SetOut());
        }
        else
        {
            FoldOutMsgOnoff(false);
            S_OUTTOSESSIONROOM s = new S_OUTTOSESSIONROOM();
            s.send();
        }
    }

    /// <summary>
    /// Hides the popup first so it does not stay on screen during the 2 s wait.
    /// </summary>
    IEnumerator SetOut()
    {
        FoldOutMsgOnoff(false);
        yield return new WaitForSeconds(2.0f);
        S_OUTTOSESSIONROOM s = new S_OUTTOSESSIONROOM();
        s.send();
    }

    public void FoldOutReqNo()
    {
        FoldOutMsgOnoff(false);
    }

    public void FoldStandUpMsgOnoff(bool onoff)
    {
        if (onoff == true)
        {
            p_FoldStandUpReqMsg.gameObject.SetActive(true);
            p_FoldStandUpReqMsg.depth = 200;
        }
        else
        {
            p_FoldStandUpReqMsg.depth = -100;
            p_FoldStandUpReqMsg.gameObject.SetActive(false);
        }
    }

    public void FoldStandUpRegYes()
    {
        // Same split as FoldOutRegYes: with bNotOut the stand-up request waits 2 s, otherwise it
        // is sent now.
        if (GameMain_02.Instance.bNotOut == true)
        {
            StartCoroutine(SetStandUp());
        }
        else
        {
            FoldStandUpMsgOnoff(false);
            S_REQ_STANDUP s = new S_REQ_STANDUP();
            s.send();
        }
    }

    IEnumerator SetStandUp()
    {
        FoldStandUpMsgOnoff(false);
        yield return new WaitForSeconds(2.0f);
        S_REQ_STANDUP s = new S_REQ_STANDUP();
        s.send();
    }

    public void FoldStandUpReqNo()
    {
        FoldStandUpMsgOnoff(false);
    }

	public void DisconnectMsgOnoff( bool onoff )
	{
		if( onoff == true )
		{
			p_DisconnectMsg.gameObject.SetActive( true );
			p_DisconnectMsg.depth = 200;
		}
		else
		{
			p_DisconnectMsg.depth = -100;
			p_DisconnectMsg.gameObject.SetActive( false );
		}
	}

	public void DisconnectMsgYes()
	{
		// Ends the socket, then starts loading "SCMainHome" with a 1.0 argument, then hides the
		// popup.
		GameSocket.End();
        cSceneManager.LoadLevel("SCMainHome", 1.0f);
		DisconnectMsgOnoff (false);
	}

	public void PublicMsgOnoff( bool onoff, string szTitle = "", string szMsg = "" )
	{
		if( onoff == true )
		{
			p_PublicMsg.gameObject.SetActive( true );
			// The text goes into the child objects "L_Title" and "L_Message", found by name each
			// time the popup is shown. Hiding leaves the old text in place.
			p_PublicMsg.transform.FindChild( "L_Title" ).GetComponent<UILabel>().text = szTitle;
			p_PublicMsg.transform.FindChild( "L_Message" ).GetComponent<UILabel>().text = szMsg;
			p_PublicMsg.depth = 200;	
		}
		else
		{
			p_PublicMsg.depth = -100;
			p_PublicMsg.gameObject.SetActive( false );
		}
	}

	public void PublicMsgYes()
	{
		PublicMsgOnoff( false, "", "" );
	}

    public void AloneNotPlayOnOff(bool active)
    {
        if(active == true)
        {
            // Only the depth changes, between 1 and -1. The panel's active state is never touched.
            p_AloneNotPlay.depth = 1;
        }
        else
        {
            p_AloneNotPlay.depth = -1;
        }
    }

    public void GameWaitMsgOnOff(bool active)
    {
        obj_GameWaitMsg.SetActive(active);
    }
    
    public void EmoticonBtnClick()
    {
        // A panel depth of exactly 100 is taken to mean the window is open. Any other depth opens
        // it.
        if (Panel_EmoChat.instance.gameObject.GetComponent<UIPanel>().depth != 100)
        {
            m_btnEmoClose.gameObject.SetActive(true);
            Panel_EmoChat.instance.EnableWindow(true);
        }
        else
        {
            m_btnEmoClose.gameObject.SetActive(false);
            Panel_EmoChat.instance.EnableWindow(false);
        }
    }

    public void EmoticonWinTogle()
    {
        // The close-collider is turned on and off together with the emoticon window, matching the
        // close branch in SidePopupOff.
        if (Panel_Chat_02.Instance.bEmoticon == true)
        {
            spr_EmoCloseCollider.enabled = false;
            Panel_Chat_02.Instance.EnableEmoticon(false);
        }
        else
        {
            spr_EmoCloseCollider.enabled = true;
            Panel_Chat_02.Instance.EnableEmoticon(true, true);
        }
    }

    public void ChatBtnOver()
    {
        // Hover and release keep the chat icon at y = -2. Press drops it to -4.
        spr_ChatImg.transform.localPosition = new Vector3(spr_ChatImg.transform.localPosition.x, -2.0f, 0.0f);
    }

    public void ChatBtnOut()
    {
        spr_ChatImg.transform.localPosition = new Vector3(spr_ChatImg.transform.localPosition.x, -2.0f, 0.0f);
    }

    public void ChatBtnPress()
    {
        spr_ChatImg.transform.localPosition = new Vector3(spr_ChatImg.transform.localPosition.x, -4.0f, 0.0f);
    }

    public void ChatBtnClick()
    {
        // CHAT is excluded so the mode switch on the last line is not undone by SidePopupOff.
        SidePopupOff(SIDEPOPUP.CHAT);
        spr_ChatImg.transform.localPosition = new Vector3(spr_ChatImg.transform.localPosition.x, -2.0f, 0.0f);
        Panel_Chat_02.Instance.OnClickMode();
    }

    public void ChatBtnClose()
    {
        if (Panel_Chat_02.Instance.GetWinMode() == WIN_MODE.WIN_MODE_VIP1)
        {
            Panel_Chat_02.Instance.OnClickMode();
        }
    }

    /// <summary>
    /// Two-line rolling preview: slot 1 is the newest message and slot 0 the one before it.
    /// chatColor follows the same indexing.
    /// </summary>
    private string[] chatSave = new string[2];
    private Color[] chatColor = new Color[2];

    public void ChatBtnTxtAdd(string id, string msg, Color tColor)
    {
        // Shifts only when slot 1 already holds text, so the first message lands in slot 1 and
        // slot 0 stays empty. Adding A, B and C in turn gives ["", A], then [A, B], then [B, C].
        if (chatSave[1].Equals("") == false)
        {
            chatSave[0] = chatSave[1];
            chatColor[0] = chatColor[1];
        }

        chatSave[1] = "<" + id + "> " + msg;
        chatColor[1] = tColor;

        SetChatTxt();
    }

    public void SetChatTxt()
    {
        // Copies both slots to the two labels, with each message's own color.
        lb_chat1.text = chatSave[0];
        lb_chat1.color = chatColor[0];
        lb_chat2.text = chatSave[1];
        lb_chat2.color = chatColor[1];
    }

    public void MuteBtnClick()
    {
        TogleMuteBtn();
    }

    public void TogleMuteBtn()
    {
        // Flips between volume 0 and 1.0. The sprite set is switched before the volume so it
        // matches the new state. For example, volume 0 becomes 1.0 and shows "BTN_SOUND_OFF".
        if (NGUITools.soundVolume == 0)
        {
            spr_MuteBox.spriteName = "BTN_SOUND_OFF";
            spr_MuteBox.GetComponent<UIButton>().normalSprite = "BTN_SOUND_OFF";
            spr_MuteBox.GetComponent<UIButton>().hoverSprite = "BTN_SOUND_OFF_OVER";
            spr_MuteBox.GetComponent<UIButton>().pressedSprite = "BTN_SOUND_OFF_DOWN";
            NGUITools.soundVolume = 1.0f;
        }
        else
        {
            spr_MuteBox.spriteName = "BTN_SOUND";
            spr_MuteBox.GetComponent<UIButton>().normalSprite = "BTN_SOUND";
            spr_MuteBox.GetComponent<UIButton>().hoverSprite = "BTN_SOUND_OVER";
            spr_MuteBox.GetComponent<UIButton>().pressedSprite = "BTN_SOUND_DOWN";
            NGUITools.soundVolume = 0;
        }
        SidePopupOff();
    }

    public void HistoryBtnOver()
    {
        // Hover and release keep the history icon at y = 0. Press drops it to -2.
        spr_HistoryImg.transform.localPosition = new Vector3(spr_HistoryImg.transform.localPosition.x , 0.0f, 0.0f);
    }

    public void HistoryBtnOut()
    {
        spr_HistoryImg.transform.localPosition = new Vector3(spr_HistoryImg.transform.localPosition.x, 0.0f, 0.0f);
    }

    public void HistoryBtnPress()
    {
        spr_HistoryImg.transform.localPosition = new Vector3(spr_HistoryImg.transform.localPosition.x , -2.0f, 0.0f);
    }

    public void HistoryBtnClick()
    {
    }

    public void FullScrBtnClick()
    {
        TogleFullScrBtn();
    }

    public void TogleFullScrBtn()
    {
        // The sprite is chosen for the mode being switched to, because Screen.fullScreen still
        // holds the old mode here.
        if (Screen.fullScreen == false)
        {
            spr_FullScrBox.spriteName = "BTN_MINI";
            spr_FullScrBox.GetComponent<UIButton>().normalSprite = "BTN_MINI";
            spr_FullScrBox.GetComponent<UIButton>().hoverSprite = "BTN_MINI_OVER";
            spr_FullScrBox.GetComponent<UIButton>().pressedSprite = "BTN_MINI_DOWN";
        }
        else
        {
            spr_FullScrBox.spriteName = "BTN_FULL";
            spr_FullScrBox.GetComponent<UIButton>().normalSprite = "BTN_FULL";
            spr_FullScrBox.GetComponent<UIButton>().hoverSprite = "BTN_FULL_OVER";
            spr_FullScrBox.GetComponent<UIButton>().pressedSprite = "BTN_FULL_DOWN";
        }

        // Going to full screen picks the widest resolution in the list. Among equal widths, the
        // strict < keeps the one with the highest index, since the loop runs from the end.
        if (Screen.fullScreen == false)
        {
            Resolution[] resolutions = Screen.GetResolution ;                
            int scrW = 0;
            int scrH = 0;
            float fScrRatio = 0.0f;
            int scrMaxW = 0;
            int scrMaxH = 0;
            float orthoSize = 1.0f;
            for(int i = (resolutions.Length - 1); i >= 0; --i)
            {
                fScrRatio = (float)resolutions[i].height / (float)resolutions[i].width;
                if(scrMaxW < resolutions[i].width)
                {
                    scrMaxW = resolutions[i].width;
                    scrMaxH = resolutions[i].height;
                }
            }
            scrW = scrMaxW;
            scrH = scrMaxH;
            // Scales the camera by how far the aspect ratio is from 1280×720. For 1920×1200:
            // 720/1200 = 0.6, 0.6 × 1920 = 1152, and 1280/1152 ≈ 1.11.
            orthoSize = 1280.0f / ((720.0f / scrH) * scrW);
            //게임은 16:9가 기본인데 해상도 16:9로 키면 오차로 인해 1~2 픽셀 밀림
            //문제가 있음. 보정하기 위해서...
            if (scrW / 16 == scrH / 9)
            {
                orthoSize = 1.0f;
            }
            // Passing !Screen.fullScreen flips the mode: here it turns full screen on at the
            // chosen size.
            Screen.SetResolution(scrW, scrH, !Screen.fullScreen);
            GameObject.Find("Camera").GetComponent<Camera>().orthographicSize = orthoSize;
        }
        else
        {
            // Leaving full screen returns to the size stored in ScreenSet and resets the camera
            // size to 1.
            Screen.SetResolution(ScreenSet.nUserScreenSetX, ScreenSet.nUserScreenSetY, !Screen.fullScreen);
            GameObject.Find("Camera").GetComponent<Camera>().orthographicSize = 1.0f;
        }
        SidePopupOff();
    }
    public void OnJokbo()
    {
        Panel_Jokbo.Instance.EnableWindow(true);
    }

    public void SetMenuOver()
    {
        // Over shows the cover at full alpha, Leave hides it and resets alpha, and Press shows it
        // at half alpha. Each button's trio below follows this pattern on its own index.
        m_sprBtnCover[0].enabled = true;
        m_sprBtnCover[0].alpha = 1.0f;
    }

    public void SetMenuLeave()
    {
        m_sprBtnCover[0].enabled = false;
        m_sprBtnCover[0].alpha = 1.0f;
    }

    public void SetMenuPress()
    {
        m_sprBtnCover[0].enabled = true;
        m_sprBtnCover[0].alpha = 0.5f;
    }

    public void SetBackOver()
    {
        m_sprBtnCover[1].enabled = true;
        m_sprBtnCover[1].alpha = 1.0f;
    }

    public void SetBackLeave()
    {
        m_sprBtnCover[1].enabled = false;
        m_sprBtnCover[1].alpha = 1.0f;
    }

    public void SetBackPress()
    {
        m_sprBtnCover[1].enabled = true;
        m_sprBtnCover[1].alpha = 0.5f;
    }

    public void SetStanUpOver()
    {
        m_sprBtnCover[2].enabled = true;
        m_sprBtnCover[2].alpha = 1.0f;
    }

    public void SetStanUpLeave()
    {
        m_sprBtnCover[2].enabled = false;
        m_sprBtnCover[2].alpha = 1.0f;
    }

    public void SetStanUpPress()
    {
        m_sprBtnCover[2].enabled = true;
        m_sprBtnCover[2].alpha = 0.5f;
    }

    public void SetMuteOver()
    {
        m_sprBtnCover[3].enabled = true;
        m_sprBtnCover[3].alpha = 1.0f;
    }

    public void SetMuteLeave()
    {
        m_sprBtnCover[3].enabled = false;
        m_sprBtnCover[3].alpha = 1.0f;
    }

    public void SetMutePress()
    {
        m_sprBtnCover[3].enabled = true;
        m_sprBtnCover[3].alpha = 0.5f;
    }

    public void SetJokboOver()
    {
        m_sprBtnCover[4].enabled = true;
        m_sprBtnCover[4].alpha = 1.0f;
    }

    public void SetJokboLeave()
    {
        m_sprBtnCover[4].enabled = false;
        m_sprBtnCover[4].alpha = 1.0f;
    }

    public void SetJokboPress()
    {
        m_sprBtnCover[4].enabled = true;
        m_sprBtnCover[4].alpha = 0.5f;
    }

    public void SetScreenOver()
    {
        m_sprBtnCover[5].enabled = true;
        m_sprBtnCover[5].alpha = 1.0f;
    }

    public void SetScreenLeave()
    {
        m_sprBtnCover[5].enabled = false;
        m_sprBtnCover[5].alpha = 1.0f;
    }

    public void SetScreenPress()
    {
        m_sprBtnCover[5].enabled = true;
        m_sprBtnCover[5].alpha = 0.5f;
    }

    public void SetHistoryOver()
    {
        m_sprBtnCover[6].enabled = true;
        m_sprBtnCover[6].alpha = 1.0f;
    }

    public void SetHistoryLeave()
    {
        m_sprBtnCover[6].enabled = false;
        m_sprBtnCover[6].alpha = 1.0f;
    }

    public void SetHistoryPress()
    {
        m_sprBtnCover[6].enabled = true;
        m_sprBtnCover[6].alpha = 0.5f;
    }
}
