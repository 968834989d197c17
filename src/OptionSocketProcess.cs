/*
 * Runs the socket side of the options screen. Update polls GameSocket and dispatches each received
 * packet by ID through a handler table, while the public PP_ methods send version, push-setting
 * and option-change requests. On a live connection a request is sent at once; otherwise its sender
 * subscribes to OnConnectedEvent and a connection is opened, so the send happens when the server's
 * connected packet arrives. GotoSceneMainHome and the connection-end handler share
 * ActiveSceneChange, so that while connected, leaving for the main home scene waits until the
 * server closes the socket.
 */
using UnityEngine;

public class OptionSocketProcess : MonoBehaviour 
{					
	/// <summary>
	/// Size of the handler table; packet IDs are stored offset by 4000, so IDs 4000 to 5023 fit in
	/// slots 0 to 1023.
	/// </summary>
	const int eventMaxLimited = 1024;		
	const uint ActiveMainHomeScene = 1;
	
	public static OptionSocketProcess Instance;
						
	ProtocolEventCall[]	ptFunc;
	
	/// <summary>
	/// Receive buffers passed to every GetPacket call. Element 0 of m_iData holds the packet ID,
	/// and the R_ protocol constructors read the payload from m_bytebuffer, so a handler must parse
	/// it during its own call.
	/// </summary>
	int[] m_iData;
	ByteBuffer[]	m_bytebuffer;
	string szThisVersion;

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

	
	void Start()
	{
	}
		

	/// <summary>
	/// An ID outside 4000 to 5023 is logged and rejected with false, leaving the table unchanged;
	/// registering the same ID twice keeps the later handler.
	/// </summary>
	bool SetPEHandler(int index , ProtocolEventCall pEvent )
	{					
		index -= 4000;
		if (index < 0 || index >= eventMaxLimited)
		{
			Debug.Log("OptionSocketProcess:SetPEHandler, #ERROR index = " + index);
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
					
		SetPEHandler((int)IK.R_INFO_CONNECTED,new ProtocolEventCall(_rec_Connected));						// R_INFO_CONNECTED		
		SetPEHandler((int)IK.R_INFO_CONNECTEDEND,new ProtocolEventCall(_rec_ConnectEnd));						// R_INFO_CONNECTEDEND						
		
		SetPEHandler((int)IK.R_INFO_REQERR, new ProtocolEventCall(_rec_ReqError));							// R_INFO_REQERR						
		SetPEHandler((int)IK.R_INFO_VERSIONINFOREQ, new ProtocolEventCall(_rec_Info_VersionInfoReq));			// R_INFO_VERSIONINFOREQ					
		
				
		SetPEHandler((int)IK.R_INFO_SETPUSHMESSAGE,new ProtocolEventCall(_rec_Info_SetPushMessage));				// R_INFO_SETPUSHMESSAGE	
	}	

	void Update()
	{
		if( GameSocket.isActive && bSocketProcessEnable)
		{			
			SocketProcess();
		}
	}
	
	/// <summary>
	/// Reads at most one packet per 0.05 s of accumulated frame time; with 0.02 s frames the timer
	/// reaches 0.06 on the third frame, resets and reads once. A packet that is out of range or has
	/// no handler is only logged.
	/// </summary>
	void SocketProcess()
	{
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
				Debug.Log("OptionSocketProcess:SocketProcess, #ERROR ID=" + m_iData[0]);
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
		// Each subscribed sender gets true, so it unsubscribes itself before sending its request.
		if (OnConnectedEvent != null) OnConnectedEvent(true);
	}	
	
	void _rec_ConnectEnd()		
	{			
		Debug.Log("R_INFO_CONNECTEDEND.. : socket close");
		
		GameSocket.End();	
		// The close triggers the scene switch only when GotoSceneMainHome set the flag; otherwise
		// ending the socket is all that happens.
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
		// Error code 2 switches the message box to its login message type before the server's
		// error text is shown.
		if (protocol.nERRCODE == 2)
		{
			PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.LOGIN);		
		}
		PANMsgBox.Instance.MessageBox(string.Empty , protocol.szERRMSG, false);						
	}

	public void DestroyConnect()
	{
		GameSocket.End();
	}

	public bool isReadyConnection()
	{		
		return GameSocket.isActive;
	}

	/// <summary>
	/// Returns true at once on an active socket; otherwise it shows the loading circle, tries the
	/// address in gPTBuffer and hides the loading window again if Connect fails.
	/// </summary>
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
	public void ResetConnection()
	{
		OnConnectedEvent = null;
		if( GameSocket.isActive) GameSocket.End();
	}

