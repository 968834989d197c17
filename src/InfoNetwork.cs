using System.Collections.Generic;

//---------------------------------------------------------------------
// Packets of the info server (codes 4000-4114, IK.cs), in the style of PokerNetwork.cs; the records
// they carry are in InfoRecords.cs. R_ classes read themselves in the constructor, S_ classes write
// themselves in send(). 4000 CONNECTED and 4001 CONNECTEDEND have no body and no class.
// Wire order (ours to fix): every int is a Long, every string a String, a list a Long count followed
// by that many records. A request starts with szID, szSID, nLANG, then szGAMECODE if it has one, then
// its own fields in the order the callers assign them; a reply carries its fields in the order they
// are declared here.
//---------------------------------------------------------------------


//--------------------------------------------------------------------
// 정보서버 로그인
public class S_INFO_CONNECTREQ //4002
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;
	public int nDEVICETYPE;
	public string szVERSION;
	public string szPROVIDEID;

	public S_INFO_CONNECTREQ()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nDEVICETYPE = 0;
		szVERSION = string.Empty;
		szPROVIDEID = string.Empty;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);
		PKMAKER.make_Long(bBuffer, nDEVICETYPE);
		PKMAKER.make_String(bBuffer, szVERSION);
		PKMAKER.make_String(bBuffer, szPROVIDEID);

		GameSocket.WritePacket((int)IK.S_INFO_CONNECTREQ, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_CONNECTREQ() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nDEVICETYPE = 0;
		szVERSION = string.Empty;
		szPROVIDEID = string.Empty;
	}
}

//--------------------------------------------------------------------
// 정보서버 로그인 결과 (4003)
public class R_INFO_CONNECTREQ
{
	public List<stINFO_CHANNELLIST> lCHANNELLIST;
	public List<stINFO_RANKINFO> lRANKLIST;
	public stINFO_MYINFO stMYINFO;
	public stINFO_MYLEVEL stMYLEVEL;
	public stINFO_MYOPTION stMYOPTION;
	public stINFO_NOTICEINFO stNOTICEINFO;

	public R_INFO_CONNECTREQ(ByteBuffer[] bBuffer)
	{
		lCHANNELLIST = new List<stINFO_CHANNELLIST>();
		int nCHANNELLISTCnt = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nCHANNELLISTCnt; ++i)
		{
			stINFO_CHANNELLIST iELEMENT = new stINFO_CHANNELLIST();
			iELEMENT.set(bBuffer);
			lCHANNELLIST.Add(iELEMENT);
		}
		lRANKLIST = new List<stINFO_RANKINFO>();
		int nRANKLISTCnt = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nRANKLISTCnt; ++i)
		{
			stINFO_RANKINFO iELEMENT = new stINFO_RANKINFO();
			iELEMENT.set(bBuffer);
			lRANKLIST.Add(iELEMENT);
		}
		stMYINFO = new stINFO_MYINFO();
		stMYINFO.set(bBuffer);
		stMYLEVEL = new stINFO_MYLEVEL();
		stMYLEVEL.set(bBuffer);
		stMYOPTION = new stINFO_MYOPTION();
		stMYOPTION.set(bBuffer);
		stNOTICEINFO = new stINFO_NOTICEINFO();
		stNOTICEINFO.set(bBuffer);
	}

	~R_INFO_CONNECTREQ() {}

	public void clear()
	{
		lCHANNELLIST.Clear();
		lRANKLIST.Clear();
		stMYINFO.clear();
		stMYLEVEL.clear();
		stMYOPTION.clear();
		stNOTICEINFO.clear();
	}
}

//--------------------------------------------------------------------
// 랭킹 친구에게 골드 보내기
public class S_INFO_SENDGOLDREQ //4005
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;
	public string szTOID;
	public int nSENDGOLD;

	public S_INFO_SENDGOLDREQ()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szTOID = string.Empty;
		nSENDGOLD = 0;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);
		PKMAKER.make_String(bBuffer, szTOID);
		PKMAKER.make_Long(bBuffer, nSENDGOLD);

		GameSocket.WritePacket((int)IK.S_INFO_SENDGOLDREQ, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_SENDGOLDREQ() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szTOID = string.Empty;
		nSENDGOLD = 0;
	}
}

//--------------------------------------------------------------------
// 랭킹 친구에게 골드 보내기 결과 (보낸 골드, 남은 내 골드) (4006)
public class R_INFO_SENDGOLDREQ
{
	public int nISSUCCESS;
	public string szRESULTMSG;
	public int nSENDGOLD;
	public int nMYGOLD_H;
	public int nMYGOLD_L;

	public R_INFO_SENDGOLDREQ(ByteBuffer[] bBuffer)
	{
		nISSUCCESS = PKMAKER.get_Long(bBuffer);
		szRESULTMSG = PKMAKER.get_String(bBuffer);
		nSENDGOLD = PKMAKER.get_Long(bBuffer);
		nMYGOLD_H = PKMAKER.get_Long(bBuffer);
		nMYGOLD_L = PKMAKER.get_Long(bBuffer);
	}

	~R_INFO_SENDGOLDREQ() {}

	public void clear()
	{
		nISSUCCESS = 0;
		szRESULTMSG = string.Empty;
		nSENDGOLD = 0;
		nMYGOLD_H = 0;
		nMYGOLD_L = 0;
	}
}

//--------------------------------------------------------------------
// 채널 입장 확인
public class S_INFO_CHECKINCHANNEL //4007
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;
	public int nCHNO;

	public S_INFO_CHECKINCHANNEL()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nCHNO = 0;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);
		PKMAKER.make_Long(bBuffer, nCHNO);

		GameSocket.WritePacket((int)IK.S_INFO_CHECKINCHANNEL, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_CHECKINCHANNEL() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nCHNO = 0;
	}
}

//--------------------------------------------------------------------
// 채널 입장 확인 결과 (게임서버 주소) (4008)
public class R_INFO_CHECKINCHANNEL
{
	public int nISSUCCESS;
	public string szIP;
	public int nPORT;
	public int nCHNO;
	public string szERRMSG;

	public R_INFO_CHECKINCHANNEL(ByteBuffer[] bBuffer)
	{
		nISSUCCESS = PKMAKER.get_Long(bBuffer);
		szIP = PKMAKER.get_String(bBuffer);
		nPORT = PKMAKER.get_Long(bBuffer);
		nCHNO = PKMAKER.get_Long(bBuffer);
		szERRMSG = PKMAKER.get_String(bBuffer);
	}

	~R_INFO_CHECKINCHANNEL() {}

	public void clear()
	{
		nISSUCCESS = 0;
		szIP = string.Empty;
		nPORT = 0;
		nCHNO = 0;
		szERRMSG = string.Empty;
	}
}

//--------------------------------------------------------------------
// 채널 목록 (4009)
public class R_INFO_CHANNELLISTREQ
{
	public List<stINFO_CHANNELLIST> lCHANNELLIST;

