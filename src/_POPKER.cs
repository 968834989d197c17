/*
 * Defines poker-table message records that are exchanged with the game server, and turns each one
 * to and from a ByteBuffer. Each record reads itself in set by taking fields in a fixed order from
 * the shared ByteBuffer array, using PKMAKER readers and nested set calls. It writes the same
 * order back in get using PKMAKER writers, so set, get and the server layout must stay in step
 * field by field. Lists travel as a get_Long count followed by that many item records. R_ classes
 * parse inside their constructor, and S_REQ_SITDOWN builds and sends its own packet through
 * GameSocket.
 */
using UnityEngine;
using System.Collections.Generic;

////////////////////////////////////  S->C  //////////////////////////////////////

public class stRESULTDATA
{
	public stUSER_BASE		 stUSER;			// 플레이어의 정보
	public stINT64			 stMONEY;			// 플레이어의 머니정보
	public stINT64			 stGAP_MONEY;		// +-머니 정보
	public int				 nWINLOSE;			// 승 패 정보
	public int				 nMOVETIME;
	public int				 nJOKBO1;			// 족보
	public int				 nTOPNO;			// 1등유저 정보
	public stINT64			 stRESULTMONEY;		// 결과 머니 정보
	
	public stRESULTDATA()
	{
		stUSER				 = new stUSER_BASE();
		stMONEY				 = new stINT64();
		stGAP_MONEY			 = new stINT64();
		nWINLOSE			 = 0;
		nMOVETIME			 = 0;
		nJOKBO1				 = 0;
		nTOPNO				 = 0;
		stRESULTMONEY		 = new stINT64();
	}
	~stRESULTDATA()
	{
	}
	
	/// <summary>
	/// Reads user, money and gap money first, then nWINLOSE, nMOVETIME (a long), nJOKBO1 and
	/// nTOPNO, and ends with result money. Every nested set and PKMAKER read advances the shared
	/// buffer, so moving or retyping one line shifts every field after it.
	/// </summary>
	public void set(ByteBuffer[] bBuffer)
	{
		stUSER.set(bBuffer);
		stMONEY.set(bBuffer);
		stGAP_MONEY.set(bBuffer);
		nWINLOSE			 = PKMAKER.get_Byte(bBuffer);
		nMOVETIME			 = PKMAKER.get_Long(bBuffer);
		nJOKBO1				 = PKMAKER.get_Byte(bBuffer);
		nTOPNO				 = PKMAKER.get_Byte(bBuffer);
		stRESULTMONEY.set(bBuffer);

	}
	
	/// <summary>
	/// Mirrors set step for step, so a buffer written here reads back into the same fields through
	/// set.
	/// </summary>
	public void get(ByteBuffer bBuffer)
	{
		stUSER.get(bBuffer);
		stMONEY.get(bBuffer);
		stGAP_MONEY.get(bBuffer);
		PKMAKER.make_Byte(bBuffer,nWINLOSE);
		PKMAKER.make_Long(bBuffer,nMOVETIME);
		PKMAKER.make_Byte(bBuffer,nJOKBO1);
		PKMAKER.make_Byte(bBuffer,nTOPNO);
		stRESULTMONEY.get(bBuffer);

	}
	
	/// <summary>
	/// Resets values in place: nested objects are cleared rather than replaced, so anything still
	/// holding a reference to stUSER or the money objects sees the cleared state.
	/// </summary>
	public void clear()
	{
		stUSER.clear();
		stMONEY.clear();
		stGAP_MONEY.clear();
		nWINLOSE				 = 0;
		nMOVETIME				 = 0;
		nJOKBO1					 = 0;
		nTOPNO					 = 0;
		stRESULTMONEY.clear();
	}
};

