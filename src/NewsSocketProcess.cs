/*
 * Polls the shared GameSocket, reads at most one packet per 0.05 s and sends it to a handler
 * picked from a table indexed by packet id minus MISC.IK_BASE. News and event requests connect on
 * demand: when no socket is active a one-shot handler is added to OnConnectedEvent and a
 * connection is tried, and the connected packet then fires it to send the request and unsubscribe.
 * Replies are pushed into NewsInterface, which picks the mode to show. Leaving for the main home
 * changes scene at once when not connected; otherwise it sets a flag and the change waits for the
 * server's connection-end packet.
 */
using UnityEngine;

public class NewsSocketProcess : MonoBehaviour
{
	/// <summary>
	/// Size of the handler table; ids from IK_BASE up to IK_BASE + 1023 can be handled.
	/// </summary>
	const int eventMaxLimited = 1024;

	/// <summary>
	/// Bit in ActiveSceneChange meaning the main home scene should load once the connection ends.
	/// </summary>
	const uint ActiveMainHomeScene		= 0x0001;

	public static NewsSocketProcess Instance;
	
	public delegate void ConnectedEventHandler(bool bRealease);
	public event ConnectedEventHandler OnConnectedEvent;

	ProtocolEventCall[]	ptFunc;

	/// <summary>
	/// Filled by GetPacket; element 0 holds the packet id used for dispatch.
	/// </summary>
	int[] m_iData;
	ByteBuffer[] m_bytebuffer;
	
	uint ActiveSceneChange;
	
	bool bSocketProcessEnable;

	void Awake()
	{
		Instance = this;
		
		ActiveSceneChange = 0x0000;
		
		bSocketProcessEnable = true;

		ptFunc = new ProtocolEventCall[eventMaxLimited];
		
		m_iData = new int[2];
		m_bytebuffer = new ByteBuffer[1];
		m_bytebuffer[0] = new ByteBuffer();
		
		InitializeDelegate();
	}

	// Use this for initialization
	void Start ()
	{
	}

	/// <summary>
	/// Turns a protocol id into a table slot; ids outside the table are logged and rejected with
	/// false.
	/// </summary>
	bool SetPEHandler(int index, ProtocolEventCall pEvent)
	{
		index -= ((int)MISC.IK_BASE);
		if(index < 0 || index >= eventMaxLimited) {
			Debug.Log("NewsSocketProcess:SetPEHandler, #ERROR index = "+index);
			return false;
		}
		
		ptFunc[index] = pEvent;
		
		return true;
	}
	
	void InitializeDelegate()
	{
		int i;
		for(i = 0; i < eventMaxLimited; i++) {
			ptFunc[i] = null;
		}
		
		SetPEHandler((int)IK.R_INFO_CONNECTED, _rec_Connected);
		SetPEHandler((int)IK.R_INFO_CONNECTEDEND, _rec_ConnectEnd);
		
		SetPEHandler((int)IK.R_INFO_REQERR, _rec_ReqError);
		
		SetPEHandler((int)IK.R_INFO_NEWSREQ, _rec_Info_NewsReq);
		SetPEHandler((int)IK.R_INFO_EVENTREQ, _rec_Info_EventReq);
	}

	// Update is called once per frame
	void Update ()
	{
		if(GameSocket.isActive && bSocketProcessEnable)
			SocketProcess();
	}
	
	void SocketProcess()
	{
		// Adds frame time and returns until 0.05 s has built up, so at most about 20 packets a
		// second are handled.
		GameSocket.timer += Time.deltaTime;
		if(GameSocket.timer < 0.05f)
			return;
			
		GameSocket.counter ++;
		GameSocket.timer = 0f;
		
		if(GameSocket.GetPacket(m_iData, m_bytebuffer) == false)
			return;
			
		int index = m_iData[0]-((int)MISC.IK_BASE);
		if(index < 0 || index >= eventMaxLimited) {
			Debug.Log("NewsSocketProcess:SocketProcess, #ERROR ID=" + m_iData[0]);
			return;
		}
		
		// Ids with no registered handler are only logged.
		if(ptFunc[index] != null) {
			ptFunc[index]();
		} else {
			IK code = (IK)m_iData[0];
			Debug.Log("SOCKET : IK.CODE = " + code + ",  have no func");
		}
	}
	