	public R_INFO_CHANNELLISTREQ(ByteBuffer[] bBuffer)
	{
		lCHANNELLIST = new List<stINFO_CHANNELLIST>();
		int nCHANNELLISTCnt = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nCHANNELLISTCnt; ++i)
		{
			stINFO_CHANNELLIST iELEMENT = new stINFO_CHANNELLIST();
			iELEMENT.set(bBuffer);
			lCHANNELLIST.Add(iELEMENT);
		}
	}

	~R_INFO_CHANNELLISTREQ() {}

	public void clear()
	{
		lCHANNELLIST.Clear();
	}
}

//--------------------------------------------------------------------
// 메인홈 정보 요청
public class S_INFO_MAININFOREQ //4010
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;

	public S_INFO_MAININFOREQ()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);

		GameSocket.WritePacket((int)IK.S_INFO_MAININFOREQ, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_MAININFOREQ() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
	}
}

//--------------------------------------------------------------------
// 메인홈 정보 (4011)
public class R_INFO_MAININFOREQ
{
	public stINFO_MYINFO stMYINFO;
	public stINFO_MYLEVEL stMYLEVEL;
	public int nMYGOLD_H;
	public int nMYGOLD_L;
	public stINFO_NOTICEINFO stNOTICEINFO;
	public List<stINFO_CHANNELLIST> lCHANNELLIST;
	public List<stINFO_RANKINFO> lRANKLIST;

	public R_INFO_MAININFOREQ(ByteBuffer[] bBuffer)
	{
		stMYINFO = new stINFO_MYINFO();
		stMYINFO.set(bBuffer);
		stMYLEVEL = new stINFO_MYLEVEL();
		stMYLEVEL.set(bBuffer);
		nMYGOLD_H = PKMAKER.get_Long(bBuffer);
		nMYGOLD_L = PKMAKER.get_Long(bBuffer);
		stNOTICEINFO = new stINFO_NOTICEINFO();
		stNOTICEINFO.set(bBuffer);
		lCHANNELLIST = new List<stINFO_CHANNELLIST>();
		int nCHANNELLISTCnt = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nCHANNELLISTCnt; ++i)
		{
			stINFO_CHANNELLIST iELEMENT = new stINFO_CHANNELLIST();
			iELEMENT.set(bBuffer);
			lCHANNELLIST.Add(iELEMENT);
		}
		lRANKLIST = new List<stINFO_RANKINFO>();
		int nRANKLISTCnt = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nRANKLISTCnt; ++i)
		{
			stINFO_RANKINFO iELEMENT = new stINFO_RANKINFO();
			iELEMENT.set(bBuffer);
			lRANKLIST.Add(iELEMENT);
		}
	}

	~R_INFO_MAININFOREQ() {}

	public void clear()
	{
		stMYINFO.clear();
		stMYLEVEL.clear();
		nMYGOLD_H = 0;
		nMYGOLD_L = 0;
		stNOTICEINFO.clear();
		lCHANNELLIST.Clear();
		lRANKLIST.Clear();
	}
}

//--------------------------------------------------------------------
// 요청 에러 (nERRCODE 2: 다시 로그인) (4012)
public class R_INFO_REQERR
{
	public int nERRCODE;
	public string szERRMSG;

	public R_INFO_REQERR(ByteBuffer[] bBuffer)
	{
		nERRCODE = PKMAKER.get_Long(bBuffer);
		szERRMSG = PKMAKER.get_String(bBuffer);
	}

	~R_INFO_REQERR() {}

	public void clear()
	{
		nERRCODE = 0;
		szERRMSG = string.Empty;
	}
}

//--------------------------------------------------------------------
// 랭킹 요청
public class S_INFO_RANKINFOREQ //4013
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;

	public S_INFO_RANKINFOREQ()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);

		GameSocket.WritePacket((int)IK.S_INFO_RANKINFOREQ, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_RANKINFOREQ() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
	}
}

//--------------------------------------------------------------------
// 랭킹 (4014)
public class R_INFO_RANKINFOREQ
{
	public List<stINFO_RANKINFO> lRANKLIST;

	public R_INFO_RANKINFOREQ(ByteBuffer[] bBuffer)
	{
		lRANKLIST = new List<stINFO_RANKINFO>();
		int nRANKLISTCnt = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nRANKLISTCnt; ++i)
		{
			stINFO_RANKINFO iELEMENT = new stINFO_RANKINFO();
			iELEMENT.set(bBuffer);
			lRANKLIST.Add(iELEMENT);
		}
	}

	~R_INFO_RANKINFOREQ() {}

	public void clear()
	{
		lRANKLIST.Clear();
	}
}

//--------------------------------------------------------------------
// 채널 목록 요청
public class S_INFO_CHANNELLISTREQ //4015
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;

	public S_INFO_CHANNELLISTREQ()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);

		GameSocket.WritePacket((int)IK.S_INFO_CHANNELLISTREQ, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_CHANNELLISTREQ() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
	}
}

//--------------------------------------------------------------------
// 마이페이지 요청
public class S_INFO_MYPAGEREQ //4016
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;

	public S_INFO_MYPAGEREQ()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);

		GameSocket.WritePacket((int)IK.S_INFO_MYPAGEREQ, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_MYPAGEREQ() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
	}
}

//--------------------------------------------------------------------
// 마이페이지 (4017)
public class R_INFO_MYPAGEREQ
{
	public stINFO_MYPAGEINFO stMYINFO;
	public stINFO_MYLEVEL stMYLEVEL;
	public stINFO_MYOPTION stMYOPTION;
	public stINFO_MYPHOTO stMYPHOTO;

	public R_INFO_MYPAGEREQ(ByteBuffer[] bBuffer)
	{
		stMYINFO = new stINFO_MYPAGEINFO();
		stMYINFO.set(bBuffer);
		stMYLEVEL = new stINFO_MYLEVEL();
		stMYLEVEL.set(bBuffer);
		stMYOPTION = new stINFO_MYOPTION();
		stMYOPTION.set(bBuffer);
		stMYPHOTO = new stINFO_MYPHOTO();
		stMYPHOTO.set(bBuffer);
	}

	~R_INFO_MYPAGEREQ() {}

	public void clear()
	{
		stMYINFO.clear();
		stMYLEVEL.clear();
		stMYOPTION.clear();
		stMYPHOTO.clear();
	}
}

//--------------------------------------------------------------------
// 옵션 변경
public class S_INFO_OPTIONCHANGE //4018
{
	public string szID;
	public string szSID;
	public int nLANG;
	public int nRECMSG;
	public int nRECINVITEFRIEND;
	public string szSTATUSMSG;

	public S_INFO_OPTIONCHANGE()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		nRECMSG = 0;
		nRECINVITEFRIEND = 0;
		szSTATUSMSG = string.Empty;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_Long(bBuffer, nRECMSG);
		PKMAKER.make_Long(bBuffer, nRECINVITEFRIEND);
		PKMAKER.make_String(bBuffer, szSTATUSMSG);

		GameSocket.WritePacket((int)IK.S_INFO_OPTIONCHANGE, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_OPTIONCHANGE() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		nRECMSG = 0;
		nRECINVITEFRIEND = 0;
		szSTATUSMSG = string.Empty;
	}
}