	public void GotoSceneMainHome()
	{
		// Without a connection the scene switches at once; otherwise the set flag defers the
		// switch to _rec_ConnectEnd.
		if (!isReadyConnection()) gPTBuffer.SceneMainHome();
		ActiveSceneChange |= ActiveMainHomeScene;
	}


	/// ///////////////////////////////////// S:BUFFER:PP_VersionInfo
	public void PP_VersionInfoReq(string szVer)
	{	
		// The version is kept in a field because the sender may run later from OnConnectedEvent.
		szThisVersion = szVer;
		if (isReadyConnection())
		{
			connectedForVersionInfoReq(false);
			return;
		}

		OnConnectedEvent += new ConnectedEventHandler(connectedForVersionInfoReq);
		OnQA_VersionInfoReq(QA_ACK.YES);
	}
	/// <summary>
	/// Also the answer callback of the reconnect prompt. YES retries the connection and reopens the
	/// prompt on another failure, while any other answer unsubscribes the pending sender so it will
	/// not send on a later connect.
	/// </summary>
	void OnQA_VersionInfoReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= new ConnectedEventHandler(connectedForVersionInfoReq);
			return;
		}
		if (!ReadyConnection()) PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT) , OnQA_VersionInfoReq);						
	}
	void connectedForVersionInfoReq(bool bRealeaseEvent)
	{		
		Debug.Log("OptionSocketProcess:connectedForVersionInfoReq, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= new ConnectedEventHandler(connectedForVersionInfoReq);
		
		new S_INFO_VERSIONINFOREQ2()
		{
			szID = gPTBuffer.szLoginID,
			szSID = gPTBuffer.szLoginPW,
			nLANG = (int)gPTBuffer.curLanguage,
			szVERSION = szThisVersion,
			nDEVICETYPE = gPTBuffer.GET_DEVICETYPE_CODE(),
			szPROVIDEID = gPTBuffer.partnerID
		}.send();	
		Debug.Log("Send S_INFO_VERSIONINFOREQ2 ...  ver = " + szThisVersion);
	}	
	/// <summary>
	/// Hides the loading window; only index 1 turns on the version mark in the options panel.
	/// </summary>
	void _rec_Info_VersionInfoReq()
	{
		R_INFO_VERSIONINFOREQ protocol = new R_INFO_VERSIONINFOREQ(m_bytebuffer);
		PANLoading.Instance.EnableWindow(false);
		Debug.Log("R_INFO_VERSIONINFOREQ, index = " + protocol.nINDEX);
		if (protocol.nINDEX == 1)			
		{
			OptionInterface.Instance.EnableVersionMark(true);			
		}
	}							

	/// ///////////////////////////////////// E:BUFFER:PP_VersionInfo

	/// ///////////////////////////////////// S:BUFFER:PP_SetPushMessage
	public void PP_SetPushMessage()
	{
		if (isReadyConnection())
		{
			connectedForSetPushMessage(false);
			return;
		}

		OnConnectedEvent += new ConnectedEventHandler(connectedForSetPushMessage);
		OnQA_SetPushMessage(QA_ACK.YES);
	}
	void OnQA_SetPushMessage(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= new ConnectedEventHandler(connectedForSetPushMessage);
			return;
		}
		if (!ReadyConnection()) PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT) , OnQA_SetPushMessage);						
	}
	void connectedForSetPushMessage(bool bRealeaseEvent)
	{		
		Debug.Log("OptionSocketProcess:connectedForSetPushMessage, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= new ConnectedEventHandler(connectedForSetPushMessage);
		
		S_INFO_SETPUSHMESSAGE protocol = new S_INFO_SETPUSHMESSAGE();		
		protocol.szID = gPTBuffer.szLoginID;
		protocol.szSID = gPTBuffer.szLoginPW;
		protocol.nLANG = (int)gPTBuffer.curLanguage;		
		protocol.szGAMECODE = gPTBuffer.GetGameCode();
		// Device type 1 is sent on iOS and 2 on Android; other platforms leave the field as the
		// protocol object created it.
		if (gPTBuffer.isPlatformIOS())
		{
			protocol.nDEVICETYPE = 1;
		}
		else if (gPTBuffer.isPlatformAndroid())
		{
			protocol.nDEVICETYPE = 2;
		}
		// The push setting is read from Config, so the caller must store the wanted value there
		// before this request.
		protocol.nSETRECEIVE = Config.getInt(CONFIGIDX.OPTION_PUSH);
		
		protocol.szDEVICEID = gPTBuffer.szPushDeviceId;
		
		protocol.send();	
		Debug.Log("Send S_INFO_SETPUSHMESSAGE ...");
	}	
	
	void _rec_Info_SetPushMessage()
	{		
		R_INFO_SETPUSHMESSAGE protocol = new R_INFO_SETPUSHMESSAGE(m_bytebuffer);

		// On success the server's value becomes the stored setting and the switch state, and a
		// value of 0 on mobile also unregisters push messages through JavaCallTest.
		if (protocol.nISSUCCESS == (int)1)
		{
			Config.setInt(CONFIGIDX.OPTION_PUSH, (int)protocol.nSETVALUE);
			OptionInterface.Instance.SetSwitchPush( ((int)protocol.nSETVALUE == 1) ? true : false);			

			if (protocol.nSETVALUE == (int)0 && gPTBuffer.isPlatformMobile())
			{
				JavaCallTest.Instance.RegPushMsg(false);
			}
		}
		else
		{			
			// On failure the stored setting becomes the opposite of nSETVALUE: nSETVALUE 1 stores
			// 0, and any other value stores 1.
			Config.setInt(CONFIGIDX.OPTION_PUSH, ((int)protocol.nSETVALUE == 1) ? 0 : 1);			
		}
		
		
		// Only code 0 shows the result text; another failure code still takes the branch above but
		// shows no message.
		if (protocol.nISSUCCESS == (int)0)
		{
			PANEL_ScrollMessage.Instance.ShowMessage(protocol.szRESULTMSG, false);
		}
		PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, false);
	}	
	/// ///////////////////////////////////// E:BUFFER:PP_SetPushMessage


	void OnApplicationPause(bool bPause)
	{		
		// Runs only on resume. On Android it reapplies the saved user resolution in fullscreen and
		// calls the Java activity's callTest method with a screen-set string.
		if (bPause) return;
		
		if (gPTBuffer.isPlatformAndroid())
		{
			Screen.SetResolution(ScreenSet.nUserScreenSetX, ScreenSet.nUserScreenSetY, true);
		}
		if (gPTBuffer.isPlatformAndroid())
		{			
			JavaCallTest.Instance.activity.Call("callTest", new object[]{"screen set"});
		}
	}	

	/// ///////////////////////////////////// S:BUFFER:PP_OptionChange
	int receiveMsgOption;
	int receiveInviteOption;
	string statusMyMsg;

	/// <summary>
	/// The three options wait in fields so the sender can build the packet later, now or after a
	/// connection.
	/// </summary>
	public void PP_OptionChange(int msgOption, int inviteOption, string myMsg)
	{
		receiveMsgOption = msgOption;
		receiveInviteOption = inviteOption;
		statusMyMsg = myMsg;
		if (isReadyConnection())
		{
			connectedForOptionChange(false);
			return;
		}

		OnConnectedEvent += new ConnectedEventHandler(connectedForOptionChange);
		OnQA_OptionChange(QA_ACK.YES);
	}
	void OnQA_OptionChange(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= new ConnectedEventHandler(connectedForOptionChange);
			return;
		}
		if (!ReadyConnection()) PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT) , OnQA_OptionChange);						
	}
	void connectedForOptionChange(bool bRealeaseEvent)
	{		
		Debug.Log("MyInfoSocketProcess:connectedForOptionChange, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= new ConnectedEventHandler(connectedForOptionChange);
		
		S_INFO_OPTIONCHANGE protocol = new S_INFO_OPTIONCHANGE();		
		protocol.szID = gPTBuffer.szLoginID;
		protocol.szSID = gPTBuffer.szLoginPW;
		protocol.nLANG = (int)gPTBuffer.curLanguage;
		protocol.nRECMSG = receiveMsgOption;
		protocol.nRECINVITEFRIEND = receiveInviteOption;
		protocol.szSTATUSMSG = statusMyMsg;	
		protocol.send();	
		Debug.Log("Send S_INFO_OPTIONCHANGE ... nRECMSG =  " + protocol.nRECMSG);
	}		
	/// ///////////////////////////////////// E:BUFFER:PP_OptionChange

	public delegate void ConnectedEventHandler(bool bRealease);
	/// <summary>
	/// Subscribers are the connectedFor senders: _rec_Connected invokes them with true, while the
	/// immediate path calls them directly with false.
	/// </summary>
	public event ConnectedEventHandler OnConnectedEvent;		
	

}
