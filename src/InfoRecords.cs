//---------------------------------------------------------------------
// Records of the info-server packets (InfoNetwork.cs). set reads a record from a received buffer,
// get writes it, clear empties it. Every int goes on the wire as a Long, every string as a String,
// a nested record as its own fields; *_H/*_L (and nH*/nL*) pairs are HI/LO amounts joined by
// gPTBuffer.__INT64. Fields travel in the order they are declared.
//---------------------------------------------------------------------

//---------------------------------------------------------------------
// 프로필 (목록, 메시지 보낸이, 유저정보)
public class stINFO_LISTPROFILE
{
	public string		szID;
	public string		szNICK;
	public string		szPHOTO;		// 사진 주소
	public int			nSEX;
	public int			nAUTHPHONE;		// 휴대폰 인증 여부
	public int			nGRADE;
	public int			nCARDLV;
	public int			nHGOLD;
	public int			nLGOLD;
	public int			nLIKECNT;
	public string		szSTATUSMSG;

	public stINFO_LISTPROFILE()
	{
		clear();
	}

	~stINFO_LISTPROFILE()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		szID		= PKMAKER.get_String(bBuffer);
		szNICK		= PKMAKER.get_String(bBuffer);
		szPHOTO		= PKMAKER.get_String(bBuffer);
		nSEX		= PKMAKER.get_Long(bBuffer);
		nAUTHPHONE	= PKMAKER.get_Long(bBuffer);
		nGRADE		= PKMAKER.get_Long(bBuffer);
		nCARDLV		= PKMAKER.get_Long(bBuffer);
		nHGOLD		= PKMAKER.get_Long(bBuffer);
		nLGOLD		= PKMAKER.get_Long(bBuffer);
		nLIKECNT	= PKMAKER.get_Long(bBuffer);
		szSTATUSMSG	= PKMAKER.get_String(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szNICK);
		PKMAKER.make_String(bBuffer, szPHOTO);
		PKMAKER.make_Long(bBuffer, nSEX);
		PKMAKER.make_Long(bBuffer, nAUTHPHONE);
		PKMAKER.make_Long(bBuffer, nGRADE);
		PKMAKER.make_Long(bBuffer, nCARDLV);
		PKMAKER.make_Long(bBuffer, nHGOLD);
		PKMAKER.make_Long(bBuffer, nLGOLD);
		PKMAKER.make_Long(bBuffer, nLIKECNT);
		PKMAKER.make_String(bBuffer, szSTATUSMSG);
	}

	public	void	clear()
	{
		szID		= string.Empty;
		szNICK		= string.Empty;
		szPHOTO		= string.Empty;
		nSEX		= 0;
		nAUTHPHONE	= 0;
		nGRADE		= 0;
		nCARDLV		= 0;
		nHGOLD		= 0;
		nLGOLD		= 0;
		nLIKECNT	= 0;
		szSTATUSMSG	= string.Empty;
	}
}

//---------------------------------------------------------------------
// 친구 종류 (휴대폰, 페이스북, 게임)
public class stINFO_FRIENDTYPE
{
	public int			nISPHONE;
	public int			nISFACEBOOK;
	public int			nISONGAME;

	public stINFO_FRIENDTYPE()
	{
		clear();
	}

	~stINFO_FRIENDTYPE()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		nISPHONE	= PKMAKER.get_Long(bBuffer);
		nISFACEBOOK	= PKMAKER.get_Long(bBuffer);
		nISONGAME	= PKMAKER.get_Long(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nISPHONE);
		PKMAKER.make_Long(bBuffer, nISFACEBOOK);
		PKMAKER.make_Long(bBuffer, nISONGAME);
	}

	public	void	clear()
	{
		nISPHONE	= 0;
		nISFACEBOOK	= 0;
		nISONGAME	= 0;
	}
}

//---------------------------------------------------------------------
// 접속 정보 (접속 여부, 게임, 채널, 방)
public class stINFO_CONNECTINFO
{
	public int			nISCONNECTED;
	public string		szCURGAMECODE;	// 숫자 문자열
	public string		szCURCHANNEL;
	public int			nCURROOMNO;

	public stINFO_CONNECTINFO()
	{
		clear();
	}