//--------------------------------------------------------------------
// 옵션 변경 결과 (4019)
public class R_INFO_OPTIONCHANGE
{
	public int nISSUCCESS;
	public string szRESULTMSG;

	public R_INFO_OPTIONCHANGE(ByteBuffer[] bBuffer)
	{
		nISSUCCESS = PKMAKER.get_Long(bBuffer);
		szRESULTMSG = PKMAKER.get_String(bBuffer);
	}

	~R_INFO_OPTIONCHANGE() {}

	public void clear()
	{
		nISSUCCESS = 0;
		szRESULTMSG = string.Empty;
	}
}

//--------------------------------------------------------------------
// 내 사진 상태 요청
public class S_INFO_PHOTOINFOREQ //4020
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;

	public S_INFO_PHOTOINFOREQ()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);

		GameSocket.WritePacket((int)IK.S_INFO_PHOTOINFOREQ, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_PHOTOINFOREQ() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
	}
}

//--------------------------------------------------------------------
// 내 사진 상태 (4021)
public class R_INFO_PHOTOINFOREQ
{
	public stINFO_MYPHOTO stMYPHOTO;

	public R_INFO_PHOTOINFOREQ(ByteBuffer[] bBuffer)
	{
		stMYPHOTO = new stINFO_MYPHOTO();
		stMYPHOTO.set(bBuffer);
	}

	~R_INFO_PHOTOINFOREQ() {}

	public void clear()
	{
		stMYPHOTO.clear();
	}
}

//--------------------------------------------------------------------
// 계정 연동 (0: 게임 계정, 1: 페이스북)
public class S_INFO_INTERWORK //4022
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;
	public int nPROVIDECODE;
	public string szPROVIDEID;
	public string szPROVIDEPW;

	public S_INFO_INTERWORK()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nPROVIDECODE = 0;
		szPROVIDEID = string.Empty;
		szPROVIDEPW = string.Empty;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);
		PKMAKER.make_Long(bBuffer, nPROVIDECODE);
		PKMAKER.make_String(bBuffer, szPROVIDEID);
		PKMAKER.make_String(bBuffer, szPROVIDEPW);

		GameSocket.WritePacket((int)IK.S_INFO_INTERWORK, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_INTERWORK() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nPROVIDECODE = 0;
		szPROVIDEID = string.Empty;
		szPROVIDEPW = string.Empty;
	}
}

//--------------------------------------------------------------------
// 계정 연동 결과 (4023)
public class R_INFO_INTERWORK
{
	public int nISSUCCESS;
	public string szRESULTMSG;

	public R_INFO_INTERWORK(ByteBuffer[] bBuffer)
	{
		nISSUCCESS = PKMAKER.get_Long(bBuffer);
		szRESULTMSG = PKMAKER.get_String(bBuffer);
	}

	~R_INFO_INTERWORK() {}

	public void clear()
	{
		nISSUCCESS = 0;
		szRESULTMSG = string.Empty;
	}
}

//--------------------------------------------------------------------
// 주소록 동기화 준비
public class S_INFO_SYNCADDRESSREADY //4024
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;

	public S_INFO_SYNCADDRESSREADY()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);

		GameSocket.WritePacket((int)IK.S_INFO_SYNCADDRESSREADY, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_SYNCADDRESSREADY() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
	}
}

//--------------------------------------------------------------------
// 주소록 동기화 준비 결과 (4025)
public class R_INFO_SYNCADDRESSREADY
{
	public int nISSUCCESS;
	public string szRESULTMSG;

	public R_INFO_SYNCADDRESSREADY(ByteBuffer[] bBuffer)
	{
		nISSUCCESS = PKMAKER.get_Long(bBuffer);
		szRESULTMSG = PKMAKER.get_String(bBuffer);
	}

	~R_INFO_SYNCADDRESSREADY() {}

	public void clear()
	{
		nISSUCCESS = 0;
		szRESULTMSG = string.Empty;
	}
}

//--------------------------------------------------------------------
// 주소록 동기화 데이터 (전화번호 목록)
public class S_INFO_SYNCADDRESSDATA //4026
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;
	public List<stSTRING> lADDRESSLIST;

	public S_INFO_SYNCADDRESSDATA()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		lADDRESSLIST = new List<stSTRING>();
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);
		int nLEN = lADDRESSLIST.Count;
		PKMAKER.make_Long(bBuffer, nLEN);
		for (int i = 0; i < nLEN; ++i)
		{
			lADDRESSLIST[i].get(bBuffer);
		}

		GameSocket.WritePacket((int)IK.S_INFO_SYNCADDRESSDATA, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_SYNCADDRESSDATA() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		lADDRESSLIST.Clear();
	}
}

//--------------------------------------------------------------------
// 주소록 동기화 결과 (4027)
public class R_INFO_SYNCADDRESSOK
{
	public int nISSUCCESS;
	public string szRESULTMSG;

	public R_INFO_SYNCADDRESSOK(ByteBuffer[] bBuffer)
	{
		nISSUCCESS = PKMAKER.get_Long(bBuffer);
		szRESULTMSG = PKMAKER.get_String(bBuffer);
	}

	~R_INFO_SYNCADDRESSOK() {}

	public void clear()
	{
		nISSUCCESS = 0;
		szRESULTMSG = string.Empty;
	}
}

//--------------------------------------------------------------------
// 뉴스 요청
public class S_INFO_NEWSREQ //4028
{
	public string szID;
	public string szSID;
	public int nLANG;

	public S_INFO_NEWSREQ()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);

		GameSocket.WritePacket((int)IK.S_INFO_NEWSREQ, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_NEWSREQ() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
	}
}

//--------------------------------------------------------------------
// 뉴스 (4029)
public class R_INFO_NEWSREQ
{
	public List<stINFO_NEWS> lNEWS;

	public R_INFO_NEWSREQ(ByteBuffer[] bBuffer)
	{
		lNEWS = new List<stINFO_NEWS>();
		int nNEWSCnt = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nNEWSCnt; ++i)
		{
			stINFO_NEWS iELEMENT = new stINFO_NEWS();
			iELEMENT.set(bBuffer);
			lNEWS.Add(iELEMENT);
		}
	}

	~R_INFO_NEWSREQ() {}

	public void clear()
	{
		lNEWS.Clear();
	}
}

//--------------------------------------------------------------------
// 이벤트 요청
public class S_INFO_EVENTREQ //4030
{
	public string szID;
	public string szSID;
	public int nLANG;

	public S_INFO_EVENTREQ()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);

		GameSocket.WritePacket((int)IK.S_INFO_EVENTREQ, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_EVENTREQ() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
	}
}

//--------------------------------------------------------------------
// 이벤트 (4031)
public class R_INFO_EVENTREQ
{
	public List<stINFO_NEWS> lNEW;

	public R_INFO_EVENTREQ(ByteBuffer[] bBuffer)
	{
		lNEW = new List<stINFO_NEWS>();
		int nNEWCnt = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nNEWCnt; ++i)
		{
			stINFO_NEWS iELEMENT = new stINFO_NEWS();
			iELEMENT.set(bBuffer);
			lNEW.Add(iELEMENT);
		}
	}

	~R_INFO_EVENTREQ() {}

	public void clear()
	{
		lNEW.Clear();
	}
}

