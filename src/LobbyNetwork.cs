using System.Collections.Generic;

// Game-server packets of the lobby (10xx) and of the table that GameMain_02 and the lobby share
// (15xx). The code of each class is PK.<class name>. Wire order is ours to fix and follows the
// order in which the callers list the fields; every int field is a Long unless noted as Byte.
// Records (st*) are in LobbyRecords.cs. Requests of the 15xx family start with the sequence
// number GameSocket.__IDX++ in nIDX, as the table requests in PokerNetwork.cs do; 10xx requests
// carry only their fields.

////////////////////////////////////  C->S  //////////////////////////////////////

//--------------------------------------------------------------------
// 게임서버 로그인 요청
public class S_CONNECTREQUEST //1002
{
	public string	szID;
	public string	szPWD;				// 웹 세션 아이디
	public int		nCHANNELNO;
	public int		nINVITESETUP;		// 0: 초대 거부
	public int		nALLMESSAGE;
	public int		nGAMEMESSAGE;
	public int		nVOICENUM;
	public int		nOSTYPE;
	public string	szFACEBOOKIDNO;
	public string	szPROVIDEID;
	public string	szVERSION;

	public S_CONNECTREQUEST()
	{
		clear();
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szPWD);
		PKMAKER.make_Long(bBuffer, nCHANNELNO);
		PKMAKER.make_Long(bBuffer, nINVITESETUP);
		PKMAKER.make_Long(bBuffer, nALLMESSAGE);
		PKMAKER.make_Long(bBuffer, nGAMEMESSAGE);
		PKMAKER.make_Long(bBuffer, nVOICENUM);
		PKMAKER.make_Long(bBuffer, nOSTYPE);
		PKMAKER.make_String(bBuffer, szFACEBOOKIDNO);
		PKMAKER.make_String(bBuffer, szPROVIDEID);
		PKMAKER.make_String(bBuffer, szVERSION);

		GameSocket.WritePacket((int)PK.S_CONNECTREQUEST, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_CONNECTREQUEST() {}

	public void clear()
	{
		szID			= string.Empty;
		szPWD			= string.Empty;
		nCHANNELNO		= 0;
		nINVITESETUP	= 0;
		nALLMESSAGE		= 0;
		nGAMEMESSAGE	= 0;
		nVOICENUM		= 0;
		nOSTYPE			= 0;
		szFACEBOOKIDNO	= string.Empty;
		szPROVIDEID		= string.Empty;
		szVERSION		= string.Empty;
	}
}

//--------------------------------------------------------------------
// 핑
public class S_PING //1006
{
	public S_PING()
	{
	}

	// No payload.
	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		GameSocket.WritePacket((int)PK.S_PING, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_PING() {}

	public void clear()
	{
	}
}

//--------------------------------------------------------------------
// 방 만들기
public class S_GAMEROOMCREATE //1010
{
	public string	szNAME;
	public string	szPWD;
	public int		nMAX;
	public int		nOPEN;
	public int		nRULE1;
	public int		nRULE2;
	public int		nRULE3;
	public int		nRULE4;
	public int		nRULE5;
	public int		nIPBLOCK;
	public int		nHIPANMONEY;		// 판돈
	public int		nLOPANMONEY;

	public S_GAMEROOMCREATE()
	{
		clear();
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szNAME);
		PKMAKER.make_String(bBuffer, szPWD);
		PKMAKER.make_Long(bBuffer, nMAX);
		PKMAKER.make_Long(bBuffer, nOPEN);
		PKMAKER.make_Long(bBuffer, nRULE1);
		PKMAKER.make_Long(bBuffer, nRULE2);
		PKMAKER.make_Long(bBuffer, nRULE3);
		PKMAKER.make_Long(bBuffer, nRULE4);
		PKMAKER.make_Long(bBuffer, nRULE5);
		PKMAKER.make_Long(bBuffer, nIPBLOCK);
		PKMAKER.make_Long(bBuffer, nHIPANMONEY);
		PKMAKER.make_Long(bBuffer, nLOPANMONEY);

		GameSocket.WritePacket((int)PK.S_GAMEROOMCREATE, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_GAMEROOMCREATE() {}

	public void clear()
	{
		szNAME		= string.Empty;
		szPWD		= string.Empty;
		nMAX		= 0;
		nOPEN		= 0;
		nRULE1		= 0;
		nRULE2		= 0;
		nRULE3		= 0;
		nRULE4		= 0;
		nRULE5		= 0;
		nIPBLOCK	= 0;
		nHIPANMONEY	= 0;
		nLOPANMONEY	= 0;
	}
}

//--------------------------------------------------------------------
// 방 만들기 (확장 값 2개)
public class S_GAMEROOMCREATEEXT //1055
{
	public string	szNAME;
	public string	szPWD;
	public int		nMAX;
	public int		nOPEN;
	public int		nRULE1;
	public int		nRULE2;
	public int		nRULE3;
	public int		nRULE4;
	public int		nRULE5;
	public int		nEXT_VALUE1;
	public int		nEXT_VALUE2;
	public int		nIPBLOCK;
	public int		nHIPANMONEY;		// 판돈
	public int		nLOPANMONEY;

