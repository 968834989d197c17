/*
 * Drives the login socket session: polls GameSocket from Update, dispatches each packet to a
 * handler chosen by its id, and runs the login handshake. Receiving the connect notice sends the
 * login request. The request reply stores the user info. The end notice closes the socket and, for
 * a logged-in user, stops polling and starts FBPhotoUploader. Handlers read the packet body from
 * the shared m_bytebuffer filled by GetPacket.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoginSocketProcess : MonoBehaviour {

    public static LoginSocketProcess Instance;
	public UILabel ulWebDebugMsg;
	public List<string> lWebDebugMsg = new List<string>();

    /// <summary>
    /// Handler table size. Packet ids 4000 through 5023 map to slots 0 through 1023.
    /// </summary>
    const int eventMaxLimited = 1024;
    ProtocolEventCall[] ptFunc;
    /// <summary>
    /// Filled by GameSocket.GetPacket. Element 0 holds the packet id used for dispatch.
    /// </summary>
    int[] m_iData;
    ByteBuffer[] m_bytebuffer;

    /// <summary>
    /// Cleared once login completes, so Update stops pulling packets after the handoff to
    /// FBPhotoUploader.
    /// </summary>
    bool bSocketProcessEnable;

    void Awake()
    {
        Instance = this;
        ptFunc = new ProtocolEventCall[eventMaxLimited];
        m_iData = new int[2];
        m_bytebuffer = new ByteBuffer[1] { new ByteBuffer() };
        InitializeDelegate();
		bSocketProcessEnable = true;
    }


    bool SetPEHandler(int index, ProtocolEventCall pEvent)
    {
        // Ids are stored relative to 4000. Ids outside the table are logged and refused.
        index -= 4000;
        if (index < 0 || index >= eventMaxLimited)
        {
            Debug.Log("LoginSocketProcess:SetPEHandler, #ERROR index = " + index.ToString());
            return false;
        }
        ptFunc[index] = pEvent;
        return true;
    }

    private void InitializeDelegate()
    {
        for (int i = 0; i < eventMaxLimited; i++)			// 1024
        {
            ptFunc[i] = null;
        }
		SetPEHandler((int)IK.R_INFO_CONNECTED,	new ProtocolEventCall(_rec_Connected));
		SetPEHandler((int)IK.R_INFO_CONNECTEDEND,	new ProtocolEventCall(_rec_ConnectEnd));
		SetPEHandler((int)IK.R_INFO_CONNECTREQ,	new ProtocolEventCall(_rec_ConnectRequest));
		SetPEHandler((int)IK.R_INFO_REQERR,	new ProtocolEventCall(_rec_ReqError));
    }

    // Use this for initialization
    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {
        if (GameSocket.isActive && bSocketProcessEnable)
        {
            SocketProcess();
        }
    }


    private void SocketProcess()
    {
        // Throttles polling to at most one packet every 0.05 seconds of accumulated frame time.
        // Reaching it resets the timer and counts the tick.
        GameSocket.timer += Time.deltaTime;
        
        if (GameSocket.timer < 0.05f)	return;
        
        GameSocket.counter += 1;
        GameSocket.timer = 0;
        if( !GameSocket.GetPacket(m_iData, m_bytebuffer) )	return;
        
        int index = m_iData[0] - 4000;
        if (index < 0 || index >= eventMaxLimited)
        {
        	Debug.Log("LoginSocketProcess:SocketProcess, #ERROR ID=" + m_iData[0].ToString());
        	return;
        }
        
        // Ids inside the range but with no registered handler are only logged.
        if (ptFunc[index] != null)
        {
            ptFunc[index]();
        }
        else
        {
            IK ik = (IK)m_iData[0];
            Debug.Log("SOCKET : IK.CODE = " + ik.ToString() + ",  have no func");
        }

    }

    #region SOCKETFUNC
    void _rec_Connected()			// Init Start!
	{
        _req_InfoLogin(gPTBuffer.szLoginID, gPTBuffer.szLoginPW);
	}

	void _rec_ConnectEnd()			// SocketEnd Start!
	{
		GameSocket.End();

        //Load MainHome
        if (gPTBuffer.bInfoLogin)
        {
			bSocketProcessEnable = false;
			FBPhotoUploader.Instance.StartProcess();
		}
	}

	void _rec_ConnectRequest()		// 유저정보 받아왔음.
	{
		// Parses the reply from the buffer filled for this dispatch, so this must run before the
		// next GetPacket.
		gPTBuffer.INFO_CONNECT = new R_INFO_CONNECTREQ(m_bytebuffer);
		gPTBuffer.bInfoLogin = true;

		if (PANLogin.Instance.bTryFacebookLogin)
			Config.setInt(CONFIGIDX.FACEBOOKLOGIN_BEFORE, 1);

		Config.setInt(CONFIGIDX.LOGINFAILED, 0);
		gPTBuffer.stMyInfo.szIp = gPTBuffer.INFO_CONNECT.stNOTICEINFO.szUSERIP;
		Debug.Log("LoginSocketProcess:R_INFO_CONNECTREQ..");
	}

	void _rec_ReqError()			// 에러받았음~
	{
		R_INFO_REQERR rInfo = new R_INFO_REQERR(m_bytebuffer);
        PANLoading.Instance.EnableWindow(false);

		PANMsgBox.Instance.MessageBox(LTEXTUI.get(LTEXTUIIDX.MAINHOME_BTN_NOTICE), rInfo.szERRMSG, false);
	}
    #endregion
    void _req_InfoLogin(string szID, string szPwd) // 요청 : 정보요청
    {
		// Works on a copy and assigns it back, so the updated settings hold even if stMYINFO is a
		// value type. Each flag is true only when its config value is exactly 1.
		stMYINFO stTmpInfo = gPTBuffer.stMyInfo;
		
		stTmpInfo.bFullScreen	= ((Config.getInt(CONFIGIDX.FULLSCREEN) == 1) ? true : false);
		stTmpInfo.bDisInvite	= ((Config.getInt(CONFIGIDX.DIS_INVITE) == 1) ? true : false);
		stTmpInfo.bDisAllMsg	= ((Config.getInt(CONFIGIDX.DIS_ALLMSG) == 1) ? true : false);
		stTmpInfo.bDisGameMsg	= ((Config.getInt(CONFIGIDX.DIS_GAMEMSG) == 1) ? true : false);
		stTmpInfo.bSound		= ((Config.getInt(CONFIGIDX.SOUND) == 1) ? true : false);
		stTmpInfo.bVoice		= ((Config.getInt(CONFIGIDX.VOICE) == 1) ? true : false);
		stTmpInfo.nCharacterNum = Config.getInt(CONFIGIDX.CHARACTERNUM);
		stTmpInfo.bAutoShow		= ((Config.getInt(CONFIGIDX.AUTOSHOW) == 1) ? true : false);
		
		gPTBuffer.stMyInfo = stTmpInfo;

        new S_INFO_CONNECTREQ()
        {
            szID			= szID,
            szSID			= szPwd,
            nDEVICETYPE		= gPTBuffer.GET_DEVICETYPE_CODE(),
			szGAMECODE		= gPTBuffer.GetGameCode(),
			szVERSION		= "S" + gPTBuffer.GetGameCode() + "." + gPTBuffer.thisVer,
		    szPROVIDEID		= gPTBuffer.partnerID,
            nLANG            = (int)gPTBuffer.curLanguage,
        }.send();
		Debug.Log("S_INFO_CONNECTREQ...");
    }

    void OnApplicationPause(bool bPause)
    {
        // Acts only on resume, not on pause.
        if(bPause) return;

        if(gPTBuffer.isPlatformAndroid())
        {
            // On Android, restores the user's chosen resolution in full screen after resume, then
            // notifies the Java side.
            Screen.SetResolution(ScreenSet.nUserScreenSetX, ScreenSet.nUserScreenSetY, true);
        }

        if (gPTBuffer.isPlatformAndroid())
        {
            JavaCallTest.Instance.activity.Call("callTest", "screen set");
        }
    }
	public void Set_DebugMsg( string msg )
	{
	}



}