//--------------------------------------------------------------------
// 내 골드/레벨 갱신 요청
public class S_INFO_REFRESHMINIUSERINFO //4034
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;

	public S_INFO_REFRESHMINIUSERINFO()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);

		GameSocket.WritePacket((int)IK.S_INFO_REFRESHMINIUSERINFO, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_REFRESHMINIUSERINFO() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
	}
}

//--------------------------------------------------------------------
// 내 골드/레벨 (4035)
public class R_INFO_REFRESHMINIUSERINFO
{
	public stINFO_MYINFO stMYINFO;
	public stINFO_MYLEVEL stMYLEVEL;
	public int nMYGOLD_H;
	public int nMYGOLD_L;

	public R_INFO_REFRESHMINIUSERINFO(ByteBuffer[] bBuffer)
	{
		stMYINFO = new stINFO_MYINFO();
		stMYINFO.set(bBuffer);
		stMYLEVEL = new stINFO_MYLEVEL();
		stMYLEVEL.set(bBuffer);
		nMYGOLD_H = PKMAKER.get_Long(bBuffer);
		nMYGOLD_L = PKMAKER.get_Long(bBuffer);
	}

	~R_INFO_REFRESHMINIUSERINFO() {}

	public void clear()
	{
		stMYINFO.clear();
		stMYLEVEL.clear();
		nMYGOLD_H = 0;
		nMYGOLD_L = 0;
	}
}

//--------------------------------------------------------------------
// 새 버전 확인 결과 (nINDEX 1: 새 버전) (4039)
public class R_INFO_VERSIONINFOREQ
{
	public int nINDEX;

	public R_INFO_VERSIONINFOREQ(ByteBuffer[] bBuffer)
	{
		nINDEX = PKMAKER.get_Long(bBuffer);
	}

	~R_INFO_VERSIONINFOREQ() {}

	public void clear()
	{
		nINDEX = 0;
	}
}

//--------------------------------------------------------------------
// 친구 목록 요청
public class S_INFO_FRIENDLISTREQ //4040
{
	public string szID;
	public string szSID;
	public int nLANG;

	public S_INFO_FRIENDLISTREQ()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);

		GameSocket.WritePacket((int)IK.S_INFO_FRIENDLISTREQ, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_FRIENDLISTREQ() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
	}
}

//--------------------------------------------------------------------
// 친구 목록 (4041)
public class R_INFO_FRIENDLISTREQ
{
	public List<stINFO_FRIENDINFO> lFRIENDLIST;

	public R_INFO_FRIENDLISTREQ(ByteBuffer[] bBuffer)
	{
		lFRIENDLIST = new List<stINFO_FRIENDINFO>();
		int nFRIENDLISTCnt = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nFRIENDLISTCnt; ++i)
		{
			stINFO_FRIENDINFO iELEMENT = new stINFO_FRIENDINFO();
			iELEMENT.set(bBuffer);
			lFRIENDLIST.Add(iELEMENT);
		}
	}

	~R_INFO_FRIENDLISTREQ() {}

	public void clear()
	{
		lFRIENDLIST.Clear();
	}
}

//--------------------------------------------------------------------
// 메시지 보내기 결과 (4043)
public class R_INFO_SENDMESSAGE
{
	public string szRESULTMSG;

	public R_INFO_SENDMESSAGE(ByteBuffer[] bBuffer)
	{
		szRESULTMSG = PKMAKER.get_String(bBuffer);
	}

	~R_INFO_SENDMESSAGE() {}

	public void clear()
	{
		szRESULTMSG = string.Empty;
	}
}

//--------------------------------------------------------------------
// 친구 추가됨 (4044)
public class R_INFO_FRIENDLISTADD
{
	public stINFO_FRIENDINFO stFRIEND;

	public R_INFO_FRIENDLISTADD(ByteBuffer[] bBuffer)
	{
		stFRIEND = new stINFO_FRIENDINFO();
		stFRIEND.set(bBuffer);
	}

	~R_INFO_FRIENDLISTADD() {}

	public void clear()
	{
		stFRIEND.clear();
	}
}

//--------------------------------------------------------------------
// 메시지 삭제됨 (4045)
public class R_INFO_DELMESSAGE
{
	public int nHMSGIDX;
	public int nLMSGIDX;

	public R_INFO_DELMESSAGE(ByteBuffer[] bBuffer)
	{
		nHMSGIDX = PKMAKER.get_Long(bBuffer);
		nLMSGIDX = PKMAKER.get_Long(bBuffer);
	}

	~R_INFO_DELMESSAGE() {}

	public void clear()
	{
		nHMSGIDX = 0;
		nLMSGIDX = 0;
	}
}

//--------------------------------------------------------------------
// 메시지 목록 요청 (페이지)
public class S_INFO_MSGLISTREQ //4046
{
	public string szID;
	public string szSID;
	public int nLANG;
	public int nREQPAGE;

	public S_INFO_MSGLISTREQ()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		nREQPAGE = 0;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_Long(bBuffer, nREQPAGE);

		GameSocket.WritePacket((int)IK.S_INFO_MSGLISTREQ, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_MSGLISTREQ() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		nREQPAGE = 0;
	}
}

//--------------------------------------------------------------------
// 메시지 목록 (한 페이지) (4047)
public class R_INFO_MSGLISTREQ
{
	public List<stINFO_MESSAGE> lMESSAGELIST;
	public int nPAGECNT;
	public int nMSGCNT;

	public R_INFO_MSGLISTREQ(ByteBuffer[] bBuffer)
	{
		lMESSAGELIST = new List<stINFO_MESSAGE>();
		int nMESSAGELISTCnt = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nMESSAGELISTCnt; ++i)
		{
			stINFO_MESSAGE iELEMENT = new stINFO_MESSAGE();
			iELEMENT.set(bBuffer);
			lMESSAGELIST.Add(iELEMENT);
		}
		nPAGECNT = PKMAKER.get_Long(bBuffer);
		nMSGCNT = PKMAKER.get_Long(bBuffer);
	}

	~R_INFO_MSGLISTREQ() {}

	public void clear()
	{
		lMESSAGELIST.Clear();
		nPAGECNT = 0;
		nMSGCNT = 0;
	}
}

//--------------------------------------------------------------------
// 차단 목록 요청
public class S_INFO_BLOCKLISTREQ //4048
{
	public string szID;
	public string szSID;
	public int nLANG;

	public S_INFO_BLOCKLISTREQ()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);

		GameSocket.WritePacket((int)IK.S_INFO_BLOCKLISTREQ, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_BLOCKLISTREQ() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
	}
}

//--------------------------------------------------------------------
// 차단 목록 (4049)
public class R_INFO_BLOCKLISTREQ
{
	public List<stINFO_BLOCKFRIEND> lBLOCKLIST;

