using UnityEngine;

/// <summary>
/// Popup that lists up to four account-link choices; each slot's LinkageType is kept in BUTTON_TYPE
/// so OnLink1..4 can dispatch by slot index.
/// </summary>
public class PANEL_Linkage : MonoBehaviour
{
	public static PANEL_Linkage Instance ;
	public UILabel	ulTitle ;
	public UILabel	ulMessage ;
	public UIButton	ubCancel ;
	public UILabel	ulBtnCancel ;
	public UISprite ussGround ;
	public UISprite ussInframe ;
	public UISprite ussTitleBar ;
	public UIButton[] ubLinks ;
	public UILabel[] ulBtnLinkTitle ;
	public UISprite[] usBtnLinkIcon ;
	public UILabel[] ulBtnLinkMessage ;
	public UISprite sprWScreen ;
	private bool isVisiable ;
	private LinkageType[] BUTTON_TYPE ;
	private int	manageCount ;

	private string provideID ;
	private string providePW ;
	private string provideNick ;

	private GameObject	afterEventObject ;
	private string		afterEventFunc ;


	void Awake()
	{
		Instance = this;
	}

	void Start ()
	{
		SetUIText() ;
		EnableWindow(false) ;
	}

	void SetUIText()
	{
		ulTitle.text	= LTEXTUI.get(LTEXTUIIDX.MYINFO_BTN_LINKAGE);
		ulBtnCancel.text= LTEXTUI.get(LTEXTUIIDX.COMMON_B_CLOSE);
	}

	// ResetButtons
	// info     : 버튼 초기화
	// param    : none
	//            
	//
	// return   : none
	void ResetButtons()
	{
		// A fresh array each time, so slots filled by an earlier opening never leak into this one;
		// OnLink handlers read it by index.
		BUTTON_TYPE = new LinkageType[4];
		for (int i = 0; i < 4; i++)
		{
			BUTTON_TYPE[i] = LinkageType.NONE ;
			VisiableButton(i, false) ;
		}
		manageCount = 0 ;
	}

	//----------------------------------------------------------------------------
	// UI 텍스쳐 관련 조정 부분
	//----------------------------------------------------------------------------

