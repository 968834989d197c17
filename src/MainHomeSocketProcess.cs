using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Socket dispatcher of the main home scene (info server, packet ids 4000..5023). On entering the
/// scene it asks for the main home's data (my gold and level, channels, ranking, then the gold
/// box); the buttons of the scene ask for the rest: channel check-in (and the move to that
/// channel's game server and the lobby), a user's profile, receiving gold-box gifts, sending gold
/// to a ranked friend, likes, messages, account linking, phone confirmation, Facebook invites,
/// rejoining an interrupted game and the safe's state. Every request follows the connect-then-send
/// pattern of the other dispatchers; the server ends each session with CONNECTEDEND.
/// </summary>
public class MainHomeSocketProcess : MonoBehaviour
{
	private const int eventMaxLimited = 1024;

	public static MainHomeSocketProcess Instance;

	/// <summary>
	/// Set when the player comes back from a dropped game (PANMsgBox): the main home then asks the
	/// server whether that game can be rejoined.
	/// </summary>
	public static bool bNeedActivityCheck = false;

	public delegate void ConnectedEventHandler(bool bRealease);
	public event ConnectedEventHandler OnConnectedEvent;

	private ProtocolEventCall[] ptFunc;
	private int[] m_iData;
	private ByteBuffer[] m_bytebuffer;

	private bool reConnectServer;
	private float reConnectTick;

	// Scene to load once the open session ends
	private ProtocolEventCall pendingScene;

	private int nCheckChannelNo;
	private string userInfoReqID;
	private string sendLikeToID;

	// Gold box
	private int goldBoxHIdx;
	private int goldBoxLIdx;
	private int goldBoxAll;

	// Gold gift to a ranked friend
	private string sendGoldToID;
	private int sendGoldAmount;

	// Send Message ...
	private string sendMsgToID;
	private string sendMsgToNick;
	private int sendMsgType;
	private string sendMsgMessage;
	private int sendMsgHIdx;
	private int sendMsgLIdx;

	// Account link
	private int provideCode;
	private string provideID;
	private string providePW;

	// Phone confirmation
	private string authPhoneNum;
	private string authPhoneCode;

	// Rejoin
	private int reconnectionChNo;

	private bool bSocketProcessEnable;

	private void Awake()
	{
		Instance = this;
		bSocketProcessEnable = true;

		ptFunc = new ProtocolEventCall[eventMaxLimited];
		m_iData = new int[2];
		m_bytebuffer = new ByteBuffer[1];
		m_bytebuffer[0] = new ByteBuffer();

		InitializeDelegate();
	}

	private void Start()
	{
		PP_MainInfoReq();
	}

	private bool SetPEHandler(int index, ProtocolEventCall pEvent)
	{
		index -= 4000;

		if (index < 0 || index >= eventMaxLimited)
		{
			Debug.Log("MainHomeSocketProcess:SetPEHandler, #ERROR index = " + index);
			return false;
		}

		ptFunc[index] = pEvent;
		return true;
	}

	private void InitializeDelegate()
	{
		for (int i = 0; i < eventMaxLimited; i++)
			ptFunc[i] = null;

		SetPEHandler((int)IK.R_INFO_CONNECTED,			new ProtocolEventCall(_rec_Connected));
		SetPEHandler((int)IK.R_INFO_CONNECTEDEND,		new ProtocolEventCall(_rec_ConnectEnd));
		SetPEHandler((int)IK.R_INFO_REQERR,				new ProtocolEventCall(_rec_ReqError));

		SetPEHandler((int)IK.R_INFO_MAININFOREQ,		new ProtocolEventCall(_rec_Info_MainInfoReq));
		SetPEHandler((int)IK.R_INFO_RANKINFOREQ,		new ProtocolEventCall(_rec_Info_RankInfoReq));
		SetPEHandler((int)IK.R_INFO_GOLDBOXREQ,			new ProtocolEventCall(_rec_Info_GoldBoxReq));
		SetPEHandler((int)IK.R_INFO_GOLDBOXRECREQ,		new ProtocolEventCall(_rec_Info_GoldBoxRecReq));
		SetPEHandler((int)IK.R_INFO_SENDGOLDREQ,		new ProtocolEventCall(_rec_Info_SendGoldReq));

		SetPEHandler((int)IK.R_INFO_CHECKINCHANNEL,		new ProtocolEventCall(_rec_Info_CheckInChannel));
		SetPEHandler((int)IK.R_INFO_NOTICERECONNECTION,	new ProtocolEventCall(_rec_Info_NoticeReconnection));

		SetPEHandler((int)IK.R_INFO_USERINFOREQ,		new ProtocolEventCall(_rec_Info_UserInfoReq));
		SetPEHandler((int)IK.R_INFO_SENDUSERLIKE,		new ProtocolEventCall(_rec_Info_SendUserLike));
		SetPEHandler((int)IK.R_INFO_SENDMESSAGE,		new ProtocolEventCall(_rec_Info_SendMessage));

		SetPEHandler((int)IK.R_INFO_INTERWORK,			new ProtocolEventCall(_rec_Info_InterWork));
		SetPEHandler((int)IK.R_INFO_REQAUTHPHONEREADY,	new ProtocolEventCall(_rec_Info_ReqAuthPhoneReady));
		SetPEHandler((int)IK.R_INFO_REQAUTHPHONE,		new ProtocolEventCall(_rec_Info_ReqAuthPhone));

		SetPEHandler((int)IK.R_INFO_FBINVITEINFO,		new ProtocolEventCall(_rec_Info_FBInviteInfo));

		SetPEHandler((int)IK.R_INFO_SAFEBOXINFOREQ,		new ProtocolEventCall(_rec_Info_SafeBoxInfoReq));
		SetPEHandler((int)IK.R_INFO_MYPAGEREQ,			new ProtocolEventCall(_rec_Info_MyPageReq));
	}