	public R_INFO_BLOCKLISTREQ(ByteBuffer[] bBuffer)
	{
		lBLOCKLIST = new List<stINFO_BLOCKFRIEND>();
		int nBLOCKLISTCnt = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nBLOCKLISTCnt; ++i)
		{
			stINFO_BLOCKFRIEND iELEMENT = new stINFO_BLOCKFRIEND();
			iELEMENT.set(bBuffer);
			lBLOCKLIST.Add(iELEMENT);
		}
	}

	~R_INFO_BLOCKLISTREQ() {}

	public void clear()
	{
		lBLOCKLIST.Clear();
	}
}

//--------------------------------------------------------------------
// 차단 / 해제
public class S_INFO_BLOCKFRIEND //4050
{
	public string szID;
	public string szSID;
	public int nLANG;
	public int nISFRIEND;
	public stINFO_BLOCKFRIEND stBLOCKFRIEND;
	public int nBLOCKTYPE;

	public S_INFO_BLOCKFRIEND()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		nISFRIEND = 0;
		stBLOCKFRIEND = new stINFO_BLOCKFRIEND();
		nBLOCKTYPE = 0;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_Long(bBuffer, nISFRIEND);
		stBLOCKFRIEND.get(bBuffer);
		PKMAKER.make_Long(bBuffer, nBLOCKTYPE);

		GameSocket.WritePacket((int)IK.S_INFO_BLOCKFRIEND, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_BLOCKFRIEND() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		nISFRIEND = 0;
		stBLOCKFRIEND.clear();
		nBLOCKTYPE = 0;
	}
}

//--------------------------------------------------------------------
// 차단 / 해제 결과 (4051)
public class R_INFO_BLOCKFRIEND
{
	public string szRESULTMSG;
	public int nISSUCCESS;
	public int nBLOCKTYPE;
	public stINFO_BLOCKFRIEND stBLOCKFRIEND;

	public R_INFO_BLOCKFRIEND(ByteBuffer[] bBuffer)
	{
		szRESULTMSG = PKMAKER.get_String(bBuffer);
		nISSUCCESS = PKMAKER.get_Long(bBuffer);
		nBLOCKTYPE = PKMAKER.get_Long(bBuffer);
		stBLOCKFRIEND = new stINFO_BLOCKFRIEND();
		stBLOCKFRIEND.set(bBuffer);
	}

	~R_INFO_BLOCKFRIEND() {}

	public void clear()
	{
		szRESULTMSG = string.Empty;
		nISSUCCESS = 0;
		nBLOCKTYPE = 0;
		stBLOCKFRIEND.clear();
	}
}

//--------------------------------------------------------------------
// 친구 찾기 (닉네임)
public class S_INFO_FINDFRIEND //4052
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;
	public string szSEARCHNICK;

	public S_INFO_FINDFRIEND()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szSEARCHNICK = string.Empty;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);
		PKMAKER.make_String(bBuffer, szSEARCHNICK);

		GameSocket.WritePacket((int)IK.S_INFO_FINDFRIEND, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_FINDFRIEND() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szSEARCHNICK = string.Empty;
	}
}

//--------------------------------------------------------------------
// 친구 찾기 결과 (4053)
// No field of it is read in src (PANEL_FindFriend takes the whole packet); it carries the
// users found, as friend-list rows.
public class R_INFO_FINDFRIEND
{
	public List<stINFO_FRIENDINFO> lFINDLIST;

	public R_INFO_FINDFRIEND(ByteBuffer[] bBuffer)
	{
		lFINDLIST = new List<stINFO_FRIENDINFO>();
		int nFINDLISTCnt = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nFINDLISTCnt; ++i)
		{
			stINFO_FRIENDINFO iELEMENT = new stINFO_FRIENDINFO();
			iELEMENT.set(bBuffer);
			lFINDLIST.Add(iELEMENT);
		}
	}

	~R_INFO_FINDFRIEND() {}

	public void clear()
	{
		lFINDLIST.Clear();
	}
}

//--------------------------------------------------------------------
// 유저정보 요청
public class S_INFO_USERINFOREQ //4054
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;
	public string szREQID;

	public S_INFO_USERINFOREQ()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szREQID = string.Empty;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);
		PKMAKER.make_String(bBuffer, szREQID);

		GameSocket.WritePacket((int)IK.S_INFO_USERINFOREQ, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_USERINFOREQ() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szREQID = string.Empty;
	}
}

//--------------------------------------------------------------------
// 유저정보 (4055)
public class R_INFO_USERINFOREQ
{
	public stINFO_USERINFO stUSERINFO;
	public stINFO_USERINFOEXT stUSERINFOEXT;

	public R_INFO_USERINFOREQ(ByteBuffer[] bBuffer)
	{
		stUSERINFO = new stINFO_USERINFO();
		stUSERINFO.set(bBuffer);
		stUSERINFOEXT = new stINFO_USERINFOEXT();
		stUSERINFOEXT.set(bBuffer);
	}

	~R_INFO_USERINFOREQ() {}

	public void clear()
	{
		stUSERINFO.clear();
		stUSERINFOEXT.clear();
	}
}

//--------------------------------------------------------------------
// 받은 선물함 요청
public class S_INFO_GOLDBOXREQ //4056
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;

	public S_INFO_GOLDBOXREQ()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);

		GameSocket.WritePacket((int)IK.S_INFO_GOLDBOXREQ, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_GOLDBOXREQ() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
	}
}

//--------------------------------------------------------------------
// 받은 선물함 (4057)
public class R_INFO_GOLDBOXREQ
{
	public List<stINFO_GOLDBOXMSG> lGOLDBOXLIST;

	public R_INFO_GOLDBOXREQ(ByteBuffer[] bBuffer)
	{
		lGOLDBOXLIST = new List<stINFO_GOLDBOXMSG>();
		int nGOLDBOXLISTCnt = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nGOLDBOXLISTCnt; ++i)
		{
			stINFO_GOLDBOXMSG iELEMENT = new stINFO_GOLDBOXMSG();
			iELEMENT.set(bBuffer);
			lGOLDBOXLIST.Add(iELEMENT);
		}
	}

	~R_INFO_GOLDBOXREQ() {}

	public void clear()
	{
		lGOLDBOXLIST.Clear();
	}
}

//--------------------------------------------------------------------
// 선물 받기 (nISALL 1: 모두)
public class S_INFO_GOLDBOXRECREQ //4058
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;
	public int nHMSGIDX;
	public int nLMSGIDX;
	public int nISALL;

	public S_INFO_GOLDBOXRECREQ()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nHMSGIDX = 0;
		nLMSGIDX = 0;
		nISALL = 0;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);
		PKMAKER.make_Long(bBuffer, nHMSGIDX);
		PKMAKER.make_Long(bBuffer, nLMSGIDX);
		PKMAKER.make_Long(bBuffer, nISALL);

		GameSocket.WritePacket((int)IK.S_INFO_GOLDBOXRECREQ, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_GOLDBOXRECREQ() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nHMSGIDX = 0;
		nLMSGIDX = 0;
		nISALL = 0;
	}
}