/// <summary>
/// Holds one player's status flags, hand values, result money, card list and current bet as carried
/// in a state packet.
/// </summary>
public class stSTATE_PLAYER
{
	public stUSER_BASE			stUSER;				// 플레이어 아이디
	public int					nISPLAYER;			// 플레이어 상태
	public int					nDIS;				// 디스 체크
	public int					nDIE;				// 다이 체크
	public int					nGIVEUP;			// 포기 체크
	public int					nISOPEN;			// 홀덤에서 카드 오픈 체크
	public int					nJOKBO1;			// 현재 족보
	public int					nTOPNO;				// 1등 정보
	public int					nRANK;				// 순위
	public int					nRESULT_STATE;		// 결과시 승패 무승부 확인용
	public stINT64				stRESULTMONEY;		// 승패 머니
	/// <summary>
	/// Filled by set from a count-prefixed list. set appends to whatever is already here, so an
	/// instance reused without clear() keeps its earlier cards ahead of the new ones.
	/// </summary>
	public List<stCARD>			lCARDS = new List<stCARD>();
	public stBET_DATA			stCURBET;			// 베팅
	public stSTATE_PLAYER()
	{
		stUSER				= new stUSER_BASE();
		nISPLAYER			= 0;
        nDIS				= 0;
        nDIE				= 0;
        nGIVEUP				= 0;
        nISOPEN				= 0;
        nJOKBO1				= 0;
        nTOPNO				= 0;
        nRANK				= 0;
        nRESULT_STATE		= 0;
		stRESULTMONEY		= new stINT64();
		stCURBET 			= new stBET_DATA();
	}
	~stSTATE_PLAYER()
	{}
	public void set(ByteBuffer[] bBuffer)
	{
		stUSER.set(bBuffer);
		nISPLAYER			= PKMAKER.get_Byte(bBuffer);
		nDIS				= PKMAKER.get_Byte(bBuffer);
		nDIE				= PKMAKER.get_Byte(bBuffer);
		nGIVEUP				= PKMAKER.get_Byte(bBuffer);
		nISOPEN				= PKMAKER.get_Byte(bBuffer);
		nJOKBO1				= PKMAKER.get_Byte(bBuffer);
		nTOPNO				= PKMAKER.get_Byte(bBuffer);
		nRANK				= PKMAKER.get_Byte(bBuffer);
		nRESULT_STATE		= PKMAKER.get_Byte(bBuffer);
		stRESULTMONEY.set(bBuffer);
		
		// The card count comes right after the result money. A count of zero or less skips the
		// loop, adds no cards, and parsing moves straight on to stCURBET.
		int iSize = 0;
		iSize = PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < iSize; i++)
		{
			stCARD Data		= new stCARD();
			Data.set(bBuffer);
			lCARDS.Add(Data);
		}
		stCURBET.set(bBuffer);
	}
	public void get(ByteBuffer bBuffer)
	{
		stUSER.get(bBuffer);
		PKMAKER.make_Byte(bBuffer,nISPLAYER);
		PKMAKER.make_Byte(bBuffer,nDIS);
		PKMAKER.make_Byte(bBuffer,nDIE);
		PKMAKER.make_Byte(bBuffer,nGIVEUP);
		PKMAKER.make_Byte(bBuffer,nISOPEN);
		PKMAKER.make_Byte(bBuffer,nJOKBO1);
		PKMAKER.make_Byte(bBuffer,nTOPNO);
		PKMAKER.make_Byte(bBuffer,nRANK);
		PKMAKER.make_Byte(bBuffer,nRESULT_STATE);
		stRESULTMONEY.get(bBuffer);
		
		// The prefix is taken from lCARDS.Count, so it always matches the records that follow; for
		// example, three cards write 3 and then three card records.
		int iSize		= lCARDS.Count;
		PKMAKER.make_Long(bBuffer,iSize);
		for(int i = 0; i < iSize; i++)
		{
			stCARD Data		= lCARDS[i];
			Data.get(bBuffer);
		}
		stCURBET.get(bBuffer);
	}
	public void clear()
	{
		stUSER.clear();
        nISPLAYER			= 0;
        nDIS				= 0;
        nDIE				= 0;
        nGIVEUP				= 0;
        nISOPEN				= 0;
        nJOKBO1				= 0;
        nTOPNO				= 0;
        nRANK				= 0;
        nRESULT_STATE		= 0;
		stRESULTMONEY.clear();
		// Each card is cleared before the list is emptied.
		for(int i = 0 ; i < lCARDS.Count; i++)
		{
			stCARD Data	= lCARDS[i];
			Data.clear();
		}
		lCARDS.Clear();
		stCURBET.clear();
	}
};

