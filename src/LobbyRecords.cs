using System.Collections.Generic;

// Records of the game server's lobby and table packets (LobbyNetwork.cs), and the player's own
// data that the lobby keeps (stMYINFO, stMAKEROOM). Wire order is ours to fix: it follows the
// order in which the callers list the fields. Every int field travels as a Long unless its
// comment says Byte; _H/_L and HI/LO pairs are amounts in base 100,000,000 (gPTBuffer.__INT64).

//--------------------------------------------------------------------
// 내 정보 (gPTBuffer.stMyInfo)
/// <summary>
/// What the client knows about the player: login, the channel it is in (filled from the channel
/// check-in), the game server's login reply (R_CONNECTREQUEST) and the saved options. A value type,
/// so gPTBuffer.stMyInfo is usable before anything is stored in it.
/// </summary>
public struct stMYINFO
{
	public string		szId;			// 아이디
	public string		szPwd;			// 비밀번호
	public string		szIp;			// 내 IP
	public string		szHostIp;		// 게임서버 IP
	public int			nPort;			// 게임서버 포트
	public int			nChannel;		// 채널 번호
	public int			nChLevel;		// 채널 등급
	public string		szChannelName;	// 채널 이름
	public int			nSex;			// 0 남, 그 외 여
	public int			nLevel;			// 레벨
	public long			n64Money;		// 소지금
	public int			nPlatinum;		// 1: 플래티넘
	public stLEVEL		stLV;			// 레벨 포인트

	public bool			bFullScreen;
	public bool			bDisInvite;
	public bool			bDisAllMsg;
	public bool			bDisGameMsg;
	public bool			bSound;
	public bool			bVoice;
	public bool			bAutoShow;
	public int			nCharacterNum;
}

//--------------------------------------------------------------------
// 방 만들기 아이템 (방잠금, 판돈 2배 ...)
/// <summary>
/// One item the player owns. Wire order: Long nCode, Long bUse (0 or 1).
/// </summary>
public class stITEM
{
	public int			nCode;			// 아이템 코드
	public bool			bUse;			// 사용중

	public stITEM()
	{
		nCode		= 0;
		bUse		= false;
	}

	~stITEM()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		nCode		= PKMAKER.get_Long(bBuffer);
		bUse		= (PKMAKER.get_Long(bBuffer) != 0);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nCode);
		PKMAKER.make_Long(bBuffer, bUse ? 1 : 0);
	}

	public	void	clear()
	{
		nCode		= 0;
		bUse		= false;
	}
}

//--------------------------------------------------------------------
// 방 만들기 설정
/// <summary>
/// What a make-room dialog fills in and hands to gPTBuffer.req_MakeRoom / req_MakeRoom99, with the
/// stake table (csANTE) and the player's items (lItemList) that the dialog offers.
/// </summary>
public class stMAKEROOM
{
	public string		szName;			// 방 이름
	public string		szPrivateNo;	// 비밀번호
	public int			nMaxUser;		// 최대 인원
	public bool			bOpen;			// 공개방
	public int			nRule1;
	public int			nRule2;
	public int			nRule3;
	public int			nRule4;
	public int			nRule5;
	public int			nValue1;		// 확장 값 (S_GAMEROOMCREATEEXT)
	public int			nValue2;
	public bool			bIpblock;
	public long			nMoney;			// 판돈
	public CANTE		csANTE;			// 판돈 표
	public List<stITEM>	lItemList;		// 보유 아이템

	public stMAKEROOM()
	{
		csANTE		= new CANTE();
		lItemList	= new List<stITEM>();
		clear(false);
	}

	~stMAKEROOM()
	{
	}

	/// <summary>
	/// Resets the room choices. The dialogs call clear(true) after sending a request: the stake
	/// table and the item list are kept for the next opening. clear(false) empties them as well.
	/// </summary>
	public	void	clear(bool bKeepLists)
	{
		szName		= string.Empty;
		szPrivateNo	= string.Empty;
		nMaxUser	= 0;
		bOpen		= true;
		nRule1		= 0;
		nRule2		= 0;
		nRule3		= 0;
		nRule4		= 0;
		nRule5		= 0;
		nValue1		= 0;
		nValue2		= 0;
		bIpblock	= false;
		nMoney		= 0;
		if(!bKeepLists)
		{
			csANTE		= new CANTE();
			lItemList.Clear();
		}
	}
}

//--------------------------------------------------------------------
// 판돈 정보 (R_ANTE, R_ANTE_99)
/// <summary>
/// One stake of the table the server sends: the channel level it is offered in, the amount, and
/// whether it is that level's default. Wire order: Long nCHLEVEL, stINT64 stANTE, Long nDEFAULT.
/// </summary>
public class stANTE_INFO_99
{
	public int			nCHLEVEL;		// 채널 등급
	public stINT64		stANTE;			// 판돈
	public int			nDEFAULT;		// 1: 기본 판돈