//--------------------------------------------------------------------
// 선물 받기 결과 (받은 선물, 남은 내 골드) (4059)
public class R_INFO_GOLDBOXRECREQ
{
	public int nISSUCCESS;
	public string szRESULTMSG;
	public int nHMSGIDX;
	public int nLMSGIDX;
	public int nISALL;
	public int nMYGOLD_H;
	public int nMYGOLD_L;

	public R_INFO_GOLDBOXRECREQ(ByteBuffer[] bBuffer)
	{
		nISSUCCESS = PKMAKER.get_Long(bBuffer);
		szRESULTMSG = PKMAKER.get_String(bBuffer);
		nHMSGIDX = PKMAKER.get_Long(bBuffer);
		nLMSGIDX = PKMAKER.get_Long(bBuffer);
		nISALL = PKMAKER.get_Long(bBuffer);
		nMYGOLD_H = PKMAKER.get_Long(bBuffer);
		nMYGOLD_L = PKMAKER.get_Long(bBuffer);
	}

	~R_INFO_GOLDBOXRECREQ() {}

	public void clear()
	{
		nISSUCCESS = 0;
		szRESULTMSG = string.Empty;
		nHMSGIDX = 0;
		nLMSGIDX = 0;
		nISALL = 0;
		nMYGOLD_H = 0;
		nMYGOLD_L = 0;
	}
}

//--------------------------------------------------------------------
// 좋아요
public class S_INFO_SENDUSERLIKE //4064
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szREQID;

	public S_INFO_SENDUSERLIKE()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szREQID = string.Empty;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szREQID);

		GameSocket.WritePacket((int)IK.S_INFO_SENDUSERLIKE, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_SENDUSERLIKE() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szREQID = string.Empty;
	}
}

//--------------------------------------------------------------------
// 좋아요 결과 (4065)
public class R_INFO_SENDUSERLIKE
{
	public int nISSUCCESS;
	public string szRESULTMSG;

	public R_INFO_SENDUSERLIKE(ByteBuffer[] bBuffer)
	{
		nISSUCCESS = PKMAKER.get_Long(bBuffer);
		szRESULTMSG = PKMAKER.get_String(bBuffer);
	}

	~R_INFO_SENDUSERLIKE() {}

	public void clear()
	{
		nISSUCCESS = 0;
		szRESULTMSG = string.Empty;
	}
}

//--------------------------------------------------------------------
// 푸시 설정 (nDEVICETYPE 1: iOS, 2: Android)
public class S_INFO_SETPUSHMESSAGE //4071
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;
	public int nDEVICETYPE;
	public int nSETRECEIVE;
	public string szDEVICEID;

	public S_INFO_SETPUSHMESSAGE()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nDEVICETYPE = 0;
		nSETRECEIVE = 0;
		szDEVICEID = string.Empty;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);
		PKMAKER.make_Long(bBuffer, nDEVICETYPE);
		PKMAKER.make_Long(bBuffer, nSETRECEIVE);
		PKMAKER.make_String(bBuffer, szDEVICEID);

		GameSocket.WritePacket((int)IK.S_INFO_SETPUSHMESSAGE, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_SETPUSHMESSAGE() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nDEVICETYPE = 0;
		nSETRECEIVE = 0;
		szDEVICEID = string.Empty;
	}
}

//--------------------------------------------------------------------
// 푸시 설정 결과 (4072)
public class R_INFO_SETPUSHMESSAGE
{
	public int nISSUCCESS;
	public int nSETVALUE;
	public string szRESULTMSG;

	public R_INFO_SETPUSHMESSAGE(ByteBuffer[] bBuffer)
	{
		nISSUCCESS = PKMAKER.get_Long(bBuffer);
		nSETVALUE = PKMAKER.get_Long(bBuffer);
		szRESULTMSG = PKMAKER.get_String(bBuffer);
	}

	~R_INFO_SETPUSHMESSAGE() {}

	public void clear()
	{
		nISSUCCESS = 0;
		nSETVALUE = 0;
		szRESULTMSG = string.Empty;
	}
}

//--------------------------------------------------------------------
// 메시지 보내기 / 답장 / 친구 요청 수락 / 삭제 (nMSGTYPE)
public class S_INFO_SENDMESSAGE2 //4073
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;
	public string szTOID;
	public string szTONICK;
	public int nMSGTYPE;
	public string szMSG;
	public int nHMSGIDX;
	public int nLMSGIDX;
	public int nGAMECODENUM;

	public S_INFO_SENDMESSAGE2()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szTOID = string.Empty;
		szTONICK = string.Empty;
		nMSGTYPE = 0;
		szMSG = string.Empty;
		nHMSGIDX = 0;
		nLMSGIDX = 0;
		nGAMECODENUM = 0;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);
		PKMAKER.make_String(bBuffer, szTOID);
		PKMAKER.make_String(bBuffer, szTONICK);
		PKMAKER.make_Long(bBuffer, nMSGTYPE);
		PKMAKER.make_String(bBuffer, szMSG);
		PKMAKER.make_Long(bBuffer, nHMSGIDX);
		PKMAKER.make_Long(bBuffer, nLMSGIDX);
		PKMAKER.make_Long(bBuffer, nGAMECODENUM);

		GameSocket.WritePacket((int)IK.S_INFO_SENDMESSAGE2, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_SENDMESSAGE2() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szTOID = string.Empty;
		szTONICK = string.Empty;
		nMSGTYPE = 0;
		szMSG = string.Empty;
		nHMSGIDX = 0;
		nLMSGIDX = 0;
		nGAMECODENUM = 0;
	}
}

//--------------------------------------------------------------------
// 새 버전 확인
public class S_INFO_VERSIONINFOREQ2 //4077
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szVERSION;
	public int nDEVICETYPE;
	public string szPROVIDEID;

	public S_INFO_VERSIONINFOREQ2()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szVERSION = string.Empty;
		nDEVICETYPE = 0;
		szPROVIDEID = string.Empty;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szVERSION);
		PKMAKER.make_Long(bBuffer, nDEVICETYPE);
		PKMAKER.make_String(bBuffer, szPROVIDEID);

		GameSocket.WritePacket((int)IK.S_INFO_VERSIONINFOREQ2, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_VERSIONINFOREQ2() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szVERSION = string.Empty;
		nDEVICETYPE = 0;
		szPROVIDEID = string.Empty;
	}
}

//--------------------------------------------------------------------
// 끊긴 게임 확인 (재접속 알림 4079 요청)
public class S_INFO_ACTIVITYCHECK //4078
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;

	public S_INFO_ACTIVITYCHECK()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);

		GameSocket.WritePacket((int)IK.S_INFO_ACTIVITYCHECK, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_ACTIVITYCHECK() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
	}
}

//--------------------------------------------------------------------
// 끊긴 게임 재입장 알림 (채널, 벌금) (4079)
public class R_INFO_NOTICERECONNECTION
{
	public string szMSG;
	public int nCHNO;
	public int nPENALTY_H;
	public int nPENALTY_L;

