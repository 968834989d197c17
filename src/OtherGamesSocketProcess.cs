/*
 * Runs the socket side of the other-games screen with the same 4000-offset handler table, 0.05 s
 * packet polling and connect-then-send request pattern as the options screen's socket class. Its
 * one request, PP_ChannelCheckIn, asks the server for a channel. A successful reply stores the new
 * host in gPTBuffer.stMyInfo and arms a short delay, after which Update connects to that host and
 * loads the lobby scene. While that delay is pending, Update skips packet processing.
 */
using UnityEngine;

public class OtherGamesSocketProcess : MonoBehaviour 
{					
	const int eventMaxLimited = 1024;		
	const uint ActiveMainHomeScene = 1;
	
	public static OtherGamesSocketProcess Instance;
						
	ProtocolEventCall[]	ptFunc;
	
	int[] m_iData;
	ByteBuffer[]	m_bytebuffer;
	
	/// <summary>
	/// Set together with a 0.3 s countdown by reConnection; Update clears it when the countdown
	/// ends.
	/// </summary>
	bool reConnectServer;
	float reConnectTick;
	
	int nCheckChannelNo;
	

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
		

	bool SetPEHandler(int index , ProtocolEventCall pEvent )
	{					
		index -= 4000;
		if (index < 0 || index >= eventMaxLimited)
		{
			Debug.Log("OtherGamesSocketProcess:SetPEHandler, #ERROR index = " + index);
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
				
		SetPEHandler((int)IK.R_INFO_CHECKINCHANNEL,new ProtocolEventCall(_rec_Info_CheckInChannel));	// R_INFO_CHECKINCHANNEL		

	}	

	void Update()
	{
		if(reConnectServer)
		{
			// The tick is reduced before the test, so the connect runs on the first frame at or
			// below zero; with 0.02 s frames that is the fifteenth frame after reConnection.
			reConnectTick -= Time.deltaTime;
			if(reConnectTick > 0)
				return;
			
			reConnectServer = false;	
			Debug.Log("reConnecting...ip=" + gPTBuffer.stMyInfo.szHostIp + ", port="+gPTBuffer.stMyInfo.nPort );
			// Success loads the lobby scene; failure hides the loading window and shows the
			// cannot-connect message. Either way this frame returns without polling packets.
			if( ! GameSocket.Connect(gPTBuffer.stMyInfo.szHostIp , gPTBuffer.stMyInfo.nPort)) 
			{		
				Debug.Log("reConnecting...failed !!!");
				PANLoading.Instance.EnableWindow(false);	
				PANMsgBox.Instance.MessageBox(string.Empty , LTEXTMSG.get(LTEXTMSGIDX.T_NOT_CONNECT), false);				
			}	
			else
			{					
				Debug.Log("reConnecting...success !!! ");					
				gPTBuffer.SceneLobby();
			}
			return ;
		}
		if( GameSocket.isActive && bSocketProcessEnable)
		{			
			SocketProcess();
		}
	}
	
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
				
			// ID 4003, for example, maps to slot 3; IDs outside 4000 to 5023 are logged and
			// dropped.
			int index = m_iData[0] - 4000;
		
			if (index < 0 || index >= eventMaxLimited)
			{
				Debug.Log("OtherGamesSocketProcess:SocketProcess, #ERROR ID=" + m_iData[0]);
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
		// Each subscribed sender gets true and removes itself from the event before sending.
		if (OnConnectedEvent != null) OnConnectedEvent(true);
	}	
	
	void _rec_ConnectEnd()		
	{			
		Debug.Log("R_INFO_CONNECTEDEND.. : socket close");
		
		GameSocket.End();	
		// The close switches to the main home scene only if GotoSceneMainHome had set the flag.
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

	public void DestroyConnect()
	{
		GameSocket.End();
	}

	public bool isReadyConnection()
	{		
		return GameSocket.isActive;
	}

	/// <summary>
	/// Unlike the options screen's version, a failed connect here also shows the check-network
	/// message, and the calling OnQA_ method then opens its reconnect prompt as well.
	/// </summary>
	public bool ReadyConnection()
	{
		if( GameSocket.isActive) return true;
		
		PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
		if( ! GameSocket.Connect(gPTBuffer.serverIP , gPTBuffer.serverPort)) 
		{		
			PANLoading.Instance.EnableWindow(false);	
			PANMsgBox.Instance.MessageBox(string.Empty , LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_CHKNET_REJOIN), false);						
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
		if (!isReadyConnection()) gPTBuffer.SceneMainHome();
		ActiveSceneChange |= ActiveMainHomeScene;
	}

	/// <summary>
	/// Only stores the target and arms the timer; the connect itself happens in Update 0.3 s later,
	/// behind the connecting loading screen.
	/// </summary>
	public void reConnection(string pIP, int nPort, int nCh_No)
	{
		Debug.Log("reConnection, ip="+pIP + ", Port="+nPort + ", ChNo="+nCh_No);

		gPTBuffer.stMyInfo.szHostIp = pIP;
		gPTBuffer.stMyInfo.nPort = nPort;		
		gPTBuffer.stMyInfo.nChannel = nCh_No;
	
		PANLoading.Instance.EnableShow(LOADING_TYPE.CONNECTING, true);	
		
		reConnectTick = 0.3f;
		reConnectServer = true;
		

	}



	//// ///////////////////////////////////// S:BUFFER:CHANNEL_CHECKIN
	public void PP_ChannelCheckIn(int nChNo)
	{
		// The channel number waits in a field so a sender run from OnConnectedEvent can read it.
		nCheckChannelNo = nChNo;
		if (isReadyConnection())
		{
			connectedForChannelCheckIn(false);
			return;
		}

		OnConnectedEvent += new ConnectedEventHandler(connectedForChannelCheckIn);
		OnQA_ChannelCheckIn(QA_ACK.YES);
	}
	/// <summary>
	/// Answer callback of the reconnect prompt: YES retries, and anything else unsubscribes the
	/// pending sender.
	/// </summary>
	void OnQA_ChannelCheckIn(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= new ConnectedEventHandler(connectedForChannelCheckIn);
			return;
		}
		if (!ReadyConnection()) PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT) , OnQA_ChannelCheckIn);						
	}
	void connectedForChannelCheckIn(bool bRealeaseEvent)
	{		
		Debug.Log("OtherGamesSocketProcess:connectedForChannelCheckIn, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= new ConnectedEventHandler(connectedForChannelCheckIn);
		
		S_INFO_CHECKINCHANNEL protocol = new S_INFO_CHECKINCHANNEL();		
		protocol.szID = gPTBuffer.szLoginID;
		protocol.szSID = gPTBuffer.szLoginPW;
		protocol.nLANG = (int)gPTBuffer.curLanguage;
		protocol.szGAMECODE = gPTBuffer.GetGameCode();		
		protocol.nCHNO = nCheckChannelNo;
		protocol.send();		
		Debug.Log("Send connectedForChannelCheckIn chNo = " + protocol.nCHNO);
	}
	void _rec_Info_CheckInChannel()
	{
		R_INFO_CHECKINCHANNEL protocol = new R_INFO_CHECKINCHANNEL(m_bytebuffer);
		
		// nISSUCCESS 1 moves to the returned host, port and channel; any other value hides the
		// loading window and scrolls the server's error text.
		if (protocol.nISSUCCESS == 1)
		{
			reConnection(protocol.szIP , protocol.nPORT, protocol.nCHNO);			
		}
		else
		{
			PANLoading.Instance.EnableWindow(false);			
			PANEL_ScrollMessage.Instance.ShowMessage(protocol.szERRMSG, false);
		}		
	}	
	/// ///////////////////////////////////// E:BUFFER:CHANNEL_CHECKIN



	void OnApplicationPause(bool bPause)
	{		
		// Only on resume, and only on Android, it reapplies the saved resolution in fullscreen and
		// calls the Java activity's callTest method.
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


	public delegate void ConnectedEventHandler(bool bRealease);
	public event ConnectedEventHandler OnConnectedEvent;		
}