	public stANTE_INFO_99()
	{
		nCHLEVEL	= 0;
		stANTE		= new stINT64();
		nDEFAULT	= 0;
	}

	~stANTE_INFO_99()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		nCHLEVEL	= PKMAKER.get_Long(bBuffer);
		stANTE.set(bBuffer);
		nDEFAULT	= PKMAKER.get_Long(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nCHLEVEL);
		stANTE.get(bBuffer);
		PKMAKER.make_Long(bBuffer, nDEFAULT);
	}

	public	void	clear()
	{
		nCHLEVEL	= 0;
		stANTE.clear();
		nDEFAULT	= 0;
	}
}

//--------------------------------------------------------------------
// 방 목록 한 줄
/// <summary>
/// One room of the lobby list. nNO is zero-based. Seat n is taken when stPHOTOn.nCONN > 0. Wire
/// order: nNO, nOPEN, nMAXCNT, nCURCNT, nCURVIEWPEOPLE, nRULE1..5, nHIPANMONEY, nLOPANMONEY,
/// stPHOTO1..5, nSEX1..5.
/// </summary>
public class stGAMEROOMINFO
{
	public int				nNO;			// 방 번호
	public int				nOPEN;			// 0: 비밀방
	public int				nMAXCNT;		// 최대 인원
	public int				nCURCNT;		// 현재 인원
	public int				nCURVIEWPEOPLE;	// 관전 인원
	public int				nRULE1;
	public int				nRULE2;
	public int				nRULE3;
	public int				nRULE4;
	public int				nRULE5;
	public int				nHIPANMONEY;	// 판돈
	public int				nLOPANMONEY;
	public stPHOTO_INFO		stPHOTO1;
	public stPHOTO_INFO		stPHOTO2;
	public stPHOTO_INFO		stPHOTO3;
	public stPHOTO_INFO		stPHOTO4;
	public stPHOTO_INFO		stPHOTO5;
	public int				nSEX1;
	public int				nSEX2;
	public int				nSEX3;
	public int				nSEX4;
	public int				nSEX5;

	public stGAMEROOMINFO()
	{
		stPHOTO1		= new stPHOTO_INFO();
		stPHOTO2		= new stPHOTO_INFO();
		stPHOTO3		= new stPHOTO_INFO();
		stPHOTO4		= new stPHOTO_INFO();
		stPHOTO5		= new stPHOTO_INFO();
		clear();
	}

	~stGAMEROOMINFO()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		nNO				= PKMAKER.get_Long(bBuffer);
		nOPEN			= PKMAKER.get_Long(bBuffer);
		nMAXCNT			= PKMAKER.get_Long(bBuffer);
		nCURCNT			= PKMAKER.get_Long(bBuffer);
		nCURVIEWPEOPLE	= PKMAKER.get_Long(bBuffer);
		nRULE1			= PKMAKER.get_Long(bBuffer);
		nRULE2			= PKMAKER.get_Long(bBuffer);
		nRULE3			= PKMAKER.get_Long(bBuffer);
		nRULE4			= PKMAKER.get_Long(bBuffer);
		nRULE5			= PKMAKER.get_Long(bBuffer);
		nHIPANMONEY		= PKMAKER.get_Long(bBuffer);
		nLOPANMONEY		= PKMAKER.get_Long(bBuffer);
		stPHOTO1.set(bBuffer);
		stPHOTO2.set(bBuffer);
		stPHOTO3.set(bBuffer);
		stPHOTO4.set(bBuffer);
		stPHOTO5.set(bBuffer);
		nSEX1			= PKMAKER.get_Long(bBuffer);
		nSEX2			= PKMAKER.get_Long(bBuffer);
		nSEX3			= PKMAKER.get_Long(bBuffer);
		nSEX4			= PKMAKER.get_Long(bBuffer);
		nSEX5			= PKMAKER.get_Long(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nNO);
		PKMAKER.make_Long(bBuffer, nOPEN);
		PKMAKER.make_Long(bBuffer, nMAXCNT);
		PKMAKER.make_Long(bBuffer, nCURCNT);
		PKMAKER.make_Long(bBuffer, nCURVIEWPEOPLE);
		PKMAKER.make_Long(bBuffer, nRULE1);
		PKMAKER.make_Long(bBuffer, nRULE2);
		PKMAKER.make_Long(bBuffer, nRULE3);
		PKMAKER.make_Long(bBuffer, nRULE4);
		PKMAKER.make_Long(bBuffer, nRULE5);
		PKMAKER.make_Long(bBuffer, nHIPANMONEY);
		PKMAKER.make_Long(bBuffer, nLOPANMONEY);
		stPHOTO1.get(bBuffer);
		stPHOTO2.get(bBuffer);
		stPHOTO3.get(bBuffer);
		stPHOTO4.get(bBuffer);
		stPHOTO5.get(bBuffer);
		PKMAKER.make_Long(bBuffer, nSEX1);
		PKMAKER.make_Long(bBuffer, nSEX2);
		PKMAKER.make_Long(bBuffer, nSEX3);
		PKMAKER.make_Long(bBuffer, nSEX4);
		PKMAKER.make_Long(bBuffer, nSEX5);
	}

	public	void	clear()
	{
		nNO				= 0;
		nOPEN			= 0;
		nMAXCNT			= 0;
		nCURCNT			= 0;
		nCURVIEWPEOPLE	= 0;
		nRULE1			= 0;
		nRULE2			= 0;
		nRULE3			= 0;
		nRULE4			= 0;
		nRULE5			= 0;
		nHIPANMONEY		= 0;
		nLOPANMONEY		= 0;
		stPHOTO1.clear();
		stPHOTO2.clear();
		stPHOTO3.clear();
		stPHOTO4.clear();
		stPHOTO5.clear();
		nSEX1			= 0;
		nSEX2			= 0;
		nSEX3			= 0;
		nSEX4			= 0;
		nSEX5			= 0;
	}
}