	~stINFO_CONNECTINFO()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		nISCONNECTED	= PKMAKER.get_Long(bBuffer);
		szCURGAMECODE	= PKMAKER.get_String(bBuffer);
		szCURCHANNEL	= PKMAKER.get_String(bBuffer);
		nCURROOMNO		= PKMAKER.get_Long(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nISCONNECTED);
		PKMAKER.make_String(bBuffer, szCURGAMECODE);
		PKMAKER.make_String(bBuffer, szCURCHANNEL);
		PKMAKER.make_Long(bBuffer, nCURROOMNO);
	}

	public	void	clear()
	{
		nISCONNECTED	= 0;
		szCURGAMECODE	= string.Empty;
		szCURCHANNEL	= string.Empty;
		nCURROOMNO		= 0;
	}
}

//---------------------------------------------------------------------
// 친구 목록 한 줄
public class stINFO_FRIENDINFO
{
	public stINFO_LISTPROFILE	stFRIENDPROFILE;
	public stINFO_CONNECTINFO	stCONNECTINFO;

	public stINFO_FRIENDINFO()
	{
		stFRIENDPROFILE	= new stINFO_LISTPROFILE();
		stCONNECTINFO	= new stINFO_CONNECTINFO();
	}

	~stINFO_FRIENDINFO()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		stFRIENDPROFILE.set(bBuffer);
		stCONNECTINFO.set(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		stFRIENDPROFILE.get(bBuffer);
		stCONNECTINFO.get(bBuffer);
	}

	public	void	clear()
	{
		stFRIENDPROFILE.clear();
		stCONNECTINFO.clear();
	}
}

//---------------------------------------------------------------------
// 차단 목록 한 줄
public class stINFO_BLOCKFRIEND
{
	public stINFO_LISTPROFILE	stPROFILE;
	public stINFO_FRIENDTYPE	stFRIENDTYPE;
	public int					nHIDX;
	public int					nLIDX;

	public stINFO_BLOCKFRIEND()
	{
		stPROFILE		= new stINFO_LISTPROFILE();
		stFRIENDTYPE	= new stINFO_FRIENDTYPE();
		nHIDX			= 0;
		nLIDX			= 0;
	}

	~stINFO_BLOCKFRIEND()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		stPROFILE.set(bBuffer);
		stFRIENDTYPE.set(bBuffer);
		nHIDX	= PKMAKER.get_Long(bBuffer);
		nLIDX	= PKMAKER.get_Long(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		stPROFILE.get(bBuffer);
		stFRIENDTYPE.get(bBuffer);
		PKMAKER.make_Long(bBuffer, nHIDX);
		PKMAKER.make_Long(bBuffer, nLIDX);
	}

	public	void	clear()
	{
		stPROFILE.clear();
		stFRIENDTYPE.clear();
		nHIDX	= 0;
		nLIDX	= 0;
	}
}

//---------------------------------------------------------------------
// 메시지 한 줄. szDATE는 "yyyy-MM-dd HH:mm" (16자, FriendsInfoMessageItem)
public class stINFO_MESSAGE
{
	public int					nMSGTYPE;
	public stINFO_LISTPROFILE	stFROMPROFILE;
	public string				szMSG;
	public int					nHMSGIDX;
	public int					nLMSGIDX;
	public string				szDATE;

	public stINFO_MESSAGE()
	{
		nMSGTYPE		= 0;
		stFROMPROFILE	= new stINFO_LISTPROFILE();
		szMSG			= string.Empty;
		nHMSGIDX		= 0;
		nLMSGIDX		= 0;
		szDATE			= string.Empty;
	}

	~stINFO_MESSAGE()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		nMSGTYPE	= PKMAKER.get_Long(bBuffer);
		stFROMPROFILE.set(bBuffer);
		szMSG		= PKMAKER.get_String(bBuffer);
		nHMSGIDX	= PKMAKER.get_Long(bBuffer);
		nLMSGIDX	= PKMAKER.get_Long(bBuffer);
		szDATE		= PKMAKER.get_String(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nMSGTYPE);
		stFROMPROFILE.get(bBuffer);
		PKMAKER.make_String(bBuffer, szMSG);
		PKMAKER.make_Long(bBuffer, nHMSGIDX);
		PKMAKER.make_Long(bBuffer, nLMSGIDX);
		PKMAKER.make_String(bBuffer, szDATE);
	}

	public	void	clear()
	{
		nMSGTYPE	= 0;
		stFROMPROFILE.clear();
		szMSG		= string.Empty;
		nHMSGIDX	= 0;
		nLMSGIDX	= 0;
		szDATE		= string.Empty;
	}
}

