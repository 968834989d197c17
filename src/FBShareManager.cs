/*
 * Drives the in-game FB share button and its two popups: a screenshot share and a case share whose
 * content comes from server packets. A screenshot is captured at end of frame and PNG-encoded. On
 * the FB web build it is uploaded to the web server, and the hosting page is then asked to post it
 * through an external call; the page reports back through FBPostingResultFromWeb. Case shares
 * arrive either as an R_FBCASE_SHARE packet that opens the case popup, or from a message item in
 * the SCFriends scene as an info request whose reply posts directly. Set_Loading doubles as a busy
 * flag that blocks new share clicks and pulses the button sprite, and szPostingCodeForWeb
 * remembers which kind of web post is pending so the result text matches it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FBShareManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake with no duplicate check, so other code reaches whichever instance woke last.
    /// </summary>
    public static FBShareManager Instance = null;

    public UIImageButton ubShare = null;
    public UISprite usShare = null;

    public UIPanel upPanel = null;
    public UIPanel upSharePop = null;
    public UILabel ulSharePopTitle = null;
    public UILabel ulSharePopMsg = null;
    public UILabel ulSharePopOk = null;
    public UILabel ulSharePopCancel = null;

    public UIPanel upCasePop = null;
    public UILabel ulCasePopTitle = null;
    public UILabel ulCasePopMsg = null;
    public UILabel ulCasePopInfoMsg = null;
    public UILabel ulCasePopOk = null;
    public UILabel ulCasePopCancel = null;
    public UIImageButton ubCasePopOk = null;
    public UISprite usJokboIcon = null;

    /// <summary>
    /// Defaults to 480x320; Start replaces it with half the screen size on screens wider than 480
    /// pixels, e.g. 1920x1080 gives 960x540, using integer division before the conversion.
    /// </summary>
    private Vector2 v2ScreenShotSize = new Vector2(480f, 320f);

    /// <summary>
    /// True while a share is in progress; Update pulses usShare while it is set, and OnSCREENSHOT
    /// and OnCASE_SHARE ignore clicks.
    /// </summary>
    bool bUseLoading = false;
    float fLoadingTime = 0;

    Texture2D texScreenShot = null;
    byte[] baScreenShot = null;

    /// <summary>
    /// Case data from the last R_FBCASE_SHARE packet. It is cleared on cancel and at the end of
    /// CaseShareResultHandler, so the web branch of OnCASE_SHARE needs a packet to have arrived
    /// first.
    /// </summary>
    R_FBCASE_SHARE infoCaseShare = null;
    /// <summary>
    /// Reply to the info request made for a message item; read by OnCASE_SHARE_infoserver and
    /// Get_CasecdForInfo.
    /// </summary>
    R_INFO_FBCASESHAREINFOREQ infoCaseShareinfo = null;

    /// <summary>
    /// Index of the message item being shared; after a successful web case share in SCFriends it
    /// identifies the item to delete.
    /// </summary>
    long nFBMessageIdx = 0;
    /// <summary>
    /// "C00" marks a pending screenshot post and any other value is a case code;
    /// FBPostingResultFromWeb picks its message by this value.
    /// </summary>
    string szPostingCodeForWeb = string.Empty;

    void Awake( )
    {
	    Instance = this;
    }

    void Start( )
    {
        // Both popups are hidden first, so they stay hidden even when one of the early returns
        // below hides the share button.
        EnablePopShare(false);
        EnablePopCase(false);

        // Outside the game scene, on a web build that is not the FB game, or when the server
        // disables FB posting, the button is hidden and SetUIText is skipped.
        if(!Application.loadedLevelName.Equals(gPTBuffer.GameSceneName))
        {
            ubShare.gameObject.SetActive(false);
            return;
        }

        if(gPTBuffer.isPlatformWeb() == true) //웹
        {
            if(gPTBuffer.isPlatformFBWeb() == false) //페이스북 게임 아니면
            {
                ubShare.gameObject.SetActive(false);
                return;
            }
        }

        //-- 서버 설정 체크
        if(gPTBuffer.bUseFBPosting == false)
        {
            ubShare.gameObject.SetActive(false);
            return;
        }

        ubShare.gameObject.SetActive(true);
        ubShare.gameObject.SetActive(false);
 
        if(Screen.width > 480)
            v2ScreenShotSize = new Vector2(Screen.width/2, Screen.height/2);

        // Layout per game code: panel depth plus button position. For codes 1 and 2 the whole
        // object is moved instead of the button, and unlisted codes keep the scene's values.
        switch(gPTBuffer.GAMECODE)
        {
            case 13:
                upPanel.depth = 40;
                ubShare.transform.localPosition = new Vector3(364f,245f,0f);
	            break;
            case 14:
                upPanel.depth = 300;
                ubShare.transform.localPosition = new Vector3(192f,-297f,0f);
                break;
            case 1:
            case 2:
                upPanel.depth = 400;
                this.transform.localPosition = new Vector3(512f,-288f,0f);
                break;
            case 15:
                upPanel.depth = 100;
                ubShare.transform.localPosition = new Vector3(-207f,274f,0f);
                break;
            case 6:
                upPanel.depth = 300;
                ubShare.transform.localPosition = new Vector3(354f,289f,0f);
                break;
            case 32:
                upPanel.depth = 100;
                ubShare.transform.localPosition = new Vector3(368.5f,261f,0f);
                break;
            case 34:
                upPanel.depth = 300;
                ubShare.transform.localPosition = new Vector3(-457,259f,0f);
                break;
            case 35:
                upPanel.depth = 300;
                ubShare.transform.localPosition = new Vector3(-457f,259f,0f);
                break;
        }
        SetUIText();
    }

    /// <summary>
    /// Popup labels come from the localized tables; the case popup message is filled later, per
    /// packet, in Set_FBCaseSharePacket.
    /// </summary>
    void SetUIText()
    {
        ulSharePopTitle.text = LTEXTUI.get(LTEXTUIIDX.SCREENSHOTSHARE_TITLE);
        ulSharePopOk.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_SHARE);
        ulSharePopCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
        ulSharePopMsg.text = LTEXTMSG.get(LTEXTMSGIDX.GAME_SCREENSHOT_SHARE);

        ulCasePopTitle.text = LTEXTUI.get(LTEXTUIIDX.CASESHARE_TITLE);
        ulCasePopOk.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_SHARE);
        ulCasePopCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CLOSE);
        ulCasePopInfoMsg.text = LTEXTUI.get(LTEXTUIIDX.CASESHARE_INFO);
    }

    /// <summary>
    /// While loading, fades the share sprite out and back in on a 2-second cycle: at 0.25 s alpha
    /// is 0.75, at 1.5 s it is 0.5, and past 2 s the timer restarts at 0.
    /// </summary>
    void Update( )
    {
        if(bUseLoading == true)
        {
            fLoadingTime += Time.deltaTime;

		    if(fLoadingTime > 2f)
                fLoadingTime = 0;
            else if (fLoadingTime < 1f)
                usShare.color = new Color(1f, 1f, 1f, 1f-fLoadingTime);
            else if (fLoadingTime > 1f)
                usShare.color = new Color(1f, 1f, 1f, fLoadingTime-1f);
        }
    }

    /// <summary>
    /// False when no FacebookAddressManager exists; otherwise its login state.
    /// </summary>
    bool isFBValid()
    {
        if(FacebookAddressManager.Instance != null)
        {
            return FacebookAddressManager.Instance.isFBLoggedIn();
        }
        return false;
    }

    /// <summary>
    /// Both paths restore full opacity so the sprite is never left half faded; turning on also
    /// restarts the pulse timer.
    /// </summary>
    void Set_Loading(bool bOn)
    {
        if(bOn)
        {
            usShare.color = new Color(1f, 1f, 1f, 1f);
            fLoadingTime = 0f;
            bUseLoading = true;
        }
        else
        {
            bUseLoading = false;
            usShare.color = new Color(1f, 1f, 1f, 1f);
        }
    }

    void Share_ScreenShot()
    {
        StartCoroutine(ScreenShot());
    }

    /// <summary>
    /// Posts the PNG as the multipart field "fileupload" with the game code as a query parameter.
    /// On success it asks the hosting page to post the image, passing "N00" and the uploaded file
    /// name.
    /// </summary>
    public IEnumerator UploadScreenShotToWeb(byte[] bytedata)
    {
        string url = webServerSet.Get_UrlStatic(WEBURL.REQ_FBWEB_SCREENSHOTUPLOAD)+"?gno="+gPTBuffer.GetGameCode();

        DateTime date = DateTime.Now;
        // Date parts are joined without zero padding, so the length of the name varies with the
        // time.
        string szDate = date.Year.ToString()+date.Month.ToString()+date.Day.ToString()+date.Hour.ToString()+date.Minute.ToString()+date.Second.ToString();
        string szFileName = gPTBuffer.szLoginID+szDate+".png";

        WWWForm form = new WWWForm();
		form.AddBinaryData("fileupload", bytedata, szFileName, "image/png");

        WWW w = new WWW(url, form);

        yield return w;

		// A non-null error shows a scroll message plus a box with the error text, and the external
		// call is skipped.
		if (w.error != null)
        {
            PANEL_ScrollMessage.Instance.ShowMessage("Failed to post image!!");
            PANMsgBox.Instance.MessageBox(string.Empty, w.error);
        }
        else
        {
	        Application.ExternalCall("click_postingEvnt", gPTBuffer.szLoginID, gPTBuffer.GetGameCode(), "N00", szFileName);
        }
    }

    /// <summary>
    /// Called from the hosting page with "1" for success; any other code shows the once-a-day
    /// message. Both outcomes choose screenshot or case wording by szPostingCodeForWeb, and both
    /// hide the loading window and sprite pulse first.
    /// </summary>
    public void FBPostingResultFromWeb(string code)
    {
        if(PANLoading.Instance != null)
            PANLoading.Instance.EnableWindow(false);

        Set_Loading(false);
        
        if(code.Equals("1"))
        {
            if(szPostingCodeForWeb.Equals("C00")) //스샷
            {
                PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.FBSHARE_SCREENSHOT_SHARE_SUCCESS));
            }
            else
            {
                PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.FBSHARE_CASESHARE_SUCCESS));

                // Only in SCFriends does a successful case share remove the message item stored by
                // Set_FBCaseShareForMessageItem, passing nFBMessageIdx through gPTBuffer.__HI and
                // __LOW.
                if(Application.loadedLevelName.Equals("SCFriends"))
                {
                    FriendsCatalogOfMessage.Instance.DeleteItem(gPTBuffer.__HI(nFBMessageIdx), gPTBuffer.__LOW(nFBMessageIdx));
                }
            }
        }
        else
        {
            if(szPostingCodeForWeb.Equals("C00")) //스샷
            {
                PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.FBSHARE_SCREENSHOT_REWARD_ONESADAY));
            }
            else
            {
                PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.FBSHARE_CASESHARE_ONESADAY));
            }
        }
    }

    /// <summary>
    /// On success, requests the case share reward with the stored case code and message index.
    /// infoCaseShare is cleared either way, so another share needs a new packet.
    /// </summary>
    void CaseShareResultHandler(string error, object result)
    {
        Set_Loading(false);

        if(error == null)
        {
            //-- Case Share 보상 서버 요청
            S_REQ_FBSHARE pkt = new S_REQ_FBSHARE();
            pkt.szCASECD = infoCaseShare.szCASECD;
            pkt.szFACEBOOKIDNO = gPTBuffer.szFacebookIdNoOnAsset;
            pkt.szMSGIDX = infoCaseShare.szMSGIDX;
            pkt.send();
        }
        else
        {
            PANEL_ScrollMessage.Instance.ShowMessage("Failed to post image!!");
            PANMsgBox.Instance.MessageBox(string.Empty, error);
        }

        infoCaseShare = null;
    }

    /// <summary>
    /// On success, the reward request is sent only when the SCFriends scene is loaded.
    /// </summary>
    void CaseShareResultHandlerInfo(string error, object result)
    {
        PANLoading.Instance.EnableWindow(false);

        if(error == null)
        {
            if(Application.loadedLevelName.Equals("SCFriends"))
            {
                FriendsSocketProcess.Instance.PP_FBCaseShareReward();
            }
        }
        else
        {
            PANEL_ScrollMessage.Instance.ShowMessage("Failed to post image!!");
            PANMsgBox.Instance.MessageBox(string.Empty, error);
        }
    }

    /// <summary>
    /// Screenshot counterpart of CaseShareResultHandler: the reward request uses case code "C00"
    /// and an empty message index.
    /// </summary>
    private void ShareResultHandler(string error, object result)
    {
        Set_Loading(false);

        if(error == null)
        {
            //-- 스샷 보상 서버 요청
            S_REQ_FBSHARE pkt = new S_REQ_FBSHARE();
            pkt.szCASECD = "C00";
            pkt.szFACEBOOKIDNO = gPTBuffer.szFacebookIdNoOnAsset;
            pkt.szMSGIDX = string.Empty;
            pkt.send();
        }
        else
        {
            PANEL_ScrollMessage.Instance.ShowMessage("Failed to post image!!");
            PANMsgBox.Instance.MessageBox(string.Empty, error);
        }
    }

    private string GetFBAppName()
    {
        string szName = string.Empty;
        switch(gPTBuffer.GAMECODE)
        {
            case 1:
                szName = "https://apps.example/holla";
                break;
	        case 2:
                szName = "https://apps.example/capsa_banting";
                break;
	        case 6:
                szName = "https://apps.example/chess";
                break;
	        case 13:
                szName = "https://apps.example/capsasusun";
                break;
	        case 14:
                szName = "https://apps.example/chineseches";
                break;
	        case 15:
                szName = "https://apps.example/poker";
                break;
	        case 32:
                szName = "https://apps.example/domino";
                break;
	        case 34:
                szName = "https://apps.example/domino99";
                break;
            case 35:
                szName = "https://apps.example/holdem";
                break;
            default:
                break;
        }
        return szName;
    }

	/// <summary>
	/// The frame is read only after WaitForEndOfFrame, because ReadPixels copies the frame that has
	/// finished rendering. The texture is destroyed right after PNG encoding, so only baScreenShot
	/// keeps the image.
	/// </summary>
	IEnumerator ScreenShot()
	{
		texScreenShot = null;

		yield return new WaitForEndOfFrame();

		texScreenShot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
		texScreenShot.ReadPixels(new Rect(0,0,Screen.width, Screen.height), 0, 0, true);
		texScreenShot.Apply();

        baScreenShot = texScreenShot.EncodeToPNG();
        DestroyImmediate(texScreenShot);

        // The mobile branch composes the post text from two server strings, with "@gamecode" and
        // "@fbgamename" replaced.
        if(gPTBuffer.isPlatformMobile() == true) //모바일
        {
            string sharemsg = webServerSet.Get_UrlStatic(WEBURL.REQ_FB_SCREENSHOT_SHAREMSG);
            string gamelink = webServerSet.Get_UrlStatic(WEBURL.REQ_FB_POSTING_GAMELINK_MSG);

            gamelink = gamelink.Replace("@gamecode", gPTBuffer.GetGameCode());
            gamelink = gamelink.Replace("@fbgamename", GetFBAppName());

            string postmsg = sharemsg +" "+ gamelink;
        }
        else if(gPTBuffer.isPlatformFBWeb() == true) //웹 FB 게임
        {
            // Set before the upload so the later page callback shows the screenshot messages.
            szPostingCodeForWeb = "C00";
	        StartCoroutine(UploadScreenShotToWeb(baScreenShot));
        }
    }

    /// <summary>
    /// The open depth depends on the game code, with 40 for unlisted codes; closing drops the depth
    /// to -100 before deactivating.
    /// </summary>
    public void EnablePopShare(bool onOff)
    {
        if(onOff == true)
        {
            switch(gPTBuffer.GAMECODE)
            {
                case 13:
                    upSharePop.depth = 40;
                    break;
                case 14:
                    upSharePop.depth = 40;
                    break;
                case 2:
                    upSharePop.depth = 200;
                    break;
                case 15:
                    upSharePop.depth = 200;
                    break;
                case 6:
                    upSharePop.depth = 100;
                    break;
                case 32:
                    upSharePop.depth = 200;
                    break;
                case 34:
                    upSharePop.depth = 200;
                    break;
                case 35:
                    upSharePop.depth = 200;
                    break;
                default:
                    upSharePop.depth = 40;
                    break;
            }
        }
        else
        {
            upSharePop.depth = -100;
        }
        upSharePop.gameObject.SetActive(onOff);
    }

    public void EnablePopCase(bool onOff)
    {
        // The OK button shows on mobile only when logged in to FB, always on the FB web build, and
        // is hidden elsewhere, while the popup itself still opens.
        if(onOff == true)
        {
            if(gPTBuffer.isPlatformMobile() == true) //모바일
            {
                if(isFBValid() == false) //해당 사항 없으면
                {
                    ubCasePopOk.gameObject.SetActive(false);
                }
                else
                {
                    ubCasePopOk.gameObject.SetActive(true);
                }
            }
            else if(gPTBuffer.isPlatformFBWeb() == true) //웹 FB 게임
            {
                ubCasePopOk.gameObject.SetActive(true);
            }
            else
            {
                ubCasePopOk.gameObject.SetActive(false);
            }

            switch(gPTBuffer.GAMECODE)
            {
                case 13:
                    upCasePop.depth = 50;
                    break;
                case 14:
                    upCasePop.depth = 40;
                    break;
                case 2:
                    upCasePop.depth = 200;
                    break;
                case 15:
                    upCasePop.depth = 200;
                    break;
                case 6:
                    upCasePop.depth = 100;
                    break;
                case 32:
                    upCasePop.depth = 200;
                    break;
                case 34:
                    upCasePop.depth = 200;
                    break;
                case 35:
                    upCasePop.depth = 200;
                    break;
                default:
                    upCasePop.depth = 40;
                    break;
            }
        }
        else
        {
            upCasePop.depth = -100;
        }
        upCasePop.gameObject.SetActive(onOff);
    }

    /// <summary>
    /// Shows the server's reward text only when it is non-empty and a scroll panel exists.
    /// </summary>
    public void Set_ShareResultPacket( R_REQ_FBSHARE result )
    {
        if(PANEL_ScrollMessage.Instance != null && result.szRESULTMSG.Length > 0)
            PANEL_ScrollMessage.Instance.ShowMessage(result.szRESULTMSG);
    }

    /// <summary>
    /// Ignored outside the FB web build. The icon falls back to "FB_ICON" unless the atlas holds a
    /// sprite named exactly after the case code.
    /// </summary>
    public void Set_FBCaseSharePacket( R_FBCASE_SHARE fbcase )
    {
        if(gPTBuffer.isPlatformFBWeb() == false) //페이스북 게임 아니면
        {
            return;
        }

        infoCaseShare = fbcase;

        ulCasePopMsg.text = fbcase.szSHAREMSG;

        //-- 족보 아이콘 없으면 기본 아이콘
        usJokboIcon.spriteName = "FB_ICON";
        foreach(UISpriteData data in usJokboIcon.atlas.spriteList)
        {
            if(data.name.Equals(infoCaseShare.szCASECD) == true)
            {
                usJokboIcon.spriteName = infoCaseShare.szCASECD;
                break;
            }
        }

        EnablePopCase(true);
    }

    /// <summary>
    /// Storing the reply and posting at once completes the message-item flow started in
    /// Set_FBCaseShareForMessageItem.
    /// </summary>
    public void Set_FBInfoCaseSharePacket( R_INFO_FBCASESHAREINFOREQ info )
    {
        infoCaseShareinfo = info;
        OnCASE_SHARE_infoserver();
    }

    /// <summary>
    /// Outside SCFriends only the index is stored and no info request is sent.
    /// </summary>
    public void Set_FBCaseShareForMessageItem(long nMessageIdx)
    {
        nFBMessageIdx = nMessageIdx;
        if(Application.loadedLevelName.Equals("SCFriends") == true)
        {
            FriendsSocketProcess.Instance.PP_FBCaseShareInfoReq();
        }
    }

    public long Get_FBMessageIdx()
    {
        return nFBMessageIdx;
    }

    /// <summary>
    /// Reads the stored info reply, so Set_FBInfoCaseSharePacket must have run first or this
    /// throws.
    /// </summary>
    public string Get_CasecdForInfo()
    {
        return infoCaseShareinfo.szCASECD;
    }

    /// <summary>
    /// The popup is deactivated first and the capture starts 0.5 s later through Invoke, so the
    /// popup is already hidden when the screenshot is read.
    /// </summary>
    public void OnSCREENSHOT_SHARE()
    {
        EnablePopShare(false);
        Set_Loading(true);
		Invoke("Share_ScreenShot",0.5f);
    }

    public void OnSCREENSHOT_CANCEL()
    {
        EnablePopShare(false);
    }

    /// <summary>
    /// Mobile needs an FB login and shows a prompt otherwise; on web only the FB game opens the
    /// popup, and other builds do nothing.
    /// </summary>
    public void OnSCREENSHOT()
    {
        if(bUseLoading == true)
            return;

        if(gPTBuffer.isPlatformMobile() == true) //모바일
        {
            if(isFBValid() == false) //해당사항 없으면
            {
                PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_NEED_FBLOGIN_TOSHARE));
            }
            else	//-- 스크린 샷 이미지 업로드
            {
                EnablePopShare(true);
            }
        }
        else if(gPTBuffer.isPlatformWeb() == true) //웹
        {
            if(gPTBuffer.isPlatformFBWeb() == true) //페이스북 게임 이면
            {
                EnablePopShare(true);
            }
        }
    }

    /// <summary>
    /// On mobile without a login, this shows the login prompt and returns with the popup still
    /// open; every other path closes it.
    /// </summary>
    public void OnCASE_SHARE()
    {
        if(bUseLoading == true)
            return;

        //-- 모바일과 FB 게임만 SHARE 가능
        if(gPTBuffer.isPlatformMobile() == true) //모바일
        {
            if(isFBValid() == false) //해당 사항 없으면
            {
                PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_NEED_FBLOGIN_TOSHARE));
                return;
            }
            else	        //족보 COMMENT 업로드
            {
                Set_Loading(true);

                if(infoCaseShare != null)
                {
                    string gamelink = webServerSet.Get_UrlStatic(WEBURL.REQ_FB_POSTING_GAMELINK_MSG);
                    gamelink = gamelink.Replace("@gamecode", gPTBuffer.GetGameCode());
                    gamelink = gamelink.Replace("@fbgamename", GetFBAppName());

                    string shareMsg = infoCaseShare.szPOSTINGMSG +" "+ gamelink;
                }
            }
        }
        else if(gPTBuffer.isPlatformWeb() == true) //웹, FB, 비FB
        {
            Set_Loading(true);
            // Records the case code so FBPostingResultFromWeb shows the case messages instead of
            // the screenshot ones.
            szPostingCodeForWeb = infoCaseShare.szCASECD;
            if(gPTBuffer.isPlatformFBWeb() == true) //웹 FB 게임
            {
                Application.ExternalCall("click_postingEvnt", gPTBuffer.szLoginID, gPTBuffer.GetGameCode(), szPostingCodeForWeb, "nofile");
            }
        }

        EnablePopCase(false);
    }

    /// <summary>
    /// Dropping infoCaseShare means a later web OnCASE_SHARE needs a fresh packet.
    /// </summary>
    public void OnCASE_CANCEL()
    {
        infoCaseShare = null;
        EnablePopCase(false);
    }

    /// <summary>
    /// Mobile users without a login are handed to FacebookAddressManager to log in and share. The
    /// FB web path shows the loading circle, which FBPostingResultFromWeb hides, and posts with
    /// "nofile" because no image is attached.
    /// </summary>
    public void OnCASE_SHARE_infoserver()
    {
        if(gPTBuffer.isPlatformMobile() == true) //모바일
        {
            if(isFBValid() == false) //해당 사항 없으면
            {
                FacebookAddressManager.Instance.Req_LoginAndCaseShare();
            }
            else	        //족보 COMMENT 업로드
            {
                if(infoCaseShareinfo != null)
                {
                    PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE);

                    string gamelink = webServerSet.Get_UrlStatic(WEBURL.REQ_FB_POSTING_GAMELINK_MSG);
                    gamelink = gamelink.Replace("@gamecode", gPTBuffer.GetGameCode());
                    gamelink = gamelink.Replace("@fbgamename", GetFBAppName());

                    string shareMsg = infoCaseShareinfo.szPOSTMSG +" "+ gamelink;
                }
            }
        }
        else if(gPTBuffer.isPlatformWeb() == true) //웹, FB, 비FB
        {
            szPostingCodeForWeb = infoCaseShareinfo.szCASECD;
            if(gPTBuffer.isPlatformFBWeb() == true) //웹 FB 게임
            {
                PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE);

                Application.ExternalCall("click_postingEvnt", gPTBuffer.szLoginID, gPTBuffer.GetGameCode(), szPostingCodeForWeb, "nofile");
            }
        }
    }
}