//--------------------------------------------------------------------
// 확장 방 목록의 유저
/// <summary>
/// One seated user of an extended room entry. Wire order: Long nSEX.
/// </summary>
public class stGAMEROOMINFOEXT_USER
{
	public int			nSEX;			// 0 남, 그 외 여

	public stGAMEROOMINFOEXT_USER()
	{
		nSEX		= 0;
	}

	~stGAMEROOMINFOEXT_USER()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		nSEX		= PKMAKER.get_Long(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nSEX);
	}

	public	void	clear()
	{
		nSEX		= 0;
	}
}

//--------------------------------------------------------------------
// 확장 방 목록 한 줄
/// <summary>
/// One room of the extended lobby list: the seated users come as a list. Wire order: nNO, nOPEN,
/// nMAXCNT, nRULE1, nHIPANMONEY, nLOPANMONEY, then a Long count and that many users.
/// </summary>
public class stGAMEROOMINFOEXT
{
	public int								nNO;			// 방 번호
	public int								nOPEN;			// 0: 비밀방
	public int								nMAXCNT;		// 최대 인원
	public int								nRULE1;			// 0: 보통, 1: 빠름
	public int								nHIPANMONEY;	// 판돈
	public int								nLOPANMONEY;
	public List<stGAMEROOMINFOEXT_USER>		lUSERS = new List<stGAMEROOMINFOEXT_USER>();

	public stGAMEROOMINFOEXT()
	{
		clear();
	}

	~stGAMEROOMINFOEXT()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		nNO				= PKMAKER.get_Long(bBuffer);
		nOPEN			= PKMAKER.get_Long(bBuffer);
		nMAXCNT			= PKMAKER.get_Long(bBuffer);
		nRULE1			= PKMAKER.get_Long(bBuffer);
		nHIPANMONEY		= PKMAKER.get_Long(bBuffer);
		nLOPANMONEY		= PKMAKER.get_Long(bBuffer);
		lUSERS.Clear();
		int iSize		= PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < iSize; i++)
		{
			stGAMEROOMINFOEXT_USER Data	= new stGAMEROOMINFOEXT_USER();
			Data.set(bBuffer);
			lUSERS.Add(Data);
		}
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nNO);
		PKMAKER.make_Long(bBuffer, nOPEN);
		PKMAKER.make_Long(bBuffer, nMAXCNT);
		PKMAKER.make_Long(bBuffer, nRULE1);
		PKMAKER.make_Long(bBuffer, nHIPANMONEY);
		PKMAKER.make_Long(bBuffer, nLOPANMONEY);
		PKMAKER.make_Long(bBuffer, lUSERS.Count);
		for(int i = 0; i < lUSERS.Count; i++)
		{
			lUSERS[i].get(bBuffer);
		}
	}

	public	void	clear()
	{
		nNO				= 0;
		nOPEN			= 0;
		nMAXCNT			= 0;
		nRULE1			= 0;
		nHIPANMONEY		= 0;
		nLOPANMONEY		= 0;
		lUSERS.Clear();
	}
}

//--------------------------------------------------------------------
// 방 상세 정보의 유저
/// <summary>
/// One player of a room's detail. Wire order: String szID, Long nMONEY_H, Long nMONEY_L.
/// </summary>
public class stROOM_DETAIL_USER
{
	public string		szID;
	public int			nMONEY_H;		// 소지금
	public int			nMONEY_L;