	private void Update()
	{
		// While a reconnect is pending, packet processing is paused and the 0.3 s countdown runs
		// instead; the flag is cleared before connecting so the attempt is made only once.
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
		// One packet at most every 0.05 seconds.
		GameSocket.timer += Time.deltaTime;
		if (GameSocket.timer < 0.05f)
			return;

		GameSocket.counter++;
		GameSocket.timer = 0.0f;
		if (GameSocket.GetPacket(m_iData, m_bytebuffer) == false)
			return;

		int nIdx = (int)m_iData[0] - 4000;
		if (nIdx < 0 || nIdx >= eventMaxLimited)
		{
			Debug.Log("MainHomeSocketProcess:SocketProcess, #ERROR ID=" + m_iData[0]);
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

		// A screen asked for while the session was open opens now.
		if (pendingScene != null)
		{
			ProtocolEventCall scene = pendingScene;
			pendingScene = null;
			scene();
		}
	}

	private void _rec_ReqError()
	{
		R_INFO_REQERR recvPacket = new R_INFO_REQERR(m_bytebuffer);

		PANLoading.Instance.EnableWindow(false);

		// Error code 2 sends the player back to the login screen once the message is closed.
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
		OnConnectedEvent = null;
		if (GameSocket.isActive)
			GameSocket.End();
	}

	/// <summary>
	/// Loads a screen of the menu: at once when no session is open, otherwise when the server ends
	/// the session (the latest screen asked for wins).
	/// </summary>
	public void ChangeScene(ProtocolEventCall sceneLoader)
	{
		if (isReadyConnection() == false)
		{
			sceneLoader();
			return;
		}

		pendingScene = sceneLoader;
	}

	public void GotoSceneShop()
	{
		ChangeScene(gPTBuffer.SceneStore);
	}

	public void reConnection(string pIP, int nPort, int nCh_No)
	{
		Debug.Log("reConnection, ip=" + pIP + ", Port=" + nPort + ", ChNo=" + nCh_No);

		gPTBuffer.stMyInfo.szHostIp	= pIP;
		gPTBuffer.stMyInfo.nPort	= nPort;
		gPTBuffer.stMyInfo.nChannel	= nCh_No;

		PANLoading.Instance.EnableShow(LOADING_TYPE.CONNECTING, true);

		// The game server is dialled 0.3 seconds later from Update, not from inside this handler
		// of the info session.
		reConnectTick = 0.3f;
		reConnectServer = true;
	}

	/// <summary>
	/// Shows my gold, level and level progress from what the server last sent.
	/// </summary>
	private void UpdateMyInfo()
	{
		MainHomeInterface.Instance.SetGoldSilverMoney(gPTBuffer.nCommonRefUserGold);
		MainHomeInterface.Instance.SetLevel(gPTBuffer.INFO_CONNECT.stMYINFO.nCARDLV);

		// Progress inside the current level, in percent: start 1000, current 1250 and next 2000
		// give 25.
		stINFO_MYLEVEL lv = gPTBuffer.INFO_CONNECT.stMYLEVEL;
		long totalPoint = gPTBuffer.__INT64(lv.nNEXTLVPOINT_H, lv.nNEXTLVPOINT_L) - gPTBuffer.__INT64(lv.nCURLVSTARTPOINT_H, lv.nCURLVSTARTPOINT_L);
		long curPoint = gPTBuffer.__INT64(lv.nCURLVPOINT_H, lv.nCURLVPOINT_L) - gPTBuffer.__INT64(lv.nCURLVSTARTPOINT_H, lv.nCURLVSTARTPOINT_L);
		float percent = ((float)curPoint / (float)totalPoint) * 100f;
		MainHomeInterface.Instance.SetLevelExp((int)percent);
	}

	//////////////////////////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	///  PP_MainInfoReq: on entering the main home. The gold box list follows on the same session.
	/// </summary>
	public void PP_MainInfoReq()
	{
		if (isReadyConnection())
		{
			connectedForMainInfoReq(false);
		}
		else
		{
			OnConnectedEvent += connectedForMainInfoReq;
			OnQA_MainInfoReq(QA_ACK.YES);
		}
	}

	private void OnQA_MainInfoReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= connectedForMainInfoReq;
			PANLoading.Instance.EnableWindow(false);
			return;
		}

		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_MainInfoReq);
		}
	}

	private void connectedForMainInfoReq(bool bRealeaseEvent)
	{
		Debug.Log("MainHomeSocketProcess:connectedForMainInfoReq, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForMainInfoReq;

		// Back from a dropped game: ask whether it can be rejoined (answered by 4079, or not at
		// all).
		if (bNeedActivityCheck)
		{
			bNeedActivityCheck = false;

			S_INFO_ACTIVITYCHECK checkPacket = new S_INFO_ACTIVITYCHECK();
			checkPacket.szID = gPTBuffer.szLoginID;
			checkPacket.szSID = gPTBuffer.szLoginPW;
			checkPacket.nLANG = (int)gPTBuffer.curLanguage;
			checkPacket.szGAMECODE = gPTBuffer.GetGameCode();
			checkPacket.send();

			Debug.Log("Send S_INFO_ACTIVITYCHECK ...");
		}

		S_INFO_MAININFOREQ sendPacket = new S_INFO_MAININFOREQ();
		sendPacket.szID = gPTBuffer.szLoginID;
		sendPacket.szSID = gPTBuffer.szLoginPW;
		sendPacket.nLANG = (int)gPTBuffer.curLanguage;
		sendPacket.szGAMECODE = gPTBuffer.GetGameCode();
		sendPacket.send();

		Debug.Log("Send S_INFO_MAININFOREQ ...");
	}

	private void _rec_Info_MainInfoReq()
	{
		R_INFO_MAININFOREQ recvPacket = new R_INFO_MAININFOREQ(m_bytebuffer);
		Debug.Log("R_INFO_MAININFOREQ, channels=" + recvPacket.lCHANNELLIST.Count + ", ranks=" + recvPacket.lRANKLIST.Count);

		// The login's snapshot is brought up to date.
		gPTBuffer.INFO_CONNECT.stMYINFO = recvPacket.stMYINFO;
		gPTBuffer.INFO_CONNECT.stMYLEVEL = recvPacket.stMYLEVEL;
		gPTBuffer.INFO_CONNECT.stNOTICEINFO = recvPacket.stNOTICEINFO;
		gPTBuffer.INFO_CONNECT.lCHANNELLIST = recvPacket.lCHANNELLIST;
		gPTBuffer.INFO_CONNECT.lRANKLIST = recvPacket.lRANKLIST;
		gPTBuffer.nCommonRefUserGold = gPTBuffer.__INT64(recvPacket.nMYGOLD_H, recvPacket.nMYGOLD_L);

		UpdateMyInfo();
		MainHomeInterface.Instance.SetSafeAni();
		MainHomeChannelInfo.Instance.UpdateServerInfo();
		if (MainHomeMenu.Instance.isRankingMode())
			MainHomeRankingInfo.Instance.UpdateRankingInfos();

		connectedForGoldBoxReq(false);
	}

	/// <summary>
	///  PP_RankInfoReq: the ranking tab.
	/// </summary>
	public void PP_RankInfoReq()
	{
		if (isReadyConnection())
		{
			connectedForRankInfoReq(false);
		}
		else
		{
			OnConnectedEvent += connectedForRankInfoReq;
			OnQA_RankInfoReq(QA_ACK.YES);
		}
	}

	private void OnQA_RankInfoReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= connectedForRankInfoReq;
			return;
		}

		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_RankInfoReq);
		}
	}

	private void connectedForRankInfoReq(bool bRealeaseEvent)
	{
		Debug.Log("MainHomeSocketProcess:connectedForRankInfoReq, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForRankInfoReq;

		S_INFO_RANKINFOREQ sendPacket = new S_INFO_RANKINFOREQ();
		sendPacket.szID = gPTBuffer.szLoginID;
		sendPacket.szSID = gPTBuffer.szLoginPW;
		sendPacket.nLANG = (int)gPTBuffer.curLanguage;
		sendPacket.szGAMECODE = gPTBuffer.GetGameCode();
		sendPacket.send();

		Debug.Log("Send S_INFO_RANKINFOREQ ...");
	}

	private void _rec_Info_RankInfoReq()
	{
		R_INFO_RANKINFOREQ recvPacket = new R_INFO_RANKINFOREQ(m_bytebuffer);
		Debug.Log("R_INFO_RANKINFOREQ, count = " + recvPacket.lRANKLIST.Count);

		PANLoading.Instance.EnableWindow(false);

		gPTBuffer.INFO_CONNECT.lRANKLIST = recvPacket.lRANKLIST;
		if (MainHomeMenu.Instance.isRankingMode())
			MainHomeRankingInfo.Instance.UpdateRankingInfos();
	}

	/// <summary>
	///  PP_GoldBoxReq: the gold box tab (and the gift count on entering).
	/// </summary>
	public void PP_GoldBoxReq()
	{
		if (isReadyConnection())
		{
			connectedForGoldBoxReq(false);
		}
		else
		{
			OnConnectedEvent += connectedForGoldBoxReq;
			OnQA_GoldBoxReq(QA_ACK.YES);
		}
	}

	private void OnQA_GoldBoxReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= connectedForGoldBoxReq;
			return;
		}

		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_GoldBoxReq);
		}
	}

	private void connectedForGoldBoxReq(bool bRealeaseEvent)
	{
		Debug.Log("MainHomeSocketProcess:connectedForGoldBoxReq, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForGoldBoxReq;

		S_INFO_GOLDBOXREQ sendPacket = new S_INFO_GOLDBOXREQ();
		sendPacket.szID = gPTBuffer.szLoginID;
		sendPacket.szSID = gPTBuffer.szLoginPW;
		sendPacket.nLANG = (int)gPTBuffer.curLanguage;
		sendPacket.szGAMECODE = gPTBuffer.GetGameCode();
		sendPacket.send();

		Debug.Log("Send S_INFO_GOLDBOXREQ ...");
	}

	private void _rec_Info_GoldBoxReq()
	{
		R_INFO_GOLDBOXREQ recvPacket = new R_INFO_GOLDBOXREQ(m_bytebuffer);
		Debug.Log("R_INFO_GOLDBOXREQ, count = " + recvPacket.lGOLDBOXLIST.Count);

		PANLoading.Instance.EnableWindow(false);

		MainHomeGoldBox.Instance.INFOs = recvPacket.lGOLDBOXLIST;
		MainHomeMenu.Instance.SetGiftBoxCount(recvPacket.lGOLDBOXLIST.Count);
		if (!MainHomeMenu.Instance.isRankingMode())
			MainHomeGoldBox.Instance.ResetAndUpdate();
	}

	/// <summary>
	///  PP_GoldBoxRec: receives one gift (bAll 0, by its message index) or all of them (bAll 1).
	/// </summary>
	public void PP_GoldBoxRec(int hIdx, int lIdx, int bAll)
	{
		goldBoxHIdx = hIdx;
		goldBoxLIdx = lIdx;
		goldBoxAll = bAll;

		if (isReadyConnection())
		{
			connectedForGoldBoxRec(false);
		}
		else
		{
			OnConnectedEvent += connectedForGoldBoxRec;
			OnQA_GoldBoxRec(QA_ACK.YES);
		}
	}

	private void OnQA_GoldBoxRec(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= connectedForGoldBoxRec;
			return;
		}

		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_GoldBoxRec);
		}
	}

	private void connectedForGoldBoxRec(bool bRealeaseEvent)
	{
		Debug.Log("MainHomeSocketProcess:connectedForGoldBoxRec, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForGoldBoxRec;

		S_INFO_GOLDBOXRECREQ sendPacket = new S_INFO_GOLDBOXRECREQ();
		sendPacket.szID = gPTBuffer.szLoginID;
		sendPacket.szSID = gPTBuffer.szLoginPW;
		sendPacket.nLANG = (int)gPTBuffer.curLanguage;
		sendPacket.szGAMECODE = gPTBuffer.GetGameCode();
		sendPacket.nHMSGIDX = goldBoxHIdx;
		sendPacket.nLMSGIDX = goldBoxLIdx;
		sendPacket.nISALL = goldBoxAll;
		sendPacket.send();

		Debug.Log("Send S_INFO_GOLDBOXRECREQ, HIDX=" + goldBoxHIdx + ", LIDX=" + goldBoxLIdx + ", ALL=" + goldBoxAll);
	}

	private void _rec_Info_GoldBoxRecReq()
	{
		R_INFO_GOLDBOXRECREQ recvPacket = new R_INFO_GOLDBOXRECREQ(m_bytebuffer);

		PANLoading.Instance.EnableWindow(false);

		if (recvPacket.nISSUCCESS != 1)
		{
			PANEL_ScrollMessage.Instance.ShowMessage(recvPacket.szRESULTMSG, false);
			return;
		}

		// The gold received is what the pocket grew by; it flies from the clicked row to the gold
		// display.
		long myGold = gPTBuffer.__INT64(recvPacket.nMYGOLD_H, recvPacket.nMYGOLD_L);
		long recGold = myGold - gPTBuffer.nCommonRefUserGold;
		gPTBuffer.nCommonRefUserGold = myGold;
		MainHomeInterface.Instance.SetGoldSilverMoney(myGold);
		if (recGold > 0)
			PANEL_TakeGoldAni.Instance.Play(recGold);

		if (recvPacket.nISALL == 1)
		{
			// A copy, because each delete takes the gift out of the list.
			List<stINFO_GOLDBOXMSG> received = new List<stINFO_GOLDBOXMSG>(MainHomeGoldBox.Instance.INFOs);
			for (int i = 0; i < received.Count; i++)
				MainHomeGoldBox.Instance.DeleteGoldBoxInfo(received[i].nHMSGIDX, received[i].nLMSGIDX);
		}
		else
		{
			MainHomeGoldBox.Instance.DeleteGoldBoxInfo(recvPacket.nHMSGIDX, recvPacket.nLMSGIDX);
		}
	}

	/// <summary>
	///  PP_SendGoldGift: sends a ranked friend the gold the ranking offers for them.
	/// </summary>
	public void PP_SendGoldGift_SetEnv(string toID, int sendGold)
	{
		sendGoldToID = toID;
		sendGoldAmount = sendGold;
	}

	public void PP_SendGoldGift()
	{
		if (isReadyConnection())
		{
			connectedForSendGoldGift(false);
		}
		else
		{
			OnConnectedEvent += connectedForSendGoldGift;
			OnQA_SendGoldGift(QA_ACK.YES);
		}
	}

	private void OnQA_SendGoldGift(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= connectedForSendGoldGift;
			return;
		}

		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_SendGoldGift);
		}
	}

	private void connectedForSendGoldGift(bool bRealeaseEvent)
	{
		Debug.Log("MainHomeSocketProcess:connectedForSendGoldGift, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForSendGoldGift;

		S_INFO_SENDGOLDREQ sendPacket = new S_INFO_SENDGOLDREQ();
		sendPacket.szID = gPTBuffer.szLoginID;
		sendPacket.szSID = gPTBuffer.szLoginPW;
		sendPacket.nLANG = (int)gPTBuffer.curLanguage;
		sendPacket.szGAMECODE = gPTBuffer.GetGameCode();
		sendPacket.szTOID = sendGoldToID;
		sendPacket.nSENDGOLD = sendGoldAmount;
		sendPacket.send();

		Debug.Log("Send S_INFO_SENDGOLDREQ, toID=" + sendGoldToID + ", gold=" + sendGoldAmount);
	}

	private void _rec_Info_SendGoldReq()
	{
		R_INFO_SENDGOLDREQ recvPacket = new R_INFO_SENDGOLDREQ(m_bytebuffer);

		PANLoading.Instance.EnableWindow(false);
		PANEL_ScrollMessage.Instance.ShowMessage(recvPacket.szRESULTMSG, false);

		if (recvPacket.nISSUCCESS == 1)
		{
			gPTBuffer.nCommonRefUserGold = gPTBuffer.__INT64(recvPacket.nMYGOLD_H, recvPacket.nMYGOLD_L);
			MainHomeInterface.Instance.SetGoldSilverMoney(gPTBuffer.nCommonRefUserGold);
			MainHomeRankingInfo.Instance.completeGoldGift(recvPacket.nSENDGOLD);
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
		Debug.Log("MainHomeSocketProcess:connectedForChannelCheckIn, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForChannelCheckIn;

		S_INFO_CHECKINCHANNEL sendPacket = new S_INFO_CHECKINCHANNEL();
		sendPacket.szID = gPTBuffer.szLoginID;
		sendPacket.szSID = gPTBuffer.szLoginPW;
		sendPacket.nLANG = (int)gPTBuffer.curLanguage;
		sendPacket.szGAMECODE = gPTBuffer.GetGameCode();
		sendPacket.nCHNO = nCheckChannelNo;
		sendPacket.send();

		Debug.Log("Send connectedForChannelCheckIn chNo = " + sendPacket.nCHNO);
	}

	/// <summary>
	/// The answer to a check-in, and to a rejoin of an interrupted game: on success the game server
	/// of the channel is dialled and the lobby loads.
	/// </summary>
	private void _rec_Info_CheckInChannel()
	{
		R_INFO_CHECKINCHANNEL recvPacket = new R_INFO_CHECKINCHANNEL(m_bytebuffer);

		if (recvPacket.nISSUCCESS == 1)
		{
			reConnection(recvPacket.szIP, recvPacket.nPORT, recvPacket.nCHNO);
		}
		else
		{
			PANLoading.Instance.EnableWindow(false);
			PANEL_ScrollMessage.Instance.ShowMessage(recvPacket.szERRMSG, false);
		}
	}

	/// <summary>
	///  PP_ReconnectionGame: the answer to the rejoin offer, the channel of the interrupted game or
	///  0 to drop it. A rejoin is answered like a channel check-in.
	/// </summary>
	public void PP_ReconnectionGame(int nChNo)
	{
		reconnectionChNo = nChNo;

		if (isReadyConnection())
		{
			connectedForReconnectionGame(false);
		}
		else
		{
			OnConnectedEvent += connectedForReconnectionGame;
			OnQA_ReconnectionGame(QA_ACK.YES);
		}
	}

	private void OnQA_ReconnectionGame(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= connectedForReconnectionGame;
			return;
		}

		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_ReconnectionGame);
		}
	}

	private void connectedForReconnectionGame(bool bRealeaseEvent)
	{
		Debug.Log("MainHomeSocketProcess:connectedForReconnectionGame, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForReconnectionGame;

		S_INFO_RECONNECTIONGAME sendPacket = new S_INFO_RECONNECTIONGAME();
		sendPacket.szID = gPTBuffer.szLoginID;
		sendPacket.szSID = gPTBuffer.szLoginPW;
		sendPacket.nLANG = (int)gPTBuffer.curLanguage;
		sendPacket.szGAMECODE = gPTBuffer.GetGameCode();
		sendPacket.nCHNO = reconnectionChNo;
		sendPacket.send();

		if (reconnectionChNo != 0)
			PANLoading.Instance.EnableShow(LOADING_TYPE.CONNECTING, true);

		Debug.Log("Send S_INFO_RECONNECTIONGAME chNo = " + reconnectionChNo);
	}

	private void _rec_Info_NoticeReconnection()
	{
		R_INFO_NOTICERECONNECTION recvPacket = new R_INFO_NOTICERECONNECTION(m_bytebuffer);
		Debug.Log("R_INFO_NOTICERECONNECTION, chNo=" + recvPacket.nCHNO);

		PANEL_Reconnection.Instance.SetInfo(recvPacket.szMSG, recvPacket.nCHNO, gPTBuffer.__INT64(recvPacket.nPENALTY_H, recvPacket.nPENALTY_L));
		PANEL_Reconnection.Instance.EnableWindow(true);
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
		Debug.Log("MainHomeSocketProcess:connectedForUserInfoReq, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForUserInfoReq;

		S_INFO_USERINFOREQ sendPacket = new S_INFO_USERINFOREQ();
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
		Debug.Log("MainHomeSocketProcess:connectedForSendLikeReq, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForSendLikeReq;

		S_INFO_SENDUSERLIKE sendPacket = new S_INFO_SENDUSERLIKE();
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

		if (recvPacket.nISSUCCESS == 1)
		{
			if (gPTBuffer.GAMECODE == (int)GAME_CODE.GAMECODE_DOMINO99)
				PANEL_UserProfile_DOMINO99.Instance.LikeCountInc();
			else
				PANEL_UserProfile.Instance.LikeCountInc();
		}
	}

	/// <summary>
	///  PP_SendMessage
	/// </summary>
	public void PP_SendMessage(string toID, string toNick, int mType, string msg, int hIdx, int lIdx)
	{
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
		Debug.Log("MainHomeSocketProcess:connectedForSendMessage, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForSendMessage;

		S_INFO_SENDMESSAGE2 sendPacket = new S_INFO_SENDMESSAGE2();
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

		// Types 0 and 5 (a message, a gift request) close the reply window and the profile.
		if (sendMsgType == 0 || sendMsgType == 5)
		{
			PANEL_MessageReply.Instance.EnableWindow(false);
			PANEL_UserProfile.Instance.EnableWindow(false);
			PANEL_UserProfile_DOMINO99.Instance.EnableWindow(false);
		}
	}

	/// <summary>
	///  PP_InetrWork: links this account with another one (provide code 0: a portal account by its
	///  ID and password, 1: a Facebook account by its ID).
	/// </summary>
	public void PP_InetrWork(int nProvideCode, string szProvideID, string szProvidePW)
	{
		provideCode = nProvideCode;
		provideID = szProvideID;
		providePW = szProvidePW;

		if (isReadyConnection())
		{
			connectedForInterWork(false);
		}
		else
		{
			OnConnectedEvent += connectedForInterWork;
			OnQA_InterWork(QA_ACK.YES);
		}
	}

	private void OnQA_InterWork(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= connectedForInterWork;
			return;
		}

		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_InterWork);
		}
	}

	private void connectedForInterWork(bool bRealeaseEvent)
	{
		Debug.Log("MainHomeSocketProcess:connectedForInterWork, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForInterWork;

		S_INFO_INTERWORK sendPacket = new S_INFO_INTERWORK();
		sendPacket.szID = gPTBuffer.szLoginID;
		sendPacket.szSID = gPTBuffer.szLoginPW;
		sendPacket.nLANG = (int)gPTBuffer.curLanguage;
		sendPacket.szGAMECODE = gPTBuffer.GetGameCode();
		sendPacket.nPROVIDECODE = provideCode;
		sendPacket.szPROVIDEID = provideID;
		sendPacket.szPROVIDEPW = providePW;
		sendPacket.send();

		Debug.Log("Send S_INFO_INTERWORK, code=" + provideCode + ", id=" + provideID);
	}

	private void _rec_Info_InterWork()
	{
		R_INFO_INTERWORK recvPacket = new R_INFO_INTERWORK(m_bytebuffer);

		PANLoading.Instance.EnableWindow(false);
		PANEL_ScrollMessage.Instance.ShowMessage(recvPacket.szRESULTMSG, false);

		// A new link changes the ranking (friends of the linked account, the link rows), so it is
		// asked for again on the same session.
		if (recvPacket.nISSUCCESS == 1)
			connectedForRankInfoReq(false);
	}

	/// <summary>
	///  PP_ReqAuthPhoneReady: asks the server to send a confirmation code to the phone.
	/// </summary>
	public void PP_ReqAuthPhoneReady(string szPhoneNum)
	{
		authPhoneNum = szPhoneNum;

		if (isReadyConnection())
		{
			connectedForReqAuthPhoneReady(false);
		}
		else
		{
			OnConnectedEvent += connectedForReqAuthPhoneReady;
			OnQA_ReqAuthPhoneReady(QA_ACK.YES);
		}
	}

	private void OnQA_ReqAuthPhoneReady(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= connectedForReqAuthPhoneReady;
			return;
		}

		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_ReqAuthPhoneReady);
		}
	}

	private void connectedForReqAuthPhoneReady(bool bRealeaseEvent)
	{
		Debug.Log("MainHomeSocketProcess:connectedForReqAuthPhoneReady, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForReqAuthPhoneReady;

		S_INFO_REQAUTHPHONEREADY sendPacket = new S_INFO_REQAUTHPHONEREADY();
		sendPacket.szID = gPTBuffer.szLoginID;
		sendPacket.szSID = gPTBuffer.szLoginPW;
		sendPacket.nLANG = (int)gPTBuffer.curLanguage;
		sendPacket.szGAMECODE = gPTBuffer.GetGameCode();
		sendPacket.szPHONENUM = authPhoneNum;
		sendPacket.send();

		Debug.Log("Send S_INFO_REQAUTHPHONEREADY ...");
	}

	private void _rec_Info_ReqAuthPhoneReady()
	{
		R_INFO_REQAUTHPHONEREADY recvPacket = new R_INFO_REQAUTHPHONEREADY(m_bytebuffer);

		PANLoading.Instance.EnableWindow(false);
		PANEL_ScrollMessage.Instance.ShowMessage(recvPacket.szRESULTMSG, false);
		PANEL_PhoneConfirm.Instance.ResultAuthPhoneReady(recvPacket.nISSUCCESS == 1);
	}

	/// <summary>
	///  PP_ReqAuthPhone: sends the code the phone received.
	/// </summary>
	public void PP_ReqAuthPhone(string szPhoneNum, string szAuthNum)
	{
		authPhoneNum = szPhoneNum;
		authPhoneCode = szAuthNum;

		if (isReadyConnection())
		{
			connectedForReqAuthPhone(false);
		}
		else
		{
			OnConnectedEvent += connectedForReqAuthPhone;
			OnQA_ReqAuthPhone(QA_ACK.YES);
		}
	}

	private void OnQA_ReqAuthPhone(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= connectedForReqAuthPhone;
			return;
		}

		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_ReqAuthPhone);
		}
	}

	private void connectedForReqAuthPhone(bool bRealeaseEvent)
	{
		Debug.Log("MainHomeSocketProcess:connectedForReqAuthPhone, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForReqAuthPhone;

		S_INFO_REQAUTHPHONE sendPacket = new S_INFO_REQAUTHPHONE();
		sendPacket.szID = gPTBuffer.szLoginID;
		sendPacket.szSID = gPTBuffer.szLoginPW;
		sendPacket.nLANG = (int)gPTBuffer.curLanguage;
		sendPacket.szGAMECODE = gPTBuffer.GetGameCode();
		sendPacket.szPHONENUM = authPhoneNum;
		sendPacket.szAUTHNUM = authPhoneCode;
		sendPacket.send();

		Debug.Log("Send S_INFO_REQAUTHPHONE ...");
	}

	private void _rec_Info_ReqAuthPhone()
	{
		R_INFO_REQAUTHPHONE recvPacket = new R_INFO_REQAUTHPHONE(m_bytebuffer);

		PANLoading.Instance.EnableWindow(false);
		PANEL_ScrollMessage.Instance.ShowMessage(recvPacket.szRESULTMSG, false);
		PANEL_PhoneConfirm.Instance.ResultAuthPhone(recvPacket.nISSUCCESS == 1);

		// The phone link row leaves the ranking once the phone is confirmed.
		if (recvPacket.nISSUCCESS == 1)
			connectedForRankInfoReq(false);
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
		sendPacket.szFACEBOOKIDNO = FB.UserId;
		sendPacket.send();

		Debug.Log("Send S_INFO_FBINVITEINFO ...");
	}

	private void _rec_Info_FBInviteInfo()
	{
		R_INFO_FBINVITEINFO recvPacket = new R_INFO_FBINVITEINFO(m_bytebuffer);
		PANLoading.Instance.EnableWindow(false);

		// On mobile the invite list goes to the recommend panel; elsewhere only the message shows.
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
	/// <summary>
	///  PP_SafeBoxInfoReq: the safe's state, which the safe screen shows; the screen opens when
	///  the session ends.
	/// </summary>
	public void PP_SafeBoxInfoReq()
	{
		if (isReadyConnection())
		{
			connectedForSafeBoxInfoReq(false);
		}
		else
		{
			OnConnectedEvent += connectedForSafeBoxInfoReq;
			OnQA_SafeBoxInfoReq(QA_ACK.YES);
		}
	}

	private void OnQA_SafeBoxInfoReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= connectedForSafeBoxInfoReq;
			return;
		}

		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_SafeBoxInfoReq);
		}
	}

	private void connectedForSafeBoxInfoReq(bool bRealeaseEvent)
	{
		Debug.Log("MainHomeSocketProcess:connectedForSafeBoxInfoReq, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForSafeBoxInfoReq;

		S_INFO_SAFEBOXINFOREQ sendPacket = new S_INFO_SAFEBOXINFOREQ();
		sendPacket.szID = gPTBuffer.szLoginID;
		sendPacket.szSID = gPTBuffer.szLoginPW;
		sendPacket.nLANG = (int)gPTBuffer.curLanguage;
		sendPacket.szGAMECODE = gPTBuffer.GetGameCode();
		sendPacket.send();

		Debug.Log("Send S_INFO_SAFEBOXINFOREQ ...");
	}

	private void _rec_Info_SafeBoxInfoReq()
	{
		gPTBuffer.stSafeInfo = new R_INFO_SAFEBOXINFOREQ(m_bytebuffer);
		Debug.Log("R_INFO_SAFEBOXINFOREQ ...");

		// A safe without a password gets one first (PANEL_SETBOXPASS; its OK opens the safe).
		if (bSafeNeedsPassword)
		{
			bSafeNeedsPassword = false;
			PANLoading.Instance.EnableWindow(false);
			PANEL_SETBOXPASS.Instance.EnableWindow(true);
			return;
		}

		ChangeScene(gPTBuffer.SceneSafe);
	}

	/// <summary>
	/// True while the safe's state is asked for a safe that has no password yet.
	/// </summary>
	public bool bSafeNeedsPassword;

	//////////////////////////////////////////////////////////////////////////////////////
	//////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	///  PP_MyPageReq: my page, which the my-info screen shows; the screen opens when the session
	///  ends.
	/// </summary>
	public void PP_MyPageReq()
	{
		if (isReadyConnection())
		{
			connectedForMyPageReq(false);
		}
		else
		{
			OnConnectedEvent += connectedForMyPageReq;
			OnQA_MyPageReq(QA_ACK.YES);
		}
	}

	private void OnQA_MyPageReq(QA_ACK ack)
	{
		if (ack != QA_ACK.YES)
		{
			OnConnectedEvent -= connectedForMyPageReq;
			return;
		}

		if (ReadyConnection() == false)
		{
			PANEL_NetReconnector.Instance.MessageYesNo(LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT), OnQA_MyPageReq);
		}
	}

	private void connectedForMyPageReq(bool bRealeaseEvent)
	{
		Debug.Log("MainHomeSocketProcess:connectedForMyPageReq, call event ...");
		if (bRealeaseEvent) OnConnectedEvent -= connectedForMyPageReq;

		S_INFO_MYPAGEREQ sendPacket = new S_INFO_MYPAGEREQ();
		sendPacket.szID = gPTBuffer.szLoginID;
		sendPacket.szSID = gPTBuffer.szLoginPW;
		sendPacket.nLANG = (int)gPTBuffer.curLanguage;
		sendPacket.szGAMECODE = gPTBuffer.GetGameCode();
		sendPacket.send();

		Debug.Log("Send S_INFO_MYPAGEREQ ...");
	}

	private void _rec_Info_MyPageReq()
	{
		MyInfoInterface.MYINFO = new R_INFO_MYPAGEREQ(m_bytebuffer);
		Debug.Log("R_INFO_MYPAGEREQ ...");

		ChangeScene(gPTBuffer.SceneMyInfo);
	}

	void OnApplicationPause(bool bPause)
	{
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
