using UnityEngine;

public class PANRegister : MonoBehaviour 
{
	public static PANRegister Instance;

	public string szId = string.Empty;
	public string szPwd = string.Empty;
	private string szRegisterEmail = string.Empty;
	
	public UIInput _scEditID;
	public UIInput _scEditPWD;
	public UIInput _scEditEMAIL;	
	public UIInput _scEditPWDConfirm;
	public UIInput[] uiInputList;

	public UILabel ulTitle;
	public UILabel ulId;
	public UILabel ulPwd;
	public UILabel ulPwdConfirm;
	public UILabel ulEmail;
	public UILabel ulbOk;
	public UILabel ulbCancel;
	public UILabel ulbCapchaOk;
	public UILabel ulbCapchaCancel;
	public UILabel m_lbFailMsg;
	public UILabel m_lbEULA;
	public UILabel ulEmailInfo;

	public UISprite sprWScreen;

    // Capcha
    public UISprite sprWScreenCapcha;
    public UILabel ulCapchaTitle;
    public UIPanel	_pCapcha;
    public UILabel[] lbCaptcha;
    string strCaptcha;
    public UIInput inputCapcha;
    public UILabel lbCapchaDefult;


    bool webCheck = false;
	bool isVisible = false;

	
	void Awake()
	{
		Instance = this;
		
	}
	
	// Use this for initialization
	void Start () 
	{
		EnableWindow(false);
	}
	