	public S_GAMEROOMCREATEEXT()
	{
		clear();
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szNAME);
		PKMAKER.make_String(bBuffer, szPWD);
		PKMAKER.make_Long(bBuffer, nMAX);
		PKMAKER.make_Long(bBuffer, nOPEN);
		PKMAKER.make_Long(bBuffer, nRULE1);
		PKMAKER.make_Long(bBuffer, nRULE2);
		PKMAKER.make_Long(bBuffer, nRULE3);
		PKMAKER.make_Long(bBuffer, nRULE4);
		PKMAKER.make_Long(bBuffer, nRULE5);
		PKMAKER.make_Long(bBuffer, nEXT_VALUE1);
		PKMAKER.make_Long(bBuffer, nEXT_VALUE2);
		PKMAKER.make_Long(bBuffer, nIPBLOCK);
		PKMAKER.make_Long(bBuffer, nHIPANMONEY);
		PKMAKER.make_Long(bBuffer, nLOPANMONEY);

		GameSocket.WritePacket((int)PK.S_GAMEROOMCREATEEXT, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_GAMEROOMCREATEEXT() {}

	public void clear()
	{
		szNAME		= string.Empty;
		szPWD		= string.Empty;
		nMAX		= 0;
		nOPEN		= 0;
		nRULE1		= 0;
		nRULE2		= 0;
		nRULE3		= 0;
		nRULE4		= 0;
		nRULE5		= 0;
		nEXT_VALUE1	= 0;
		nEXT_VALUE2	= 0;
		nIPBLOCK	= 0;
		nHIPANMONEY	= 0;
		nLOPANMONEY	= 0;
	}
}

//--------------------------------------------------------------------
// 유저 정보 요청
public class S_LOBBYUSERINFOREQUEST //1017
{
	public int		nIDX;				// 대상의 자리 (테이블에서)
	public string	szID;				// 대상 아이디