	public R_INFO_NOTICERECONNECTION(ByteBuffer[] bBuffer)
	{
		szMSG = PKMAKER.get_String(bBuffer);
		nCHNO = PKMAKER.get_Long(bBuffer);
		nPENALTY_H = PKMAKER.get_Long(bBuffer);
		nPENALTY_L = PKMAKER.get_Long(bBuffer);
	}

	~R_INFO_NOTICERECONNECTION() {}

	public void clear()
	{
		szMSG = string.Empty;
		nCHNO = 0;
		nPENALTY_H = 0;
		nPENALTY_L = 0;
	}
}

//--------------------------------------------------------------------
// 끊긴 게임 재입장 (nCHNO 0: 안함)
public class S_INFO_RECONNECTIONGAME //4080
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;
	public int nCHNO;

	public S_INFO_RECONNECTIONGAME()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nCHNO = 0;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);
		PKMAKER.make_Long(bBuffer, nCHNO);

		GameSocket.WritePacket((int)IK.S_INFO_RECONNECTIONGAME, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_RECONNECTIONGAME() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nCHNO = 0;
	}
}

//--------------------------------------------------------------------
// 페이스북 초대 보상 정보 요청
public class S_INFO_FBINVITEINFO //4101
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;
	public string szFACEBOOKIDNO;

	public S_INFO_FBINVITEINFO()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szFACEBOOKIDNO = string.Empty;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);
		PKMAKER.make_String(bBuffer, szFACEBOOKIDNO);

		GameSocket.WritePacket((int)IK.S_INFO_FBINVITEINFO, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_FBINVITEINFO() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szFACEBOOKIDNO = string.Empty;
	}
}

//--------------------------------------------------------------------
// 페이스북 초대 보상 정보 (4102)
public class R_INFO_FBINVITEINFO
{
	public string szRESULTMSG;
	public List<stINFO_FBINVITEDATA> lINVITELIST;

	public R_INFO_FBINVITEINFO(ByteBuffer[] bBuffer)
	{
		szRESULTMSG = PKMAKER.get_String(bBuffer);
		lINVITELIST = new List<stINFO_FBINVITEDATA>();
		int nINVITELISTCnt = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nINVITELISTCnt; ++i)
		{
			stINFO_FBINVITEDATA iELEMENT = new stINFO_FBINVITEDATA();
			iELEMENT.set(bBuffer);
			lINVITELIST.Add(iELEMENT);
		}
	}

	~R_INFO_FBINVITEINFO() {}

	public void clear()
	{
		szRESULTMSG = string.Empty;
		lINVITELIST.Clear();
	}
}

//--------------------------------------------------------------------
// 페이스북 초대 수
public class S_INFO_FBINVITECOUNT //4103
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;
	public int nINVITECNT;

	public S_INFO_FBINVITECOUNT()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nINVITECNT = 0;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);
		PKMAKER.make_Long(bBuffer, nINVITECNT);

		GameSocket.WritePacket((int)IK.S_INFO_FBINVITECOUNT, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_FBINVITECOUNT() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nINVITECNT = 0;
	}
}

//--------------------------------------------------------------------
// 골드 선물
public class S_INFO_USERGOLDGIFTREQ //4104
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;
	public int nRANKREFRESH;
	public int nSENDGOLD_H;
	public int nSENDGOLD_L;
	public string szTOID;

	public S_INFO_USERGOLDGIFTREQ()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nRANKREFRESH = 0;
		nSENDGOLD_H = 0;
		nSENDGOLD_L = 0;
		szTOID = string.Empty;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);
		PKMAKER.make_Long(bBuffer, nRANKREFRESH);
		PKMAKER.make_Long(bBuffer, nSENDGOLD_H);
		PKMAKER.make_Long(bBuffer, nSENDGOLD_L);
		PKMAKER.make_String(bBuffer, szTOID);

		GameSocket.WritePacket((int)IK.S_INFO_USERGOLDGIFTREQ, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_USERGOLDGIFTREQ() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nRANKREFRESH = 0;
		nSENDGOLD_H = 0;
		nSENDGOLD_L = 0;
		szTOID = string.Empty;
	}
}

//--------------------------------------------------------------------
// 골드 선물 결과 (4105)
public class R_INFO_USERGOLDGIFTREQ
{
	public string szRESULTMSG;

	public R_INFO_USERGOLDGIFTREQ(ByteBuffer[] bBuffer)
	{
		szRESULTMSG = PKMAKER.get_String(bBuffer);
	}

	~R_INFO_USERGOLDGIFTREQ() {}

	public void clear()
	{
		szRESULTMSG = string.Empty;
	}
}

//--------------------------------------------------------------------
// 페이스북 족보 공유 정보 요청
public class S_INFO_FBCASESHAREINFOREQ //4106
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;
	public int nMSGIDX_H;
	public int nMSGIDX_L;

	public S_INFO_FBCASESHAREINFOREQ()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nMSGIDX_H = 0;
		nMSGIDX_L = 0;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);
		PKMAKER.make_Long(bBuffer, nMSGIDX_H);
		PKMAKER.make_Long(bBuffer, nMSGIDX_L);

		GameSocket.WritePacket((int)IK.S_INFO_FBCASESHAREINFOREQ, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_FBCASESHAREINFOREQ() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		nMSGIDX_H = 0;
		nMSGIDX_L = 0;
	}
}

//--------------------------------------------------------------------
// 페이스북 족보 공유 정보 (4107)
public class R_INFO_FBCASESHAREINFOREQ
{
	public string szCASECD;
	public string szPOSTMSG;

	public R_INFO_FBCASESHAREINFOREQ(ByteBuffer[] bBuffer)
	{
		szCASECD = PKMAKER.get_String(bBuffer);
		szPOSTMSG = PKMAKER.get_String(bBuffer);
	}

	~R_INFO_FBCASESHAREINFOREQ() {}

	public void clear()
	{
		szCASECD = string.Empty;
		szPOSTMSG = string.Empty;
	}
}

//--------------------------------------------------------------------
// 페이스북 족보 공유 보상
public class S_INFO_FBCASESHAREREWARD //4108
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;
	public string szFACEBOOKIDNO;
	public int nMSGIDX_H;
	public int nMSGIDX_L;
	public string szCASECD;

	public S_INFO_FBCASESHAREREWARD()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szFACEBOOKIDNO = string.Empty;
		nMSGIDX_H = 0;
		nMSGIDX_L = 0;
		szCASECD = string.Empty;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);
		PKMAKER.make_String(bBuffer, szFACEBOOKIDNO);
		PKMAKER.make_Long(bBuffer, nMSGIDX_H);
		PKMAKER.make_Long(bBuffer, nMSGIDX_L);
		PKMAKER.make_String(bBuffer, szCASECD);

		GameSocket.WritePacket((int)IK.S_INFO_FBCASESHAREREWARD, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_FBCASESHAREREWARD() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szFACEBOOKIDNO = string.Empty;
		nMSGIDX_H = 0;
		nMSGIDX_L = 0;
		szCASECD = string.Empty;
	}
}

//--------------------------------------------------------------------
// 페이스북 족보 공유 보상 결과 (4109)
public class R_INFO_FBCASESHAREREWARD
{
	public string szRESULTMSG;