	// Update is called once per frame
	void Update () 
	{


		CheckTabInput();

		if (!webCheck)
			return;


		if (webJoin.Instance.JoinStart && webJoin.Instance.JoinEnd)
		{
			webJoin.Instance.JoinStart = false;
			webJoin.Instance.JoinEnd = false;

			if (webJoin.Instance.JoinOK == 1)
			{
				string szMsg = string.Empty;

				switch (webJoin.Instance.JoinResult)
				{
					case (0):
						szMsg = LTEXTMSG.get(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_0) + " [" + szRegisterEmail + "]";
						break;
					case (99):
						szMsg = LTEXTMSG.get(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_99);
						break;
					case (100):
						szMsg = LTEXTMSG.get(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_100);
						break;
					case (101):
						szMsg = LTEXTMSG.get(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_101);
						break;
					case (102):
						szMsg = LTEXTMSG.get(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_102);
						break;
					case (103):
						szMsg = LTEXTMSG.get(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_103);
						break;

                    // 가입시 이미 존재하는 ID에 대한 메시지 출력
                    case (104):
                        szMsg = LTEXTMSG.get(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_104);
                        break;
					case (105):
						szMsg = LTEXTMSG.get(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_105);
						break;
					case (106):
						szMsg = LTEXTMSG.get(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_106);
						break;
					case (107):
						szMsg = LTEXTMSG.get(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_107);
						break;
					case (108):
						szMsg = LTEXTMSG.get(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_108);
						break;
					case (109):
						szMsg = LTEXTMSG.get(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_109);
						break;
					default:
						szMsg = LTEXTMSG.get(LTEXTMSGIDX.REGISTER_MSG_REGRESULT_DEFAULT);
						break;
				}


				PANLoading.Instance.EnableWindow(false);
				PANMsgBox.Instance.MessageBox(string.Empty, szMsg);

				if (webJoin.Instance.JoinResult == 0)
				{
					PANLogin.Instance.SetID_PWD(szId, szPwd);

					OnClose();
				}
			}
			else
			{
				PANLoading.Instance.EnableWindow(false);
				PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CANTJOIN_SVR));
			}
		}

	}

	public void SetUIText()
	{
		ulTitle.text = 		LTEXTUI.get(LTEXTUIIDX.REGISTER_T_TITLE);
		
		ulId.text = 		LTEXTUI.get(LTEXTUIIDX.COMMON_T_ID);
		ulPwd.text = 		LTEXTUI.get(LTEXTUIIDX.COMMON_T_PWD);
		ulPwdConfirm.text = LTEXTUI.get(LTEXTUIIDX.COMMON_T_PWDCONFIRM);
		ulEmail.text = 		LTEXTUI.get(LTEXTUIIDX.COMMON_T_EMAIL);
		
		ulbOk.text =		LTEXTUI.get(LTEXTUIIDX.REGISTER_T_BTN);
		ulbCancel.text = 	LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);



        ulCapchaTitle.text = LTEXTUI.get(LTEXTUIIDX.CAPCHA_TITLE);
        ulbCapchaOk.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
        ulbCapchaCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
        lbCapchaDefult.text = LTEXTUI.get(LTEXTUIIDX.CAPCHA_TEXT);
        inputCapcha.defaultText = LTEXTUI.get(LTEXTUIIDX.CAPCHA_TEXT);
        m_lbFailMsg.text = LTEXTMSG.get(LTEXTMSGIDX.LOGIN_CAPCHAFAIL);

		ulEmailInfo.text = LTEXTUI.get(LTEXTUIIDX.REGISTER_T_EMAIL_INFO);

		m_lbEULA.text = LTEXTUI.get(LTEXTUIIDX.OPTION_SHORTCUT);
	}

	void CheckTabInput()
	{
		if (isVisible == false)
			return;

		if ( Input.GetKeyUp(KeyCode.Tab) == true )
		{
			int focusIndex = -1;

			for (int i = 0; i < uiInputList.Length; i++) 
			{
				if (uiInputList[i].isSelected == true)
				{
					focusIndex = i;
					break;
				}
			}

			if (focusIndex == -1)
			{
				_scEditID.isSelected = true;
			}
			else if (focusIndex < uiInputList.Length - 1)
			{
				uiInputList[focusIndex + 1].isSelected = true;
				uiInputList[focusIndex].isSelected = false;
			}
			else
			{
				uiInputList[0].isSelected = true;
				uiInputList[focusIndex].isSelected = false;
			}
		}
	}
	
	void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1, 1, 1, blend);
	}

    void SetBlendWallScreenCapcha(float blend)
    {
        sprWScreenCapcha.color = new Color(1, 1, 1, blend);
    }
	
	// ---------------------------------------------------------
	public void EnableWindow(bool onOff)
	{
		if (onOff)
		{
			transform.localPosition = new Vector3(0, 0, -10);
			gameObject.GetComponent<UIPanel>().depth = 100;
            _pCapcha.enabled = false;
            _pCapcha.depth = -100;
			
			SetBlendWallScreen(0);
			/////////////////////////////////////////////////////
            AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
            AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0.0f, 0.7f);
            AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
			
			SetUIText();
		}
		else
		{
			webCheck = false;
			
			transform.localPosition = new Vector3(0, 0, 10);
			gameObject.GetComponent<UIPanel>().depth = -100;
            _pCapcha.enabled = false;
            _pCapcha.depth = -100;
		}

		gameObject.SetActive(onOff);
		isVisible = onOff;
	}


    public void EnableCapcha(bool onOff)
    {
        if (onOff)
        {
            _pCapcha.depth = 101;
            _pCapcha.enabled = true;
            m_lbFailMsg.enabled = false;
            SetBlendWallScreenCapcha(0);
            /////////////////////////////////////////////////////
            AniTickMgrMain.Instance.AddAniObject(sprWScreenCapcha.gameObject, false);
            AniTickMgrMain.Instance.SetAniBlend(sprWScreenCapcha.gameObject, sprWScreenCapcha, 60, 0.0f, 0.7f);
            AniTickMgrMain.Instance.EnableActiveMode(sprWScreenCapcha.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);

            StartCaptcha();
        }
        else
        {
            inputCapcha.value = string.Empty;
            strCaptcha = string.Empty;
            m_lbFailMsg.enabled = false;
            _pCapcha.depth = -100;
            _pCapcha.enabled = true;
        }
    }
	
	// Callback
	void OnClose()
	{
		_scEditID.value = string.Empty;
		_scEditID.label.text = string.Empty;
		_scEditPWD.value = string.Empty;
		_scEditPWD.label.text = string.Empty;
		_scEditEMAIL.value = string.Empty;
		_scEditEMAIL.label.text = string.Empty;
		_scEditPWDConfirm.value = string.Empty;
		_scEditPWDConfirm.label.text = string.Empty;

		szRegisterEmail = string.Empty;
		
		EnableWindow(false);
	}

    void OnExit()
    {
        inputCapcha.value = string.Empty;
        strCaptcha = string.Empty;
        _pCapcha.enabled = false;
        _pCapcha.depth = -100;

        EnableCapcha(false);
    }

	void OnRegister()
	{
		szId = string.Empty;
		szPwd = string.Empty;

		ConvertIDLower();

		if (_scEditID.value.Length == 0 && _scEditPWD.value.Length == 0 && _scEditPWDConfirm.value.Length == 0 && _scEditEMAIL.value.Length == 0)
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_NONE));
			return;
		}

		if(!InfoCheck(INFOCHECK.ID, _scEditID.value))
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_ID));
			return;
		}		
		szId = _scEditID.value.ToLower();
		
		if(!InfoCheck(INFOCHECK.PWD, _scEditPWD.value))
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_PWD));
			return;
		}
		szPwd = _scEditPWD.value.ToLower();		
		
		string szPwdConfirm = _scEditPWDConfirm.value.ToLower();
		
		if (!szPwd.Equals(szPwdConfirm))
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_PWDCONFIRM));
			return;
		}
		
		if(!InfoCheck(INFOCHECK.EMAIL, _scEditEMAIL.value))
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_EMAIL));
			return;
		}

        EnableCapcha(true);
	}

	void OnEula()
	{
		if(!gPTBuffer.isPlatformMobile())
		{
            Application.OpenURL("http://www.gameportal.example/id_member/member_eula.asp");
		}
		else
		{
#if UNITY_ANDROID
			JavaCallTest.Instance.JavaOpenWeb("http://www.gameportal.example/id_member/member_eula.asp");
#endif
		}
	}

    void OnCapcha()
    {
        if (strCaptcha == inputCapcha.value)
        {
            EnableCapcha(false);

            PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING);
            webJoin.Instance.Req_Join(szId, szPwd, _scEditEMAIL.value);

            szRegisterEmail = _scEditEMAIL.value;
            webCheck = true;
        }
        else
        {
            inputCapcha.value = string.Empty;

            m_lbFailMsg.enabled = true;

            StartCaptcha();
        }
    }

    void OnRegisterSMS()
    {
        if (gPTBuffer.isPlatformMobile() == false)
        {
            PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_ONLY_SMARTPHONE));
            return;
        }

        szId = string.Empty;
        szPwd = string.Empty;
        
        ConvertIDLower();
        
        if (_scEditID.value.Length == 0 && _scEditPWD.value.Length == 0 && _scEditPWDConfirm.value.Length == 0 && _scEditEMAIL.value.Length == 0)
        {
            PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_NONE));
            return;
        }
        
        if (!InfoCheck(INFOCHECK.ID, _scEditID.value))
        {
            PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_ID));
            return;
        }
        szId = _scEditID.value.ToLower();
        
        if (!InfoCheck(INFOCHECK.PWD, _scEditPWD.value))
        {
            PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_PWD));
            return;
        }
        szPwd = _scEditPWD.value.ToLower();
        
        string szPwdConfirm = _scEditPWDConfirm.value.ToLower();
        
        if (!szPwd.Equals(szPwdConfirm))
        {
            PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_PWDCONFIRM));
            return;
        }
        
        if (!InfoCheck(INFOCHECK.EMAIL, _scEditEMAIL.value))
        {
            PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_EMAIL));
            return;
        }

        PANLogin.Instance.SetID_PWD(szId, szPwd);

        string SMS_for_Signup = gPTBuffer.SMS_for_Signup;

        SMS_for_Signup = SMS_for_Signup.Replace("&lt;", "<");
        SMS_for_Signup = SMS_for_Signup.Replace("&gt;", ">");

        string szSMS = string.Empty;

        if (SMS_for_Signup.Length > 6)
        {
            for (int i = 0; i < SMS_for_Signup.Length; i++)
            {
                if (SMS_for_Signup[i] == 'U')
                    szSMS += szId;
                else if (SMS_for_Signup[i] == 'P')
                    szSMS += szPwd;
                else if (SMS_for_Signup[i] == 'E')
                    szSMS += _scEditEMAIL.value;
                else
                {
                    if (SMS_for_Signup[i] == '<' || SMS_for_Signup[i] == '>' )
                        continue;

                    szSMS += SMS_for_Signup[i];
                }
            }
        }
        else
            szSMS = SMS_for_Signup;

        JavaCallTest.Instance.JavaSMS(szSMS);

        OnClose();
    }

	public bool InfoCheck(INFOCHECK eInfoType, string szValue)
	{
		char[] aryValue = szValue.ToCharArray();
		
		switch (eInfoType) 
		{		
			case (INFOCHECK.ID):
			case (INFOCHECK.PWD):
			{
				if (aryValue.Length < 6)
					return false;
				

				for (int i = 0; i < aryValue.Length; i++) 
				{
					int ASCII = (int)aryValue[i];
					
					if (!((ASCII >= 97 && ASCII <= 122) ||	// a-z
				          	  (ASCII >= 48 && ASCII <= 57) ||	// 0-9
					          (ASCII >= 65 && ASCII <= 90)))	// A-Z
				        return false;
				}
			}
			break;
		
			case (INFOCHECK.NICKNAME):
			{
				if (aryValue.Length == 0)
					return false;
				
				for (int i = 0; i < aryValue.Length; i++) 
				{
					int ASCII = (int)aryValue[i];
					
					if (!((ASCII >= 97 && ASCII <= 122) || 	// a-z
				          (ASCII >= 48 && ASCII <= 57) ||	// 0-9
					      (ASCII >= 65 && ASCII <= 90))) 	// A-Z
						return false;
				}
			}
				
			break;
			
			case (INFOCHECK.PHONE):
			{
				if (aryValue.Length == 0)
					return false;
				
				for (int i = 0; i < aryValue.Length; i++) 
				{
					int ASCII = (int)aryValue[i];
					
					if (!((ASCII >= 48 && ASCII <= 57))) 	// 0-9					          
						return false;
				}
			}
								
			break;
			
			case (INFOCHECK.CMND):
			{
				if (aryValue.Length == 0 || aryValue.Length < 9 || aryValue.Length > 12)
					return false;
				
				for (int i = 0; i < aryValue.Length; i++) 
				{
					int ASCII = (int)aryValue[i];
					
					if (!((ASCII >= 48 && ASCII <= 57))) 	// 0-9					          
						return false;
				}
			}
				
			break;
			
			case (INFOCHECK.EMAIL):	//	a-z @ . _ - 0-9 A-Z
			{
				if (aryValue.Length == 0)
					return false;
				
				int bAtExistCount = 0;
				int bDotExistCount = 0;
				
				for (int i = 0; i < aryValue.Length; i++) 
				{
					int ASCII = (int)aryValue[i];
					
					//95 _ 95 _45 -64 @ 46 . 48-57 0-9 65~90 A-Z 97~122 a-z
					if (((ASCII >= 97 && ASCII <= 122) || 	// a-z
				          (ASCII >= 48 && ASCII <= 57) ||	// 0-9
					      (ASCII >= 65 && ASCII <= 90) || ASCII == 95 || ASCII == 45 || ASCII == 64 || ASCII == 46)) 	// A-Z
					{
						if(ASCII == 64)
							bAtExistCount += 1;
						if(ASCII == 46)
							bDotExistCount += 1;
					}
					else
						return false;
				}
				
				if(bAtExistCount != 1 || bDotExistCount == 0)
					return false;
			}
								
			break;
			
			
		}

		return true;
	}

    void StartCaptcha()
    {
        strCaptcha = string.Empty;

        for (int i = 0; i < lbCaptcha.Length; i++)
        {
            int width = Random.Range(1, 3);
            int height = Random.Range(1, 3);
            int angle = Random.Range(-70, 70);
            int style = Random.Range(0, 3);
            int y = Random.Range(20, 30);

            int col_r = Random.Range(0, 255);
            int col_g = Random.Range(0, 255);
            int col_b = Random.Range(0, 255);

            int num = Random.Range(0, 2);
            int asc = 0;

            if (num == 0)
                asc = Random.Range(97, 123);
            else
                asc = Random.Range(48, 58);

            lbCaptcha[i].transform.localScale = new Vector3(width, height, 1);
            lbCaptcha[i].transform.localEulerAngles = new Vector3(0, 0, angle);
            lbCaptcha[i].transform.localPosition = new Vector3(lbCaptcha[i].transform.localPosition.x, y, 0);
            lbCaptcha[i].color = new Color(col_r / 255.0f, col_g / 255.0f, col_b / 255.0f);
            lbCaptcha[i].text = ((char)asc).ToString();

            switch (style)
            {
                case (0):
                    lbCaptcha[i].fontStyle = FontStyle.Normal;
                    break;
                case (1):
                    lbCaptcha[i].fontStyle = FontStyle.Bold;
                    break;
                case (2):
                    lbCaptcha[i].fontStyle = FontStyle.Italic;
                    break;
                case (3):
                    lbCaptcha[i].fontStyle = FontStyle.BoldAndItalic;
                    break;
            }

            strCaptcha += lbCaptcha[i].text;
        }
    }

	void ConvertIDLower()
	{
		string szLowerID = _scEditID.value.ToLower();
		
		_scEditID.value = szLowerID;
	}
	
	public void OnIDSUBMIT()
	{
		ConvertIDLower();

		if(!InfoCheck(INFOCHECK.ID, _scEditID.value))
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_ID));
			return;
		}
	}
	
	public void OnPWDSUBMIT()
	{
		if(!InfoCheck(INFOCHECK.PWD, _scEditPWD.value))
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_PWD));
			return;
		}
	}
	
	public void OnPWDCONFIRMSUBMIT()
	{
		if(!InfoCheck(INFOCHECK.PWD, _scEditPWDConfirm.value))
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_PWD));
			return;
		}
		
		if(!_scEditPWD.value.Equals(_scEditPWDConfirm.value))
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_PWDCONFIRM));
			return;
		}
	}
	
	public void OnEMAILSUBMIT()
	{
		if(!InfoCheck(INFOCHECK.EMAIL, _scEditEMAIL.value))
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.REGISTER_ERR_INPUT_EMAIL));
			return;
		}
	}
}