// 의자 상태 정보
public class stCHAIR
{
	public stUSER_BASE		stUSER;			// 플레이어아이디
	public stPHOTO_INFO		stPHOTO;		// 플레이어사진
	public stINT64			stMONEY;		// 플레이어가진돈
	public stINT64			stGAP_MONEY;	// 플레이어증감금액
	public int				nSTATE;			// 여기다가 리스트 상태표시
	public int				nEXIT;			// 방 나갔는지 확인용
	public int				nSTANDUP;		// 스탠드 확인
	public stLEVEL			stLEVELINFO;	// 레벨
	public int				nCONN;			// 네트워크 상태
	
	public stCHAIR()
	{
		stUSER				= new stUSER_BASE();
		stPHOTO				= new stPHOTO_INFO();
		stMONEY				= new stINT64();
		stGAP_MONEY			= new stINT64();
		nSTATE				= 0;
		nEXIT				= 0;
		nSTANDUP			= 0;
		stLEVELINFO			= new stLEVEL();
		nCONN				= 0;
	}
	~stCHAIR()
	{}
	
	/// <summary>
	/// Order on the wire: user, photo, money, gap money, nSTATE, nEXIT, nSTANDUP, level, then
	/// nCONN. get writes the identical sequence, and R_CHAIRSTATE and R_CHAIRMOD both rely on this
	/// method.
	/// </summary>
	public void set(ByteBuffer[] bBuffer)
	{
		stUSER.set(bBuffer);
		stPHOTO.set(bBuffer);
		stMONEY.set(bBuffer);
		stGAP_MONEY.set(bBuffer);
		nSTATE				= PKMAKER.get_Byte(bBuffer);
		nEXIT				= PKMAKER.get_Byte(bBuffer);
		nSTANDUP			= PKMAKER.get_Byte(bBuffer);
		stLEVELINFO.set(bBuffer);
		nCONN				= PKMAKER.get_Byte(bBuffer);
	}
	
	public void get(ByteBuffer bBuffer)
	{
		stUSER.get(bBuffer);
		stPHOTO.get(bBuffer);
		stMONEY.get(bBuffer);
		stGAP_MONEY.get(bBuffer);
		PKMAKER.make_Byte(bBuffer,nSTATE);
		PKMAKER.make_Byte(bBuffer,nEXIT);
		PKMAKER.make_Byte(bBuffer,nSTANDUP);
		stLEVELINFO.get(bBuffer);
		PKMAKER.make_Byte(bBuffer,nCONN);
	}
	
	/// <summary>
	/// Clears nested objects in place and zeroes the flags, leaving the instance ready for another
	/// set.
	/// </summary>
	public void clear()
	{
		stUSER.clear();
		stPHOTO.clear();
		stMONEY.clear();
		stGAP_MONEY.clear();
		nSTATE				= 0;
		nEXIT				= 0;
		nSTANDUP			= 0;
		stLEVELINFO.clear();
		nCONN				= 0;
	}
};

// 방만드는 셋팅
public class stROOM_MAKE
{
	public int		nROOMNO;
	public int		nRULE1;
	public int		nRULE2;
	public int		nRULE3;
	public int		nRULE4;
	public int		nRULE5;
	public stINT64	stMIN_BETMONEY;
	public int		nMAXUSER;
	public int		nIPBLOCK;
	