//---------------------------------------------------------------------
// 전적
public class stINFO_RECORD
{
	public int			nWIN;
	public int			nLOSE;

	public stINFO_RECORD()
	{
		clear();
	}

	~stINFO_RECORD()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		nWIN	= PKMAKER.get_Long(bBuffer);
		nLOSE	= PKMAKER.get_Long(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nWIN);
		PKMAKER.make_Long(bBuffer, nLOSE);
	}

	public	void	clear()
	{
		nWIN	= 0;
		nLOSE	= 0;
	}
}

//---------------------------------------------------------------------
// 유저정보 (프로필 창)
public class stINFO_USERINFO
{
	public stINFO_LISTPROFILE	stPROFILE;
	public stINFO_RECORD		stRECORD;
	public stINFO_CONNECTINFO	stCONNECTINFO;
	public int					nISFRIEND;

	public stINFO_USERINFO()
	{
		stPROFILE		= new stINFO_LISTPROFILE();
		stRECORD		= new stINFO_RECORD();
		stCONNECTINFO	= new stINFO_CONNECTINFO();
		nISFRIEND		= 0;
	}

	~stINFO_USERINFO()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		stPROFILE.set(bBuffer);
		stRECORD.set(bBuffer);
		stCONNECTINFO.set(bBuffer);
		nISFRIEND	= PKMAKER.get_Long(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		stPROFILE.get(bBuffer);
		stRECORD.get(bBuffer);
		stCONNECTINFO.get(bBuffer);
		PKMAKER.make_Long(bBuffer, nISFRIEND);
	}

	public	void	clear()
	{
		stPROFILE.clear();
		stRECORD.clear();
		stCONNECTINFO.clear();
		nISFRIEND	= 0;
	}
}

//---------------------------------------------------------------------
// 유저정보 확장 (PANEL_UserProfile_DOMINO99). No field of it is read anywhere, so it carries none.
public class stINFO_USERINFOEXT
{
	public stINFO_USERINFOEXT()
	{
	}

	~stINFO_USERINFOEXT()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
	}

	public void get(ByteBuffer bBuffer)
	{
	}

	public	void	clear()
	{
	}
}

//---------------------------------------------------------------------
// 채널 목록 한 줄
public class stINFO_CHANNELLIST
{
	public int			nCHNO;
	public string		szSERVERNAME;
	public int			nCURUSER;
	public int			nMAXUSER;
	public int			nENTRY;			// 0: 입장 불가

	public stINFO_CHANNELLIST()
	{
		clear();
	}

	~stINFO_CHANNELLIST()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		nCHNO			= PKMAKER.get_Long(bBuffer);
		szSERVERNAME	= PKMAKER.get_String(bBuffer);
		nCURUSER		= PKMAKER.get_Long(bBuffer);
		nMAXUSER		= PKMAKER.get_Long(bBuffer);
		nENTRY			= PKMAKER.get_Long(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nCHNO);
		PKMAKER.make_String(bBuffer, szSERVERNAME);
		PKMAKER.make_Long(bBuffer, nCURUSER);
		PKMAKER.make_Long(bBuffer, nMAXUSER);
		PKMAKER.make_Long(bBuffer, nENTRY);
	}

	public	void	clear()
	{
		nCHNO			= 0;
		szSERVERNAME	= string.Empty;
		nCURUSER		= 0;
		nMAXUSER		= 0;
		nENTRY			= 0;
	}
}

//---------------------------------------------------------------------
// 랭킹 한 줄
public class stINFO_RANKINFO
{
	public string		szID;
	public string		szNICK;
	public int			nGOLDRANK;
	public int			nSENDGOLD;		// 선물할 수 있는 골드
	public int			nISSENDGOLD;
	public int			nHGOLD;
	public int			nLGOLD;
	public string		szPHOTO;
	public int			nSEX;

	public stINFO_RANKINFO()
	{
		clear();
	}