	public stROOM_DETAIL_USER()
	{
		clear();
	}

	~stROOM_DETAIL_USER()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		szID		= PKMAKER.get_String(bBuffer);
		nMONEY_H	= PKMAKER.get_Long(bBuffer);
		nMONEY_L	= PKMAKER.get_Long(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_Long(bBuffer, nMONEY_H);
		PKMAKER.make_Long(bBuffer, nMONEY_L);
	}

	public	void	clear()
	{
		szID		= string.Empty;
		nMONEY_H	= 0;
		nMONEY_L	= 0;
	}
}

//--------------------------------------------------------------------
// 방 상세 정보 (방 위에 마우스를 올리면 보이는 참가자)
/// <summary>
/// The players of one room (nROOMNO, zero-based like stGAMEROOMINFO.nNO). Wire order: Long
/// nROOMNO, then a Long count and that many users.
/// </summary>
public class stROOM_DETAIL
{
	public int							nROOMNO;
	public List<stROOM_DETAIL_USER>		lUSERS = new List<stROOM_DETAIL_USER>();

	public stROOM_DETAIL()
	{
		nROOMNO		= 0;
	}

	~stROOM_DETAIL()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		nROOMNO		= PKMAKER.get_Long(bBuffer);
		lUSERS.Clear();
		int iSize	= PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < iSize; i++)
		{
			stROOM_DETAIL_USER Data	= new stROOM_DETAIL_USER();
			Data.set(bBuffer);
			lUSERS.Add(Data);
		}
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nROOMNO);
		PKMAKER.make_Long(bBuffer, lUSERS.Count);
		for(int i = 0; i < lUSERS.Count; i++)
		{
			lUSERS[i].get(bBuffer);
		}
	}

	public	void	clear()
	{
		nROOMNO		= 0;
		lUSERS.Clear();
	}
}

//--------------------------------------------------------------------
// 로비 유저 (채팅 패드, 전체 유저)
/// <summary>
/// One user of the lobby's user list. nROOMNO is the room the user is in (zero-based), -1 in the
/// lobby. Wire order: String szID, Long nLEVEL, Long nSEX, stPHOTO_INFO stPHOTO, Long nROOMNO.
/// </summary>
public class stCHATLIST_USER
{
	public string			szID;
	public int				nLEVEL;			// 레벨
	public int				nSEX;			// 0 남, 그 외 여
	public stPHOTO_INFO		stPHOTO;		// 사진
	public int				nROOMNO;		// 있는 방, -1: 로비

	public stCHATLIST_USER()
	{
		stPHOTO		= new stPHOTO_INFO();
		clear();
	}

	~stCHATLIST_USER()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		szID		= PKMAKER.get_String(bBuffer);
		nLEVEL		= PKMAKER.get_Long(bBuffer);
		nSEX		= PKMAKER.get_Long(bBuffer);
		stPHOTO.set(bBuffer);
		nROOMNO		= PKMAKER.get_Long(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_Long(bBuffer, nLEVEL);
		PKMAKER.make_Long(bBuffer, nSEX);
		stPHOTO.get(bBuffer);
		PKMAKER.make_Long(bBuffer, nROOMNO);
	}

	public	void	clear()
	{
		szID		= string.Empty;
		nLEVEL		= 0;
		nSEX		= 0;
		stPHOTO.clear();
		nROOMNO		= -1;
	}
}

//--------------------------------------------------------------------
// 초대할 수 있는 유저
/// <summary>
/// One user the table can invite (R_SESSIONINVITEREQUEST). Wire order: String szID, Long nHPOINT,
/// Long nLPOINT (the user's money).
/// </summary>
public class stSESSIONINVITELIST
{
	public string		szID;
	public int			nHPOINT;		// 소지금
	public int			nLPOINT;

	public stSESSIONINVITELIST()
	{
		clear();
	}

	~stSESSIONINVITELIST()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		szID		= PKMAKER.get_String(bBuffer);
		nHPOINT		= PKMAKER.get_Long(bBuffer);
		nLPOINT		= PKMAKER.get_Long(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_Long(bBuffer, nHPOINT);
		PKMAKER.make_Long(bBuffer, nLPOINT);
	}

	public	void	clear()
	{
		szID		= string.Empty;
		nHPOINT		= 0;
		nLPOINT		= 0;
	}
}

//--------------------------------------------------------------------
// 방 데이터 (ITEM_ROOM)
/// <summary>
/// The room an ITEM_ROOM row stands for. No code reads or writes a member of it.
/// </summary>
public class stROOODATA
{
	public stROOODATA()
	{
	}

	~stROOODATA()
	{
	}
}