	// SetBlendWallScreen
	// info     : 배경 벽지의 알파값을 설정 한다.
	// param    : blend - 알파값
	//
	// return   : none
	void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1.0f, 1.0f, 1.0f, blend);
	}

	// SetGroundYSize
	// info     : 배경 펄래의 높이를 조절 한다. 
	// param    : ysize - 조절할 펄래의 높이 사이즈 
	//
	// return   : none
	void SetGroundYSize(int ysize)
	{
		ussGround.height = ysize ;
		// The inner frame is kept 160 shorter than the ground, e.g. ground 400 gives inframe 240.
		ussInframe.height = ysize - 160;
	}

	void SetTitleYPosition(float ypos)
	{
		// The title sits 10 above the requested position, so SetTitleYPosition(50) places it at
		// 60.
		ypos += 10 ;
		ulTitle.transform.localPosition = new Vector3(ulTitle.transform.localPosition.x, ypos, ulTitle.transform.localPosition.z);
		ussTitleBar.transform.localPosition = new Vector3(ussTitleBar.transform.localPosition.x, ypos, ussTitleBar.transform.localPosition.z);
	}

	void SetCancelYPosition(float ypos)
	{
		ubCancel.transform.localPosition = new Vector3(ubCancel.transform.localPosition.x, ypos, ubCancel.transform.localPosition.z);
	}

	void SetMessageYPosition(float ypos)
	{
		ulMessage.transform.localPosition = new Vector3(ulMessage.transform.localPosition.x, ypos, ulMessage.transform.localPosition.z);
	}

	// SetButtonYPosition
	// info     : 버튼 박스 의 높이 조절 한다.
	// param    : index - buttons [0~3]
	//	          ypos    - 조절할 높이
	//
	// return   : none
	void SetButtonYPosition(int index, float ypos)
	{
		// Only slots 0..3 exist; other indices are ignored silently.
		if (index < 0 || index > 3)
			return ;
		ubLinks[index].transform.localPosition = new Vector3(ubLinks[index].transform.localPosition.x, ypos, ubLinks[index].transform.localPosition.z);
	}

	// VisiableMessage
	// info     : UILABEL MESSAGE  
	// param    : 표시/숨김
	//
	// return   : none
	void VisiableMessage(bool onOff)
	{
		ulMessage.enabled = onOff ;
	}

	// VisiableCancel
	// info     : UI_BUTTON CANCEL
	// param    : 표시/숨김
	//
	// return   : none
	void VisiableCancel(bool onOff)
	{
		ubCancel.gameObject.SetActive(onOff) ;
	}

	// VisiableButton
	// info     : UI_BUTTONS link[0~3] 
	// param    : index - buttons[0~3]
	//	          표시/숨김
	//
	// return   : none
	void VisiableButton(int index, bool onOff)
	{
		if (index < 0 || index > 3)
			return ;
		ubLinks[index].gameObject.SetActive(onOff);
	}

	// SetButtonVisiable
	// info     : SetButtonVisiable
	// param    : index   - buttons[0~3]
	//	          linkType - 연동 타입에 따라 적당한 내용으로 설정 한다 
	//
	// return   : none
	void SetButtonVisiable(int index, LinkageType linkType)
	{
		// 버튼 표시
		VisiableButton(index, true);
		// 타입 별 내용 설정
		switch(linkType)
		{
		// A LinkageType with no case here still shows the button, keeping whatever text and icon
		// that slot had before.
		case LinkageType.PHONE:
			ulBtnLinkTitle[index].text		= LTEXTUI.get(LTEXTUIIDX.LINKAGE_BTN_PHONE);
			usBtnLinkIcon[index].spriteName	= "i_phone" ;
			ulBtnLinkMessage[index].text	= LTEXTUI.get(LTEXTUIIDX.LINKAGE_PHONE_INFO);
			break ;
		case LinkageType.ADDRESS:
			ulBtnLinkTitle[index].text		= LTEXTUI.get(LTEXTUIIDX.LINKAGE_BTN_AB);
			usBtnLinkIcon[index].spriteName	= "i_addressbook" ;
			ulBtnLinkMessage[index].text	= LTEXTUI.get(LTEXTUIIDX.LINKAGE_PHONEBOOK_INFO);
			break;
		case LinkageType.CYDAZO:
			ulBtnLinkTitle[index].text		= LTEXTUI.get(LTEXTUIIDX.LINKAGE_BTN_OG);
			usBtnLinkIcon[index].spriteName	= "i_cydazo" ;
			// Only the CYDAZO icon is resized to its sprite's native size; the others keep their
			// prefab size.
			usBtnLinkIcon[index].MakePixelPerfect();
			ulBtnLinkMessage[index].text	= LTEXTUI.get(LTEXTUIIDX.LINKAGE_CYDAZO_INFO);
			break ;
		case LinkageType.FACEBOOK:
			ulBtnLinkTitle[index].text		= LTEXTUI.get(LTEXTUIIDX.LINKAGE_BTN_FB);
			usBtnLinkIcon[index].spriteName	= "i_facebook" ;
			ulBtnLinkMessage[index].text	= LTEXTUI.get(LTEXTUIIDX.LINKAGE_FACEBOOK_INFO);
			break;
		}

		// 버튼 통합 정렬
		float sizeX = ulBtnLinkTitle[index].transform.localScale.x ;
		float baseX = ulBtnLinkTitle[index].transform.localPosition.x - (ulBtnLinkTitle[index].width * sizeX / 2);
		baseX -= usBtnLinkIcon[index].transform.localScale.x / 2 ;
		usBtnLinkIcon[index].transform.localPosition = new Vector3(baseX, usBtnLinkIcon[index].transform.localPosition.y, usBtnLinkIcon[index].transform.localPosition.z );
	}

	//----------------------------------------------------------------------------
	// 처리부
	//----------------------------------------------------------------------------
	void ProcessLinkage(LinkageType linkType)
	{
		// ADDRESS returns at once; PHONE matches no branch and does nothing here.
		if (linkType == LinkageType.ADDRESS)
		{
			MyInfoSocketProcess.Instance.PP_SyncAddressReady();
			return ;
		}
		else if (linkType == LinkageType.CYDAZO)
		{
			// The check panel calls OnCheckedConfirmOfCydazo back by name through SendMessage.
			PANEL_CydazoCheck.Instance.SetConfirmEvent(this.gameObject, "OnCheckedConfirmOfCydazo");
			PANEL_CydazoCheck.Instance.EnableWindow(true);
		}

		if (linkType == LinkageType.FACEBOOK)
			OnFacebook();
	}


	void OnFacebook()
	{
		string cWebURL = webServerSet.Instance.Get_Url(WEBURL.REQ_FACEBOOK_LOGIN) + "C"+ "&gcode=" + gPTBuffer.GetGameCode() ;

		JavaCallTest.Instance.JavaOpenWeb(cWebURL) ;
	}

	void OnGateOpen()
	{
		string cWebURL = webServerSet.Instance.Get_Url(WEBURL.REQ_FACEBOOK_LOGIN) + "&gcode=" + gPTBuffer.GetGameCode() ;
		PANLoading.Instance.EnableShow(LOADING_TYPE.CONNECTING, true) ;
		JavaCallTest.Instance.JavaOpenWeb(cWebURL) ;
		JavaCallTest.Instance.JavaWebShow(false) ;
	}

	public void FacebookIdConnection(string szMsg)
	{
		// Replies shorter than two characters are treated as a network error before any split.
		if (szMsg.Length < 2)		// error
		{
			PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CHKNET_REJOIN), false);
			return ;
		}

		// Expected form is "code|id"; code "0" means success and split[1] is the linked id.
		string[] split = szMsg.Split('|') ;
		if (split[0].Equals("0") == false)
		{
			// 에러 처리
			PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.LOGIN_ERR_RESULT_1), false);
			return ;
		}

		// 1. 연동 요청 하냐 ?
		OnCheckedConfirmOfFacebook(split[1], string.Empty) ;
	}



	//----------------------------------------------------------------------------
	// Public function
	//----------------------------------------------------------------------------
	public bool isEnable()
	{
		return isVisiable ;
	}

	public void EnableWindow(bool onOff)
	{
		if (onOff)
		{
			transform.localPosition	= new Vector3(0.0f, 0.0f, -20.0f) ;
			// Depth 100 keeps the popup above ordinary panels; the hidden state uses -100 and z 10
			// to push it behind.
			gameObject.GetComponent<UIPanel>().depth = 100;

			SetBlendWallScreen(0.0f);
			// Fades the wall screen from 0 to 0.7 alpha over 60 ticks; the alpha is reset to 0
			// first so each opening starts from clear.
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0.0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
		}
		else
		{
			transform.localPosition	= new Vector3(0.0f, 0.0f, 10.0f) ;
			gameObject.GetComponent<UIPanel>().depth = -100;
		}
		gameObject.SetActive(onOff) ;
		isVisiable = onOff ;
	}

	//--------------------------------------------------------------------------------------
	// 최초 및 v3.1c 에서 추가 정보를 보내 주었을 때 열림 Case 1.
	//--------------------------------------------------------------------------------------
	public void OpenWindow(string msg, float timerDelay)
	{
		// Case 1: message-only popup with no cancel button, closed by the timer through
		// OnTimerCancel after timerDelay.
		EnableWindow(true) ;
		ResetButtons();

		// Cleared so the timed close does not fire a callback left over from a Case 2 opening.
		afterEventObject	= null ;

		SetGroundYSize(200) ;
		SetTitleYPosition(50) ;
		SetMessageYPosition(-25);
		VisiableMessage(true) ;
		VisiableCancel(false) ;
		ulMessage.text = msg ;
		AniTickMgrMain.Instance.UTIL_TimeCallBack(this.gameObject, "OnTimerCancel", 0, timerDelay);
	}

	//--------------------------------------------------------------------------------------
	// 설정에서 들어 왔을 때 열림 Case 2.
	//--------------------------------------------------------------------------------------
	public void OpenWindow(GameObject callBackObject, string eventFunc)
	{
		// Case 2: the callback is stored first so OnCancel can notify the caller when the user
		// closes the window.
		afterEventObject	= callBackObject ;
		afterEventFunc		= eventFunc ;
		EnableWindow(true) ;
		ResetButtons();

		SetGroundYSize(200) ;
		SetTitleYPosition(50) ;
		SetCancelYPosition(-50);
		VisiableMessage(false) ;
		VisiableCancel(true) ;
	}

	/// <summary>
	/// Adds the next button and re-lays out the whole stack; returns false once all four slots are
	/// used.
	/// </summary>
	public bool AddLinkInfo(LinkageType linkType)
	{
		if (manageCount >= 4)
			return false ;
		SetButtonVisiable(manageCount, linkType) ;
		BUTTON_TYPE[manageCount] = linkType ;

		// Buttons are spaced 100 apart and centred on 0, e.g. three buttons sit at 100, 0, -100.
		switch(manageCount)
		{
		case 0:
			SetButtonYPosition(0, 0) ;
			break;
		case 1:
			SetButtonYPosition(0, 50) ;
			SetButtonYPosition(1, -50) ;
			break;
		case 2:
			SetButtonYPosition(0, 100) ;
			SetButtonYPosition(1, 0) ;
			SetButtonYPosition(2, -100) ;
			break;
		case 3:
			SetButtonYPosition(0, 150) ;
			SetButtonYPosition(1, 50) ;
			SetButtonYPosition(2, -50) ;
			SetButtonYPosition(3, -150) ;
			break;
		}
		manageCount ++ ;
		// The frame grows 100 and title and cancel move out 50 each per button; with 2 buttons the
		// ground is 400, the title 150 and cancel -150.
		SetGroundYSize(200 + (manageCount * 100)) ;
		SetTitleYPosition(50 + (manageCount * 50)) ;
		SetCancelYPosition(-50 - (manageCount * 50)) ;

		return true ;
	}

	//----------------------------------------------------------------------------
	// 자동으로 연동 설정 팝업을 호출 할 때 처리 하는 곳.
	//----------------------------------------------------------------------------
	/*
	1. 폰번호 확인 미실행?

	2. 실행 조건
       - 주소록 연동 안되어 있으면 연동 실행 
    */
	public bool AutoOpenWindow(GameObject callBackObject, string eventFunc)
	{
		bool rev = false ;

		// The window opens if either the phone check or the address sync is still OFF; when both
		// are done it shows a completion message and stays closed.
		if (gPTBuffer.INFO_CONNECT.stMYOPTION.nISCONFIRMPHONNUM == (int)FLAG.OFF)
			rev = true ;
		if (gPTBuffer.INFO_CONNECT.stMYOPTION.nISSYNCADDRESS == (int)FLAG.OFF)
			rev = true ;
			
		if (rev == false)
		{
			// 완료된 것인데 가져 왔으니...
			PANEL_ScrollMessage.Instance.ShowMessage(LTEXTUI.get(LTEXTUIIDX.LINKAGE_COMPLETE), false) ;

			EnableWindow(false) ;
			return false ;
		}

		OpenWindow(callBackObject, eventFunc) ;
		if (gPTBuffer.INFO_CONNECT.stMYOPTION.nISCONFIRMPHONNUM == (int)FLAG.OFF)
			AddLinkInfo(LinkageType.PHONE) ;
		if (gPTBuffer.INFO_CONNECT.stMYOPTION.nISSYNCADDRESS == (int)FLAG.OFF)
			AddLinkInfo(LinkageType.ADDRESS) ;

		return rev ;
	}

	public bool RefreshOpenWindow()
	{
		// Reopens with the callback saved by the last Case 2 opening, so only links still OFF are
		// listed again.
		return AutoOpenWindow(afterEventObject, afterEventFunc) ;
	}

	void OnTimerCancel(int id)
	{
		OnCancel() ;
	}

	//----------------------------------------------------------------------------
	// 버튼 관련 부분
	//----------------------------------------------------------------------------
	void OnCancel()
	{
		EnableWindow(false) ;
		// The callback fires only for Case 2 openings, which set both object and function name.
		if (afterEventObject != null && afterEventFunc != null)
		{
			afterEventObject.SendMessage(afterEventFunc) ;
		}
	}

	void OnLink1()
	{
		// 타입 별 연결 처리 하기
		ProcessLinkage(BUTTON_TYPE[0]) ;
	}

	void OnLink2()
	{
		// 타입 별 연결 처리 하기
		ProcessLinkage(BUTTON_TYPE[1]) ;
	}

	void OnLink3()
	{
		// 타입 별 연결 처리 하기
		ProcessLinkage(BUTTON_TYPE[2]) ;
	}

	void OnLink4()
	{
		// 타입 별 연결 처리 하기
		ProcessLinkage(BUTTON_TYPE[3]) ;
	}

	void OnPhoneConfirmCheckIt()
	{
		RefreshOpenWindow() ;
	}

	//--------------------------------------------------------------------------------------
	// 온게임 연동 부분
	//--------------------------------------------------------------------------------------
	void OnCheckedConfirmOfCydazo()
	{
		string szMsg = string.Empty ;

		provideNick = PANEL_CydazoCheck.Instance.GetCheckedReturnNick() ;
		// 연결할 계정 입력 받기
		provideID = PANEL_CydazoCheck.Instance.GetCheckedID() ;
		providePW = PANEL_CydazoCheck.Instance.GetCheckedPassword() ;
		// An empty nickname from the check panel sends the link request at once with the checked
		// id and password, skipping the confirmation.
		if (provideNick.Length == 0)
		{
			// 추가, 동화로 연결 요청 한다 .
			MyInfoSocketProcess.Instance.PP_InetrWork(0, provideID, providePW) ;
			return ;
		}

		szMsg += LTEXTUI.get(LTEXTUIIDX.LINKAGE_FB_TO_CYDAZO_1) + " [" + provideNick + "]\n"  ;
		szMsg += LTEXTUI.get(LTEXTUIIDX.LINKAGE_FB_TO_CYDAZO_2) ;
		// Linking is sent only after the user answers YES in OnLinkCydazoQA, using the id and
		// password saved here.
		PANEL_QA.Instance.MessageYesNo(szMsg, OnLinkCydazoQA) ;
		PANEL_QA.Instance.SetInfoMessage(LTEXTUI.get(LTEXTUIIDX.LINKAGE_FB_TO_CYDAZO_INFO)) ;
		PANEL_QA.Instance.SetLineEnv("Facebook :", gPTBuffer.szLoginID, "calriLix ID :", provideID);
	}

	void OnLinkCydazoQA(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
			return ;

		// 연결하라.
		MyInfoSocketProcess.Instance.PP_InetrWork(0, provideID, providePW) ;
	}

	//--------------------------------------------------------------------------------------
	// 페이스북 연동 부분
	//--------------------------------------------------------------------------------------
	void OnCheckedConfirmOfFacebook(string szID, string szPWD)
	{
		string szMsg = string.Empty ;
		// Held in fields because the YES answer arrives later in OnLinkFacebookQA.
		provideID = szID ;
		providePW = szPWD ;
		provideNick = gPTBuffer.INFO_CONNECT.stMYINFO.szNICK ;
		
		szMsg += LTEXTUI.get(LTEXTUIIDX.LINKAGE_FB_TO_CYDAZO_1) + " [" + provideNick + "]\n"  ;
		szMsg += LTEXTUI.get(LTEXTUIIDX.LINKAGE_FB_TO_CYDAZO_2) ;
		PANEL_QA.Instance.MessageYesNo(szMsg, OnLinkFacebookQA) ;
		PANEL_QA.Instance.SetInfoMessage(LTEXTUI.get(LTEXTUIIDX.LINKAGE_FB_TO_CYDAZO_INFO)) ;
		PANEL_QA.Instance.SetLineEnv("Facebook :", provideID, "calriLix ID :", gPTBuffer.szLoginID);
	}

	void OnLinkFacebookQA(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
			return ;

		// 연결하라.
		MyInfoSocketProcess.Instance.PP_InetrWork(1, provideID, providePW) ;
	}
}