	~stINFO_RANKINFO()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		szID		= PKMAKER.get_String(bBuffer);
		szNICK		= PKMAKER.get_String(bBuffer);
		nGOLDRANK	= PKMAKER.get_Long(bBuffer);
		nSENDGOLD	= PKMAKER.get_Long(bBuffer);
		nISSENDGOLD	= PKMAKER.get_Long(bBuffer);
		nHGOLD		= PKMAKER.get_Long(bBuffer);
		nLGOLD		= PKMAKER.get_Long(bBuffer);
		szPHOTO		= PKMAKER.get_String(bBuffer);
		nSEX		= PKMAKER.get_Long(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szNICK);
		PKMAKER.make_Long(bBuffer, nGOLDRANK);
		PKMAKER.make_Long(bBuffer, nSENDGOLD);
		PKMAKER.make_Long(bBuffer, nISSENDGOLD);
		PKMAKER.make_Long(bBuffer, nHGOLD);
		PKMAKER.make_Long(bBuffer, nLGOLD);
		PKMAKER.make_String(bBuffer, szPHOTO);
		PKMAKER.make_Long(bBuffer, nSEX);
	}

	public	void	clear()
	{
		szID		= string.Empty;
		szNICK		= string.Empty;
		nGOLDRANK	= 0;
		nSENDGOLD	= 0;
		nISSENDGOLD	= 0;
		nHGOLD		= 0;
		nLGOLD		= 0;
		szPHOTO		= string.Empty;
		nSEX		= 0;
	}
}

//---------------------------------------------------------------------
// 받은 선물함 한 줄
public class stINFO_GOLDBOXMSG
{
	public int			nHMSGIDX;
	public int			nLMSGIDX;
	public string		szFROMID;
	public string		szPHOTO;
	public int			nFROMSEX;
	public int			nRECGOLD;		// 받을 골드 (받으면 0)
	public string		szMSG;

	public stINFO_GOLDBOXMSG()
	{
		clear();
	}

	~stINFO_GOLDBOXMSG()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		nHMSGIDX	= PKMAKER.get_Long(bBuffer);
		nLMSGIDX	= PKMAKER.get_Long(bBuffer);
		szFROMID	= PKMAKER.get_String(bBuffer);
		szPHOTO		= PKMAKER.get_String(bBuffer);
		nFROMSEX	= PKMAKER.get_Long(bBuffer);
		nRECGOLD	= PKMAKER.get_Long(bBuffer);
		szMSG		= PKMAKER.get_String(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nHMSGIDX);
		PKMAKER.make_Long(bBuffer, nLMSGIDX);
		PKMAKER.make_String(bBuffer, szFROMID);
		PKMAKER.make_String(bBuffer, szPHOTO);
		PKMAKER.make_Long(bBuffer, nFROMSEX);
		PKMAKER.make_Long(bBuffer, nRECGOLD);
		PKMAKER.make_String(bBuffer, szMSG);
	}

	public	void	clear()
	{
		nHMSGIDX	= 0;
		nLMSGIDX	= 0;
		szFROMID	= string.Empty;
		szPHOTO		= string.Empty;
		nFROMSEX	= 0;
		nRECGOLD	= 0;
		szMSG		= string.Empty;
	}
}

//---------------------------------------------------------------------
// 뉴스 / 이벤트 한 장
public class stINFO_NEWS
{
	public string		szNEWSTITLE;
	public string		szSTARTDATE;
	public string		szENDDATE;
	public string		szNEWSCONTENT;
	public string		szNEWSIMGURL;
	public string		szNEWSLINKURL;

	public stINFO_NEWS()
	{
		clear();
	}

	~stINFO_NEWS()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		szNEWSTITLE		= PKMAKER.get_String(bBuffer);
		szSTARTDATE		= PKMAKER.get_String(bBuffer);
		szENDDATE		= PKMAKER.get_String(bBuffer);
		szNEWSCONTENT	= PKMAKER.get_String(bBuffer);
		szNEWSIMGURL	= PKMAKER.get_String(bBuffer);
		szNEWSLINKURL	= PKMAKER.get_String(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_String(bBuffer, szNEWSTITLE);
		PKMAKER.make_String(bBuffer, szSTARTDATE);
		PKMAKER.make_String(bBuffer, szENDDATE);
		PKMAKER.make_String(bBuffer, szNEWSCONTENT);
		PKMAKER.make_String(bBuffer, szNEWSIMGURL);
		PKMAKER.make_String(bBuffer, szNEWSLINKURL);
	}

