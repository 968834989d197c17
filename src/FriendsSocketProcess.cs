using UnityEngine;

public class FriendsSocketProcess : MonoBehaviour
{
	private const int eventMaxLimited = 1024;
	private const uint ActiveMainHomeScene = 0x00000001;

	public static FriendsSocketProcess Instance;
	public delegate void ConnectedEventHandler(bool bRealease);
	public event ConnectedEventHandler OnConnectedEvent;

	private ProtocolEventCall[] ptFunc;
	private int[] m_iData;
	private ByteBuffer[] m_bytebuffer;

	private bool reConnectServer;
	private float reConnectTick;

	private string userInfoReqID;
	private int currentReqPage;

	// Send Message ...
	private string sendMsgToID;
	private string sendMsgToNick;
	private int sendMsgType;
	private string sendMsgMessage;
	private int sendMsgHIdx;
	private int sendMsgLIdx;

	// Block Infos
	private int blockFriendIsFriend;
	private stINFO_BLOCKFRIEND blockFriendInfo;
	private int blockFriendType;

	// FindFriend
	private string searchNickName;

	// SendUserLike
	private string sendLikeToID;

	// CheckChannel
	private int provideCode;
	private string provideID;
	private string providePW;
	private int nCheckChannelNo;

	//------------------------------------
	private uint ActiveSceneChange;
	private bool bSocketProcessEnable;

	private void Awake()
	{
		Instance = this;
		ActiveSceneChange = 0;
		bSocketProcessEnable = true;

		// Handler table has one slot per packet ID from 4000 upward; m_iData and the single byte
		// buffer are reused for every received packet.
		ptFunc = new ProtocolEventCall[eventMaxLimited];
		m_iData = new int[2];
		m_bytebuffer = new ByteBuffer[1];
		m_bytebuffer[0] = new ByteBuffer();

		InitializeDelegate();
	}

	private void Start()
	{
	}

	private bool SetPEHandler(int index, ProtocolEventCall pEvent)
	{
		// Handlers are registered with the same 4000 offset that SocketProcess subtracts on
		// receive, so both sides must stay in step; a failed registration leaves that packet ID
		// with no handler.
		index -= 4000;
		
		if (index < 0 || index >= eventMaxLimited)
		{
			Debug.Log("FriendsSocketProcess:SetPEHandler, #ERROR index = " + index);
			return false;
		}

		ptFunc[index] = pEvent;
		return true;
	}

	private void InitializeDelegate()
	{
		int i;
		for (i = 0; i < eventMaxLimited; i++)
			ptFunc[i] = null;

		SetPEHandler((int)IK.R_INFO_CONNECTED,				new ProtocolEventCall(_rec_Connected));
		SetPEHandler((int)IK.R_INFO_CONNECTEDEND,			new ProtocolEventCall(_rec_ConnectEnd));
		SetPEHandler((int)IK.R_INFO_REQERR,				new ProtocolEventCall(_rec_ReqError));

		SetPEHandler((int)IK.R_INFO_MSGLISTREQ,		new ProtocolEventCall(_rec_Info_MsgListReq));
		SetPEHandler((int)IK.R_INFO_SENDMESSAGE,		new ProtocolEventCall(_rec_Info_SendMessage));
		SetPEHandler((int)IK.R_INFO_DELMESSAGE,		new ProtocolEventCall(_rec_Info_DelMessage));
		SetPEHandler((int)IK.R_INFO_USERINFOREQ,		new ProtocolEventCall(_rec_Info_UserInfoReq));
		SetPEHandler((int)IK.R_INFO_FRIENDLISTREQ,	new ProtocolEventCall(_rec_Info_FriendListReq));
		SetPEHandler((int)IK.R_INFO_FRIENDLISTADD,	new ProtocolEventCall(_rec_Info_FriendListAdd));
		SetPEHandler((int)IK.R_INFO_BLOCKLISTREQ,		new ProtocolEventCall(_rec_Info_BlockListReq));
		SetPEHandler((int)IK.R_INFO_BLOCKFRIEND,		new ProtocolEventCall(_rec_Info_BlockFriend));

		SetPEHandler((int)IK.R_INFO_FINDFRIEND,		new ProtocolEventCall(_rec_Info_FindFriend));
		SetPEHandler((int)IK.R_INFO_SENDUSERLIKE,		new ProtocolEventCall(_rec_Info_SendUserLike));

		SetPEHandler((int)IK.R_INFO_CHECKINCHANNEL,	new ProtocolEventCall(_rec_Info_CheckInChannel));

		SetPEHandler((int)IK.R_INFO_FBINVITEINFO,		new ProtocolEventCall(_rec_Info_FBInviteInfo));

		SetPEHandler((int)IK.R_INFO_USERGOLDGIFTREQ,	new ProtocolEventCall(_rec_Info_UserGoldGiftReq));

		SetPEHandler((int)IK.R_INFO_FBCASESHAREINFOREQ,	new ProtocolEventCall(_rec_Info_FBCaseShareInfoReq));

		SetPEHandler((int)IK.R_INFO_FBCASESHAREREWARD,	new ProtocolEventCall(_rec_Info_FBCaseShareReward));
	}