	public stROOM_MAKE()
	{
		nROOMNO				= 0;
		nRULE1				= 0;
		nRULE2				= 0;
		nRULE3				= 0;
		nRULE4				= 0;
		nRULE5				= 0;
		stMIN_BETMONEY		= new stINT64();
		nMAXUSER			= 0;
		nIPBLOCK			= 0;
	}
	~stROOM_MAKE()
	{}

	/// <summary>
	/// The room number is the only field read with get_Long. The five rule values, nMAXUSER and
	/// nIPBLOCK use get_Byte, and the minimum bet sits between them, matching get.
	/// </summary>
	public void set(ByteBuffer[] bBuffer)
	{
		nROOMNO				= PKMAKER.get_Long(bBuffer);
		nRULE1				= PKMAKER.get_Byte(bBuffer);
		nRULE2				= PKMAKER.get_Byte(bBuffer);
		nRULE3				= PKMAKER.get_Byte(bBuffer);
		nRULE4				= PKMAKER.get_Byte(bBuffer);
		nRULE5				= PKMAKER.get_Byte(bBuffer);
		stMIN_BETMONEY.set(bBuffer);
		nMAXUSER			= PKMAKER.get_Byte(bBuffer);
		nIPBLOCK			= PKMAKER.get_Byte(bBuffer);
	}
	
	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer,nROOMNO);
		PKMAKER.make_Byte(bBuffer,nRULE1);
		PKMAKER.make_Byte(bBuffer,nRULE2);
		PKMAKER.make_Byte(bBuffer,nRULE3);
		PKMAKER.make_Byte(bBuffer,nRULE4);
		PKMAKER.make_Byte(bBuffer,nRULE5);
		stMIN_BETMONEY.get(bBuffer);
		PKMAKER.make_Byte(bBuffer,nMAXUSER);
		PKMAKER.make_Byte(bBuffer,nIPBLOCK);
	}
	
	public void clear()
	{
		nROOMNO				= 0;
		nRULE1				= 0;
		nRULE2				= 0;
		nRULE3				= 0;
		nRULE4				= 0;
		nRULE5				= 0;
		stMIN_BETMONEY.clear();
		nMAXUSER			= 0;
		nIPBLOCK			= 0;
	}
}

/// <summary>
/// Pairs an index read with get_Byte with a time read with get_Long, in that order.
/// </summary>
public class stTIME
{
	public int		nINDEX;
	public int		nTIME;

	public stTIME()
	{
		nINDEX				= 0;
		nTIME				= 0;
	}
	~stTIME()
	{}

	public void set(ByteBuffer[] bBuffer)
	{
		nINDEX				= PKMAKER.get_Byte(bBuffer);
		nTIME				= PKMAKER.get_Long(bBuffer);
	}
	
	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Byte(bBuffer,nINDEX);
		PKMAKER.make_Long(bBuffer,nTIME);
	}
	
	public void clear()
	{
		nINDEX				= 0;
		nTIME				= 0;
	}
};

// 레이즈버튼 정보
public class stRAISE_BTN
{
	/// <summary>
	/// Buttons lead the record as a count-prefixed list, and set appends to lBTN rather than
	/// replacing it.
	/// </summary>
	public List<stBUTTONSET>	lBTN = new List<stBUTTONSET>();
	public stINT64				stBUYIN_MONEY;
	public stINT64				stRAISE_MONEY;
	
	// 게이지 게이지 프로그레서바 돈표시 하기
	public int					nGAGE_CELL_COUNT;
	public stINT64				stGAGE_CELL_MONEY;
	
	public stRAISE_BTN()
	{
		stBUYIN_MONEY		= new stINT64();
		stRAISE_MONEY		= new stINT64();
		nGAGE_CELL_COUNT	= 0;
		stGAGE_CELL_MONEY	= new stINT64();

	}
	~stRAISE_BTN()
	{}
	
