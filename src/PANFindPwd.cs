/*
 * Shows a password-recovery dialog that collects an ID and an email and submits them through
 * webFindPassword. Update polls that request every frame. When it reports done, Update hides the
 * loading indicator, re-enables OK and turns iResultCode into a message; code 0 also fills the
 * login screen's ID and closes the dialog. EnableWindow opens the dialog by resetting the email,
 * moving the panel in front, fading in the backdrop and refreshing its text, and closes it by
 * pushing the panel behind. BSafe selects the title; OnOk checks the inputs, while OnSafeOk sends
 * without checks and flags the request.
 */
using UnityEngine;

public class PANFindPwd : MonoBehaviour 
{
    public static PANFindPwd    Instance;
    public UIInput              _scEditID;
    public UIInput              _scEditEmail;
    public UISprite             sprWScreen;
    public UILabel              ulTitle;
    public UILabel              ulMsg;
    public UILabel              ulOk;
    public UILabel              ulCancel;
    public UILabel              ulID;
    public UIButton             ubOK;
    
    /// <summary>
    /// Picks between the two title strings in SetUIText.
    /// </summary>
    public bool                 BSafe;
    
    void Awake()
    {
        Instance                                = this;
    }
    
    // Use this for initialization
    void Start () 
    {
        EnableWindow(false);
    }
    
    // Update is called once per frame
    void Update () 
    {
        // Polled every frame rather than through a callback, so the result is handled on the first
        // frame after isDone turns true.
        if( webFindPassword.Instance.isDone() )
        {
            PANLoading.Instance.EnableWindow(false);
            webFindPassword.Instance.Reset();
            ubOK.isEnabled              = true;
            
            string com                  = string.Empty;
            
            // Codes 0 to 4 have their own messages; any other value, for example -1 or 99, gets
            // the communication-error text.
            switch( webFindPassword.Instance.iResultCode )
            {
            case 0: // 성공
                // OnSuccess closes the window before the message box appears, so the user sees the
                // result over the login screen.
                OnSuccess();
                com                     = LTEXTMSG.get( LTEXTMSGIDX.SEND_PW_TO_EMAIL );
                break;
            case 1: // 서버 오류
                com                     = LTEXTMSG.get( LTEXTMSGIDX.FIND_ERRMSG_1 );
                break;
            case 2: // ID - 이메일 조합 미스
                com                     = LTEXTMSG.get( LTEXTMSGIDX.FIND_ERRMSG_2 );
                break;
            case 3: // 이메일 오류(이메일 형식이 아님)
                com                     = LTEXTMSG.get( LTEXTMSGIDX.FIND_ERRMSG_3 );
                break;
            case 4:
                com                     = LTEXTMSG.get( LTEXTMSGIDX.FIND_ERRMSG_4 );
                break;
            default:    // NET // 통신 오류
                com                     = LTEXTMSG.get( LTEXTMSGIDX.FIND_ERRMSG_99 );
                break;
            }
            
            PANMsgBox.Instance.MessageBox( string.Empty, com );
        }
    }
    
    public void SetUIText()
    {
        if( BSafe )
        {
            ulTitle.text                = LTEXTUI.get( LTEXTUIIDX.FINDPWD_T_TITLE );
        }
        else
        {
            ulTitle.text                = LTEXTUI.get( LTEXTUIIDX.FIND_PWD_TITLE );
        }
        
        ulMsg.text                      = LTEXTUI.get( LTEXTUIIDX.FINDPWD_T_MSG );
        ulOk.text                       = LTEXTUI.get( LTEXTUIIDX.COMMON_B_OK );
        ulCancel.text                   = LTEXTUI.get( LTEXTUIIDX.COMMON_B_CANCEL );
        ulID.text                       = LTEXTUI.get( LTEXTUIIDX.COMMON_T_ID ) + " :";
        // OK is re-enabled on each open, in case a request disabled it and the window was closed
        // before the result came back.
        ubOK.isEnabled                  = true;
    }
    
    public void SetID( string id )
    {
        // Both the stored value and the visible label are set, so the field shows the ID at once.
        _scEditID.value                 = id;
        _scEditID.label.text            = id;
    }
    