	public R_INFO_FBCASESHAREREWARD(ByteBuffer[] bBuffer)
	{
		szRESULTMSG = PKMAKER.get_String(bBuffer);
	}

	~R_INFO_FBCASESHAREREWARD() {}

	public void clear()
	{
		szRESULTMSG = string.Empty;
	}
}

//--------------------------------------------------------------------
// 금고 정보 요청
public class S_INFO_SAFEBOXINFOREQ //4111
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;

	public S_INFO_SAFEBOXINFOREQ()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);

		GameSocket.WritePacket((int)IK.S_INFO_SAFEBOXINFOREQ, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_SAFEBOXINFOREQ() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
	}
}

//--------------------------------------------------------------------
// 금고 정보 (남은 횟수, 내 골드, 금고 골드, 입출금 내역) (4112)
public class R_INFO_SAFEBOXINFOREQ
{
	public int nLIMITCOUNT;
	public int nMYGOLD_H;
	public int nMYGOLD_L;
	public int nSAFEGOLD_H;
	public int nSAFEGOLD_L;
	public List<stINFO_SAFEGOLDINFO> lITEMINFO;

	public R_INFO_SAFEBOXINFOREQ(ByteBuffer[] bBuffer)
	{
		nLIMITCOUNT = PKMAKER.get_Long(bBuffer);
		nMYGOLD_H = PKMAKER.get_Long(bBuffer);
		nMYGOLD_L = PKMAKER.get_Long(bBuffer);
		nSAFEGOLD_H = PKMAKER.get_Long(bBuffer);
		nSAFEGOLD_L = PKMAKER.get_Long(bBuffer);
		lITEMINFO = new List<stINFO_SAFEGOLDINFO>();
		int nITEMINFOCnt = PKMAKER.get_Long(bBuffer);
		for (int i = 0; i < nITEMINFOCnt; ++i)
		{
			stINFO_SAFEGOLDINFO iELEMENT = new stINFO_SAFEGOLDINFO();
			iELEMENT.set(bBuffer);
			lITEMINFO.Add(iELEMENT);
		}
	}

	~R_INFO_SAFEBOXINFOREQ() {}

	public void clear()
	{
		nLIMITCOUNT = 0;
		nMYGOLD_H = 0;
		nMYGOLD_L = 0;
		nSAFEGOLD_H = 0;
		nSAFEGOLD_L = 0;
		lITEMINFO.Clear();
	}
}

//--------------------------------------------------------------------
// 금고 입출금 (szTYPE "IN" / "OUT", nALLOUT 1: 전액 출금)
public class S_INFO_SAFEBOXIOREQ //4113
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;
	public string szTYPE;
	public int nTRANSGOLD_H;
	public int nTRANSGOLD_L;
	public int nALLOUT;

	public S_INFO_SAFEBOXIOREQ()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szTYPE = string.Empty;
		nTRANSGOLD_H = 0;
		nTRANSGOLD_L = 0;
		nALLOUT = 0;
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);
		PKMAKER.make_String(bBuffer, szTYPE);
		PKMAKER.make_Long(bBuffer, nTRANSGOLD_H);
		PKMAKER.make_Long(bBuffer, nTRANSGOLD_L);
		PKMAKER.make_Long(bBuffer, nALLOUT);

		GameSocket.WritePacket((int)IK.S_INFO_SAFEBOXIOREQ, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_SAFEBOXIOREQ() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szTYPE = string.Empty;
		nTRANSGOLD_H = 0;
		nTRANSGOLD_L = 0;
		nALLOUT = 0;
	}
}

//--------------------------------------------------------------------
// 금고 입출금 결과 (4114)
public class R_INFO_SAFEBOXIOREQ
{
	public int nISSUCCESS;
	public string szRESULTMSG;

	public R_INFO_SAFEBOXIOREQ(ByteBuffer[] bBuffer)
	{
		nISSUCCESS = PKMAKER.get_Long(bBuffer);
		szRESULTMSG = PKMAKER.get_String(bBuffer);
	}

	~R_INFO_SAFEBOXIOREQ() {}

	public void clear()
	{
		nISSUCCESS = 0;
		szRESULTMSG = string.Empty;
	}
}

//--------------------------------------------------------------------
// 휴대폰 인증번호 요청
public class S_INFO_REQAUTHPHONEREADY //4066
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;
	public string szPHONENUM;

	public S_INFO_REQAUTHPHONEREADY()
	{
		clear();
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);
		PKMAKER.make_String(bBuffer, szPHONENUM);

		GameSocket.WritePacket((int)IK.S_INFO_REQAUTHPHONEREADY, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_REQAUTHPHONEREADY() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szPHONENUM = string.Empty;
	}
}

public class R_INFO_REQAUTHPHONEREADY
{
	public int nISSUCCESS;
	public string szRESULTMSG;

	public R_INFO_REQAUTHPHONEREADY(ByteBuffer[] bBuffer)
	{
		nISSUCCESS = PKMAKER.get_Long(bBuffer);
		szRESULTMSG = PKMAKER.get_String(bBuffer);
	}

	~R_INFO_REQAUTHPHONEREADY() {}

	public void clear()
	{
		nISSUCCESS = 0;
		szRESULTMSG = string.Empty;
	}
}

//--------------------------------------------------------------------
// 휴대폰 인증번호 확인
public class S_INFO_REQAUTHPHONE //4068
{
	public string szID;
	public string szSID;
	public int nLANG;
	public string szGAMECODE;
	public string szPHONENUM;
	public string szAUTHNUM;

	public S_INFO_REQAUTHPHONE()
	{
		clear();
	}

	public void send()
	{
		ByteBuffer bBuffer = new ByteBuffer();

		PKMAKER.make_String(bBuffer, szID);
		PKMAKER.make_String(bBuffer, szSID);
		PKMAKER.make_Long(bBuffer, nLANG);
		PKMAKER.make_String(bBuffer, szGAMECODE);
		PKMAKER.make_String(bBuffer, szPHONENUM);
		PKMAKER.make_String(bBuffer, szAUTHNUM);

		GameSocket.WritePacket((int)IK.S_INFO_REQAUTHPHONE, bBuffer.array(), bBuffer._nAddPos);
	}

	~S_INFO_REQAUTHPHONE() {}

	public void clear()
	{
		szID = string.Empty;
		szSID = string.Empty;
		nLANG = 0;
		szGAMECODE = string.Empty;
		szPHONENUM = string.Empty;
		szAUTHNUM = string.Empty;
	}
}

public class R_INFO_REQAUTHPHONE
{
	public int nISSUCCESS;
	public string szRESULTMSG;

	public R_INFO_REQAUTHPHONE(ByteBuffer[] bBuffer)
	{
		nISSUCCESS = PKMAKER.get_Long(bBuffer);
		szRESULTMSG = PKMAKER.get_String(bBuffer);
	}

	~R_INFO_REQAUTHPHONE() {}

	public void clear()
	{
		nISSUCCESS = 0;
		szRESULTMSG = string.Empty;
	}
}