	void _rec_Connected()
	{
		Debug.Log("R_INFO_CONNECTED...");
		// Passes true so each subscribed request handler removes itself after sending once.
		if(OnConnectedEvent != null)
			OnConnectedEvent(true);
	}
	
	void _rec_ConnectEnd()
	{
		Debug.Log("R_INFO_CONNECTEDEND.. : socket close");
		GameSocket.End();
		
		// A scene change requested by GotoSceneMainHome while connected runs here, after the
		// socket has ended.
		if(ActiveSceneChange != 0x0000)
		{
			bSocketProcessEnable = true;
		
			if((ActiveSceneChange & ActiveMainHomeScene) != 0x0000)
			{
				gPTBuffer.SceneMainHome();
			}
		}
	}
	
	void _rec_ReqError()
	{
		R_INFO_REQERR recv = new R_INFO_REQERR(m_bytebuffer);
		
		PANLoading.Instance.EnableWindow(false);

		// Error code 2 sets the message box to its login message type before the error text is
		// shown.
		if(recv.nERRCODE == 2)
		{
			PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.LOGIN);
		}
		
		PANMsgBox.Instance.MessageBox("", recv.szERRMSG, false);
	}
	
	public	void DestroyConnect()
	{
		GameSocket.End();
	}

	public	bool isReadyConnection()
	{
		return GameSocket.isActive;
	}

	/// <summary>
	/// True means the socket was already active or Connect accepted the call; the request is sent
	/// later, when the connected packet arrives.
	/// </summary>
	public bool ReadyConnection()
	{
		if(GameSocket.isActive == true)
			return true;

		PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);

		if(GameSocket.Connect(gPTBuffer.serverIP, gPTBuffer.serverPort) == false) {
			PANLoading.Instance.EnableWindow(false);
			return false;
		}

		return true;
	}
	
	/// <summary>
	/// Drops every pending request handler before ending the socket, so nothing is sent on the next
	/// connection.
	/// </summary>
	public	void ResetConnection()
	{
		OnConnectedEvent = null;
		if(GameSocket.isActive)
			GameSocket.End();
	}
	
	/// <summary>
	/// When connected, only the flag is set, and _rec_ConnectEnd loads the scene.
	/// </summary>
	public	void GotoSceneMainHome()
	{
		if(isReadyConnection() == false)
			gPTBuffer.SceneMainHome();
		
		ActiveSceneChange |= ActiveMainHomeScene;
	}
	
	/// <summary>
	/// Runs only on resume; on Android it reapplies the user's screen resolution.
	/// </summary>
	void OnApplicationPause(bool bPause)
	{
		if(bPause == true)
			return;
		
		if(gPTBuffer.isPlatformAndroid())
			Screen.SetResolution(ScreenSet.nUserScreenSetX, ScreenSet.nUserScreenSetY, true);
			
		if(gPTBuffer.isPlatformAndroid())
			JavaCallTest.Instance.activity.Call("callTest", new object[1]{"screen set"});
	}

	/// <summary>
	/// An active socket sends at once with false, so nothing is unsubscribed; otherwise the send
	/// waits for the connected event.
	/// </summary>
	public void PP_NewsReq()
	{
		if(isReadyConnection()) {
			connectedForNewsReq(false);
		} else {
			OnConnectedEvent += new ConnectedEventHandler(connectedForNewsReq);
			OnQA_NewsReq(QA_ACK.YES);
		}
	}
	
	/// <summary>
	/// Also the callback of the retry dialog: No unsubscribes the pending send, and a failed
	/// connect asks again with this same method, looping until a connect succeeds or the user
	/// declines.
	/// </summary>
	void OnQA_NewsReq(QA_ACK ack)
	{
		if(ack != QA_ACK.YES) {
			OnConnectedEvent -= new ConnectedEventHandler(connectedForNewsReq);
			
			return;
		}

		// Try to Re-Connect
		if(ReadyConnection() == false) {
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_NewsReq);
			return;
		}
	}
	
	void connectedForNewsReq(bool bRealeaseEvent)
	{
		Debug.Log("NewsSocketProcess:connectedForNewsReq, call event ...");
		
		if(bRealeaseEvent == true)
			OnConnectedEvent -= new ConnectedEventHandler(connectedForNewsReq);
		
		S_INFO_NEWSREQ send = new S_INFO_NEWSREQ();
		send.szID	= gPTBuffer.szLoginID;
		send.szSID	= gPTBuffer.szLoginPW;
		send.nLANG	= (int)gPTBuffer.curLanguage;
		send.send();
		
		Debug.Log("Send S_INFO_NEWSREQ ...");
	}
	
	/// <summary>
	/// An empty first reply ends the connection and calls SetMode(false), which requests events
	/// over a new connection while the event list is still empty; a later empty reply only hides
	/// the loading panel.
	/// </summary>
	void _rec_Info_NewsReq()
	{
		R_INFO_NEWSREQ recv = new R_INFO_NEWSREQ(m_bytebuffer);

		Debug.Log("R_INFO_NEWSREQ, count="+recv.lNEWS.Count);
		int i;
		for(i = 0; i < recv.lNEWS.Count; i++) {
			NewsInterface.Instance.AddNews(recv.lNEWS[i]);
		}
		
		if(recv.lNEWS.Count <= 0)
		{
			PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.NO_NEWS_INFO), false);

			if (NewsInterface.Instance.GetIsFirst()) {
				// SetEventMode로 넘어가면 비동기 처리 시간차로 인해 연결이 reset 되어 loading이 끝나지 않는 문제가 발생하여 select mode를 false으로 설정함
				ResetConnection();

				NewsInterface.Instance.SetMode(false);
			} else {
				PANLoading.Instance.EnableWindow(false);
			}
		}
		else
		{
			NewsInterface.Instance.SetNewsMode();
			PANLoading.Instance.EnableWindow(false);
		}
	}

	public void PP_EventReq()
	{
		if(isReadyConnection()) {
			connectedForEventReq(false);
		} else {
			OnConnectedEvent += new ConnectedEventHandler(connectedForEventReq);
			OnQA_EventReq(QA_ACK.YES);
		}
	}
	
	void OnQA_EventReq(QA_ACK ack)
	{
		if(ack != QA_ACK.YES) {
			OnConnectedEvent -= new ConnectedEventHandler(connectedForEventReq);
			
			return;
		}

		// Try to Re-Connect
		if(ReadyConnection() == false) {
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_EventReq);
			return;
		}
	}
	
	void connectedForEventReq(bool bRealeaseEvent)
	{
		Debug.Log("NewsSocketProcess:connectedForEventReq, call event ...");
		
		if(bRealeaseEvent == true)
			OnConnectedEvent -= new ConnectedEventHandler(connectedForEventReq);
		
		S_INFO_EVENTREQ send = new S_INFO_EVENTREQ();
		send.szID	= gPTBuffer.szLoginID;
		send.szSID	= gPTBuffer.szLoginPW;
		send.nLANG	= (int)gPTBuffer.curLanguage;
		send.send();
		
		Debug.Log("Send S_INFO_EVENTREQ ...");
	}
	
	/// <summary>
	/// An empty reply only shows a message and leaves the current mode; the loading panel is hidden
	/// in both cases.
	/// </summary>
	void _rec_Info_EventReq()
	{
		R_INFO_EVENTREQ recv = new R_INFO_EVENTREQ(m_bytebuffer);

		Debug.Log("R_INFO_EVENTREQ, count="+recv.lNEW.Count);
		int i;
		for(i = 0; i < recv.lNEW.Count; i++) {
			NewsInterface.Instance.AddEvent(recv.lNEW[i]);
		}
		
		if(recv.lNEW.Count == 0)
		{
			PANEL_ScrollMessage.Instance.ShowMessage(LTEXTMSG.get(LTEXTMSGIDX.NO_EVENT_INFO), false);
		}
		else
		{
			NewsInterface.Instance.SetEventMode();
		}

		PANLoading.Instance.EnableWindow(false);
	}
};