    public void EnableWindow( bool onOff )
    {
        if( onOff )
        {
            // Only the email is cleared on open; the ID keeps its last value unless the login
            // scene refills it below.
            _scEditEmail.value          = string.Empty;
            
            // z of -10 and depth 310 place the panel in front, while closing uses z of 10 and
            // depth -100 to put it behind.
            transform.localPosition     = new Vector3(0,0,-10);
            gameObject.GetComponent<UIPanel>().depth = 310;

            // The backdrop starts fully transparent and AniTickMgrMain then fades its alpha from
            // 0.0 toward 0.7.
            SetBlendWallScreen(0.0f);
            AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
            AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0.0f, 0.7f);
            AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);

            SetUIText();

            // Only on the login scene is the ID prefilled from the login ID that gPTBuffer holds.
            if( gPTBuffer.CurrentSceneName().Equals( "SCLogin" ) )
            {
                SetID( gPTBuffer.szLoginID );
            }
        }
        else
        {            
            transform.localPosition     = new Vector3(0,0,10);
            gameObject.GetComponent<UIPanel>().depth = -100;
        }

        // Activation comes last, after position, depth and text are set.
        gameObject.SetActive(onOff);
    }
    
    private void SetBlendWallScreen( float blend )
    {
        sprWScreen.color                = new Color(1.0f,1.0f,1.0f,blend);
    }
    
    void OnClose()
    {
        EnableWindow(false);
    }
    
    void OnOk()
    {
        // IDs shorter than 6 characters are rejected; for example "abc12" fails and "abc123"
        // passes.
        if( _scEditID.value.Length < 6 )
        {
            PANMsgBox.Instance.MessageBox(LTEXTMSG.get( LTEXTMSGIDX.ALL_WORD_NOTICE ), LTEXTMSG.get( LTEXTMSGIDX.REGISTER_ERR_INPUT_ID ) );
        }
        else if( _scEditEmail.value.Length == 0 )
        {
            // Here the email is only checked for being non-empty, and its format is judged by the
            // server's code 3.
            PANEL_ScrollMessage.Instance.ShowMessage( LTEXTMSG.get( LTEXTMSGIDX.FIND_ERRMSG_3 ), false );
        }
        else
        {
            PANLoading.Instance.EnableShow( LOADING_TYPE.ONLY_CIRCLE );
            webFindPassword.Instance.Reset();
            webFindPassword.Instance.ReqFindPassword( _scEditID.value, _scEditEmail.value, false );
            // OK stays disabled until Update handles the result, which blocks a second request.
            ubOK.isEnabled              = false;
        }
    }
    
    void OnSafeOk()
    {
        // Sends whatever is in the fields without the length checks in OnOk, and passes true as
        // the last argument.
        PANLoading.Instance.EnableShow( LOADING_TYPE.ONLY_CIRCLE );
        webFindPassword.Instance.Reset();
        webFindPassword.Instance.ReqFindPassword( _scEditID.value, _scEditEmail.value, true );
        ubOK.isEnabled                  = false;
    }
    
    /// <summary>
    /// Called from Update on result code 0; it copies the entered ID to PANLogin and closes the
    /// dialog.
    /// </summary>
    public void OnSuccess()
    {
        // 이메일 발송이 정상적으로 발송 되었다면 아이디를 채워준다.
        PANLogin.Instance.SetID( _scEditID.value );
        EnableWindow(false);
    }
    
    bool emailCheck( string szValue )
    {
        char[]                          chkChar;
        int                             a;
        int                             b;
        int                             atPos       = 0;
        int                             dotPos      = 0;
        
        chkChar                         = szValue.ToCharArray();
        // An empty string has no characters to check and is rejected here.
        if( chkChar.Length == 0 )
            return false;
        
        a                               = 0;
        for( a = 0; a < chkChar.Length; a++ )
        {
            // The character's code: 97-122 a-z, 48-57 0-9, 65-90 A-Z, 64 '@', 46
            // '.'. Any other character fails the check.
            b                           = (int)chkChar[a];
            
            if( (b >= 97) && (b <= 122) || ( b >= 48 ) && ( b <= 57 ) || ( b == 64 ) || ( b == 46 ) || (b >= 65 ) && ( b <= 90 ) )
            {
                if( b == 64 )
                {
                    atPos++;
                }
                
                if( b == 46 )
                {
                    dotPos++;
                }
            }
            else
            {
                return false;
            }
        }
        
        // Both counts must be exactly 1, so addresses with no dot or with several dots fail.
        if( atPos != 1 || dotPos != 1 )
        {
            return false;
        }
        
        return true;
    }
}
