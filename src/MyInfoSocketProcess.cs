using UnityEngine;

/// <summary>
/// Info-server dispatcher of the my-info screen (SCMyInfo): polls GameSocket and routes packet ids
/// 4000..5023 to handlers, and sends the screen's requests (option change on leaving, photo state,
/// account link, address-book sync), connecting first when needed.
/// </summary>
public class MyInfoSocketProcess : MonoBehaviour
{
	const int eventMaxLimited = 1024;
	const uint ActiveMainHomeScene = 1;

	public static MyInfoSocketProcess Instance;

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

		// The my page (fetched before this screen opened) brings my options fresh: they become the
		// ones the other screens read (the linkage's confirmed phone among them).
		if (MyInfoInterface.MYINFO != null) gPTBuffer.INFO_CONNECT.stMYOPTION = MyInfoInterface.MYINFO.stMYOPTION;
	}

	bool SetPEHandler(int index , ProtocolEventCall pEvent )
	{
		index -= 4000;
		if (index < 0 || index >= eventMaxLimited)
		{
			Debug.Log("MyInfoSocketProcess:SetPEHandler, #ERROR index = " + index);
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

		SetPEHandler((int)IK.R_INFO_MYPAGEREQ, new ProtocolEventCall(_rec_Info_MyPageReq));
		SetPEHandler((int)IK.R_INFO_OPTIONCHANGE, new ProtocolEventCall(_rec_Info_OptionChange));
		SetPEHandler((int)IK.R_INFO_PHOTOINFOREQ, new ProtocolEventCall(_rec_Info_PhotoInfoReq));
		SetPEHandler((int)IK.R_INFO_INTERWORK, new ProtocolEventCall(_rec_Info_InterWork));
		SetPEHandler((int)IK.R_INFO_SYNCADDRESSREADY, new ProtocolEventCall(_rec_Info_SyncAddressReady));
		SetPEHandler((int)IK.R_INFO_SYNCADDRESSOK, new ProtocolEventCall(_rec_Info_SyncAddressOK));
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
			Debug.Log("MyInfoSocketProcess:SocketProcess, #ERROR ID=" + m_iData[0]);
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

	/// <summary>
	/// The server closes the session; a move to the main home queued by leaving the screen is
	/// carried out now.
	/// </summary>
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
	void GotoSceneMainHome()
	{
		if (!isReadyConnection()) gPTBuffer.SceneMainHome();
		ActiveSceneChange |= ActiveMainHomeScene;
	}

	/// <summary>
	/// My page (4017): the record the screen shows. It is kept in MyInfoInterface.MYINFO, which
	/// MyInfoInterface.Start reads, so it has to be there before the scene starts.
	/// </summary>
	void _rec_Info_MyPageReq()
	{
		R_INFO_MYPAGEREQ protocol = new R_INFO_MYPAGEREQ(m_bytebuffer);
		PANLoading.Instance.EnableWindow(false);

		MyInfoInterface.MYINFO = protocol;
		MyInfoInterface.Instance.Show();
	}

	/// ///////////////////////////////////// S:BUFFER:PP_OptionChange
	int receiveMsgOption;
	int receiveInviteOption;
	string statusMyMsg;

	/// <summary>
	/// Sent when the player leaves the screen (MyInfoInterface.OnBack), so the move to the main home
	/// is queued here too: it happens when the server closes the session, or at once when no
	/// connection could be made.
	/// </summary>
	public void PP_OptionChange(int msgOption, int inviteOption, string myMsg)
	{
		receiveMsgOption = msgOption;
		receiveInviteOption = inviteOption;
		statusMyMsg = myMsg;
		if (isReadyConnection())
		{
			connectedForOptionChange(false);
		}
		else
		{
			OnConnectedEvent += new ConnectedEventHandler(connectedForOptionChange);
			OnQA_OptionChange(QA_ACK.YES);
		}
		GotoSceneMainHome();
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
	void _rec_Info_OptionChange()
	{
		R_INFO_OPTIONCHANGE protocol = new R_INFO_OPTIONCHANGE(m_bytebuffer);
		PANLoading.Instance.EnableWindow(false);

		// The saved options become the ones the other screens read from the login record.
		if (protocol.nISSUCCESS == 1)
		{
			gPTBuffer.INFO_CONNECT.stMYOPTION.nRECMSG = receiveMsgOption;
			gPTBuffer.INFO_CONNECT.stMYOPTION.nRECINVITEFRIEND = receiveInviteOption;
			gPTBuffer.INFO_CONNECT.stMYOPTION.szSTATUSMSG = statusMyMsg;
		}
		else
		{
			PANEL_ScrollMessage.Instance.ShowMessage(protocol.szRESULTMSG, false);
		}
	}
	/// ///////////////////////////////////// E:BUFFER:PP_OptionChange

	/// ///////////////////////////////////// S:BUFFER:PP_PhotoInfoReq
	public void PP_PhotoInfoReq()
	{
		if (isReadyConnection())
		{
			connectedForPhotoInfoReq(false);
			return;
		}

		OnConnectedEvent += new ConnectedEventHandler(connectedForPhotoInfoReq);
		OnQA_PhotoInfoReq(QA_ACK.YES);
	}
	void OnQA_PhotoInfoReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= new ConnectedEventHandler(connectedForPhotoInfoReq);
			return;
		}
		if (!ReadyConnection()) PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT) , OnQA_PhotoInfoReq);
	}
	void connectedForPhotoInfoReq(bool bRealeaseEvent)
	{
		Debug.Log("MyInfoSocketProcess:connectedForPhotoInfoReq, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= new ConnectedEventHandler(connectedForPhotoInfoReq);

		S_INFO_PHOTOINFOREQ protocol = new S_INFO_PHOTOINFOREQ();
		protocol.szID = gPTBuffer.szLoginID;
		protocol.szSID = gPTBuffer.szLoginPW;
		protocol.nLANG = (int)gPTBuffer.curLanguage;
		protocol.szGAMECODE = gPTBuffer.GetGameCode();
		protocol.send();
		Debug.Log("Send S_INFO_PHOTOINFOREQ ...");
	}
	void _rec_Info_PhotoInfoReq()
	{
		R_INFO_PHOTOINFOREQ protocol = new R_INFO_PHOTOINFOREQ(m_bytebuffer);
		PANLoading.Instance.EnableWindow(false);

		// The new photo state (in use, waiting for approval, approved, rejected) replaces the one
		// of the my page, and the photo area is redrawn from it.
		MyInfoInterface.MYINFO.stMYPHOTO = protocol.stMYPHOTO;
		MyInfoInterface.Instance.UpdatePhoto();
	}
	/// ///////////////////////////////////// E:BUFFER:PP_PhotoInfoReq

	/// ///////////////////////////////////// S:BUFFER:PP_InetrWork
	int interWorkCode;
	string interWorkID;
	string interWorkPW;

	/// <summary>
	/// Links this account with another one: provideCode 0 is a game account (id and password), 1 a
	/// Facebook account (its id).
	/// </summary>
	public void PP_InetrWork(int provideCode, string provideID, string providePW)
	{
		interWorkCode = provideCode;
		interWorkID = provideID;
		interWorkPW = providePW;
		if (isReadyConnection())
		{
			connectedForInterWork(false);
			return;
		}

		OnConnectedEvent += new ConnectedEventHandler(connectedForInterWork);
		OnQA_InterWork(QA_ACK.YES);
	}
	void OnQA_InterWork(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= new ConnectedEventHandler(connectedForInterWork);
			return;
		}
		if (!ReadyConnection()) PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT) , OnQA_InterWork);
	}
	void connectedForInterWork(bool bRealeaseEvent)
	{
		Debug.Log("MyInfoSocketProcess:connectedForInterWork, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= new ConnectedEventHandler(connectedForInterWork);

		S_INFO_INTERWORK protocol = new S_INFO_INTERWORK();
		protocol.szID = gPTBuffer.szLoginID;
		protocol.szSID = gPTBuffer.szLoginPW;
		protocol.nLANG = (int)gPTBuffer.curLanguage;
		protocol.szGAMECODE = gPTBuffer.GetGameCode();
		protocol.nPROVIDECODE = interWorkCode;
		protocol.szPROVIDEID = interWorkID;
		protocol.szPROVIDEPW = interWorkPW;
		protocol.send();
		Debug.Log("Send S_INFO_INTERWORK ... nPROVIDECODE = " + interWorkCode);
	}
	void _rec_Info_InterWork()
	{
		R_INFO_INTERWORK protocol = new R_INFO_INTERWORK(m_bytebuffer);
		PANLoading.Instance.EnableWindow(false);

		if (protocol.nISSUCCESS == 1)
		{
			PANEL_Linkage.Instance.EnableWindow(false);
		}
		PANEL_ScrollMessage.Instance.ShowMessage(protocol.szRESULTMSG, false);
	}
	/// ///////////////////////////////////// E:BUFFER:PP_InetrWork

	/// ///////////////////////////////////// S:BUFFER:PP_SyncAddressReady
	string addressNumbers;

	/// <summary>
	/// Address-book sync: only a phone has one, so elsewhere the player is told so and nothing is
	/// sent. On a phone the numbers are asked from the Android side first, which hands them back to
	/// OnAddressBook; then the server is asked to get ready (4024), and its answer sends them (4026).
	/// </summary>
	public void PP_SyncAddressReady()
	{
		if (!gPTBuffer.isPlatformMobile())
		{
			PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.ALL_ERR_ONLY_SMARTPHONE), false);
			return;
		}

		JavaCallTest.Instance.activity.Call("callAddressBook", new object[]{ gameObject.name, "OnAddressBook" });
	}
	/// <summary>
	/// The phone's numbers, "number|number|...".
	/// </summary>
	void OnAddressBook(string numbers)
	{
		addressNumbers = numbers;
		if (isReadyConnection())
		{
			connectedForSyncAddressReady(false);
			return;
		}

		OnConnectedEvent += new ConnectedEventHandler(connectedForSyncAddressReady);
		OnQA_SyncAddressReady(QA_ACK.YES);
	}
	void OnQA_SyncAddressReady(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= new ConnectedEventHandler(connectedForSyncAddressReady);
			return;
		}
		if (!ReadyConnection()) PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT) , OnQA_SyncAddressReady);
	}
	void connectedForSyncAddressReady(bool bRealeaseEvent)
	{
		Debug.Log("MyInfoSocketProcess:connectedForSyncAddressReady, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= new ConnectedEventHandler(connectedForSyncAddressReady);

		S_INFO_SYNCADDRESSREADY protocol = new S_INFO_SYNCADDRESSREADY();
		protocol.szID = gPTBuffer.szLoginID;
		protocol.szSID = gPTBuffer.szLoginPW;
		protocol.nLANG = (int)gPTBuffer.curLanguage;
		protocol.szGAMECODE = gPTBuffer.GetGameCode();
		protocol.send();
		Debug.Log("Send S_INFO_SYNCADDRESSREADY ...");
	}
	void _rec_Info_SyncAddressReady()
	{
		R_INFO_SYNCADDRESSREADY protocol = new R_INFO_SYNCADDRESSREADY(m_bytebuffer);

		if (protocol.nISSUCCESS != 1)
		{
			PANLoading.Instance.EnableWindow(false);
			PANEL_ScrollMessage.Instance.ShowMessage(protocol.szRESULTMSG, false);
			return;
		}

		S_INFO_SYNCADDRESSDATA data = new S_INFO_SYNCADDRESSDATA();
		data.szID = gPTBuffer.szLoginID;
		data.szSID = gPTBuffer.szLoginPW;
		data.nLANG = (int)gPTBuffer.curLanguage;
		data.szGAMECODE = gPTBuffer.GetGameCode();
		foreach (string number in addressNumbers.Split('|'))
		{
			if (number.Length == 0) continue;
			stSTRING item = new stSTRING();
			item.szVALUE = number;
			data.lADDRESSLIST.Add(item);
		}
		data.send();
		Debug.Log("Send S_INFO_SYNCADDRESSDATA ... count = " + data.lADDRESSLIST.Count);
	}
	void _rec_Info_SyncAddressOK()
	{
		R_INFO_SYNCADDRESSOK protocol = new R_INFO_SYNCADDRESSOK(m_bytebuffer);
		PANLoading.Instance.EnableWindow(false);

		// Once synced, the address-book link is no longer offered by the linkage popup.
		if (protocol.nISSUCCESS == 1)
		{
			gPTBuffer.INFO_CONNECT.stMYOPTION.nISSYNCADDRESS = 1;
			PANEL_Linkage.Instance.RefreshOpenWindow();
		}
		PANEL_ScrollMessage.Instance.ShowMessage(protocol.szRESULTMSG, false);
	}
	/// ///////////////////////////////////// E:BUFFER:PP_SyncAddressReady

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