	public	void	clear()
	{
		szNEWSTITLE		= string.Empty;
		szSTARTDATE		= string.Empty;
		szENDDATE		= string.Empty;
		szNEWSCONTENT	= string.Empty;
		szNEWSIMGURL	= string.Empty;
		szNEWSLINKURL	= string.Empty;
	}
}

//---------------------------------------------------------------------
// 페이스북 초대 보상 단계
public class stINFO_FBINVITEDATA
{
	public int			nINVITECOUNT;	// 필요한 초대 수
	public int			nRECEIVEGOLD;	// 보상 골드
	public int			nISGET;			// 1: 받음

	public stINFO_FBINVITEDATA()
	{
		clear();
	}

	~stINFO_FBINVITEDATA()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		nINVITECOUNT	= PKMAKER.get_Long(bBuffer);
		nRECEIVEGOLD	= PKMAKER.get_Long(bBuffer);
		nISGET			= PKMAKER.get_Long(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nINVITECOUNT);
		PKMAKER.make_Long(bBuffer, nRECEIVEGOLD);
		PKMAKER.make_Long(bBuffer, nISGET);
	}

	public	void	clear()
	{
		nINVITECOUNT	= 0;
		nRECEIVEGOLD	= 0;
		nISGET			= 0;
	}
}

//---------------------------------------------------------------------
// 금고 입출금 내역 한 줄
public class stINFO_SAFEGOLDINFO
{
	public string		szTYPE;			// "IN" / "OUT"
	public int			nTRANSGOLD_H;
	public int			nTRANSGOLD_L;

	public stINFO_SAFEGOLDINFO()
	{
		clear();
	}

	~stINFO_SAFEGOLDINFO()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		szTYPE			= PKMAKER.get_String(bBuffer);
		nTRANSGOLD_H	= PKMAKER.get_Long(bBuffer);
		nTRANSGOLD_L	= PKMAKER.get_Long(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_String(bBuffer, szTYPE);
		PKMAKER.make_Long(bBuffer, nTRANSGOLD_H);
		PKMAKER.make_Long(bBuffer, nTRANSGOLD_L);
	}

	public	void	clear()
	{
		szTYPE			= string.Empty;
		nTRANSGOLD_H	= 0;
		nTRANSGOLD_L	= 0;
	}
}

//---------------------------------------------------------------------
// 내 정보 (R_INFO_CONNECTREQ.stMYINFO)
public class stINFO_MYINFO
{
	public string		szNICK;
	public int			nSEX;
	public string		szPHOTO;
	public int			nCARDLV;
	public int			nGRADE;

	public stINFO_MYINFO()
	{
		clear();
	}

	~stINFO_MYINFO()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		szNICK		= PKMAKER.get_String(bBuffer);
		nSEX		= PKMAKER.get_Long(bBuffer);
		szPHOTO		= PKMAKER.get_String(bBuffer);
		nCARDLV		= PKMAKER.get_Long(bBuffer);
		nGRADE		= PKMAKER.get_Long(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_String(bBuffer, szNICK);
		PKMAKER.make_Long(bBuffer, nSEX);
		PKMAKER.make_String(bBuffer, szPHOTO);
		PKMAKER.make_Long(bBuffer, nCARDLV);
		PKMAKER.make_Long(bBuffer, nGRADE);
	}

	public	void	clear()
	{
		szNICK		= string.Empty;
		nSEX		= 0;
		szPHOTO		= string.Empty;
		nCARDLV		= 0;
		nGRADE		= 0;
	}
}

//---------------------------------------------------------------------
// 내 레벨 포인트 (현재, 현재 레벨 시작, 다음 레벨)
public class stINFO_MYLEVEL
{
	public int			nCURLVPOINT_H;
	public int			nCURLVPOINT_L;
	public int			nCURLVSTARTPOINT_H;
	public int			nCURLVSTARTPOINT_L;
	public int			nNEXTLVPOINT_H;
	public int			nNEXTLVPOINT_L;

	public stINFO_MYLEVEL()
	{
		clear();
	}

