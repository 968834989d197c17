using UnityEngine;

/// <summary>
/// Info-server dispatcher of the safe screen (SCSafe): polls GameSocket and routes packet ids
/// 4000..5023 to handlers, sends deposits and withdrawals (4113), and after each one asks for the
/// safe's state again (4111) so P_GOLDBOX shows the new balances and history.
/// </summary>
public class SafeSocketProcess : MonoBehaviour
{
	const int eventMaxLimited = 1024;
	const uint ActiveMainHomeScene = 1;

	public static SafeSocketProcess Instance;

	ProtocolEventCall[]	ptFunc;

	int[] m_iData;
	ByteBuffer[]	m_bytebuffer;

	uint ActiveSceneChange;

	bool bSocketProcessEnable;

	void Awake()
	{
		Instance = this;

		ActiveSceneChange = 0;
		bSocketProcessEnable = true;

		ptFunc = new ProtocolEventCall[eventMaxLimited];
		m_iData = new int[2];
		m_bytebuffer = new ByteBuffer[1];
		m_bytebuffer[0] = new ByteBuffer();
		InitializeDelegate();
	}

	bool SetPEHandler(int index , ProtocolEventCall pEvent )
	{
		index -= 4000;
		if (index < 0 || index >= eventMaxLimited)
		{
			Debug.Log("SafeSocketProcess:SetPEHandler, #ERROR index = " + index);
			return false;
		}
		ptFunc[index] = pEvent;
		return true;
	}

	void InitializeDelegate()
	{
		for(int i=0; i<eventMaxLimited; ++i)
		{
			ptFunc[i] = null;
		}

		SetPEHandler((int)IK.R_INFO_CONNECTED, new ProtocolEventCall(_rec_Connected));
		SetPEHandler((int)IK.R_INFO_CONNECTEDEND, new ProtocolEventCall(_rec_ConnectEnd));
		SetPEHandler((int)IK.R_INFO_REQERR, new ProtocolEventCall(_rec_ReqError));

		SetPEHandler((int)IK.R_INFO_SAFEBOXINFOREQ, new ProtocolEventCall(_rec_Info_SafeBoxInfoReq));
		SetPEHandler((int)IK.R_INFO_SAFEBOXIOREQ, new ProtocolEventCall(_rec_Info_SafeBoxIOReq));
	}

	void Update()
	{
		if( GameSocket.isActive && bSocketProcessEnable)
		{
			SocketProcess();
		}
	}

	void SocketProcess()
	{
		// One packet per 0.05 s at most, as in the other dispatchers.
		GameSocket.timer += Time.deltaTime;
		if( GameSocket.timer < 0.05f)
		{
			return;
		}

		GameSocket.counter++;
		GameSocket.timer = 0.0f;
		if( ! GameSocket.GetPacket(m_iData, m_bytebuffer) )
		{
			return;
		}

		int index = m_iData[0] - 4000;
		if (index < 0 || index >= eventMaxLimited)
		{
			Debug.Log("SafeSocketProcess:SocketProcess, #ERROR ID=" + m_iData[0]);
			return;
		}

		if (ptFunc[index] != null)
		{
			ptFunc[index]();
		}
		else
		{
			IK	ik_cmd = (IK)m_iData[0];
			Debug.Log("SOCKET : IK.CODE = "+ik_cmd+",  have no func");
		}
	}

	void _rec_Connected()
	{
		Debug.Log("R_INFO_CONNECTED...");
		if (OnConnectedEvent != null) OnConnectedEvent(true);
	}

	void _rec_ConnectEnd()
	{
		Debug.Log("R_INFO_CONNECTEDEND.. : socket close");

		GameSocket.End();
		if (ActiveSceneChange != 0)
		{
			bSocketProcessEnable = true;
			if ((ActiveSceneChange & ActiveMainHomeScene) != 0) gPTBuffer.SceneMainHome();
		}
	}