	public void set(ByteBuffer[] bBuffer)
	{
		// With a count of 2, two stBUTTONSET records are read. The buy-in amount, raise amount,
		// gauge cell count (a long) and gauge cell money follow.
		int iSize = 0;
		iSize = PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < iSize; i++)
		{
			stBUTTONSET Data		= new stBUTTONSET();
			Data.set(bBuffer);
			lBTN.Add(Data);
		}
		stBUYIN_MONEY.set(bBuffer);
		stRAISE_MONEY.set(bBuffer);
		nGAGE_CELL_COUNT	= PKMAKER.get_Long(bBuffer);
		stGAGE_CELL_MONEY.set(bBuffer);
	}
	
	public void get(ByteBuffer bBuffer)
	{
		// The count written here is lBTN.Count at call time, so the prefix and the button records
		// always agree.
		int iSize		= lBTN.Count;
		PKMAKER.make_Long(bBuffer,iSize);
		for(int i = 0; i < iSize; i++)
		{
			stBUTTONSET Data		= lBTN[i];
			Data.get(bBuffer);
		}
		stBUYIN_MONEY.get(bBuffer);
		stRAISE_MONEY.get(bBuffer);
		PKMAKER.make_Long(bBuffer,nGAGE_CELL_COUNT);
		stGAGE_CELL_MONEY.get(bBuffer);

	}
	
	/// <summary>
	/// Buttons are cleared one by one, then the list is emptied, and the amounts and gauge count
	/// reset.
	/// </summary>
	public void clear()
	{
		for(int i = 0 ; i < lBTN.Count; i++)
		{
			stBUTTONSET Data	= lBTN[i];
			Data.clear();
		}
		lBTN.Clear();
		stBUYIN_MONEY.clear();
		stRAISE_MONEY.clear();
		nGAGE_CELL_COUNT	= 0;

		stGAGE_CELL_MONEY.clear();
	}
};

/// <summary>
/// Unlike stRESULTDATA, this record begins with nTIME before the user, and nMOVE_CENTER and
/// nANITIME are read as longs.
/// </summary>
public class stRESULTANI
{
	public int			nTIME;				// 연출시간
	public stUSER_BASE	stUSER;				// 유저정보
	public int			nWINLOSE;			// 승패
	public int			nMOVE_CENTER;		// 센터 이동시간
	public int			nANITIME;			// 연출 끝날대까지의 시간
	public int			nJOKBO1;			// 족보
	public int			nTOPNO;				// 1등 정보
	
	public stRESULTANI()
	{
		nTIME				= 0;
		stUSER				= new stUSER_BASE();
		nWINLOSE			= 0;
		nMOVE_CENTER		= 0;
		nANITIME			= 0;
		nJOKBO1				= 0;
		nTOPNO				= 0;
	}
	~stRESULTANI()
	{}
	
	/// <summary>
	/// Field order is time, user, nWINLOSE, nMOVE_CENTER, nANITIME, nJOKBO1, nTOPNO. get writes the
	/// same order.
	/// </summary>
	public void set(ByteBuffer[] bBuffer)
	{
		nTIME				= PKMAKER.get_Long(bBuffer);
		stUSER.set(bBuffer);
		nWINLOSE			= PKMAKER.get_Byte(bBuffer);
		nMOVE_CENTER		= PKMAKER.get_Long(bBuffer);
		nANITIME			= PKMAKER.get_Long(bBuffer);
		nJOKBO1				= PKMAKER.get_Byte(bBuffer);
		nTOPNO				= PKMAKER.get_Byte(bBuffer);
	}
	
	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer,nTIME);
		stUSER.get(bBuffer);
		PKMAKER.make_Byte(bBuffer,nWINLOSE);
		PKMAKER.make_Long(bBuffer,nMOVE_CENTER);
		PKMAKER.make_Long(bBuffer,nANITIME);
		PKMAKER.make_Byte(bBuffer,nJOKBO1);
		PKMAKER.make_Byte(bBuffer,nTOPNO);
	}
	
	public void clear()
	{
		nTIME				= 0;
		stUSER.clear();
		nWINLOSE			= 0;
		nMOVE_CENTER		= 0;
		nANITIME			= 0;
		nJOKBO1				= 0;
		nTOPNO				= 0;
	}
};