	~stINFO_MYLEVEL()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		nCURLVPOINT_H		= PKMAKER.get_Long(bBuffer);
		nCURLVPOINT_L		= PKMAKER.get_Long(bBuffer);
		nCURLVSTARTPOINT_H	= PKMAKER.get_Long(bBuffer);
		nCURLVSTARTPOINT_L	= PKMAKER.get_Long(bBuffer);
		nNEXTLVPOINT_H		= PKMAKER.get_Long(bBuffer);
		nNEXTLVPOINT_L		= PKMAKER.get_Long(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nCURLVPOINT_H);
		PKMAKER.make_Long(bBuffer, nCURLVPOINT_L);
		PKMAKER.make_Long(bBuffer, nCURLVSTARTPOINT_H);
		PKMAKER.make_Long(bBuffer, nCURLVSTARTPOINT_L);
		PKMAKER.make_Long(bBuffer, nNEXTLVPOINT_H);
		PKMAKER.make_Long(bBuffer, nNEXTLVPOINT_L);
	}

	public	void	clear()
	{
		nCURLVPOINT_H		= 0;
		nCURLVPOINT_L		= 0;
		nCURLVSTARTPOINT_H	= 0;
		nCURLVSTARTPOINT_L	= 0;
		nNEXTLVPOINT_H		= 0;
		nNEXTLVPOINT_L		= 0;
	}
}

//---------------------------------------------------------------------
// 내 옵션
public class stINFO_MYOPTION
{
	public int			nRECMSG;			// 0: 안받음, 1: 받음, 2: 친구만
	public int			nRECINVITEFRIEND;
	public string		szSTATUSMSG;
	public int			nISCONFIRMPHONNUM;
	public int			nISSYNCADDRESS;
	public int			nAUTOSYNCADDRESS;

	public stINFO_MYOPTION()
	{
		clear();
	}

	~stINFO_MYOPTION()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		nRECMSG				= PKMAKER.get_Long(bBuffer);
		nRECINVITEFRIEND	= PKMAKER.get_Long(bBuffer);
		szSTATUSMSG			= PKMAKER.get_String(bBuffer);
		nISCONFIRMPHONNUM	= PKMAKER.get_Long(bBuffer);
		nISSYNCADDRESS		= PKMAKER.get_Long(bBuffer);
		nAUTOSYNCADDRESS	= PKMAKER.get_Long(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nRECMSG);
		PKMAKER.make_Long(bBuffer, nRECINVITEFRIEND);
		PKMAKER.make_String(bBuffer, szSTATUSMSG);
		PKMAKER.make_Long(bBuffer, nISCONFIRMPHONNUM);
		PKMAKER.make_Long(bBuffer, nISSYNCADDRESS);
		PKMAKER.make_Long(bBuffer, nAUTOSYNCADDRESS);
	}

	public	void	clear()
	{
		nRECMSG				= 0;
		nRECINVITEFRIEND	= 0;
		szSTATUSMSG			= string.Empty;
		nISCONFIRMPHONNUM	= 0;
		nISSYNCADDRESS		= 0;
		nAUTOSYNCADDRESS	= 0;
	}
}

//---------------------------------------------------------------------
// 골드 선물 제한
public class stINFO_SELFGOLDGIFTINFO
{
	public int			nAMOUNTLIMIT;
	public int			nTIMELIMIT;
	public string		szITEMARRAY;	// 선물 금액 목록 (Panel_SetGiftGold)

	public stINFO_SELFGOLDGIFTINFO()
	{
		clear();
	}

	~stINFO_SELFGOLDGIFTINFO()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		nAMOUNTLIMIT	= PKMAKER.get_Long(bBuffer);
		nTIMELIMIT		= PKMAKER.get_Long(bBuffer);
		szITEMARRAY		= PKMAKER.get_String(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nAMOUNTLIMIT);
		PKMAKER.make_Long(bBuffer, nTIMELIMIT);
		PKMAKER.make_String(bBuffer, szITEMARRAY);
	}

	public	void	clear()
	{
		nAMOUNTLIMIT	= 0;
		nTIMELIMIT		= 0;
		szITEMARRAY		= string.Empty;
	}
}