	private void Update()
	{
		// While a reconnect is pending, packet processing is paused entirely and the countdown of
		// reConnectTick runs instead; the flag is cleared before connecting so the attempt is made
		// only once.
		if (reConnectServer)
		{
			reConnectTick -= Time.deltaTime;
			if (reConnectTick <= 0.0f)
			{
				reConnectServer = false;

				Debug.Log("reConnecting...ip=" + gPTBuffer.stMyInfo.szHostIp + ", port=" + gPTBuffer.stMyInfo.nPort);

				if (GameSocket.Connect(gPTBuffer.stMyInfo.szHostIp, gPTBuffer.stMyInfo.nPort) == false)
				{
					bSocketProcessEnable = true;

					Debug.Log("reConnecting...failed !!!");
					PANLoading.Instance.EnableWindow(false);
					PANMsgBox.Instance.MessageBox("", LTEXTMSG.get(LTEXTMSGIDX.T_NOT_CONNECT), false);
				}
				else
				{
					Debug.Log("reConnecting...success !!! ");
					gPTBuffer.SceneLobby();
				}
			}

			return;
		}

		if (!GameSocket.isActive || !bSocketProcessEnable)
			return;

		SocketProcess();
	}

	private void SocketProcess()
	{
		// Packets are polled at most once per 0.05 seconds and at most one packet is handled per
		// poll, so a burst of replies is spread over several frames.
		GameSocket.timer += Time.deltaTime;
		if (GameSocket.timer < 0.05f)
			return;

		GameSocket.counter++;
		GameSocket.timer = 0.0f;
		if (GameSocket.GetPacket(m_iData, m_bytebuffer) == false)
			return;

		// Packet IDs are mapped into the handler table by subtracting 4000, so only IDs 4000 to
		// 5023 can be dispatched; for example ID 4015 lands in slot 15, and anything outside that
		// range is logged and dropped.
		int nIdx = (int)m_iData[0] - 4000;
		if (nIdx < 0 || nIdx >= eventMaxLimited)
		{
			Debug.Log("FriendsSocketProcess:SocketProcess, #ERROR ID=" + m_iData[0]);
			return;
		}

		if (ptFunc[nIdx] != null)
		{
			ptFunc[nIdx]();
		}
		else
		{
			IK code = (IK)m_iData[0];
			Debug.Log("SOCKET : IK.CODE = " + code + ",  have no func");
		}
	}

	private void _rec_Connected()
	{
		Debug.Log("R_INFO_CONNECTED...");
		if (OnConnectedEvent != null)
			OnConnectedEvent(true);
	}

	private void _rec_ConnectEnd()
	{
		Debug.Log("R_INFO_CONNECTEDEND.. : socket close");
		GameSocket.End();

		// After the server closes the socket, a scene change requested earlier by
		// GotoSceneMainHome is carried out here.
		if (ActiveSceneChange != 0)
		{
			bSocketProcessEnable = true;

			if ((ActiveSceneChange & ActiveMainHomeScene) != 0)
				gPTBuffer.SceneMainHome();
		}
	}

	private void _rec_ReqError()
	{
		R_INFO_REQERR recvPacket = new R_INFO_REQERR(m_bytebuffer);

		PANLoading.Instance.EnableWindow(false);

		// Error code 2 marks the message box for a login network message before the error text is
		// shown; the socket is then closed in every case.
		if (recvPacket.nERRCODE == 2)
			PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.LOGIN);