////////////////////////////////////  R->C  //////////////////////////////////////
// 입장했거나 재입장 했을때의 상태 를 나타내는 인포
public class R_CHAIRSTATE
{
	/// <summary>
	/// Filled once in the constructor. A count of zero leaves it empty.
	/// </summary>
	public List<stCHAIR>	lCHAIRS = new List<stCHAIR>();
	
	/// <summary>
	/// Parsing happens during construction, so the buffer must already be positioned at the chair
	/// count when this object is created. Each chair then reads itself through stCHAIR.set.
	/// </summary>
	public R_CHAIRSTATE(ByteBuffer[] bBuffer)
	{
		int iSize		= 0;
		iSize			= PKMAKER.get_Long(bBuffer);
		for(int i = 0; i < iSize; i++)
		{
			stCHAIR Data		= new stCHAIR();
			Data.set(bBuffer);
			lCHAIRS.Add(Data);
		}
	}
	~R_CHAIRSTATE()
	{}
	
	/// <summary>
	/// Clears every chair, then empties the list.
	/// </summary>
	public void clear()
	{
		for(int i = 0 ; i < lCHAIRS.Count; i++)
		{
			stCHAIR Data	= lCHAIRS[i];
			Data.clear();
		}
		
		lCHAIRS.Clear();
	}
};


/// <summary>
/// Has only a read path: the user, nNEXTSTATE from get_Long, then a full stCHAIR record holding the
/// seat data after the change.
/// </summary>
public class R_CHAIRMOD
{
	public stUSER_BASE		stUSER;			// 유저정보
	public int				nNEXTSTATE;		// BEFORE2AFTER
	public stCHAIR			stAFTER;		// 변경되는 정보
	
	/// <summary>
	/// Each nested object is created just before its set call, so the three parts are read in wire
	/// order from the same buffer.
	/// </summary>
	public R_CHAIRMOD(ByteBuffer[] bBuffer)
	{
		stUSER				= new stUSER_BASE();
		stUSER.set(bBuffer);
		nNEXTSTATE			= PKMAKER.get_Long(bBuffer);
		stAFTER				= new stCHAIR();
		stAFTER.set(bBuffer);
	}
	~R_CHAIRMOD()
	{}
	
	public void clear()
	{
		stUSER.clear();
		nNEXTSTATE			= 0;
		stAFTER.clear();
	}
};



////////////////////////////////////  C->S  //////////////////////////////////////

public class S_REQ_SITDOWN
{
	public int				nIDX;
	public int				nSERIAL;
	
	public S_REQ_SITDOWN()
	{
		nIDX = 0;
		nSERIAL = 0;
	}
	
	/// <summary>
	/// Stamps the request with the current GameSocket.__IDX and then increments that shared
	/// counter. If it holds 5, this send carries 5 and the next one carries 6. The body is nIDX via
	/// make_Long and nSERIAL via make_Byte. bBuffer._nAddPos is passed with the array and the
	/// S_REQ_SITDOWN packet id.
	/// </summary>
	public void send()
	{
		nIDX			= GameSocket.__IDX++;
		ByteBuffer bBuffer		= new ByteBuffer();
		PKMAKER.make_Long(bBuffer,nIDX);
		PKMAKER.make_Byte(bBuffer,nSERIAL);
		GameSocket.WritePacket((int)PK.S_REQ_SITDOWN,bBuffer.array(),bBuffer._nAddPos);
	}
	
	~S_REQ_SITDOWN()
	{}
	
	/// <summary>
	/// Resets both fields, though the next send assigns nIDX again from the counter.
	/// </summary>
	public void clear()
	{
		nIDX = 0;
		nSERIAL = 0;
	}
};