	void _rec_ReqError()
	{
		R_INFO_REQERR protocol = new R_INFO_REQERR(m_bytebuffer);
		PANLoading.Instance.EnableWindow(false);
		if (protocol.nERRCODE == 2)
		{
			PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.LOGIN);
		}
		PANMsgBox.Instance.MessageBox(string.Empty , protocol.szERRMSG, false);
	}

	public bool isReadyConnection()
	{
		return GameSocket.isActive;
	}

	public bool ReadyConnection()
	{
		if( GameSocket.isActive) return true;

		PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
		if( ! GameSocket.Connect(gPTBuffer.serverIP , gPTBuffer.serverPort))
		{
			PANLoading.Instance.EnableWindow(false);
			return false;
		}
		return true;
	}

	/// <summary>
	/// With no connection the scene changes now; otherwise when the server closes the session.
	/// </summary>
	public void GotoSceneMainHome()
	{
		if (!isReadyConnection()) gPTBuffer.SceneMainHome();
		ActiveSceneChange |= ActiveMainHomeScene;
	}

	/// ///////////////////////////////////// S:BUFFER:PP_SafeBoxIOReq
	string ioType;
	long ioMoney;
	bool ioAllOut;

	/// <summary>
	/// Deposit: nMoney gold from the pocket into the safe. The record the pop-up passes
	/// (P_INGOLDBOXMSG.stINBOX) is never filled by it; the request is made of the type and amount.
	/// </summary>
	public void PP_ReqINMoney(stINFO_SAFEGOLDINFO stInfo, long nMoney)
	{
		PP_SafeBoxIOReq("IN", false, nMoney);
	}

	/// <summary>
	/// Withdrawal: nMoney gold from the safe into the pocket; bAllOut asks for the whole safe.
	/// </summary>
	public void PP_ReqOUTMoney(stINFO_SAFEGOLDINFO stInfo, bool bAllOut, long nMoney)
	{
		PP_SafeBoxIOReq("OUT", bAllOut, nMoney);
	}

	void PP_SafeBoxIOReq(string szType, bool bAllOut, long nMoney)
	{
		ioType = szType;
		ioAllOut = bAllOut;
		ioMoney = nMoney;
		if (isReadyConnection())
		{
			connectedForSafeBoxIOReq(false);
			return;
		}

		OnConnectedEvent += new ConnectedEventHandler(connectedForSafeBoxIOReq);
		OnQA_SafeBoxIOReq(QA_ACK.YES);
	}
	void OnQA_SafeBoxIOReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= new ConnectedEventHandler(connectedForSafeBoxIOReq);
			// The pop-ups put the loading overlay up after calling PP_Req*Money, so it is still up
			// when the player gives up; nothing will be sent, so it comes down here.
			PANLoading.Instance.EnableWindow(false);
			return;
		}
		if (!ReadyConnection()) PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT) , OnQA_SafeBoxIOReq);
	}
	void connectedForSafeBoxIOReq(bool bRealeaseEvent)
	{
		Debug.Log("SafeSocketProcess:connectedForSafeBoxIOReq, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= new ConnectedEventHandler(connectedForSafeBoxIOReq);

		S_INFO_SAFEBOXIOREQ protocol = new S_INFO_SAFEBOXIOREQ();
		protocol.szID = gPTBuffer.szLoginID;
		protocol.szSID = gPTBuffer.szLoginPW;
		protocol.nLANG = (int)gPTBuffer.curLanguage;
		protocol.szGAMECODE = gPTBuffer.GetGameCode();
		protocol.szTYPE = ioType;
		protocol.nTRANSGOLD_H = gPTBuffer.__HI(ioMoney);
		protocol.nTRANSGOLD_L = gPTBuffer.__LOW(ioMoney);
		protocol.nALLOUT = ioAllOut ? 1 : 0;
		protocol.send();
		Debug.Log("Send S_INFO_SAFEBOXIOREQ ... " + ioType + " " + ioMoney + (ioAllOut ? " (all)" : ""));
	}
	void _rec_Info_SafeBoxIOReq()
	{
		R_INFO_SAFEBOXIOREQ protocol = new R_INFO_SAFEBOXIOREQ(m_bytebuffer);

		if (protocol.szRESULTMSG.Length > 0)
		{
			PANEL_ScrollMessage.Instance.ShowMessage(protocol.szRESULTMSG, false);
		}

		// A done transfer changed both balances and the history: ask for them on the same session.
		if (protocol.nISSUCCESS == 1)
		{
			PP_SafeBoxInfoReq();
		}
		else
		{
			PANLoading.Instance.EnableWindow(false);
		}
	}
	/// ///////////////////////////////////// E:BUFFER:PP_SafeBoxIOReq

	/// ///////////////////////////////////// S:BUFFER:PP_SafeBoxInfoReq
	void PP_SafeBoxInfoReq()
	{
		if (isReadyConnection())
		{
			connectedForSafeBoxInfoReq(false);
			return;
		}

		OnConnectedEvent += new ConnectedEventHandler(connectedForSafeBoxInfoReq);
		OnQA_SafeBoxInfoReq(QA_ACK.YES);
	}
	void OnQA_SafeBoxInfoReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= new ConnectedEventHandler(connectedForSafeBoxInfoReq);
			return;
		}
		if (!ReadyConnection()) PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT) , OnQA_SafeBoxInfoReq);
	}
	void connectedForSafeBoxInfoReq(bool bRealeaseEvent)
	{
		Debug.Log("SafeSocketProcess:connectedForSafeBoxInfoReq, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= new ConnectedEventHandler(connectedForSafeBoxInfoReq);

		S_INFO_SAFEBOXINFOREQ protocol = new S_INFO_SAFEBOXINFOREQ();
		protocol.szID = gPTBuffer.szLoginID;
		protocol.szSID = gPTBuffer.szLoginPW;
		protocol.nLANG = (int)gPTBuffer.curLanguage;
		protocol.szGAMECODE = gPTBuffer.GetGameCode();
		protocol.send();
		Debug.Log("Send S_INFO_SAFEBOXINFOREQ ...");
	}
	/// <summary>
	/// The safe's state: kept for the next visit of the screen, the pocket gold becomes the gold the
	/// other screens show, and the screen is redrawn (which also clears the amount being built).
	/// </summary>
	void _rec_Info_SafeBoxInfoReq()
	{
		R_INFO_SAFEBOXINFOREQ protocol = new R_INFO_SAFEBOXINFOREQ(m_bytebuffer);
		PANLoading.Instance.EnableWindow(false);

		gPTBuffer.stSafeInfo = protocol;
		gPTBuffer.nCommonRefUserGold = gPTBuffer.__INT64(protocol.nMYGOLD_H, protocol.nMYGOLD_L);
		P_GOLDBOX.Instance.setMoney(protocol);
	}
	/// ///////////////////////////////////// E:BUFFER:PP_SafeBoxInfoReq

	void OnApplicationPause(bool bPause)
	{
		if (bPause) return;

		if (gPTBuffer.isPlatformAndroid())
		{
			Screen.SetResolution(ScreenSet.nUserScreenSetX, ScreenSet.nUserScreenSetY, true);
			JavaCallTest.Instance.activity.Call("callTest", new object[]{"screen set"});
		}
	}

	public delegate void ConnectedEventHandler(bool bRealease);
	public event ConnectedEventHandler OnConnectedEvent;
}
