using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Socket dispatcher of the game lobby (game server, packet codes 1001..3048, handler slot = code
/// - 1001, as GameMain_02). The socket is already connected to the channel's game server when the
/// lobby loads: the server greets with CONNECTED and the lobby logs in. The handlers feed the
/// lobby's classes: the room list (GameLobbyRoomInfos), the players of each room
/// (m_listRoomDeatil, shown by cPanelGameUser), the lobby's users (lUserListAll, shown on the chat
/// pads and in cPanelAllUser), the chat (Panel_Chat_Lobby), invitations (PANInviteMsg), the stake
/// table for the make-room dialogs, profiles; entering a room loads the table scene. A ping keeps
/// the connection checked and drives the signal mark.
/// </summary>
public class GameLobbySocketProcess : MonoBehaviour
{
	private const int eventMaxLimited = 2048;

	public static GameLobbySocketProcess Instance;

	/// <summary>
	/// The room the last quick join went for, plus one (0: none yet). Reset when the player goes
	/// back to the main home.
	/// </summary>
	public static int nQuickJoinRoomNo = 0;

	public List<stCHATLIST_USER>	lUserListAll;
	public List<stROOM_DETAIL>		m_listRoomDeatil;

	private ProtocolEventCall[] ptFunc;
	private bool bSocketProcessEnable;

	private stMAKEROOM stMakeRoom;

	// Ping
	private float pingTickCount;
	private float pingReqCheck;
	private bool actionDisconnect;

	private void Awake()
	{
		Instance = this;
		bSocketProcessEnable = true;

		lUserListAll = new List<stCHATLIST_USER>();
		m_listRoomDeatil = new List<stROOM_DETAIL>();
		stMakeRoom = new stMAKEROOM();

		// A join that was under way when the lobby was left is over.
		gPTBuffer._bIsJoinRoom = false;

		ptFunc = new ProtocolEventCall[eventMaxLimited];
		InitializeDelegate();
	}

	private void Start()
	{
	}

	private bool SetPEHandler(int index, ProtocolEventCall pEvent)
	{
		index -= 1001;

		if (index < 0 || index >= eventMaxLimited)
		{
			Debug.Log("GameLobbySocketProcess:SetPEHandler, #ERROR index = " + index);
			return false;
		}

		ptFunc[index] = pEvent;
		return true;
	}

	private void InitializeDelegate()
	{
		for (int i = 0; i < eventMaxLimited; i++)
			ptFunc[i] = null;

		SetPEHandler((int)PK.R_CONNECTED,				new ProtocolEventCall(_rec_Connected));
		SetPEHandler((int)PK.R_CONNECTREQUEST,			new ProtocolEventCall(_rec_ConnectRequest));
		SetPEHandler((int)PK.R_CONNECTREQUESTERROR,		new ProtocolEventCall(_rec_ConnectRequestError));
		SetPEHandler((int)PK.R_PING,					new ProtocolEventCall(_rec_Ping));

		SetPEHandler((int)PK.R_LOBBYROOMLIST,			new ProtocolEventCall(_rec_LobbyRoomList));
		SetPEHandler((int)PK.R_ADDROOMLIST,				new ProtocolEventCall(_rec_AddRoomList));
		SetPEHandler((int)PK.R_GAMEROOMONEINSERT,		new ProtocolEventCall(_rec_GameRoomOneInsert));
		SetPEHandler((int)PK.R_GAMEROOMONEDELETE,		new ProtocolEventCall(_rec_GameRoomOneDelete));
		SetPEHandler((int)PK.R_LOBBYROOMMOD,			new ProtocolEventCall(_rec_LobbyRoomMod));
		SetPEHandler((int)PK.R_LOBBYROOMLISTEXT,		new ProtocolEventCall(_rec_LobbyRoomListExt));
		SetPEHandler((int)PK.R_ADDROOMLISTEXT,			new ProtocolEventCall(_rec_AddRoomListExt));
		SetPEHandler((int)PK.R_GAMEROOMONEINSERTEXT,	new ProtocolEventCall(_rec_GameRoomOneInsertExt));
		SetPEHandler((int)PK.R_LOBBYROOMMODEXT,			new ProtocolEventCall(_rec_LobbyRoomModExt));

		SetPEHandler((int)PK.R_ROOMDETAIL_LIST,			new ProtocolEventCall(_rec_RoomDetailList));
		SetPEHandler((int)PK.R_ROOMDETAIL_ADD,			new ProtocolEventCall(_rec_RoomDetailAdd));
		SetPEHandler((int)PK.R_ROOMDETAIL_DEL,			new ProtocolEventCall(_rec_RoomDetailDel));
		SetPEHandler((int)PK.R_ROOMDETAIL_MOD,			new ProtocolEventCall(_rec_RoomDetailMod));
		SetPEHandler((int)PK.R_ROOMDETAIL_LIST_ADD,		new ProtocolEventCall(_rec_RoomDetailListAdd));

		SetPEHandler((int)PK.R_ANTE,					new ProtocolEventCall(_rec_Ante));
		SetPEHandler((int)PK.R_ANTE_99,					new ProtocolEventCall(_rec_Ante99));

		SetPEHandler((int)PK.R_GAMEROOMCREATE,			new ProtocolEventCall(_rec_GameRoomCreate));
		SetPEHandler((int)PK.R_GAMEROOMCREATEERROR,		new ProtocolEventCall(_rec_GameRoomCreateError));
		SetPEHandler((int)PK.R_INTOSESSIONROOMOK,		new ProtocolEventCall(_rec_IntoSessionRoomOK));
		SetPEHandler((int)PK.R_INTOSESSIONROOMERROR,	new ProtocolEventCall(_rec_IntoSessionRoomError));
		SetPEHandler((int)PK.R_GAMEROOMINVITE,			new ProtocolEventCall(_rec_GameRoomInvite));

		SetPEHandler((int)PK.R_LOBBYUSERLIST,			new ProtocolEventCall(_rec_LobbyUserList));
		SetPEHandler((int)PK.R_INSERT_USER,				new ProtocolEventCall(_rec_InsertUser));
		SetPEHandler((int)PK.R_DELETE_USER,				new ProtocolEventCall(_rec_DeleteUser));
		SetPEHandler((int)PK.R_REQ_USERTRAIL,			new ProtocolEventCall(_rec_UserTrail));
		SetPEHandler((int)PK.R_CHAT,					new ProtocolEventCall(_rec_Chat));

		SetPEHandler((int)PK.R_LOBBYUSERINFOREQUEST,	new ProtocolEventCall(_rec_UserInfo));
		SetPEHandler((int)PK.R_LOBBYUSERINFOREQUESTERROR, new ProtocolEventCall(_rec_UserInfoError));
		SetPEHandler((int)PK.R_REQ_SENDLIKE,			new ProtocolEventCall(_rec_SendLike));
		SetPEHandler((int)PK.R_REQ_SENDMESSAGE,			new ProtocolEventCall(_rec_SendMessage));
		SetPEHandler((int)PK.R_REQ_USERGOLDGIFT,		new ProtocolEventCall(_rec_UserGoldGift));
		SetPEHandler((int)PK.R_ONEUSERDISCONNECT,		new ProtocolEventCall(_rec_UserDisconnect));

		SetPEHandler((int)PK.R_ONEUSERMESSAGESEND,		new ProtocolEventCall(_rec_UserMessage));
		SetPEHandler((int)PK.R_PUSHMESSAGESEND,			new ProtocolEventCall(_rec_PushMessageSend));
		SetPEHandler((int)PK.R_ALLDLGUSERMESSAGESEND,	new ProtocolEventCall(_rec_AllMessage));
	}

	private void Update()
	{
		if (!bSocketProcessEnable)
			return;

		_proc_NetState();

		if (!GameSocket.isActive)
			return;

		SocketProcess();
		PingProcess();
	}

	private void SocketProcess()
	{
		// One packet at most every 0.05 seconds.
		GameSocket.timer += Time.deltaTime;
		if (GameSocket.timer < 0.05f)
			return;

		GameSocket.counter++;
		GameSocket.timer = 0.0f;
		if (GameSocket.GetPacket(GameSocket.m_iData, GameSocket.m_bytebuffer) == false)
			return;

		int nIdx = GameSocket.m_iData[0] - 1001;
		if (nIdx >= 0 && nIdx < eventMaxLimited && ptFunc[nIdx] != null)
		{
			ptFunc[nIdx]();
		}
		else
		{
			Debug.Log("SOCKET PK.CODE " + GameSocket.m_iData[0] + "  have no func");
		}
	}

	#region ## Connection
	/// <summary>
	/// Stops (true) or resumes handling packets; they wait in the socket meanwhile. Stopped before
	/// another scene loads, so its own dispatcher gets them.
	/// </summary>
	public void PauseSocketProcess(bool bPause)
	{
		bSocketProcessEnable = !bPause;
	}

	/// <summary>
	/// Every 4 seconds a ping; no answer for 15 seconds means the connection is gone.
	/// </summary>
	private void PingProcess()
	{
		if (!gPTBuffer.bGameServerLogin)
			return;

		pingTickCount += Time.deltaTime;
		pingReqCheck += Time.deltaTime;
		if (pingTickCount < 4.0f)
			return;

		pingTickCount = 0.0f;

		if (pingReqCheck > 15.0f)
		{
			GameSocket.End();
			DisconnectMessage();
			return;
		}

		gPTBuffer.req_Ping();
	}

	/// <summary>
	/// A dropped or failed connection ends in the message that sends the player to the main home.
	/// </summary>
	private void _proc_NetState()
	{
		if (GameSocket.m_bdisMessage || GameSocket.m_bfaileMsg)
			DisconnectMessage();
	}

	private void DisconnectMessage()
	{
		if (actionDisconnect)
			return;

		actionDisconnect = true;
		PANLoading.Instance.EnableWindow(false);
		PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.MAIN_HOME);
		PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.T_DISCONNECT), false);
	}

	/// <summary>
	/// The signal mark shows how fast the last ping came back: 3 bars under 1.5 s, 2 under 2.5 s, 1
	/// under 3 s, none above.
	/// </summary>
	private void _rec_Ping()
	{
		int pingState = 0;
		if (pingReqCheck >= 3.0f)
			pingState = 0;
		else if (pingReqCheck >= 2.5f)
			pingState = 1;
		else if (pingReqCheck >= 1.5f)
			pingState = 2;
		else
			pingState = 3;

		pingReqCheck = 0.0f;
		GameLobbyInterface.Instance.SetSignalLevel(pingState);
	}

	private void _rec_Connected()
	{
		Debug.Log("R_CONNECTED... login to the game server");
		gPTBuffer.req_Login(gPTBuffer.szLoginID, gPTBuffer.szLoginPW);
	}

	private void _rec_ConnectRequest()
	{
		R_CONNECTREQUEST recvPacket = new R_CONNECTREQUEST(GameSocket.m_bytebuffer);
		Debug.Log("R_CONNECTREQUEST, id=" + recvPacket.szID + ", channel=" + recvPacket.szCHANNELNAME);

		gPTBuffer.stMyInfo.szId = recvPacket.szID;
		gPTBuffer.stMyInfo.nSex = recvPacket.nSEX;
		gPTBuffer.stMyInfo.stLV = recvPacket.stLV;
		gPTBuffer.stMyInfo.nLevel = recvPacket.stLV.nLEVEL;
		gPTBuffer.stMyInfo.n64Money = gPTBuffer.__INT64(recvPacket.nHMONEY, recvPacket.nLMONEY);
		gPTBuffer.stMyInfo.nChLevel = recvPacket.nCHLEVEL;
		gPTBuffer.stMyInfo.szChannelName = recvPacket.szCHANNELNAME;
		gPTBuffer.stMyInfo.nPlatinum = recvPacket.nPLATINUM;

		gPTBuffer.nCommonRefUserGold = gPTBuffer.stMyInfo.n64Money;
		gPTBuffer.bGameServerLogin = true;
		pingReqCheck = 0.0f;

		PANLoading.Instance.EnableWindow(false);
		GameLobbyInterface.Instance.UpdateMyInfo(gPTBuffer.stMyInfo);
		GameLobbyInterface.Instance.lbChannel.text = gPTBuffer.stMyInfo.szChannelName;
	}

	private void _rec_ConnectRequestError()
	{
		R_CONNECTREQUESTERROR recvPacket = new R_CONNECTREQUESTERROR(GameSocket.m_bytebuffer);

		// Closing the message ends the connection and goes back to the main home.
		actionDisconnect = true;
		PANLoading.Instance.EnableWindow(false);
		PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.MAIN_HOME);
		PANMsgBox.Instance.MessageBox(string.Empty, recvPacket.szERRMSG, false);
	}

	public void GotoSceneMainHome()
	{
		nQuickJoinRoomNo = 0;
		bSocketProcessEnable = false;

		GameSocket.End();
		gPTBuffer.bGameServerLogin = false;
		gPTBuffer.SceneMainHome();
	}
	#endregion

	#region ## Room list
	private void _rec_LobbyRoomList()
	{
		R_LOBBYROOMLIST recvPacket = new R_LOBBYROOMLIST(GameSocket.m_bytebuffer);
		Debug.Log("R_LOBBYROOMLIST, count=" + recvPacket.lROOMS.Count);

		GameLobbyRoomInfos.Instance.Clear();
		for (int i = 0; i < recvPacket.lROOMS.Count; i++)
			GameLobbyRoomInfos.Instance.AddRoomInfo(recvPacket.lROOMS[i], i == recvPacket.lROOMS.Count - 1);
	}

	private void _rec_AddRoomList()
	{
		R_ADDROOMLIST recvPacket = new R_ADDROOMLIST(GameSocket.m_bytebuffer);

		for (int i = 0; i < recvPacket.lROOMS.Count; i++)
			GameLobbyRoomInfos.Instance.AddRoomInfo(recvPacket.lROOMS[i], i == recvPacket.lROOMS.Count - 1);
	}

	private void _rec_GameRoomOneInsert()
	{
		R_GAMEROOMONEINSERT recvPacket = new R_GAMEROOMONEINSERT(GameSocket.m_bytebuffer);
		GameLobbyRoomInfos.Instance.AddRoomInfo(recvPacket.stROOM, true);
	}

	/// <summary>
	/// Plain and extended lists share the delete.
	/// </summary>
	private void _rec_GameRoomOneDelete()
	{
		R_GAMEROOMONEDELETE recvPacket = new R_GAMEROOMONEDELETE(GameSocket.m_bytebuffer);
		GameLobbyRoomInfos.Instance.DeleteRoomInfo(recvPacket.nNO);
	}

	private void _rec_LobbyRoomMod()
	{
		R_LOBBYROOMMOD recvPacket = new R_LOBBYROOMMOD(GameSocket.m_bytebuffer);
		GameLobbyRoomInfos.Instance.EditRoomInfo(recvPacket.stROOM);
	}

	private void _rec_LobbyRoomListExt()
	{
		R_LOBBYROOMLISTEXT recvPacket = new R_LOBBYROOMLISTEXT(GameSocket.m_bytebuffer);
		Debug.Log("R_LOBBYROOMLISTEXT, count=" + recvPacket.lROOMS.Count);

		GameLobbyRoomInfos.Instance.Clear();
		for (int i = 0; i < recvPacket.lROOMS.Count; i++)
			GameLobbyRoomInfos.Instance.AddRoomInfo(recvPacket.lROOMS[i], i == recvPacket.lROOMS.Count - 1);
	}

	private void _rec_AddRoomListExt()
	{
		R_ADDROOMLISTEXT recvPacket = new R_ADDROOMLISTEXT(GameSocket.m_bytebuffer);

		for (int i = 0; i < recvPacket.lROOMS.Count; i++)
			GameLobbyRoomInfos.Instance.AddRoomInfo(recvPacket.lROOMS[i], i == recvPacket.lROOMS.Count - 1);
	}

	private void _rec_GameRoomOneInsertExt()
	{
		R_GAMEROOMONEINSERTEXT recvPacket = new R_GAMEROOMONEINSERTEXT(GameSocket.m_bytebuffer);
		GameLobbyRoomInfos.Instance.AddRoomInfo(recvPacket.stROOM, true);
	}

	private void _rec_LobbyRoomModExt()
	{
		R_LOBBYROOMMODEXT recvPacket = new R_LOBBYROOMMODEXT(GameSocket.m_bytebuffer);
		GameLobbyRoomInfos.Instance.EditRoomInfo(recvPacket.stROOM);
	}
	#endregion

	#region ## Room details (the players of each room)
	private void SetRoomDetail(stROOM_DETAIL detail)
	{
		for (int i = 0; i < m_listRoomDeatil.Count; i++)
		{
			if (m_listRoomDeatil[i].nROOMNO == detail.nROOMNO)
			{
				m_listRoomDeatil[i] = detail;
				return;
			}
		}
		m_listRoomDeatil.Add(detail);
	}

	private void _rec_RoomDetailList()
	{
		R_ROOMDETAIL_LIST recvPacket = new R_ROOMDETAIL_LIST(GameSocket.m_bytebuffer);
		m_listRoomDeatil = recvPacket.lROOMS;
	}

	private void _rec_RoomDetailListAdd()
	{
		R_ROOMDETAIL_LIST_ADD recvPacket = new R_ROOMDETAIL_LIST_ADD(GameSocket.m_bytebuffer);
		for (int i = 0; i < recvPacket.lROOMS.Count; i++)
			SetRoomDetail(recvPacket.lROOMS[i]);
	}

	private void _rec_RoomDetailAdd()
	{
		R_ROOMDETAIL_ADD recvPacket = new R_ROOMDETAIL_ADD(GameSocket.m_bytebuffer);
		SetRoomDetail(recvPacket.stROOM);
	}

	private void _rec_RoomDetailMod()
	{
		R_ROOMDETAIL_MOD recvPacket = new R_ROOMDETAIL_MOD(GameSocket.m_bytebuffer);
		SetRoomDetail(recvPacket.stROOM);
	}

	private void _rec_RoomDetailDel()
	{
		R_ROOMDETAIL_DEL recvPacket = new R_ROOMDETAIL_DEL(GameSocket.m_bytebuffer);
		for (int i = 0; i < m_listRoomDeatil.Count; i++)
		{
			if (m_listRoomDeatil[i].nROOMNO == recvPacket.nROOMNO)
			{
				m_listRoomDeatil.RemoveAt(i);
				return;
			}
		}
	}
	#endregion

	#region ## Make, join
	/// <summary>
	/// The stake tables the make-room dialogs offer (stMAKEROOM.csANTE reads them).
	/// </summary>
	private void _rec_Ante()
	{
		gPTBuffer.lastAnte = new R_ANTE(GameSocket.m_bytebuffer);
	}

	private void _rec_Ante99()
	{
		gPTBuffer.lastAnte99 = new R_ANTE_99(GameSocket.m_bytebuffer);
	}

	/// <summary>
	/// Opens the make-room dialog of this build's game: each game family has its own, the others
	/// (this game, 34, among them) use the common one. The window opens before its stakes are
	/// listed: the list looks its rows up among the active objects.
	/// </summary>
	public void OnMakeRoom()
	{
		if (gPTBuffer._bIsJoinRoom)
			return;

		switch (gPTBuffer.GAMECODE)
		{
		case 15:	// 5/7 카드
			REC_DLG_MAKEROOM_XITO.Instance.set_Info(gPTBuffer.stMyInfo, ref stMakeRoom);
			REC_DLG_MAKEROOM_XITO.Instance.EnableWindow(true);
			REC_DLG_MAKEROOM_XITO.Instance.Show();
			break;
		case 1:		// 포츔
			REC_DLG_MAKEROOM_PHOM.Instance.set_Info(gPTBuffer.stMyInfo, ref stMakeRoom);
			REC_DLG_MAKEROOM_PHOM.Instance.EnableWindow(true);
			REC_DLG_MAKEROOM_PHOM.Instance.Show();
			break;
		case 6:		// 체스
		case 14:	// 장기
			REC_DLG_MAKEROOM_JANG.Instance.set_Info(gPTBuffer.stMyInfo, ref stMakeRoom);
			REC_DLG_MAKEROOM_JANG.Instance.EnableWindow(true);
			REC_DLG_MAKEROOM_JANG.Instance.Show();
			break;
		case 32:	// 도미노
			REC_DLG_MAKEROOM_DOMINO.Instance.set_Info(gPTBuffer.stMyInfo, ref stMakeRoom);
			REC_DLG_MAKEROOM_DOMINO.Instance.EnableWindow(true);
			REC_DLG_MAKEROOM_DOMINO.Instance.SetWindow();
			break;
		default:
			REC_DLG_MAKEROOM.Instance.set_Info(gPTBuffer.stMyInfo, ref stMakeRoom);
			REC_DLG_MAKEROOM.Instance.EnableWindow(true);
			REC_DLG_MAKEROOM.Instance.Show();
			break;
		}
	}

	/// <summary>
	/// The room is made; the server puts its maker in it (R_INTOSESSIONROOMOK follows).
	/// </summary>
	private void _rec_GameRoomCreate()
	{
		Debug.Log("R_GAMEROOMCREATE...");
		gPTBuffer._bIsJoinRoom = true;
	}

	private void _rec_GameRoomCreateError()
	{
		R_GAMEROOMCREATEERROR recvPacket = new R_GAMEROOMCREATEERROR(GameSocket.m_bytebuffer);

		gPTBuffer._bIsJoinRoom = false;
		PANLoading.Instance.EnableWindow(false);
		PANMsgBox.Instance.MessageBox(string.Empty, recvPacket.szERRMSG, false);
	}

	public void OnSelectRoom(stGAMEROOMINFO info)
	{
		Req_JoinRoom(info.nNO, string.Empty);
	}

	public void OnSelectRoom(stGAMEROOMINFOEXT info)
	{
		Req_JoinRoom(info.nNO, string.Empty);
	}

	/// <summary>
	/// Asks to enter a room (the password of a private room, or empty). One join at a time.
	/// </summary>
	public void Req_JoinRoom(int nNo, string szPwd)
	{
		if (gPTBuffer._bIsJoinRoom)
			return;

		gPTBuffer._bIsJoinRoom = true;
		PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);

		S_INTOSESSIONROOM sendPacket = new S_INTOSESSIONROOM();
		sendPacket.nNO = nNo;
		sendPacket.szPWD = szPwd;
		sendPacket.send();

		Debug.Log("Send S_INTOSESSIONROOM, roomNo=" + nNo);
	}

	/// <summary>
	/// Enters the fullest open room that still has a seat, passing over the room the last quick
	/// join went for while another one qualifies.
	/// </summary>
	public void OnQuickJoin()
	{
		if (gPTBuffer._bIsJoinRoom)
			return;

		int nBestNo = -1;
		int nBestCount = -1;
		int nLastNo = -1;

		for (int i = 0; i < GameLobbyRoomInfos.Instance.GetEntryLink(); i++)
		{
			LinkRoomInfo info = GameLobbyRoomInfos.Instance.GetLinkInfoOfIndex(i);
			if (!info.bEnable) continue;

			int nNo, nOpen, nCount, nMax;
			if (info.roomInfoExt != null)
			{
				nNo = info.roomInfoExt.nNO;
				nOpen = info.roomInfoExt.nOPEN;
				nCount = info.roomInfoExt.lUSERS.Count;
				nMax = info.roomInfoExt.nMAXCNT;
			}
			else
			{
				nNo = info.roomInfo.nNO;
				nOpen = info.roomInfo.nOPEN;
				nCount = info.roomInfo.nCURCNT;
				nMax = info.roomInfo.nMAXCNT;
			}

			if (nOpen == 0 || nCount >= nMax) continue;

			if (nNo + 1 == nQuickJoinRoomNo)
			{
				nLastNo = nNo;
				continue;
			}

			if (nCount > nBestCount)
			{
				nBestNo = nNo;
				nBestCount = nCount;
			}
		}

		if (nBestNo == -1)
			nBestNo = nLastNo;

		if (nBestNo == -1)
		{
			PANMsgBox.Instance.MessageBox(string.Empty, LTEXTMSG.get(LTEXTMSGIDX.LOBBY_ERR_JOIN_DEFAULT), false);
			return;
		}

		nQuickJoinRoomNo = nBestNo + 1;
		Req_JoinRoom(nBestNo, string.Empty);
	}

	/// <summary>
	/// In the room: its data goes to gPTBuffer.intoRoomInfo and the table scene loads. The lobby
	/// stops reading packets, so the room's first packets wait for the table.
	/// </summary>
	private void _rec_IntoSessionRoomOK()
	{
		gPTBuffer.intoRoomInfo = new R_INTOSESSIONROOMOK(GameSocket.m_bytebuffer);
		Debug.Log("R_INTOSESSIONROOMOK, roomNo=" + gPTBuffer.intoRoomInfo.nNO + ", serial=" + gPTBuffer.intoRoomInfo.nSERIAL);

		gPTBuffer._bIsJoinRoom = false;
		PauseSocketProcess(true);
		gPTBuffer.SceneGame();
	}

	private void _rec_IntoSessionRoomError()
	{
		R_INTOSESSIONROOMERROR recvPacket = new R_INTOSESSIONROOMERROR(GameSocket.m_bytebuffer);

		gPTBuffer._bIsJoinRoom = false;
		PANLoading.Instance.EnableWindow(false);
		PANMsgBox.Instance.MessageBox(string.Empty, recvPacket.szERRMSG, false);
	}

	/// <summary>
	/// An invitation to a room, unless the player turned invitations off.
	/// </summary>
	private void _rec_GameRoomInvite()
	{
		R_GAMEROOMINVITE recvPacket = new R_GAMEROOMINVITE(GameSocket.m_bytebuffer);

		if (gPTBuffer.stMyInfo.bDisInvite)
			return;

		stINVITEMSG stIn = new stINVITEMSG();
		stIn.szID = recvPacket.szID;
		stIn.nSEX = recvPacket.nSEX;
		stIn.stLV = recvPacket.stLV;
		stIn.stPHOTO = recvPacket.stPHOTO;
		stIn.nGAME = gPTBuffer.GAMECODE;
		stIn.nWIN = recvPacket.nWIN;
		stIn.nLOSE = recvPacket.nLOSE;
		stIn.nHPOINT = recvPacket.nHPOINT;
		stIn.nLPOINT = recvPacket.nLPOINT;
		stIn.nNO = recvPacket.nNO;
		stIn.szPWD = recvPacket.szPWD;
		stIn.nHIPANMONEY = recvPacket.nHIPANMONEY;
		stIn.nLOPANMONEY = recvPacket.nLOPANMONEY;
		stIn.nRULE1 = recvPacket.nRULE1;
		stIn.nRULE2 = recvPacket.nRULE2;
		stIn.nRULE3 = recvPacket.nRULE3;
		stIn.nRULE4 = recvPacket.nRULE4;
		stIn.nRULE5 = recvPacket.nRULE5;

		PANInviteMsg.Instance.EnableShow(stIn);
	}
	#endregion

	#region ## Lobby users, chat
	private stCHATLIST_USER FindLobbyUser(string szID)
	{
		for (int i = 0; i < lUserListAll.Count; i++)
		{
			if (lUserListAll[i].szID.Equals(szID))
				return lUserListAll[i];
		}
		return null;
	}

	private bool IsMe(stCHATLIST_USER user)
	{
		return user.szID.Equals(gPTBuffer.INFO_CONNECT.stMYINFO.szNICK);
	}

	/// <summary>
	/// The lobby's users: the first six others get a pad, each one beyond gets a small pad.
	/// </summary>
	private void _rec_LobbyUserList()
	{
		R_LOBBYUSERLIST recvPacket = new R_LOBBYUSERLIST(GameSocket.m_bytebuffer);
		Debug.Log("R_LOBBYUSERLIST, count=" + recvPacket.lUSERS.Count);

		lUserListAll = recvPacket.lUSERS;

		int nPadded = 0;
		for (int i = 0; i < lUserListAll.Count; i++)
		{
			if (IsMe(lUserListAll[i])) continue;

			if (nPadded < 6)
			{
				ChatPad.Instance.PadOnOff(lUserListAll[i], Type_Pad.Type_First);
				nPadded++;
			}
			else
			{
				ChatPad.Instance.CreatePad();
			}
		}
	}

	private void _rec_InsertUser()
	{
		R_INSERT_USER recvPacket = new R_INSERT_USER(GameSocket.m_bytebuffer);

		lUserListAll.Add(recvPacket.stUSER);
		if (!IsMe(recvPacket.stUSER))
			ChatPad.Instance.PadOnOff(recvPacket.stUSER, Type_Pad.Type_Insert);
	}

	/// <summary>
	/// The pads count the leaving user still in the list, so it is taken out afterwards.
	/// </summary>
	private void _rec_DeleteUser()
	{
		R_DELETE_USER recvPacket = new R_DELETE_USER(GameSocket.m_bytebuffer);

		stCHATLIST_USER user = FindLobbyUser(recvPacket.szID);
		if (user == null)
			return;

		if (!IsMe(user))
			ChatPad.Instance.PadOnOff(user, Type_Pad.Type_Delete);
		lUserListAll.Remove(user);
	}

	/// <summary>
	/// All users of the channel and where they are, for the all-users panel.
	/// </summary>
	public void PP_UserTrail()
	{
		S_REQ_USERTRAIL sendPacket = new S_REQ_USERTRAIL();
		sendPacket.send();
	}

	private void _rec_UserTrail()
	{
		R_REQ_USERTRAIL recvPacket = new R_REQ_USERTRAIL(GameSocket.m_bytebuffer);

		cPanelAllUser.Instance.EnablePanel(true);
		for (int i = 0; i < recvPacket.lUSERS.Count; i++)
		{
			stCHATLIST_USER user = recvPacket.lUSERS[i];
			// In the lobby the place is the lobby's name, in a room its number as shown in the list.
			string szWhere = (user.nROOMNO < 0) ? LTEXTUI.get(LTEXTUIIDX.LOBBY_ALLUSERITEMLOBBY) : (user.nROOMNO + 1).ToString();
			cPanelAllUser.Instance.CreateListUser(user.szID, user.nLEVEL, szWhere);
		}
		cPanelAllUser.Instance.userGrid.Reposition();
	}

	/// <summary>
	/// A line said in the lobby: into the chat list, and the speaker onto a pad, locked there for a
	/// while.
	/// </summary>
	private void _rec_Chat()
	{
		R_CHAT recvPacket = new R_CHAT(GameSocket.m_bytebuffer);

		Panel_Chat_Lobby.Instance.AddChatMsg(recvPacket.szID, recvPacket.szMSG);

		stCHATLIST_USER user = FindLobbyUser(recvPacket.szID);
		if (user == null || IsMe(user))
			return;

		CHATPADITEM pad = ChatPad.Instance.FindPad(user);
		if (pad == null)
		{
			// With all six pads taken the speaker replaces another, else takes a free one.
			ChatPad.Instance.PadOnOff(user, ChatPad.Instance.CheckPadCount() ? Type_Pad.Type_Chat : Type_Pad.Type_Insert);
			pad = ChatPad.Instance.FindPad(user);
		}

		if (pad != null)
		{
			pad.bLock = true;
			pad.fChatTime = 0f;
		}
	}
	#endregion

	#region ## Profiles, likes, messages
	public void PP_UserInfoReq(string szID)
	{
		gPTBuffer.req_UserInfo(szID);
	}

	private void _rec_UserInfo()
	{
		R_LOBBYUSERINFOREQUEST recvPacket = new R_LOBBYUSERINFOREQUEST(GameSocket.m_bytebuffer);

		if (gPTBuffer.GAMECODE == (int)GAME_CODE.GAMECODE_DOMINO99)
		{
			PANEL_UserProfile_DOMINO99.Instance.EnableWindow(true);
			PANEL_UserProfile_DOMINO99.Instance.UpdateUserInfoInGame(recvPacket, null, true);
		}
		else
		{
			PANEL_UserProfile.Instance.EnableWindow(true);
			PANEL_UserProfile.Instance.UpdateUserInfoInGame(recvPacket, null, true);
		}
	}

	private void _rec_UserInfoError()
	{
		R_LOBBYUSERINFOREQUESTERROR recvPacket = new R_LOBBYUSERINFOREQUESTERROR(GameSocket.m_bytebuffer);
		PANEL_ScrollMessage.Instance.ShowMessage(recvPacket.szERRMSG);
	}

	private void _rec_SendLike()
	{
		R_REQ_SENDLIKE recvPacket = new R_REQ_SENDLIKE(GameSocket.m_bytebuffer);

		PANEL_ScrollMessage.Instance.ShowMessage(recvPacket.szRESULTMSG);

		if (recvPacket.nISSUCCESS == 1)
		{
			if (gPTBuffer.GAMECODE == (int)GAME_CODE.GAMECODE_DOMINO99)
				PANEL_UserProfile_DOMINO99.Instance.LikeCountIncInGame();
			else
				PANEL_UserProfile.Instance.LikeCountIncInGame();
		}
	}

	private void _rec_SendMessage()
	{
		R_REQ_SENDMESSAGE recvPacket = new R_REQ_SENDMESSAGE(GameSocket.m_bytebuffer);
		PANEL_ScrollMessage.Instance.ShowMessage(recvPacket.szRESULTMSG);
	}

	/// <summary>
	/// Sends the gold gift the confirm dialog holds (PANEL_GiftGoldConfirm: receiver and amount).
	/// </summary>
	public void PP_UserGoldGiftReq()
	{
		S_REQ_USERGOLDGIFT sendPacket = new S_REQ_USERGOLDGIFT();
		sendPacket.szTOID = PANEL_GiftGoldConfirm.Instance.Get_ToId();
		sendPacket.stGOLD.nHI = (int)(PANEL_GiftGoldConfirm.Instance.Get_GiftGold() / 100000000L);
		sendPacket.stGOLD.nLO = (int)(PANEL_GiftGoldConfirm.Instance.Get_GiftGold() % 100000000L);
		sendPacket.send();
	}

	/// <summary>
	/// The gift's result; a gift sent leaves the player less gold, which the header shows.
	/// </summary>
	private void _rec_UserGoldGift()
	{
		R_REQ_USERGOLDGIFT recvPacket = new R_REQ_USERGOLDGIFT(GameSocket.m_bytebuffer);
		PANEL_ScrollMessage.Instance.ShowMessage(recvPacket.szRESULTMSG);

		if (recvPacket.nISSUCCESS == 1)
		{
			gPTBuffer.stMyInfo.n64Money = gPTBuffer.__INT64(recvPacket.stMONEY.nHI, recvPacket.stMONEY.nLO);
			gPTBuffer.nCommonRefUserGold = gPTBuffer.stMyInfo.n64Money;
			GameLobbyInterface.Instance.UpdateMyInfo(gPTBuffer.stMyInfo);
		}
	}

	/// <summary>
	/// The operator ended this connection: its statement, and the way back to the main home.
	/// </summary>
	private void _rec_UserDisconnect()
	{
		R_ONEUSERDISCONNECT recvPacket = new R_ONEUSERDISCONNECT(GameSocket.m_bytebuffer);

		actionDisconnect = true;
		PANLoading.Instance.EnableWindow(false);
		PANMsgBox.Instance.Set_NetMsg(MSG_TYPE.MAIN_HOME);
		PANMsgBox.Instance.MessageBox(string.Empty, recvPacket.szSTATEMENT, false);
	}

	private void _rec_UserMessage()
	{
		R_ONEUSERMESSAGESEND recvPacket = new R_ONEUSERMESSAGESEND(GameSocket.m_bytebuffer);
		PANEL_ScrollMessage.Instance.ShowMessage(recvPacket.szMSG);
	}

	private void _rec_PushMessageSend()
	{
		R_PUSHMESSAGESEND recvPacket = new R_PUSHMESSAGESEND(GameSocket.m_bytebuffer);
		PANEL_ScrollMessage.Instance.ShowMessage(recvPacket.szMSG);
	}

	private void _rec_AllMessage()
	{
		R_ALLDLGUSERMESSAGESEND recvPacket = new R_ALLDLGUSERMESSAGESEND(GameSocket.m_bytebuffer);
		PANEL_ScrollMessage.Instance.ShowMessage(recvPacket.szMSG);
	}
	#endregion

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