		PANMsgBox.Instance.MessageBox("", recvPacket.szERRMSG, false);
		DestroyConnect();
	}

	//////////////////////////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////////////////////////
	public void DestroyConnect()
	{
		GameSocket.End();
	}

	public bool isReadyConnection()
	{
		return GameSocket.isActive;
	}

	public bool ReadyConnection()
	{
		if (GameSocket.isActive)
			return true;

		PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);

		if (GameSocket.Connect(gPTBuffer.serverIP, gPTBuffer.serverPort) == false)
		{
			PANLoading.Instance.EnableWindow(false);

			return false;
		}

		return true;
	}

	public void ResetConnection()
	{
		// Clearing the event drops every pending send routine, so requests waiting for a
		// connection are abandoned.
		OnConnectedEvent = null;
		if (GameSocket.isActive)
			GameSocket.End();
	}

	public void GotoSceneMainHome()
	{
		GameLobbySocketProcess.nQuickJoinRoomNo = 0;

		// With no open socket the scene changes at once; otherwise the flag is set so the change
		// waits for the server's CONNECTEDEND.
		if (isReadyConnection() == false)
		{
			gPTBuffer.SceneMainHome();
		}

		// The flag is set in both cases, so a later CONNECTEDEND can trigger the main home scene
		// again.
		ActiveSceneChange |= ActiveMainHomeScene;
	}

	public void reConnection(string pIP, int nPort, int nCh_No)
	{
		Debug.Log("reConnection, ip=" + pIP + ", Port=" + nPort + ", ChNo=" + nCh_No);

		gPTBuffer.stMyInfo.szHostIp	= pIP;
		gPTBuffer.stMyInfo.nPort	= nPort;
		gPTBuffer.stMyInfo.nChannel	= nCh_No;

		PANLoading.Instance.EnableShow(LOADING_TYPE.CONNECTING, true);

		// Connection to the new host is delayed 0.3 seconds and made from Update rather than here,
		// because this runs inside a packet handler on the current socket.
		reConnectTick = 0.3f;
		reConnectServer = true;
	}

	//////////////////////////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	///  PP_FriendListReq
	/// </summary>
	public void PP_FriendListReq()
	{
		// Every request follows the same pattern: send immediately when connected, otherwise
		// subscribe the send routine to OnConnectedEvent and start connecting. The send routine
		// removes itself only when called with true, that is, from the connected event.
		if (isReadyConnection())
		{
			connectedForFriendListReq(false);
		}
		else
		{
			OnConnectedEvent += connectedForFriendListReq;
			OnQA_FriendListReq(QA_ACK.YES);
		}
	}

	private void OnQA_FriendListReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= connectedForFriendListReq;
			return;
		}

		// On a failed connect the user is asked to retry; answering yes calls this again,
		// answering anything else unsubscribes the pending send so it cannot fire on a later
		// connection.
		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_FriendListReq);
		}
	}

	private void connectedForFriendListReq(bool bRealeaseEvent)
	{
		Debug.Log("FriendsSocketProcess:connectedForFriendListReq, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForFriendListReq;

		S_INFO_FRIENDLISTREQ	sendPacket = new S_INFO_FRIENDLISTREQ();
		sendPacket.szID = gPTBuffer.szLoginID;
		sendPacket.szSID = gPTBuffer.szLoginPW;
		sendPacket.nLANG = (int)gPTBuffer.curLanguage;
		sendPacket.send();

		Debug.Log("Send S_INFO_FRIENDLISTREQ ...");
	}

	private void _rec_Info_FriendListReq()
	{
		R_INFO_FRIENDLISTREQ recvPacket = new R_INFO_FRIENDLISTREQ(m_bytebuffer);

		PANLoading.Instance.EnableWindow(false);

		// Sorting is skipped for zero or one entry since there is nothing to reorder.
		if (recvPacket.lFRIENDLIST.Count > 1)
		{
			stINFO_FRIENDINFO tempINFO;
			for (int i=0; i<recvPacket.lFRIENDLIST.Count; i++)
			{
				// First pass moves online friends ahead of offline ones by swapping adjacent pairs
				// (offline, online); running it Count times makes the list fully partitioned, with
				// each group keeping its incoming order.
				for (int j=0; j<recvPacket.lFRIENDLIST.Count-1; j++)
				{
					if (recvPacket.lFRIENDLIST[j].stCONNECTINFO.nISCONNECTED == 0 && 
						recvPacket.lFRIENDLIST[j+1].stCONNECTINFO.nISCONNECTED == 1)
					{
						tempINFO = recvPacket.lFRIENDLIST[j];
						recvPacket.lFRIENDLIST[j] = recvPacket.lFRIENDLIST[j+1];
						recvPacket.lFRIENDLIST[j+1] = tempINFO;
					}
				}
			}

			for (int i=0; i<recvPacket.lFRIENDLIST.Count; i++)
			{
				// Second pass runs only after the first, and among adjacent online friends moves
				// those in this game (szCURGAMECODE equal to GAMECODE) ahead of those in other
				// games. Example: [online other, offline, online same] becomes [online same,
				// online other, offline].
				for (int j=0; j<recvPacket.lFRIENDLIST.Count-1; j++)
				{
					if (recvPacket.lFRIENDLIST[j+0].stCONNECTINFO.nISCONNECTED == 1 && 
						recvPacket.lFRIENDLIST[j+1].stCONNECTINFO.nISCONNECTED == 1 &&
						int.Parse(recvPacket.lFRIENDLIST[j+0].stCONNECTINFO.szCURGAMECODE) != gPTBuffer.GAMECODE &&
						int.Parse(recvPacket.lFRIENDLIST[j+1].stCONNECTINFO.szCURGAMECODE) == gPTBuffer.GAMECODE  )
					{
						tempINFO = recvPacket.lFRIENDLIST[j];
						recvPacket.lFRIENDLIST[j] = recvPacket.lFRIENDLIST[j+1];
						recvPacket.lFRIENDLIST[j+1] = tempINFO;
					}
				}
			}
		}

		Debug.Log("R_INFO_FRIENDLISTREQ, count = " + recvPacket.lFRIENDLIST.Count);
		FriendsCatalogOfFriends.Instance.AddInfos(recvPacket, true);
	}

	private void _rec_Info_FriendListAdd()
	{
		R_INFO_FRIENDLISTADD recvPacket = new R_INFO_FRIENDLISTADD(m_bytebuffer);
		Debug.Log("R_INFO_FRIENDLISTADD, name=" + recvPacket.stFRIEND.stFRIENDPROFILE.szNICK);
		FriendsCatalogOfFriends.Instance.AddInfo(recvPacket.stFRIEND, FriendsCatalogOfFriends.Instance.isFocus());
	}

	/// <summary>
	///  PP_MsgListReq
	/// </summary>
	public void PP_MsgListReq()
	{
		if (isReadyConnection())
		{
			connectedForMsgListReq(false);
		}
		else
		{
			OnConnectedEvent += connectedForMsgListReq;
			OnQA_MsgListReq(QA_ACK.YES);
		}
	}

	private void OnQA_MsgListReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= connectedForMsgListReq;
			return;
		}

		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_MsgListReq);
		}
	}

	private void connectedForMsgListReq(bool bRealeaseEvent)
	{
		Debug.Log("FriendsSocketProcess:connectedForMsgListReq, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForMsgListReq;

		S_INFO_MSGLISTREQ	sendPacket = new S_INFO_MSGLISTREQ();
		sendPacket.szID = gPTBuffer.szLoginID;
		sendPacket.szSID = gPTBuffer.szLoginPW;
		sendPacket.nLANG = (int)gPTBuffer.curLanguage;
		// Paging always restarts at page 1, and the message catalog is cleared so the chained page
		// replies append to an empty list.
		currentReqPage = 1;
		sendPacket.nREQPAGE = currentReqPage;
		sendPacket.send();

		Debug.Log("Send S_INFO_MSGLISTREQ ... nREQPAGE =  " + currentReqPage);
		FriendsCatalogOfMessage.Instance.ResetContents(true);
	}

	private void _rec_Info_MsgListReq()
	{
		R_INFO_MSGLISTREQ recvPacket = new R_INFO_MSGLISTREQ(m_bytebuffer);

		Debug.Log("R_INFO_MSGLISTREQ, count = " + recvPacket.lMESSAGELIST.Count);
		if (recvPacket.lMESSAGELIST.Count > 0)
		{
			FriendsCatalogOfMessage.Instance.AddInfos(recvPacket, true);
		}

		// Pages are fetched one at a time: each reply triggers the next request until
		// currentReqPage reaches nPAGECNT. Example: nPAGECNT 3 gives requests for pages 1, 2 and
		// 3, and only the last reply closes the loading window and sets the message count.
		if (currentReqPage < recvPacket.nPAGECNT)
		{
			S_INFO_MSGLISTREQ	sendPacket = new S_INFO_MSGLISTREQ();
			sendPacket.szID = gPTBuffer.szLoginID;
			sendPacket.szSID = gPTBuffer.szLoginPW;
			sendPacket.nLANG = (int)gPTBuffer.curLanguage;
			currentReqPage++;
			sendPacket.nREQPAGE = currentReqPage;
			sendPacket.send();

			Debug.Log("Send S_INFO_MSGLISTREQ ... nREQPAGE=" + currentReqPage + ", TotalPage=" + recvPacket.nPAGECNT);
		}
		else
		{
			PANLoading.Instance.EnableWindow(false);
			FriendsInterface.Instance.SetMessageCount(recvPacket.nMSGCNT);
		}
	}

	/// <summary>
	///  PP_SendMessage
	/// </summary>
	public void PP_SendMessage(string toID, string toNick, int mType, string msg, int hIdx, int lIdx)
	{
		// Message fields are stored in members because the send may happen later from the
		// connected event; a second call before then overwrites the first.
		sendMsgToID = toID;
		sendMsgToNick = toNick;
		sendMsgType = mType;
		sendMsgMessage = msg;
		sendMsgHIdx = hIdx;
		sendMsgLIdx = lIdx;

		if (isReadyConnection())
		{
			connectedForSendMessage(false);
		}
		else
		{
			OnConnectedEvent += connectedForSendMessage;
			OnQA_SendMessage(QA_ACK.YES);
		}
	}

	private void OnQA_SendMessage(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= connectedForSendMessage;
			return;
		}

		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_SendMessage);
		}
	}

	private void connectedForSendMessage(bool bRealeaseEvent)
	{
		Debug.Log("FriendsSocketProcess:connectedForSendMessage, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForSendMessage;

		S_INFO_SENDMESSAGE2	sendPacket = new S_INFO_SENDMESSAGE2();
		sendPacket.szID = gPTBuffer.szLoginID;
		sendPacket.szSID = gPTBuffer.szLoginPW;
		sendPacket.nLANG = (int)gPTBuffer.curLanguage;
		sendPacket.szTOID = sendMsgToID;
		sendPacket.szTONICK = sendMsgToNick;
		sendPacket.nMSGTYPE = sendMsgType;
		sendPacket.szMSG = sendMsgMessage;
		sendPacket.nHMSGIDX = sendMsgHIdx;
		sendPacket.nLMSGIDX = sendMsgLIdx;
		sendPacket.szGAMECODE = gPTBuffer.GetGameCode();
		sendPacket.nGAMECODENUM = gPTBuffer.GAMECODE;
		sendPacket.send();

		Debug.Log("Send S_INFO_SENDMESSAGE2 ... nMSGTYPE =  " + sendMsgType);
	}

	private void _rec_Info_SendMessage()
	{
		R_INFO_SENDMESSAGE recvPacket = new R_INFO_SENDMESSAGE(m_bytebuffer);

		PANLoading.Instance.EnableWindow(false);
		PANEL_ScrollMessage.Instance.ShowMessage(recvPacket.szRESULTMSG, false);

		// Types 0 and 5 close the reply, view and both profile windows after a send; other types
		// leave them open. sendMsgType is the last value stored, not one carried in the reply.
		if (sendMsgType == 0 || sendMsgType == 5)
		{
			PANEL_MessageReply.Instance.EnableWindow(false);
			PANEL_MessageView.Instance.EnableWindow(false);
			PANEL_UserProfile.Instance.EnableWindow(false);
			PANEL_UserProfile_DOMINO99.Instance.EnableWindow(false);
		}
	}

	private void _rec_Info_DelMessage()
	{
		R_INFO_DELMESSAGE recvPacket = new R_INFO_DELMESSAGE(m_bytebuffer);
		Debug.Log("R_INFO_DELMESSAGE, ...");

		PANLoading.Instance.EnableWindow(false);
		FriendsCatalogOfMessage.Instance.DeleteItem(recvPacket.nHMSGIDX, recvPacket.nLMSGIDX);
	}

	/// <summary>
	///  PP_UserInfoReq
	/// </summary>
	public void PP_UserInfoReq(string reqID)
	{
		userInfoReqID = reqID;

		if (isReadyConnection())
		{
			connectedForUserInfoReq(false);
		}
		else
		{
			OnConnectedEvent += connectedForUserInfoReq;
			OnQA_UserInfoReq(QA_ACK.YES);
		}
	}

	private void OnQA_UserInfoReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= connectedForUserInfoReq;
			return;
		}

		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_UserInfoReq);
		}
	}

	private void connectedForUserInfoReq(bool bRealeaseEvent)
	{
		Debug.Log("FriendsSocketProcess:connectedForUserInfoReq, call event ...");

		// With no target ID the routine returns before unsubscribing, so it stays attached to
		// OnConnectedEvent.
		if (userInfoReqID == null)
		{
			Debug.Log("FriendsSocketProcess:connectedForUserInfoReq, #ERROR userInfoReqID == null");
			return;
		}

		if (bRealeaseEvent) OnConnectedEvent -= connectedForUserInfoReq;

		S_INFO_USERINFOREQ	sendPacket = new S_INFO_USERINFOREQ();
		sendPacket.szID = gPTBuffer.szLoginID;
		sendPacket.szSID = gPTBuffer.szLoginPW;
		sendPacket.nLANG = (int)gPTBuffer.curLanguage;
		sendPacket.szREQID = userInfoReqID;
		sendPacket.szGAMECODE = gPTBuffer.GetGameCode();

		sendPacket.send();

		Debug.Log("Send S_INFO_USERINFOREQ szReqID = " + userInfoReqID);
	}

	private void _rec_Info_UserInfoReq()
	{
		R_INFO_USERINFOREQ recvPacket = new R_INFO_USERINFOREQ(m_bytebuffer);

		PANLoading.Instance.EnableWindow(false);
		if (gPTBuffer.GAMECODE == (int)GAME_CODE.GAMECODE_DOMINO99)
		{
			PANEL_UserProfile_DOMINO99.Instance.EnableWindow(true);
			PANEL_UserProfile_DOMINO99.Instance.UpdateUserInfo(recvPacket.stUSERINFO, recvPacket.stUSERINFOEXT);
		}
		else
		{
			PANEL_UserProfile.Instance.EnableWindow(true);
			PANEL_UserProfile.Instance.UpdateUserInfo(recvPacket.stUSERINFO);
		}

	}

	//////////////////////////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	///  PP_BlockListReq
	/// </summary>
	public void PP_BlockListReq()
	{
		if (isReadyConnection())
		{
			connectedForBlockListReq(false);
		}
		else
		{
			OnConnectedEvent += connectedForBlockListReq;
			OnQA_BlockListReq(QA_ACK.YES);
		}
	}

	private void OnQA_BlockListReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= connectedForBlockListReq;
			return;
		}

		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_BlockListReq);
		}
	}

	private void connectedForBlockListReq(bool bRealeaseEvent)
	{
		Debug.Log("FriendsSocketProcess:connectedForBlockListReq, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForBlockListReq;

		S_INFO_BLOCKLISTREQ	sendPacket = new S_INFO_BLOCKLISTREQ();
		sendPacket.szID = gPTBuffer.szLoginID;
		sendPacket.szSID = gPTBuffer.szLoginPW;
		sendPacket.nLANG = (int)gPTBuffer.curLanguage;
		sendPacket.send();

		Debug.Log("Send S_INFO_BLOCKLISTREQ ...");
	}

	private void _rec_Info_BlockListReq()
	{
		R_INFO_BLOCKLISTREQ recvPacket = new R_INFO_BLOCKLISTREQ(m_bytebuffer);

		PANLoading.Instance.EnableWindow(false);

		Debug.Log("R_INFO_BLOCKLISTREQ, count = " + recvPacket.lBLOCKLIST.Count);
		FriendsCatalogOfBlock.Instance.AddInfos(recvPacket, true);
	}

	/// <summary>
	///  PP_BlockFriend
	/// </summary>
	public void PP_BlockFriend(int nIsFriend, stINFO_LISTPROFILE stPROFILE, stINFO_FRIENDTYPE stFRIENDTYPE, int HIdx, int LIdx, int blockType)
	{
		if (stPROFILE == null)
		{
			Debug.Log("FriendsSocketProcess:PP_BlockFriend, #ERROR stPROFILE == null");
			return;
		}

		if (stFRIENDTYPE == null)
		{
			Debug.Log("FriendsSocketProcess:PP_BlockFriend, #ERROR stFRIENDTYPE == null");
			return;
		}

		blockFriendIsFriend = nIsFriend;

		// The block info object is reused between calls, and the packet holds a reference to it,
		// so its fields reflect the latest PP_BlockFriend call.
		if (blockFriendInfo == null) blockFriendInfo = new stINFO_BLOCKFRIEND();
		blockFriendInfo.stPROFILE = stPROFILE;
		blockFriendInfo.stFRIENDTYPE = stFRIENDTYPE;
		blockFriendInfo.nHIDX = HIdx;
		blockFriendInfo.nLIDX = LIdx;

		blockFriendType = blockType;

		if (isReadyConnection())
		{
			connectedForBlockFriend(false);
		}
		else
		{
			OnConnectedEvent += connectedForBlockFriend;
			OnQA_BlockFriend(QA_ACK.YES);
		}
	}

	private void OnQA_BlockFriend(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= connectedForBlockFriend;
			return;
		}

		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_BlockFriend);
		}
	}

	private void connectedForBlockFriend(bool bRealeaseEvent)
	{
		Debug.Log("FriendsSocketProcess:connectedForBlockFriend, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForBlockFriend;

		S_INFO_BLOCKFRIEND	sendPacket = new S_INFO_BLOCKFRIEND();
		sendPacket.szID = gPTBuffer.szLoginID;
		sendPacket.szSID = gPTBuffer.szLoginPW;
		sendPacket.nLANG = (int)gPTBuffer.curLanguage;
		sendPacket.nISFRIEND = blockFriendIsFriend;
		sendPacket.stBLOCKFRIEND = blockFriendInfo;
		sendPacket.nBLOCKTYPE = blockFriendType;
		sendPacket.send();

		Debug.Log("Send S_INFO_BLOCKFRIEND, nBLOCKTYPE=" + sendPacket.nBLOCKTYPE + ", HIDX=" + blockFriendInfo.nHIDX + ", LIDX=" + blockFriendInfo.nLIDX);
	}

	private void _rec_Info_BlockFriend()
	{
		R_INFO_BLOCKFRIEND recvPacket = new R_INFO_BLOCKFRIEND(m_bytebuffer);

		PANEL_ScrollMessage.Instance.ShowMessage(recvPacket.szRESULTMSG, false);
		PANLoading.Instance.EnableWindow(false);

		if (recvPacket.nISSUCCESS == 1)
		{
			// nBLOCKTYPE 0 removes the player from the friend list only when that list has focus;
			// any other block type removes the player from the block list when it is not empty.
			if (recvPacket.nBLOCKTYPE == 0)
			{
				if (FriendsCatalogOfFriends.Instance.isFocus())
				{
					FriendsCatalogOfFriends.Instance.DeleteItem(recvPacket.stBLOCKFRIEND.stPROFILE.szID);
				}
				else if (FriendsCatalogOfMessage.Instance.isFocus())
				{
				}
			}
			else
			{
				if (FriendsCatalogOfBlock.Instance.GetBlockListCount() > 0)
				{
					Debug.Log("R_INFO_BLOCKFRIEND, unblock name = " + recvPacket.stBLOCKFRIEND.stPROFILE.szID);
					FriendsCatalogOfBlock.Instance.DeleteItem(recvPacket.stBLOCKFRIEND.stPROFILE.szID);
				}
			}
		}
	}

	/// <summary>
	///  PP_FindFriend
	/// </summary>
	public void PP_FindFriend(string searchName)
	{
		searchNickName = searchName;

		if (isReadyConnection())
		{
			connectedForFindFriend(false);
		}
		else
		{
			OnConnectedEvent += connectedForFindFriend;
			OnQA_FindFriend(QA_ACK.YES);
		}
	}

	private void OnQA_FindFriend(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= connectedForFindFriend;
			return;
		}

		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_FindFriend);
		}
	}

	private void connectedForFindFriend(bool bRealeaseEvent)
	{
		Debug.Log("FriendsSocketProcess:connectedForFindFriend, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForFindFriend;

		S_INFO_FINDFRIEND	sendPacket = new S_INFO_FINDFRIEND();
		sendPacket.szID = gPTBuffer.szLoginID;
		sendPacket.szSID = gPTBuffer.szLoginPW;
		sendPacket.nLANG = (int)gPTBuffer.curLanguage;
		sendPacket.szGAMECODE = gPTBuffer.GetGameCode();
		sendPacket.szSEARCHNICK = searchNickName;
		sendPacket.send();

		Debug.Log("Send S_INFO_FINDFRIEND szSEARCHNICK = " + searchNickName);
	}

	private void _rec_Info_FindFriend()
	{
		R_INFO_FINDFRIEND recvPacket = new R_INFO_FINDFRIEND(m_bytebuffer);

		PANLoading.Instance.EnableWindow(false);
		PANEL_FindFriend.Instance.UpdateInfos(recvPacket);
	}

	/// <summary>
	///  PP_SendLikeReq
	/// </summary>
	public void PP_SendLikeReq(string toID)
	{
		sendLikeToID = toID;

		if (isReadyConnection())
		{
			connectedForSendLikeReq(false);
		}
		else
		{
			OnConnectedEvent += connectedForSendLikeReq;
			OnQA_SendLikeReq(QA_ACK.YES);
		}
	}

	private void OnQA_SendLikeReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= connectedForSendLikeReq;
			return;
		}

		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_SendLikeReq);
		}
	}

	private void connectedForSendLikeReq(bool bRealeaseEvent)
	{
		Debug.Log("FriendsSocketProcess:connectedForSendLikeReq, call event ...");

		// Same early return as the user info request: with no target ID the routine stays
		// subscribed.
		if (sendLikeToID == null)
		{
			Debug.Log("FriendsSocketProcess:connectedForSendLikeReq, #ERROR sendLikeToID == null");
			return;
		}

		if (bRealeaseEvent) OnConnectedEvent -= connectedForSendLikeReq;

		S_INFO_SENDUSERLIKE	sendPacket = new S_INFO_SENDUSERLIKE();
		sendPacket.szID = gPTBuffer.szLoginID;
		sendPacket.szSID = gPTBuffer.szLoginPW;
		sendPacket.nLANG = (int)gPTBuffer.curLanguage;
		sendPacket.szREQID = sendLikeToID;
		sendPacket.send();

		Debug.Log("Send S_INFO_SENDUSERLIKE szReqID = " + sendLikeToID);
	}

	private void _rec_Info_SendUserLike()
	{
		R_INFO_SENDUSERLIKE recvPacket = new R_INFO_SENDUSERLIKE(m_bytebuffer);
		Debug.Log("R_INFO_SENDUSERLIKE, nISSUCCESS=" + recvPacket.nISSUCCESS);

		PANLoading.Instance.EnableWindow(false);
		PANEL_ScrollMessage.Instance.ShowMessage(recvPacket.szRESULTMSG, false);

		if (gPTBuffer.GAMECODE == (int)GAME_CODE.GAMECODE_DOMINO99)
		{
			if (recvPacket.nISSUCCESS == 1)
				PANEL_UserProfile_DOMINO99.Instance.LikeCountInc();
		}
		else
		{
			if (recvPacket.nISSUCCESS == 1)
				PANEL_UserProfile.Instance.LikeCountInc();
		}
	}

	/// <summary>
	///  PP_ChannelCheckIn
	/// </summary>
	public void PP_ChannelCheckIn(int nChNo)
	{
		nCheckChannelNo = nChNo;

		if (isReadyConnection())
		{
			connectedForChannelCheckIn(false);
		}
		else
		{
			OnConnectedEvent += connectedForChannelCheckIn;
			OnQA_ChannelCheckIn(QA_ACK.YES);
		}
	}

	private void OnQA_ChannelCheckIn(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= connectedForChannelCheckIn;
			return;
		}

		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_ChannelCheckIn);
		}
	}

	private void connectedForChannelCheckIn(bool bRealeaseEvent)
	{
		Debug.Log("FriendsSocketProcess:connectedForChannelCheckIn, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForChannelCheckIn;

		S_INFO_CHECKINCHANNEL	sendPacket = new S_INFO_CHECKINCHANNEL();
		sendPacket.szID = gPTBuffer.szLoginID;
		sendPacket.szSID = gPTBuffer.szLoginPW;
		sendPacket.nLANG = (int)gPTBuffer.curLanguage;
		sendPacket.szGAMECODE = gPTBuffer.GetGameCode();
		sendPacket.nCHNO = nCheckChannelNo;
		sendPacket.send();

		Debug.Log("Send connectedForChannelCheckIn chNo = " + sendPacket.nCHNO);
	}

	private void _rec_Info_CheckInChannel()
	{
		R_INFO_CHECKINCHANNEL recvPacket = new R_INFO_CHECKINCHANNEL(m_bytebuffer);

		if (recvPacket.nISSUCCESS == 1)
		{
			// A successful check-in switches to another server: the host, port and channel are
			// stored and a delayed reconnect is started, so the loading window stays up until
			// Update finishes.
			reConnection(recvPacket.szIP, recvPacket.nPORT, recvPacket.nCHNO);
		}
		else
		{
			PANLoading.Instance.EnableWindow(false);
			PANEL_ScrollMessage.Instance.ShowMessage(recvPacket.szERRMSG, false);
		}
	}

	//////////////////////////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////////////////////////
	public void PP_FBInviteInfo()
	{
		if (isReadyConnection())
		{
			connectedForFBInviteInfo(false);
		}
		else
		{
			OnConnectedEvent += connectedForFBInviteInfo;
			OnQA_FBInviteInfo(QA_ACK.YES);
		}
	}

	private void OnQA_FBInviteInfo(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= connectedForFBInviteInfo;
			return;
		}

		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_FBInviteInfo);
		}
	}

	private void connectedForFBInviteInfo(bool bRealeaseEvent)
	{
		Debug.Log("MainHomeSocketProcess:connectedForFBInviteInfo, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForFBInviteInfo;

		S_INFO_FBINVITEINFO sendPacket = new S_INFO_FBINVITEINFO();

		sendPacket.szID  = gPTBuffer.szLoginID;
		sendPacket.szSID = gPTBuffer.szLoginPW;
		sendPacket.nLANG = (int) gPTBuffer.curLanguage;
		sendPacket.szGAMECODE = gPTBuffer.GetGameCode();

		// The Facebook user ID is taken from the Facebook SDK at send time.
		sendPacket.szFACEBOOKIDNO = FB.UserId;

		sendPacket.send();

		Debug.Log("Send S_INFO_FBINVITEINFO ...");
	}

	private void _rec_Info_FBInviteInfo()
	{
		R_INFO_FBINVITEINFO recvPacket = new R_INFO_FBINVITEINFO(m_bytebuffer);
		PANLoading.Instance.EnableWindow(false);

		// On mobile the invite list is always passed to the recommend panel, with the second
		// argument true only when the result message is empty; other platforms only show the
		// message.
		if (gPTBuffer.isPlatformMobile())
		{
			if (recvPacket.szRESULTMSG.Length > 0)
			{
				PANEL_ScrollMessage.Instance.ShowMessage(recvPacket.szRESULTMSG, false);
				PANEL_Recommend.Instance.UpdateFacebookUI(recvPacket.lINVITELIST, false);
			}
			else
			{
				PANEL_Recommend.Instance.UpdateFacebookUI(recvPacket.lINVITELIST, true);
			}
		}
		else
		{
			if (recvPacket.szRESULTMSG.Length > 0)
			{
				PANEL_ScrollMessage.Instance.ShowMessage(recvPacket.szRESULTMSG, false);
			}
		}
	}

	//////////////////////////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////////////////////////
	public void PP_FBInviteCount()
	{
		if (isReadyConnection())
		{
			connectedForFBInviteCount(false);
		}
		else
		{
			OnConnectedEvent += connectedForFBInviteCount;
			OnQA_FBInviteCount(QA_ACK.YES);
		}
	}

	private void OnQA_FBInviteCount(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= connectedForFBInviteCount;
			return;
		}

		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_FBInviteCount);
		}
	}

	private void connectedForFBInviteCount(bool bRealeaseEvent)
	{
		Debug.Log("MainHomeSocketProcess:connectedForFBInviteCount, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForFBInviteCount;

		S_INFO_FBINVITECOUNT sendPacket = new S_INFO_FBINVITECOUNT();
		sendPacket.szID = gPTBuffer.szLoginID;
		sendPacket.szSID = gPTBuffer.szLoginPW;
		sendPacket.nLANG = (int) gPTBuffer.curLanguage;
		sendPacket.szGAMECODE = gPTBuffer.GetGameCode();
		sendPacket.nINVITECNT = PANEL_Recommend.Instance.Get_FBInviteCnt();
		sendPacket.send();

		Debug.Log("Send S_INFO_FBINVITECOUNT ...");
	}

	//////////////////////////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////////////////////////
	public void PP_UserGoldGiftReq()
	{
		if (isReadyConnection())
		{
			connectedForUserGoldGiftReq(false);
		}
		else
		{
			OnConnectedEvent += connectedForUserGoldGiftReq;
			OnQA_UserGoldGiftReq(QA_ACK.YES);
		}
	}

	private void OnQA_UserGoldGiftReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= connectedForUserGoldGiftReq;
			return;
		}

		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_UserGoldGiftReq);
		}
	}

	private void connectedForUserGoldGiftReq(bool bRealeaseEvent)
	{
		Debug.Log("FriendsSocketProcess:connectedForUserGoldGiftReq, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForUserGoldGiftReq;

		S_INFO_USERGOLDGIFTREQ	sendPacket = new S_INFO_USERGOLDGIFTREQ();

		sendPacket.szID = gPTBuffer.szLoginID;
		sendPacket.szSID = gPTBuffer.szLoginPW;
		sendPacket.nLANG = (int) gPTBuffer.curLanguage;
		sendPacket.szGAMECODE = gPTBuffer.GetGameCode();
		sendPacket.nRANKREFRESH = 0;

		long sendGold = PANEL_GiftGoldConfirm.Instance.Get_GiftGold();
		// The 64-bit gold amount is sent as two 32-bit halves via __HI and __LOW.
		sendPacket.nSENDGOLD_H = gPTBuffer.__HI(sendGold);
		sendPacket.nSENDGOLD_L = gPTBuffer.__LOW(sendGold);

		sendPacket.szTOID = PANEL_GiftGoldConfirm.Instance.Get_ToId();
		sendPacket.send();

		Debug.Log("Send S_INFO_USERGOLDGIFTREQ ...");
	}

	private void _rec_Info_UserGoldGiftReq()
	{
		R_INFO_USERGOLDGIFTREQ recvPacket = new R_INFO_USERGOLDGIFTREQ(m_bytebuffer);

		PANLoading.Instance.EnableWindow(false);
		PANEL_ScrollMessage.Instance.ShowMessage(recvPacket.szRESULTMSG, false);
	}

	//////////////////////////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////////////////////////
	public void PP_FBCaseShareInfoReq()
	{
		if (isReadyConnection())
		{
			connectedForFBCaseShareInfoReq(false);
		}
		else
		{
			OnConnectedEvent += connectedForFBCaseShareInfoReq;
			OnQA_FBCaseShareInfoReq(QA_ACK.YES);
		}
	}

	private void OnQA_FBCaseShareInfoReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= connectedForFBCaseShareInfoReq;
			return;
		}

		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_FBCaseShareInfoReq);
		}
	}

	private void connectedForFBCaseShareInfoReq(bool bRealeaseEvent)
	{
		Debug.Log("MainHomeSocketProcess:connectedForFBCaseShareInfoReq, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForFBCaseShareInfoReq;

		S_INFO_FBCASESHAREINFOREQ sendPacket = new S_INFO_FBCASESHAREINFOREQ();

		sendPacket.szID = gPTBuffer.szLoginID;
		sendPacket.szSID = gPTBuffer.szLoginPW;
		sendPacket.nLANG = (int) gPTBuffer.curLanguage;
		sendPacket.szGAMECODE = gPTBuffer.GetGameCode();

		// When no FBShareManager exists the message index sent is 0.
		long msgIdx = (FBShareManager.Instance != null) ? FBShareManager.Instance.Get_FBMessageIdx() : 0;
		sendPacket.nMSGIDX_H = gPTBuffer.__HI(msgIdx);
		sendPacket.nMSGIDX_L = gPTBuffer.__LOW(msgIdx);

		sendPacket.send();

		Debug.Log("Send S_INFO_FBCASESHAREINFOREQ ...");
	}

	private void _rec_Info_FBCaseShareInfoReq()
	{
		R_INFO_FBCASESHAREINFOREQ recvPacket = new R_INFO_FBCASESHAREINFOREQ(m_bytebuffer);

		PANLoading.Instance.EnableWindow(false);
		
		if (FBShareManager.Instance != null)
		{
			FBShareManager.Instance.Set_FBInfoCaseSharePacket(recvPacket);
		}
	}

	//////////////////////////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////////////////////////
	public void PP_FBCaseShareReward()
	{
		if (isReadyConnection())
		{
			connectedForFBCaseShareReward(false);
		}
		else
		{
			OnConnectedEvent += connectedForFBCaseShareReward;
			OnQA_FBCaseShareReward(QA_ACK.YES);
		}
	}

	private void OnQA_FBCaseShareReward(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= connectedForFBCaseShareReward;
			return;
		}

		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_FBCaseShareReward);
		}
	}

	private void connectedForFBCaseShareReward(bool bRealeaseEvent)
	{
		Debug.Log("MainHomeSocketProcess:connectedForFBCaseShareReward, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForFBCaseShareReward;

		// Unlike the info request, this reads FBShareManager.Instance without a null check, so it
		// must exist before a reward is requested.
		long msgIdx = FBShareManager.Instance.Get_FBMessageIdx();

		S_INFO_FBCASESHAREREWARD sendPacket = new S_INFO_FBCASESHAREREWARD();

		sendPacket.szID = gPTBuffer.szLoginID;
		sendPacket.szSID = gPTBuffer.szLoginPW;
		sendPacket.nLANG = (int) gPTBuffer.curLanguage;
		sendPacket.szGAMECODE = gPTBuffer.GetGameCode();
		sendPacket.szFACEBOOKIDNO = gPTBuffer.szFacebookIdNoOnAsset;
		sendPacket.nMSGIDX_H = gPTBuffer.__HI(msgIdx);
		sendPacket.nMSGIDX_L = gPTBuffer.__LOW(msgIdx);
		sendPacket.szCASECD = FBShareManager.Instance.Get_CasecdForInfo();

		sendPacket.send();

		Debug.Log("Send S_INFO_FBCASESHAREREWARD ...");
	}

	private void _rec_Info_FBCaseShareReward()
	{
		R_INFO_FBCASESHAREREWARD recvPacket = new R_INFO_FBCASESHAREREWARD(m_bytebuffer);

		PANLoading.Instance.EnableWindow(false);

		if (PANEL_ScrollMessage.Instance != null)
		{
			PANEL_ScrollMessage.Instance.ShowMessage(recvPacket.szRESULTMSG, false);
		}
	}

	void OnApplicationPause(bool bPause)
	{
		// Nothing is done on pause; on resume Android gets its screen resolution restored and a
		// Java call made.
		if (bPause == true)
		{
			return;
		}

		if (gPTBuffer.isPlatformAndroid())
		{
			Screen.SetResolution(ScreenSet.nUserScreenSetX, ScreenSet.nUserScreenSetY, true);
		}

		if (gPTBuffer.isPlatformAndroid())
			JavaCallTest.Instance.activity.Call("callTest", "screen set");
	}
}