	public S_LOBBYUSERINFOREQUEST()
	{
		clear();
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_Long(bBuffer, nIDX);
		PKMAKER.make_String(bBuffer, szID);

		GameSocket.WritePacket((int)PK.S_LOBBYUSERINFOREQUEST, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_LOBBYUSERINFOREQUEST() {}

	public void clear()
	{
		nIDX	= 0;
		szID	= string.Empty;
	}
}

//--------------------------------------------------------------------
// 방 목록 다시 요청
public class S_REQ_LISTINFO //1026
{
	public S_REQ_LISTINFO()
	{
	}

	// No payload.
	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		GameSocket.WritePacket((int)PK.S_REQ_LISTINFO, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_REQ_LISTINFO() {}

	public void clear()
	{
	}
}

//--------------------------------------------------------------------
// 좋아요
public class S_REQ_SENDLIKE //1028
{
	public string	szREQID;			// 좋아요 받을 아이디

	public S_REQ_SENDLIKE()
	{
		clear();
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szREQID);

		GameSocket.WritePacket((int)PK.S_REQ_SENDLIKE, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_REQ_SENDLIKE() {}

	public void clear()
	{
		szREQID	= string.Empty;
	}
}

//--------------------------------------------------------------------
// 메시지 보내기
public class S_REQ_SENDMESSAGE //1030
{
	public string	szTOID;
	public int		nMSGTYPE;
	public string	szMSG;

	public S_REQ_SENDMESSAGE()
	{
		clear();
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szTOID);
		PKMAKER.make_Long(bBuffer, nMSGTYPE);
		PKMAKER.make_String(bBuffer, szMSG);

		GameSocket.WritePacket((int)PK.S_REQ_SENDMESSAGE, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_REQ_SENDMESSAGE() {}

	public void clear()
	{
		szTOID		= string.Empty;
		nMSGTYPE	= 0;
		szMSG		= string.Empty;
	}
}

//--------------------------------------------------------------------
// 페이스북 공유 보고
public class S_REQ_FBSHARE //1039
{
	public string	szCASECD;
	public string	szFACEBOOKIDNO;
	public string	szMSGIDX;

	public S_REQ_FBSHARE()
	{
		clear();
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szCASECD);
		PKMAKER.make_String(bBuffer, szFACEBOOKIDNO);
		PKMAKER.make_String(bBuffer, szMSGIDX);

		GameSocket.WritePacket((int)PK.S_REQ_FBSHARE, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_REQ_FBSHARE() {}

	public void clear()
	{
		szCASECD		= string.Empty;
		szFACEBOOKIDNO	= string.Empty;
		szMSGIDX		= string.Empty;
	}
}

//--------------------------------------------------------------------
// 로비 채팅 (테이블의 매크로 채팅도 사용)
public class S_REQ_CHAT //1044
{
	public string	szMSG;
	public string	szREQID;			// 보낸 사람

	public S_REQ_CHAT()
	{
		clear();
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szMSG);
		PKMAKER.make_String(bBuffer, szREQID);

		GameSocket.WritePacket((int)PK.S_REQ_CHAT, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_REQ_CHAT() {}

	public void clear()
	{
		szMSG	= string.Empty;
		szREQID	= string.Empty;
	}
}

//--------------------------------------------------------------------
// 방 나가기
public class S_OUTTOSESSIONROOM //1507
{
	public int		nIDX;

	public S_OUTTOSESSIONROOM()
	{
		nIDX = 0;
	}

	public void send()
	{
		nIDX = GameSocket.__IDX++;
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_Long(bBuffer, nIDX);

		GameSocket.WritePacket((int)PK.S_OUTTOSESSIONROOM, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_OUTTOSESSIONROOM() {}

	public void clear()
	{
		nIDX = 0;
	}
}

//--------------------------------------------------------------------
// 초대할 유저 목록 요청
public class S_SESSIONINVITEREQUEST //1509
{
	public int		nIDX;

	public S_SESSIONINVITEREQUEST()
	{
		nIDX = 0;
	}

	public void send()
	{
		nIDX = GameSocket.__IDX++;
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_Long(bBuffer, nIDX);

		GameSocket.WritePacket((int)PK.S_SESSIONINVITEREQUEST, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_SESSIONINVITEREQUEST() {}

	public void clear()
	{
		nIDX = 0;
	}
}

//--------------------------------------------------------------------
// 테이블 채팅
public class S_SESSIONCHATMSG //1515
{
	public int		nIDX;
	public string	szCHATMSG;

	public S_SESSIONCHATMSG()
	{
		clear();
	}

	/// <summary>
	/// As in every 15xx request, nIDX is replaced by the sequence number; a seat index stored in it
	/// beforehand is not sent.
	/// </summary>
	public void send()
	{
		nIDX = GameSocket.__IDX++;
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_Long(bBuffer, nIDX);
		PKMAKER.make_String(bBuffer, szCHATMSG);

		GameSocket.WritePacket((int)PK.S_SESSIONCHATMSG, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_SESSIONCHATMSG() {}

	public void clear()
	{
		nIDX		= 0;
		szCHATMSG	= string.Empty;
	}
}

//--------------------------------------------------------------------
// 이모티콘 (자기 자리 위)
public class S_EMOTICONSEND //1521
{
	public int		nIDX;
	public string	szID;
	public int		nEINDEX;			// Byte

	public S_EMOTICONSEND()
	{
		clear();
	}

	/// <summary>
	/// As in every 15xx request, nIDX is replaced by the sequence number; a seat index stored in it
	/// beforehand is not sent.
	/// </summary>
	public void send()
	{
		nIDX = GameSocket.__IDX++;
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_Long(bBuffer, nIDX);
		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_Byte(bBuffer, nEINDEX);

		GameSocket.WritePacket((int)PK.S_EMOTICONSEND, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_EMOTICONSEND() {}

	public void clear()
	{
		nIDX	= 0;
		szID	= string.Empty;
		nEINDEX	= 0;
	}
}

////////////////////////////////////  S->C  //////////////////////////////////////

//--------------------------------------------------------------------
// 게임서버 로그인 응답: 내 정보 (gPTBuffer.stMyInfo 로 옮긴다)
public class R_CONNECTREQUEST //1003
{
	public string	szID;
	public int		nSEX;
	public stLEVEL	stLV;
	public int		nHMONEY;			// 소지금
	public int		nLMONEY;
	public int		nCHLEVEL;			// 채널 등급
	public string	szCHANNELNAME;
	public int		nPLATINUM;

	public R_CONNECTREQUEST(ByteBuffer[] bBuffer)
	{
		szID			= PKMAKER.get_String(bBuffer);
		nSEX			= PKMAKER.get_Long(bBuffer);
		stLV			= new stLEVEL();
		stLV.set(bBuffer);
		nHMONEY			= PKMAKER.get_Long(bBuffer);
		nLMONEY			= PKMAKER.get_Long(bBuffer);
		nCHLEVEL		= PKMAKER.get_Long(bBuffer);
		szCHANNELNAME	= PKMAKER.get_String(bBuffer);
		nPLATINUM		= PKMAKER.get_Long(bBuffer);
	}

	~R_CONNECTREQUEST() {}

	public void clear()
	{
		szID			= string.Empty;
		nSEX			= 0;
		stLV.clear();
		nHMONEY			= 0;
		nLMONEY			= 0;
		nCHLEVEL		= 0;
		szCHANNELNAME	= string.Empty;
		nPLATINUM		= 0;
	}
}

//--------------------------------------------------------------------
// 접속 에러 (로그인, 방)
public class R_CONNECTREQUESTERROR //1004
{
	public string	szERRMSG;

	public R_CONNECTREQUESTERROR(ByteBuffer[] bBuffer)
	{
		szERRMSG = PKMAKER.get_String(bBuffer);
	}

	~R_CONNECTREQUESTERROR() {}

	public void clear()
	{
		szERRMSG = string.Empty;
	}
}

//--------------------------------------------------------------------
// 방 목록 (처음 전체)
public class R_LOBBYROOMLIST //1008
{
	public List<stGAMEROOMINFO>	lROOMS = new List<stGAMEROOMINFO>();

	public R_LOBBYROOMLIST(ByteBuffer[] bBuffer)
	{
		int iSize = PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < iSize; i++)
		{
			stGAMEROOMINFO Data = new stGAMEROOMINFO();
			Data.set(bBuffer);
			lROOMS.Add(Data);
		}
	}

	~R_LOBBYROOMLIST() {}

	public void clear()
	{
		lROOMS.Clear();
	}
}

//--------------------------------------------------------------------
// 방 목록 (이어서 추가)
public class R_ADDROOMLIST //1009
{
	public List<stGAMEROOMINFO>	lROOMS = new List<stGAMEROOMINFO>();

	public R_ADDROOMLIST(ByteBuffer[] bBuffer)
	{
		int iSize = PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < iSize; i++)
		{
			stGAMEROOMINFO Data = new stGAMEROOMINFO();
			Data.set(bBuffer);
			lROOMS.Add(Data);
		}
	}

	~R_ADDROOMLIST() {}

	public void clear()
	{
		lROOMS.Clear();
	}
}

//--------------------------------------------------------------------
// 방 하나 생김
public class R_GAMEROOMONEINSERT //1013
{
	public stGAMEROOMINFO	stROOM;

	public R_GAMEROOMONEINSERT(ByteBuffer[] bBuffer)
	{
		stROOM = new stGAMEROOMINFO();
		stROOM.set(bBuffer);
	}

	~R_GAMEROOMONEINSERT() {}

	public void clear()
	{
		stROOM.clear();
	}
}

//--------------------------------------------------------------------
// 방 하나 없어짐 (확장 목록도 같은 코드)
public class R_GAMEROOMONEDELETE //1014
{
	public int		nNO;				// 방 번호

	public R_GAMEROOMONEDELETE(ByteBuffer[] bBuffer)
	{
		nNO = PKMAKER.get_Long(bBuffer);
	}

	~R_GAMEROOMONEDELETE() {}

	public void clear()
	{
		nNO = 0;
	}
}

//--------------------------------------------------------------------
// 방 하나 바뀜
public class R_LOBBYROOMMOD //1015
{
	public stGAMEROOMINFO	stROOM;

	public R_LOBBYROOMMOD(ByteBuffer[] bBuffer)
	{
		stROOM = new stGAMEROOMINFO();
		stROOM.set(bBuffer);
	}

	~R_LOBBYROOMMOD() {}

	public void clear()
	{
		stROOM.clear();
	}
}

//--------------------------------------------------------------------
// 초대 받음: PANInviteMsg 가 보이는 stINVITEMSG 의 내용
public class R_GAMEROOMINVITE //1016
{
	public string		szID;				// 초대한 사람
	public int			nSEX;
	public stLEVEL		stLV;
	public stPHOTO_INFO	stPHOTO;
	public int			nWIN;
	public int			nLOSE;
	public int			nHPOINT;			// 초대한 사람 소지금
	public int			nLPOINT;
	public int			nNO;				// 방 번호
	public string		szPWD;				// 방 비밀번호
	public int			nHIPANMONEY;		// 판돈
	public int			nLOPANMONEY;
	public int			nRULE1;
	public int			nRULE2;
	public int			nRULE3;
	public int			nRULE4;
	public int			nRULE5;

	public R_GAMEROOMINVITE(ByteBuffer[] bBuffer)
	{
		szID			= PKMAKER.get_String(bBuffer);
		nSEX			= PKMAKER.get_Long(bBuffer);
		stLV			= new stLEVEL();
		stLV.set(bBuffer);
		stPHOTO			= new stPHOTO_INFO();
		stPHOTO.set(bBuffer);
		nWIN			= PKMAKER.get_Long(bBuffer);
		nLOSE			= PKMAKER.get_Long(bBuffer);
		nHPOINT			= PKMAKER.get_Long(bBuffer);
		nLPOINT			= PKMAKER.get_Long(bBuffer);
		nNO				= PKMAKER.get_Long(bBuffer);
		szPWD			= PKMAKER.get_String(bBuffer);
		nHIPANMONEY		= PKMAKER.get_Long(bBuffer);
		nLOPANMONEY		= PKMAKER.get_Long(bBuffer);
		nRULE1			= PKMAKER.get_Long(bBuffer);
		nRULE2			= PKMAKER.get_Long(bBuffer);
		nRULE3			= PKMAKER.get_Long(bBuffer);
		nRULE4			= PKMAKER.get_Long(bBuffer);
		nRULE5			= PKMAKER.get_Long(bBuffer);
	}

	~R_GAMEROOMINVITE() {}

	public void clear()
	{
		szID			= string.Empty;
		nSEX			= 0;
		stLV.clear();
		stPHOTO.clear();
		nWIN			= 0;
		nLOSE			= 0;
		nHPOINT			= 0;
		nLPOINT			= 0;
		nNO				= 0;
		szPWD			= string.Empty;
		nHIPANMONEY		= 0;
		nLOPANMONEY		= 0;
		nRULE1			= 0;
		nRULE2			= 0;
		nRULE3			= 0;
		nRULE4			= 0;
		nRULE5			= 0;
	}
}

//--------------------------------------------------------------------
// 유저 정보
public class R_LOBBYUSERINFOREQUEST //1018
{
	public string		szID;
	public string		szSTATUSMSG;
	public stLEVEL		stLV;
	public int			nWIN;
	public int			nLOSE;
	public int			nHMONEY;			// 소지금
	public int			nLMONEY;
	public int			nLIKECNT;
	public int			nSEX;
	public stPHOTO_INFO	stPHOTO;
	public int			nISFRIEND;

	public R_LOBBYUSERINFOREQUEST(ByteBuffer[] bBuffer)
	{
		szID		= PKMAKER.get_String(bBuffer);
		szSTATUSMSG	= PKMAKER.get_String(bBuffer);
		stLV		= new stLEVEL();
		stLV.set(bBuffer);
		nWIN		= PKMAKER.get_Long(bBuffer);
		nLOSE		= PKMAKER.get_Long(bBuffer);
		nHMONEY		= PKMAKER.get_Long(bBuffer);
		nLMONEY		= PKMAKER.get_Long(bBuffer);
		nLIKECNT	= PKMAKER.get_Long(bBuffer);
		nSEX		= PKMAKER.get_Long(bBuffer);
		stPHOTO		= new stPHOTO_INFO();
		stPHOTO.set(bBuffer);
		nISFRIEND	= PKMAKER.get_Long(bBuffer);
	}

	~R_LOBBYUSERINFOREQUEST() {}

	public void clear()
	{
		szID		= string.Empty;
		szSTATUSMSG	= string.Empty;
		stLV.clear();
		nWIN		= 0;
		nLOSE		= 0;
		nHMONEY		= 0;
		nLMONEY		= 0;
		nLIKECNT	= 0;
		nSEX		= 0;
		stPHOTO.clear();
		nISFRIEND	= 0;
	}
}

//--------------------------------------------------------------------
// 판돈 표
public class R_ANTE //1020
{
	public List<stANTE_INFO_99>	lANTE = new List<stANTE_INFO_99>();

	// The same rows as R_ANTE_99: a Long count, then that many stANTE_INFO_99.
	public R_ANTE(ByteBuffer[] bBuffer)
	{
		int iSize = PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < iSize; i++)
		{
			stANTE_INFO_99 Data = new stANTE_INFO_99();
			Data.set(bBuffer);
			lANTE.Add(Data);
		}
	}

	~R_ANTE() {}

	public void clear()
	{
		lANTE.Clear();
	}
}

//--------------------------------------------------------------------
// 좋아요 결과
public class R_REQ_SENDLIKE //1029
{
	public int		nISSUCCESS;			// 1: 성공
	public string	szRESULTMSG;

	public R_REQ_SENDLIKE(ByteBuffer[] bBuffer)
	{
		nISSUCCESS	= PKMAKER.get_Long(bBuffer);
		szRESULTMSG	= PKMAKER.get_String(bBuffer);
	}

	~R_REQ_SENDLIKE() {}

	public void clear()
	{
		nISSUCCESS	= 0;
		szRESULTMSG	= string.Empty;
	}
}

//--------------------------------------------------------------------
// 메시지 보내기 결과
public class R_REQ_SENDMESSAGE //1031
{
	public string	szRESULTMSG;

	public R_REQ_SENDMESSAGE(ByteBuffer[] bBuffer)
	{
		szRESULTMSG	= PKMAKER.get_String(bBuffer);
	}

	~R_REQ_SENDMESSAGE() {}

	public void clear()
	{
		szRESULTMSG	= string.Empty;
	}
}

//--------------------------------------------------------------------
// 페이스북 공유 결과
public class R_REQ_FBSHARE //1040
{
	public string	szRESULTMSG;

	public R_REQ_FBSHARE(ByteBuffer[] bBuffer)
	{
		szRESULTMSG	= PKMAKER.get_String(bBuffer);
	}

	~R_REQ_FBSHARE() {}

	public void clear()
	{
		szRESULTMSG	= string.Empty;
	}
}

//--------------------------------------------------------------------
// 페이스북 공유 권유 (족보)
public class R_FBCASE_SHARE //1041
{
	public string	szCASECD;
	public string	szMSGIDX;
	public string	szPOSTINGMSG;
	public string	szSHAREMSG;

	public R_FBCASE_SHARE(ByteBuffer[] bBuffer)
	{
		szCASECD		= PKMAKER.get_String(bBuffer);
		szMSGIDX		= PKMAKER.get_String(bBuffer);
		szPOSTINGMSG	= PKMAKER.get_String(bBuffer);
		szSHAREMSG		= PKMAKER.get_String(bBuffer);
	}

	~R_FBCASE_SHARE() {}

	public void clear()
	{
		szCASECD		= string.Empty;
		szMSGIDX		= string.Empty;
		szPOSTINGMSG	= string.Empty;
		szSHAREMSG		= string.Empty;
	}
}

//--------------------------------------------------------------------
// 로비 유저 목록
public class R_LOBBYUSERLIST //1043
{
	public List<stCHATLIST_USER>	lUSERS = new List<stCHATLIST_USER>();

	public R_LOBBYUSERLIST(ByteBuffer[] bBuffer)
	{
		int iSize = PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < iSize; i++)
		{
			stCHATLIST_USER Data = new stCHATLIST_USER();
			Data.set(bBuffer);
			lUSERS.Add(Data);
		}
	}

	~R_LOBBYUSERLIST() {}

	public void clear()
	{
		lUSERS.Clear();
	}
}

//--------------------------------------------------------------------
// 로비 채팅
public class R_CHAT //1045
{
	public string	szID;				// 보낸 사람
	public string	szMSG;

	public R_CHAT(ByteBuffer[] bBuffer)
	{
		szID	= PKMAKER.get_String(bBuffer);
		szMSG	= PKMAKER.get_String(bBuffer);
	}

	~R_CHAT() {}

	public void clear()
	{
		szID	= string.Empty;
		szMSG	= string.Empty;
	}
}

//--------------------------------------------------------------------
// 로비에 유저 들어옴
public class R_INSERT_USER //1046
{
	public stCHATLIST_USER	stUSER;

	public R_INSERT_USER(ByteBuffer[] bBuffer)
	{
		stUSER = new stCHATLIST_USER();
		stUSER.set(bBuffer);
	}

	~R_INSERT_USER() {}

	public void clear()
	{
		stUSER.clear();
	}
}

//--------------------------------------------------------------------
// 로비에서 유저 나감
public class R_DELETE_USER //1047
{
	public string	szID;

	public R_DELETE_USER(ByteBuffer[] bBuffer)
	{
		szID = PKMAKER.get_String(bBuffer);
	}

	~R_DELETE_USER() {}

	public void clear()
	{
		szID = string.Empty;
	}
}

//--------------------------------------------------------------------
// 판돈 표 (99)
public class R_ANTE_99 //1050
{
	public List<stANTE_INFO_99>	lANTE = new List<stANTE_INFO_99>();

	public R_ANTE_99(ByteBuffer[] bBuffer)
	{
		int iSize = PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < iSize; i++)
		{
			stANTE_INFO_99 Data = new stANTE_INFO_99();
			Data.set(bBuffer);
			lANTE.Add(Data);
		}
	}

	~R_ANTE_99() {}

	public void clear()
	{
		lANTE.Clear();
	}
}

//--------------------------------------------------------------------
// 확장 방 목록 (처음 전체)
public class R_LOBBYROOMLISTEXT //1051
{
	public List<stGAMEROOMINFOEXT>	lROOMS = new List<stGAMEROOMINFOEXT>();

	public R_LOBBYROOMLISTEXT(ByteBuffer[] bBuffer)
	{
		int iSize = PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < iSize; i++)
		{
			stGAMEROOMINFOEXT Data = new stGAMEROOMINFOEXT();
			Data.set(bBuffer);
			lROOMS.Add(Data);
		}
	}

	~R_LOBBYROOMLISTEXT() {}

	public void clear()
	{
		lROOMS.Clear();
	}
}

//--------------------------------------------------------------------
// 확장 방 목록 (이어서 추가)
public class R_ADDROOMLISTEXT //1052
{
	public List<stGAMEROOMINFOEXT>	lROOMS = new List<stGAMEROOMINFOEXT>();

	public R_ADDROOMLISTEXT(ByteBuffer[] bBuffer)
	{
		int iSize = PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < iSize; i++)
		{
			stGAMEROOMINFOEXT Data = new stGAMEROOMINFOEXT();
			Data.set(bBuffer);
			lROOMS.Add(Data);
		}
	}

	~R_ADDROOMLISTEXT() {}

	public void clear()
	{
		lROOMS.Clear();
	}
}

//--------------------------------------------------------------------
// 확장 방 하나 생김
public class R_GAMEROOMONEINSERTEXT //1053
{
	public stGAMEROOMINFOEXT	stROOM;

	public R_GAMEROOMONEINSERTEXT(ByteBuffer[] bBuffer)
	{
		stROOM = new stGAMEROOMINFOEXT();
		stROOM.set(bBuffer);
	}

	~R_GAMEROOMONEINSERTEXT() {}

	public void clear()
	{
		stROOM.clear();
	}
}

//--------------------------------------------------------------------
// 확장 방 하나 바뀜
public class R_LOBBYROOMMODEXT //1054
{
	public stGAMEROOMINFOEXT	stROOM;

	public R_LOBBYROOMMODEXT(ByteBuffer[] bBuffer)
	{
		stROOM = new stGAMEROOMINFOEXT();
		stROOM.set(bBuffer);
	}

	~R_LOBBYROOMMODEXT() {}

	public void clear()
	{
		stROOM.clear();
	}
}

//--------------------------------------------------------------------
// 방 상세 목록 (처음 전체)
public class R_ROOMDETAIL_LIST //1065
{
	public List<stROOM_DETAIL>	lROOMS = new List<stROOM_DETAIL>();

	public R_ROOMDETAIL_LIST(ByteBuffer[] bBuffer)
	{
		int iSize = PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < iSize; i++)
		{
			stROOM_DETAIL Data = new stROOM_DETAIL();
			Data.set(bBuffer);
			lROOMS.Add(Data);
		}
	}

	~R_ROOMDETAIL_LIST() {}

	public void clear()
	{
		lROOMS.Clear();
	}
}

//--------------------------------------------------------------------
// 방 상세 하나 생김
public class R_ROOMDETAIL_ADD //1066
{
	public stROOM_DETAIL	stROOM;

	public R_ROOMDETAIL_ADD(ByteBuffer[] bBuffer)
	{
		stROOM = new stROOM_DETAIL();
		stROOM.set(bBuffer);
	}

	~R_ROOMDETAIL_ADD() {}

	public void clear()
	{
		stROOM.clear();
	}
}

//--------------------------------------------------------------------
// 방 상세 하나 없어짐
public class R_ROOMDETAIL_DEL //1067
{
	public int		nROOMNO;

	public R_ROOMDETAIL_DEL(ByteBuffer[] bBuffer)
	{
		nROOMNO = PKMAKER.get_Long(bBuffer);
	}

	~R_ROOMDETAIL_DEL() {}

	public void clear()
	{
		nROOMNO = 0;
	}
}

//--------------------------------------------------------------------
// 방 상세 하나 바뀜
public class R_ROOMDETAIL_MOD //1068
{
	public stROOM_DETAIL	stROOM;

	public R_ROOMDETAIL_MOD(ByteBuffer[] bBuffer)
	{
		stROOM = new stROOM_DETAIL();
		stROOM.set(bBuffer);
	}

	~R_ROOMDETAIL_MOD() {}

	public void clear()
	{
		stROOM.clear();
	}
}

//--------------------------------------------------------------------
// 방 상세 목록 (이어서 추가)
public class R_ROOMDETAIL_LIST_ADD //1069
{
	public List<stROOM_DETAIL>	lROOMS = new List<stROOM_DETAIL>();

	public R_ROOMDETAIL_LIST_ADD(ByteBuffer[] bBuffer)
	{
		int iSize = PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < iSize; i++)
		{
			stROOM_DETAIL Data = new stROOM_DETAIL();
			Data.set(bBuffer);
			lROOMS.Add(Data);
		}
	}

	~R_ROOMDETAIL_LIST_ADD() {}

	public void clear()
	{
		lROOMS.Clear();
	}
}

//--------------------------------------------------------------------
// 방 입장 성공 (gPTBuffer.intoRoomInfo)
public class R_INTOSESSIONROOMOK //1502
{
	public int		nSERIAL;			// 내 자리 번호
	public int		nMAXCNT;			// 자리 수
	public int		nNO;				// 방 번호
	public int		nRULE1;				// 0: 보통, 그 외 빠름
	public int		nMIN_LIMIT_HI;		// 최소 바이인
	public int		nMIN_LIMIT_LO;
	public int		nMAX_LIMIT_HI;		// 최대 바이인
	public int		nMAX_LIMIT_LO;
	public int		nHIPANMONEY;		// 판돈
	public int		nLOPANMONEY;
	public int		nCURVIEWPEOPLE;		// 관전 인원
	public int		nMAXVIEWPEOPLE;

	public R_INTOSESSIONROOMOK(ByteBuffer[] bBuffer)
	{
		nSERIAL			= PKMAKER.get_Long(bBuffer);
		nMAXCNT			= PKMAKER.get_Long(bBuffer);
		nNO				= PKMAKER.get_Long(bBuffer);
		nRULE1			= PKMAKER.get_Long(bBuffer);
		nMIN_LIMIT_HI	= PKMAKER.get_Long(bBuffer);
		nMIN_LIMIT_LO	= PKMAKER.get_Long(bBuffer);
		nMAX_LIMIT_HI	= PKMAKER.get_Long(bBuffer);
		nMAX_LIMIT_LO	= PKMAKER.get_Long(bBuffer);
		nHIPANMONEY		= PKMAKER.get_Long(bBuffer);
		nLOPANMONEY		= PKMAKER.get_Long(bBuffer);
		nCURVIEWPEOPLE	= PKMAKER.get_Long(bBuffer);
		nMAXVIEWPEOPLE	= PKMAKER.get_Long(bBuffer);
	}

	~R_INTOSESSIONROOMOK() {}

	public void clear()
	{
		nSERIAL			= 0;
		nMAXCNT			= 0;
		nNO				= 0;
		nRULE1			= 0;
		nMIN_LIMIT_HI	= 0;
		nMIN_LIMIT_LO	= 0;
		nMAX_LIMIT_HI	= 0;
		nMAX_LIMIT_LO	= 0;
		nHIPANMONEY		= 0;
		nLOPANMONEY		= 0;
		nCURVIEWPEOPLE	= 0;
		nMAXVIEWPEOPLE	= 0;
	}
}

//--------------------------------------------------------------------
// 다른 유저가 방을 나감 (내 아이디면 로비로)
public class R_OTHERPLAYERLEFT //1506
{
	public stUSER_BASE	stOUT;

	public R_OTHERPLAYERLEFT(ByteBuffer[] bBuffer)
	{
		stOUT = new stUSER_BASE();
		stOUT.set(bBuffer);
	}

	~R_OTHERPLAYERLEFT() {}

	public void clear()
	{
		stOUT.clear();
	}
}

//--------------------------------------------------------------------
// 초대할 수 있는 유저 목록
public class R_SESSIONINVITEREQUEST //1510
{
	public List<stSESSIONINVITELIST>	lUSERS = new List<stSESSIONINVITELIST>();

	public R_SESSIONINVITEREQUEST(ByteBuffer[] bBuffer)
	{
		int iSize = PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < iSize; i++)
		{
			stSESSIONINVITELIST Data = new stSESSIONINVITELIST();
			Data.set(bBuffer);
			lUSERS.Add(Data);
		}
	}

	~R_SESSIONINVITEREQUEST() {}

	public void clear()
	{
		lUSERS.Clear();
	}
}

//--------------------------------------------------------------------
// 테이블 채팅
public class R_SESSIONCHATMSG //1516
{
	public string	szID;
	public string	szCHATMSG;

	public R_SESSIONCHATMSG(ByteBuffer[] bBuffer)
	{
		szID		= PKMAKER.get_String(bBuffer);
		szCHATMSG	= PKMAKER.get_String(bBuffer);
	}

	~R_SESSIONCHATMSG() {}

	public void clear()
	{
		szID		= string.Empty;
		szCHATMSG	= string.Empty;
	}
}

//--------------------------------------------------------------------
// 방 나감
public class R_EXIT //1517
{
	public stUSER_BASE	stUSER;

	public R_EXIT(ByteBuffer[] bBuffer)
	{
		stUSER = new stUSER_BASE();
		stUSER.set(bBuffer);
	}

	~R_EXIT() {}

	public void clear()
	{
		stUSER.clear();
	}
}

//--------------------------------------------------------------------
// 나가기 예약
public class R_EXITBOOKING //1518
{
	public stUSER_BASE	stUSER;
	public int			nEXIT;				// Byte. 0: 예약 취소, 그 외 예약

	public R_EXITBOOKING(ByteBuffer[] bBuffer)
	{
		stUSER = new stUSER_BASE();
		stUSER.set(bBuffer);
		nEXIT = PKMAKER.get_Byte(bBuffer);
	}

	~R_EXITBOOKING() {}

	public void clear()
	{
		stUSER.clear();
		nEXIT = 0;
	}
}

//--------------------------------------------------------------------
// 이모티콘 (자리 위)
public class R_EMOTICONSEND //1522
{
	public string	szID;
	public int		nEINDEX;			// Byte

	public R_EMOTICONSEND(ByteBuffer[] bBuffer)
	{
		szID	= PKMAKER.get_String(bBuffer);
		nEINDEX	= PKMAKER.get_Byte(bBuffer);
	}

	~R_EMOTICONSEND() {}

	public void clear()
	{
		szID	= string.Empty;
		nEINDEX	= 0;
	}
}

//--------------------------------------------------------------------
// 섞기 애니메이션 한 번
public class R_SHUFFLEANI //1567
{
	public int		nANITIME;			// ms
	public int		nSTARTPOINT;		// Byte
	public int		nENDPOINT;			// Byte
	public int		nSELECTSTART;		// Byte
	public int		nSELECTEND;			// Byte

	// Same points, in the same order and width, as S_REQ_SHUFFLEDONE sends them.
	public R_SHUFFLEANI(ByteBuffer[] bBuffer)
	{
		nANITIME		= PKMAKER.get_Long(bBuffer);
		nSTARTPOINT		= PKMAKER.get_Byte(bBuffer);
		nENDPOINT		= PKMAKER.get_Byte(bBuffer);
		nSELECTSTART	= PKMAKER.get_Byte(bBuffer);
		nSELECTEND		= PKMAKER.get_Byte(bBuffer);
	}

	~R_SHUFFLEANI() {}

	public void clear()
	{
		nANITIME		= 0;
		nSTARTPOINT		= 0;
		nENDPOINT		= 0;
		nSELECTSTART	= 0;
		nSELECTEND		= 0;
	}
}

//--------------------------------------------------------------------
// 방 만들기 실패
public class R_GAMEROOMCREATEERROR //1012
{
	public string	szERRMSG;

	public R_GAMEROOMCREATEERROR(ByteBuffer[] bBuffer)
	{
		szERRMSG = PKMAKER.get_String(bBuffer);
	}

	~R_GAMEROOMCREATEERROR() {}

	public void clear()
	{
		szERRMSG = string.Empty;
	}
}

//--------------------------------------------------------------------
// 유저 정보 요청 실패
public class R_LOBBYUSERINFOREQUESTERROR //1019
{
	public string	szERRMSG;

	public R_LOBBYUSERINFOREQUESTERROR(ByteBuffer[] bBuffer)
	{
		szERRMSG = PKMAKER.get_String(bBuffer);
	}

	~R_LOBBYUSERINFOREQUESTERROR() {}

	public void clear()
	{
		szERRMSG = string.Empty;
	}
}

//--------------------------------------------------------------------
// 전체 유저 목록 요청
public class S_REQ_USERTRAIL //1063
{
	public S_REQ_USERTRAIL()
	{
	}

	// No payload.
	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		GameSocket.WritePacket((int)PK.S_REQ_USERTRAIL, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_REQ_USERTRAIL() {}

	public void clear()
	{
	}
}

//--------------------------------------------------------------------
// 전체 유저 목록
public class R_REQ_USERTRAIL //1064
{
	public List<stCHATLIST_USER>	lUSERS = new List<stCHATLIST_USER>();

	public R_REQ_USERTRAIL(ByteBuffer[] bBuffer)
	{
		int iSize = PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < iSize; i++)
		{
			stCHATLIST_USER Data = new stCHATLIST_USER();
			Data.set(bBuffer);
			lUSERS.Add(Data);
		}
	}

	~R_REQ_USERTRAIL() {}

	public void clear()
	{
		lUSERS.Clear();
	}
}

//--------------------------------------------------------------------
// 방 입장 요청
public class S_INTOSESSIONROOM //1501
{
	public int		nIDX;
	public int		nNO;			// 방 번호
	public string	szPWD;			// 비밀번호

	public S_INTOSESSIONROOM()
	{
		clear();
	}

	public void send()
	{
		nIDX = GameSocket.__IDX++;
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_Long(bBuffer, nIDX);
		PKMAKER.make_Long(bBuffer, nNO);
		PKMAKER.make_String(bBuffer, szPWD);

		GameSocket.WritePacket((int)PK.S_INTOSESSIONROOM, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INTOSESSIONROOM() {}

	public void clear()
	{
		nIDX = 0;
		nNO = 0;
		szPWD = string.Empty;
	}
}

//--------------------------------------------------------------------
// 방 입장 실패
public class R_INTOSESSIONROOMERROR //1504
{
	public string	szERRMSG;

	public R_INTOSESSIONROOMERROR(ByteBuffer[] bBuffer)
	{
		szERRMSG = PKMAKER.get_String(bBuffer);
	}

	~R_INTOSESSIONROOMERROR() {}

	public void clear()
	{
		szERRMSG = string.Empty;
	}
}

//--------------------------------------------------------------------
// 골드 선물 (로비)
public class S_REQ_USERGOLDGIFT //1048
{
	public string	szTOID;			// 받는 사람
	public stINT64	stGOLD;			// 보내는 골드

	public S_REQ_USERGOLDGIFT()
	{
		clear();
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szTOID);
		stGOLD.get(bBuffer);

		GameSocket.WritePacket((int)PK.S_REQ_USERGOLDGIFT, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_REQ_USERGOLDGIFT() {}

	public void clear()
	{
		szTOID = string.Empty;
		stGOLD = new stINT64();
	}
}

//--------------------------------------------------------------------
// 골드 선물 결과
public class R_REQ_USERGOLDGIFT //1049
{
	public int		nISSUCCESS;			// 1: 성공
	public string	szRESULTMSG;
	public stINT64	stMONEY;			// 보낸 뒤 내 소지금

	public R_REQ_USERGOLDGIFT(ByteBuffer[] bBuffer)
	{
		nISSUCCESS	= PKMAKER.get_Long(bBuffer);
		szRESULTMSG	= PKMAKER.get_String(bBuffer);
		stMONEY		= new stINT64();
		stMONEY.set(bBuffer);
	}

	~R_REQ_USERGOLDGIFT() {}

	public void clear()
	{
		nISSUCCESS	= 0;
		szRESULTMSG	= string.Empty;
		stMONEY.clear();
	}
}