//---------------------------------------------------------------------
// 알림 정보 (접속 IP, 계정 종류, 상점 할인, 금고, 새 메시지, 선물)
public class stINFO_NOTICEINFO
{
	public string					szUSERIP;
	public int						nACCOUNTTYPE;		// 1: 페이스북
	public string					szFACEBOOKID;
	public int						nISONSALE;
	public int						nSALEPER;
	public int						nGOLDINSAFE;
	public int						nNEWMSGCNT;
	public int						nGOLDGIFTPEEPER;	// 수수료 (1/1000)
	public stINFO_SELFGOLDGIFTINFO	stSELFGOLDGIFTINFO;

	public stINFO_NOTICEINFO()
	{
		szUSERIP			= string.Empty;
		nACCOUNTTYPE		= 0;
		szFACEBOOKID		= string.Empty;
		nISONSALE			= 0;
		nSALEPER			= 0;
		nGOLDINSAFE			= 0;
		nNEWMSGCNT			= 0;
		nGOLDGIFTPEEPER		= 0;
		stSELFGOLDGIFTINFO	= new stINFO_SELFGOLDGIFTINFO();
	}

	~stINFO_NOTICEINFO()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		szUSERIP		= PKMAKER.get_String(bBuffer);
		nACCOUNTTYPE	= PKMAKER.get_Long(bBuffer);
		szFACEBOOKID	= PKMAKER.get_String(bBuffer);
		nISONSALE		= PKMAKER.get_Long(bBuffer);
		nSALEPER		= PKMAKER.get_Long(bBuffer);
		nGOLDINSAFE		= PKMAKER.get_Long(bBuffer);
		nNEWMSGCNT		= PKMAKER.get_Long(bBuffer);
		nGOLDGIFTPEEPER	= PKMAKER.get_Long(bBuffer);
		stSELFGOLDGIFTINFO.set(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_String(bBuffer, szUSERIP);
		PKMAKER.make_Long(bBuffer, nACCOUNTTYPE);
		PKMAKER.make_String(bBuffer, szFACEBOOKID);
		PKMAKER.make_Long(bBuffer, nISONSALE);
		PKMAKER.make_Long(bBuffer, nSALEPER);
		PKMAKER.make_Long(bBuffer, nGOLDINSAFE);
		PKMAKER.make_Long(bBuffer, nNEWMSGCNT);
		PKMAKER.make_Long(bBuffer, nGOLDGIFTPEEPER);
		stSELFGOLDGIFTINFO.get(bBuffer);
	}

	public	void	clear()
	{
		szUSERIP		= string.Empty;
		nACCOUNTTYPE	= 0;
		szFACEBOOKID	= string.Empty;
		nISONSALE		= 0;
		nSALEPER		= 0;
		nGOLDINSAFE		= 0;
		nNEWMSGCNT		= 0;
		nGOLDGIFTPEEPER	= 0;
		stSELFGOLDGIFTINFO.clear();
	}
}

//---------------------------------------------------------------------
// 마이페이지 내 정보 (R_INFO_MYPAGEREQ.stMYINFO)
public class stINFO_MYPAGEINFO
{
	public stINFO_LISTPROFILE	stPROFILE;

	public stINFO_MYPAGEINFO()
	{
		stPROFILE	= new stINFO_LISTPROFILE();
	}

	~stINFO_MYPAGEINFO()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		stPROFILE.set(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		stPROFILE.get(bBuffer);
	}

	public	void	clear()
	{
		stPROFILE.clear();
	}
}

//---------------------------------------------------------------------
// 내 사진 (사용 여부, 승인 상태 2: 대기, 3: 승인, 4: 거절)
public class stINFO_MYPHOTO
{
	public int			nUSE;
	public string		szPHOTO;
	public int			nWAITSTATE;

	public stINFO_MYPHOTO()
	{
		clear();
	}

	~stINFO_MYPHOTO()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		nUSE		= PKMAKER.get_Long(bBuffer);
		szPHOTO		= PKMAKER.get_String(bBuffer);
		nWAITSTATE	= PKMAKER.get_Long(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nUSE);
		PKMAKER.make_String(bBuffer, szPHOTO);
		PKMAKER.make_Long(bBuffer, nWAITSTATE);
	}

	public	void	clear()
	{
		nUSE		= 0;
		szPHOTO		= string.Empty;
		nWAITSTATE	= 0;
	}
}
