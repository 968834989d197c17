/*
 * Defines the message classes for a poker table's client-server protocol, one class per packet
 * type. Each S_ class builds an outgoing request: send() takes the next value of the shared
 * counter GameSocket.__IDX, writes it first with PKMAKER.make_Long, appends the class's own fields
 * in a fixed order, and hands the bytes and the written length (_nAddPos) to
 * GameSocket.WritePacket under a PK code. Each R_ class decodes an incoming packet in its
 * constructor, reading fields from the ByteBuffer[] strictly in wire order; nested types such as
 * stUSER_BASE and stINT64 read themselves through set. Lists travel as a long count followed by
 * that many elements. clear() zeroes the fields and clears nested objects and lists without
 * dropping them.
 */
using System.Collections.Generic;
using UnityEngine;

//---------------------------------------------------------------------
// 시작 도움 에러
public class R_SITERR
{
    public string szERRMSG;

    /// <summary>
    /// Reads only one string with PKMAKER.get_String, so this constructor consumes exactly that one
    /// field from bBuffer.
    /// </summary>
    public R_SITERR(ByteBuffer[] bBuffer)
    {
        szERRMSG = PKMAKER.get_String(bBuffer);
    }
    
    ~R_SITERR() {}
    
    /// <summary>
    /// Resets to an empty string rather than null, so code that reads szERRMSG after clear still
    /// gets a usable string.
    /// </summary>
    public void clear() 
    {
        szERRMSG = string.Empty;
    }
}

//--------------------------------------------------------------------
// STANDUP

public class S_REQ_STANDUP //1527
{
	/// <summary>
	/// Holds the request index assigned in send from the shared counter; it is zero before the
	/// first send and after clear.
	/// </summary>
	public int nIDX;
    public S_REQ_STANDUP()
    {
        nIDX = 0;
    }
    
    /// <summary>
    /// The packet body is only the request index, so nothing needs to be set on this object before
    /// calling send.
    /// </summary>
    public void send()
    {
        // Post-increment: nIDX gets the counter's current value, and then the counter advances. If
        // __IDX is 7, this packet carries 7 and the next send from any S_ class in this file
        // carries 8, because all of them share the same counter.
        nIDX = GameSocket.__IDX++;
        ByteBuffer bBuffer = new ByteBuffer();
        
        PKMAKER.make_Long(bBuffer, nIDX);
        
        // _nAddPos is passed as the length together with array(), so the number of bytes written
        // by the make_ calls decides how much of the array WritePacket receives.
        GameSocket.WritePacket((int)PK.S_REQ_STANDUP, bBuffer.array(), bBuffer._nAddPos);
    }
    
    ~S_REQ_STANDUP() {}
    
    public void clear()
    {
        nIDX = 0;
    }
}


//--------------------------------------------------------------------
// STANDUP booking
public class R_STANDUPBOOKING
{
	public stUSER_BASE stUSER;          // 유저
    public int nSTANDUP;                // 1:돈족해서 머니인, 2:Standup 예약

    /// <summary>
    /// Order matters: stUSER.set consumes the user block first, and then one byte is read for
    /// nSTANDUP. Reading the two in the other order would misalign both values.
    /// </summary>
    public R_STANDUPBOOKING(ByteBuffer[] bBuffer)
    {
        stUSER = new stUSER_BASE();
        stUSER.set(bBuffer);
        // Read with get_Byte, so the value arrives as a single byte even though it is stored in an
        // int.
        nSTANDUP = PKMAKER.get_Byte(bBuffer);
    }
    
    ~R_STANDUPBOOKING() {}
    
    public void clear()
    {
        // stUSER is created in the constructor, so it is never null by the time clear runs.
        stUSER.clear();
        nSTANDUP = 0;
    }
}


//--------------------------------------------------------------------
// STANDUP 에러 도움 (머니인, standup 예약 취소, standup 예약 불가)
public class R_STANDUPERR
{
    public string szERRMSG;

    /// <summary>
    /// Has the same single-string layout as R_SITERR: one get_String call and nothing else is read.
    /// </summary>
    public R_STANDUPERR(ByteBuffer[] bBuffer)
    {
        szERRMSG = PKMAKER.get_String(bBuffer);
    }
    
    ~R_STANDUPERR() {}
    
    public void clear() 
    {
        szERRMSG = string.Empty;
    }
}

//--------------------------------------------------------------------
// SENDTO TIP
public class S_REQ_SENDTO_TIP //1530
{
	public int nIDX;
    public S_REQ_SENDTO_TIP()
    {
        nIDX = 0;
    }
    
    /// <summary>
    /// As in S_REQ_STANDUP, only nIDX is written. No tip amount or message goes into this request's
    /// body.
    /// </summary>
    public void send()
    {
        nIDX = GameSocket.__IDX++;
        ByteBuffer bBuffer = new ByteBuffer();
        
        PKMAKER.make_Long(bBuffer, nIDX);
        
        GameSocket.WritePacket((int)PK.S_REQ_SENDTO_TIP, bBuffer.array(), bBuffer._nAddPos);
    }
    
    ~S_REQ_SENDTO_TIP() {}
    
    public void clear()
    {
        nIDX = 0;
    }
}


//--------------------------------------------------------------------
// 팁보냄
public class R_SENDTO_TIP
{
	public stUSER_BASE stUSER;  // 유저
    public int nTIME;           // 서버시간
    public stINT64 stMONEY;     // 현재머니
    public stINT64 stGAP_MONEY; // 증감머니
    public stINT64 stTIP;       // tip 머니
    public string szTIP_MSG;    // tip msg

    /// <summary>
    /// Reads the user block, a long server time, three stINT64 amounts in the order current money,
    /// change, tip, and finally the message string. Each stINT64 reads itself through set, so the
    /// position of szTIP_MSG depends on how much those three reads consume.
    /// </summary>
    public R_SENDTO_TIP(ByteBuffer[] bBuffer)
    {
        stUSER = new stUSER_BASE();
        stUSER.set(bBuffer);
        nTIME = PKMAKER.get_Long(bBuffer);
        stMONEY = new stINT64();
        stMONEY.set(bBuffer);
        stGAP_MONEY = new stINT64();
        stGAP_MONEY.set(bBuffer);
        stTIP = new stINT64();
        stTIP.set(bBuffer);
        szTIP_MSG = PKMAKER.get_String(bBuffer);
    }
    
    ~R_SENDTO_TIP() {}
    
    public void clear()
    {
        // Every nested object is cleared in place rather than replaced, so references held
        // elsewhere see the reset values.
        stUSER.clear();
        nTIME = 0;
        stMONEY.clear();
        stGAP_MONEY.clear();
        stTIP.clear();
        szTIP_MSG = string.Empty;
    }
}

//--------------------------------------------------------------------
// GameStep
public class R_GAMESTEP
{
	public int nSTEP;   //  게임 단계
    public int nSTEPTIME;   // 단계별 지속 시간 (서버시간임)

    /// <summary>
    /// The step is read as one byte and the duration as a long directly after it. Swapping the two
    /// reads would shift the duration by the size difference.
    /// </summary>
    public R_GAMESTEP(ByteBuffer[] bBuffer)
    {
        nSTEP = PKMAKER.get_Byte(bBuffer);
        nSTEPTIME = PKMAKER.get_Long(bBuffer);
    }
    
    ~R_GAMESTEP() {}
    
    public void clear()
    {
        nSTEP = 0;
        nSTEPTIME = 0;
    }
}


//--------------------------------------------------------------------
// Game Sync Request
public class S_GAMESYNC //1534
{
	public int nIDX;
    public int nSTEP;	// 스텝
    public S_GAMESYNC()
    {
        nIDX = 0;
        nSTEP = 0;
    }
    
    /// <summary>
    /// The caller must set nSTEP before send. It is written as a single byte after the index, and
    /// clear sets it back to 0.
    /// </summary>
    public void send()
    {
        nIDX = GameSocket.__IDX++;
        ByteBuffer bBuffer = new ByteBuffer();
        
        PKMAKER.make_Long(bBuffer, nIDX);
        // Written with make_Byte, matching the way R_GAMESTEP reads nSTEP with get_Byte.
        PKMAKER.make_Byte(bBuffer, nSTEP);
        
        GameSocket.WritePacket((int)PK.S_GAMESYNC, bBuffer.array(), bBuffer._nAddPos);
    }
    
    ~S_GAMESYNC() {}
    
    public void clear()
    {
        nIDX = 0;
        nSTEP = 0;
    }
}


//--------------------------------------------------------------------
// 바이인 정보 요청 (지금현재, 바이인 최소 최대, 소지금 대비 몇퍼)
public class S_REQ_BUYIN_INFO //1535
{
	public int nIDX;
    public int nSIT_NO;
    public S_REQ_BUYIN_INFO()
    {
        nIDX = 0;
        nSIT_NO = 0;
    }
    
    /// <summary>
    /// Both values go out as longs, including the seat number; nSTEP in S_GAMESYNC, by contrast, is
    /// a byte.
    /// </summary>
    public void send()
    {
        nIDX = GameSocket.__IDX++;
        ByteBuffer bBuffer = new ByteBuffer();
        
        PKMAKER.make_Long(bBuffer, nIDX);
        PKMAKER.make_Long(bBuffer, nSIT_NO);
        
        GameSocket.WritePacket((int)PK.S_REQ_BUYIN_INFO, bBuffer.array(), bBuffer._nAddPos);
    }
    
    ~S_REQ_BUYIN_INFO() {}
    
    public void clear()
    {
        nIDX = 0;
        nSIT_NO = 0;
    }
}

//--------------------------------------------------------------------
// 바이인 정보
public class R_BUYININFO
{
	public int nSIT_NO;         // 착석 번호
    public stINT64 stMONEY;     // 현재 머니
    public stINT64 stMIN_BUYIN;        // 최소 바이인
    public stINT64 stMAX_BUYIN;        // 최대 바이인
    public int nBUYIN_PER;      // 현재 머니의 바이인 설정 비율

    /// <summary>
    /// Reads the seat number as a long, then three stINT64 amounts (current, minimum, maximum),
    /// then the ratio as a long. The ratio comes last, so it is read only after all three amounts
    /// have consumed their bytes.
    /// </summary>
    public R_BUYININFO(ByteBuffer[] bBuffer)
    {
        nSIT_NO = PKMAKER.get_Long(bBuffer);
        stMONEY = new stINT64();
        stMONEY.set(bBuffer);
        stMIN_BUYIN = new stINT64();
        stMIN_BUYIN.set(bBuffer);
        stMAX_BUYIN = new stINT64();
        stMAX_BUYIN.set(bBuffer);
        nBUYIN_PER = PKMAKER.get_Long(bBuffer);
    }
    
    ~R_BUYININFO() {}


    public void clear()
    {
        nSIT_NO = 0;
        stMONEY.clear();
        stMIN_BUYIN.clear();
        stMAX_BUYIN.clear();
        nBUYIN_PER = 0;
    }
}



//--------------------------------------------------------------------
// 바이인 설정 요청
public class S_REQ_BUYINSET //1537
{
	public int nIDX;
    public int nSIT_NO;	// 착석 번호
    public stINT64 stBUYINMONEY;    //바이인 금액
    public int nBUYIN_PER; // 비율
    /// <summary>
    /// stBUYINMONEY is allocated here, so send and clear can call into it without a null check. The
    /// caller fills it before send.
    /// </summary>
    public S_REQ_BUYINSET()
    {
        nIDX = 0;
        nSIT_NO = 0;
        stBUYINMONEY = new stINT64();
        nBUYIN_PER = 0;
    }
    
    public void send()
    {
        nIDX = GameSocket.__IDX++;
        ByteBuffer bBuffer = new ByteBuffer();
        
        PKMAKER.make_Long(bBuffer, nIDX);
        PKMAKER.make_Long(bBuffer, nSIT_NO);
        // The outgoing buffer is handed to stBUYINMONEY.get, which places the amount after the
        // seat number and before the ratio, in that order on the wire.
        stBUYINMONEY.get(bBuffer);
        PKMAKER.make_Long(bBuffer, nBUYIN_PER);
        
        GameSocket.WritePacket((int)PK.S_REQ_BUYINSET, bBuffer.array(), bBuffer._nAddPos);
    }
    
    ~S_REQ_BUYINSET() {}
    
    public void clear()
    {
        nIDX = 0;
        nSIT_NO = 0;
        stBUYINMONEY.clear();
        nBUYIN_PER = 0;
    }
}

//--------------------------------------------------------------------
// 바이인설정
public class R_BUYIN
{
	public stUSER_BASE stUSER;     // 유저
    public stINT64 stBUYIN;         // 바이인 금액

    /// <summary>
    /// Reads a user block followed by one stINT64 amount, with no counts or single-byte fields.
    /// </summary>
    public R_BUYIN(ByteBuffer[] bBuffer)
    {
        stUSER = new stUSER_BASE();
        stUSER.set(bBuffer);
        stBUYIN = new stINT64();
        stBUYIN.set(bBuffer);
    }
    
    ~R_BUYIN() {}

    public void clear()
    {
        stUSER.clear();
        stBUYIN.clear();
    }
}

//--------------------------------------------------------------------
// 배팅버튼
public class R_BETBUTTON
{
	public List<stBUTTONSET> lBTNS;
    /// <summary>
    /// A long count comes first, then that many stBUTTONSET blocks, each read through set. A count
    /// of 3 yields three elements in wire order. A count of 0 or less skips the loop and leaves
    /// lBTNS empty but not null.
    /// </summary>
    public R_BETBUTTON(ByteBuffer[] bBuffer)
    {
        int nCnt = 0;
        
        lBTNS = new List<stBUTTONSET>();
        nCnt = PKMAKER.get_Long(bBuffer);
        for (int i = 0; i < nCnt; ++i)
        {
            stBUTTONSET iELEMENT = new stBUTTONSET();
            iELEMENT.set(bBuffer);
            lBTNS.Add(iELEMENT);
        }
    }
    
    ~R_BETBUTTON() {}
    
    /// <summary>
    /// Clears each element first and then empties the list. The list object itself is kept, so
    /// lBTNS stays non-null after clear.
    /// </summary>
    public void clear()
    {
        for(int i = 0; i < lBTNS.Count; i++)
        {
            stBUTTONSET byTEMP = lBTNS[i];
            byTEMP.clear();
        }
        lBTNS.Clear();
    }
}


//--------------------------------------------------------------------
// 블라인드배팅
public class R_BLINDBET
{
	public int nSTEP;    // 게임단계
    public int nBETTIME;   // 머니 배팅 애니메 타임
    public int nMOVETIME;  //손이동 애니메 타임
    public List<stBET_DATA> lBLINDBET;    // 배팅자 정보
    /// <summary>
    /// Three header fields (a byte step, then two longs for the bet and hand-move animation times)
    /// come before the counted list. The count is read only after them.
    /// </summary>
    public R_BLINDBET(ByteBuffer[] bBuffer)
    {
        nSTEP = PKMAKER.get_Byte(bBuffer);
        nBETTIME = PKMAKER.get_Long(bBuffer);
        nMOVETIME = PKMAKER.get_Long(bBuffer);
        
        int nCnt = 0;
        
        // The list is created before the count is read, so it exists even when the count is 0.
        lBLINDBET = new List<stBET_DATA>();
        nCnt = PKMAKER.get_Long(bBuffer);
        for (int i = 0; i < nCnt; ++i)
        {
            stBET_DATA iELEMENT = new stBET_DATA();
            iELEMENT.set(bBuffer);
            lBLINDBET.Add(iELEMENT);
        }
    }
    
    ~R_BLINDBET() {}
    
    public void clear()
    {
        nSTEP = 0;
        nBETTIME = 0;
        nMOVETIME = 0;
        for(int i = 0; i < lBLINDBET.Count; i++)
        {
            stBET_DATA byTEMP = lBLINDBET[i];
            byTEMP.clear();
        }
        lBLINDBET.Clear();
    }
}


//--------------------------------------------------------------------
// 카드 나눠주기
public class R_DIVIDE
{
	public int nSTEP;   // 단계
    public int nDIVIDETIME;    // 몇초
    public int nCHECKTIME;  // 최종 체크 응답 시간
    public List<stDIVIDEDATA> lUSERS; // 유저정보
    /// <summary>
    /// Same pattern as R_BLINDBET: a byte step and two long times, then a long count and that many
    /// stDIVIDEDATA blocks.
    /// </summary>
    public R_DIVIDE(ByteBuffer[] bBuffer)
    {
        nSTEP = PKMAKER.get_Byte(bBuffer);
        nDIVIDETIME = PKMAKER.get_Long(bBuffer);
        nCHECKTIME = PKMAKER.get_Long(bBuffer);
        
        int nCnt = 0;
        
        lUSERS = new List<stDIVIDEDATA>();
        nCnt = PKMAKER.get_Long(bBuffer);
        for (int i = 0; i < nCnt; ++i)
        {
            stDIVIDEDATA iELEMENT = new stDIVIDEDATA();
            iELEMENT.set(bBuffer);
            lUSERS.Add(iELEMENT);
        }
    }
    
    ~R_DIVIDE() {}
    
    public void clear()
    {
        nSTEP = 0;
        nDIVIDETIME = 0;
        nCHECKTIME = 0;
        for(int i = 0; i < lUSERS.Count; i++)
        {
            stDIVIDEDATA byTEMP = lUSERS[i];
            byTEMP.clear();
        }
        lUSERS.Clear();
    }
}


//--------------------------------------------------------------------
// 현재 배팅자
public class R_CURRENTTURN
{
	public int nSTEP;   // 단계( 2:프리플랍, 3:플랍, 4:턴, 5:리버)
    public stUSER_BASE stUSER; // 유저
    public int nTIME;   // 배팅단계 유저의 타임
    public List<stBUTTONSET> lBTNS;    // 버튼활성
    public stRAISE_BTN stRAISE;    // 현재 레이즈 증감 정보
    public stINT64 stCALL_MONEY;    // call 금액
    /// <summary>
    /// The button list sits in the middle of this packet. stRAISE and stCALL_MONEY are read only
    /// after all counted buttons, so their values depend on the button count and element reads
    /// being consumed exactly.
    /// </summary>
    public R_CURRENTTURN(ByteBuffer[] bBuffer)
    {
        nSTEP = PKMAKER.get_Byte(bBuffer);
        stUSER = new stUSER_BASE();
        stUSER.set(bBuffer);
        nTIME = PKMAKER.get_Long(bBuffer);
        
        int nCnt = 0;
        
        lBTNS = new List<stBUTTONSET>();
        nCnt = PKMAKER.get_Long(bBuffer);
        for (int i = 0; i < nCnt; ++i)
        {
            stBUTTONSET iELEMENT = new stBUTTONSET();
            iELEMENT.set(bBuffer);
            lBTNS.Add(iELEMENT);
        }
        // Read after the loop finishes. For a count of 2, this starts right after the second
        // stBUTTONSET block.
        stRAISE = new stRAISE_BTN();
        stRAISE.set(bBuffer);
        stCALL_MONEY = new stINT64();
        stCALL_MONEY.set(bBuffer);
    }
    
    ~R_CURRENTTURN() {}
    
    public void clear()
    {
        nSTEP = 0;
        stUSER.clear();
        nTIME = 0;
        for(int i = 0; i < lBTNS.Count; i++)
        {
            stBUTTONSET byTEMP = lBTNS[i];
            byTEMP.clear();
        }
        lBTNS.Clear();
        stRAISE.clear();
        stCALL_MONEY.clear();
    }
}


//--------------------------------------------------------------------
// 배팅요청
public class S_BETTING //1544
{
	public int nIDX;
    public int nBTNIDX;	// 버튼ID
    public stINT64 stBETMONEY;  // 레이에 금액 , 콜 금액

    public S_BETTING()
    {
        nIDX = 0;
        nBTNIDX = 0;
        stBETMONEY = new stINT64();
    }
    
    /// <summary>
    /// The button id goes out as one byte after the index, followed by the amount written by
    /// stBETMONEY.get into the same buffer.
    /// </summary>
    public void send()
    {
        nIDX = GameSocket.__IDX++;
        ByteBuffer bBuffer = new ByteBuffer();
        
        PKMAKER.make_Long(bBuffer, nIDX);
        // make_Byte puts nBTNIDX on the wire as one byte, so the id must be a value a byte can
        // carry.
        PKMAKER.make_Byte(bBuffer, nBTNIDX);
        stBETMONEY.get(bBuffer);
        
        GameSocket.WritePacket((int)PK.S_BETTING, bBuffer.array(), bBuffer._nAddPos);
    }
    
    ~S_BETTING() {}

    public void clear()
    {
        nIDX = 0;
        nBTNIDX = 0;
        stBETMONEY.clear();
    }
}


//--------------------------------------------------------------------
// 배팅 예약 요청
public class S_BET_BOOKING //1545
{
	public int nIDX;
    public int nBTNIDX;	// 버튼ID
    
    public S_BET_BOOKING()
    {
        nIDX = 0;
        nBTNIDX = 0;
    }
    
    /// <summary>
    /// Has the same layout as S_BETTING up to the button id, with no amount after it.
    /// </summary>
    public void send()
    {
        nIDX = GameSocket.__IDX++;
        ByteBuffer bBuffer = new ByteBuffer();
        
        PKMAKER.make_Long(bBuffer, nIDX);
        PKMAKER.make_Byte(bBuffer, nBTNIDX);
        
        GameSocket.WritePacket((int)PK.S_BET_BOOKING, bBuffer.array(), bBuffer._nAddPos);
    }
    
    ~S_BET_BOOKING() {}
    
    public void clear()
    {
        nIDX = 0;
        nBTNIDX = 0;
    }
}


//--------------------------------------------------------------------
// 배팅 예약 결과
public class R_BET_BOOKING
{
	public int nBTNIDX;	// 버튼ID
    public int nISBOOKING;    // 0 == 예약 설정, 1 == 예약 취소
    /// <summary>
    /// Two bytes are read in order: the button id, then the booking flag.
    /// </summary>
    public R_BET_BOOKING(ByteBuffer[] bBuffer)
    {
        nBTNIDX = PKMAKER.get_Byte(bBuffer);
        nISBOOKING = PKMAKER.get_Byte(bBuffer);
    }
    
    ~R_BET_BOOKING() {}

    public void clear()
    {
        nBTNIDX = 0;
        nISBOOKING = 0;
    }
}

//--------------------------------------------------------------------
// 배팅결과
public class R_BETTING
{
	public stUSER_BASE stUSER;   // 유저
    public int nBTNIDX;	// 배팅에 대한 버튼ID
    public int nISDIE;   // 폴드 여부   2:블라인드 배팅, 0:정상배팅, 1:다이
    public stINT64 stMONEY;   // 현재 보유머니
    public stINT64 stGAP_MONEY;   // 배팅하면서 증감된 금액( 콤보 얻은 금액 등 포함)
    public int nMOVETIME;  // 손이동 시간
    public stINT64 stBETMONEY;    // 배팅한 금액( 레이즈)
    public stINT64 stTOTALBETMONEY;   // 단계별 토탈 배팅 금액 (user 들의 모든 배팅 금액의 큰 금액)
    public stINT64 stPOTMONEY;    // 팟 머니( 이전단계 금액 + 토탈 베팅 금액 )
    /// <summary>
    /// User block, two bytes, two amounts, a long move time, then three more amounts. nMOVETIME
    /// sits between the two groups of stINT64 values, so it must be read at exactly that point for
    /// the later amounts to line up.
    /// </summary>
    public R_BETTING(ByteBuffer[] bBuffer)
    {
        stUSER = new stUSER_BASE();
        stUSER.set(bBuffer);
        nBTNIDX = PKMAKER.get_Byte(bBuffer);
        nISDIE = PKMAKER.get_Byte(bBuffer);
        stMONEY = new stINT64();
        stMONEY.set(bBuffer);
        stGAP_MONEY = new stINT64();
        stGAP_MONEY.set(bBuffer);
        nMOVETIME = PKMAKER.get_Long(bBuffer);
        stBETMONEY = new stINT64();
        stBETMONEY.set(bBuffer);
        stTOTALBETMONEY = new stINT64();
        stTOTALBETMONEY.set(bBuffer);
        stPOTMONEY = new stINT64();
        stPOTMONEY.set(bBuffer);
    }
    
    ~R_BETTING() {}
    
    public void clear()
    {
        stUSER.clear();
        nBTNIDX = 0;
        nISDIE = 0;
        stMONEY.clear();
        stGAP_MONEY.clear();
        nMOVETIME = 0;
        stBETMONEY.clear();
        stTOTALBETMONEY.clear();
        stPOTMONEY.clear();
    }
}

//--------------------------------------------------------------------
// 카드 오픈 (프리플롭에서는 1장씩 or 2장씩 나눠주기, 플랍~리버 단계에서는 커뮤니티 카드 오픈)
public class R_CARDOPEN
{
	public int nSTEP;   // 단계
    public int nOPENTIME;  // 유저 순회 딜레이
    public List<stOPENDATA> lUSER;    // 유저정보
    /// <summary>
    /// A byte step and a long delay come before the counted stOPENDATA list.
    /// </summary>
    public R_CARDOPEN(ByteBuffer[] bBuffer)
    {
        nSTEP = PKMAKER.get_Byte(bBuffer);
        nOPENTIME = PKMAKER.get_Long(bBuffer);
        
        int nCnt = 0;
        
        lUSER = new List<stOPENDATA>();
        nCnt = PKMAKER.get_Long(bBuffer);
        for (int i = 0; i < nCnt; ++i)
        {
            stOPENDATA iELEMENT = new stOPENDATA();
            iELEMENT.set(bBuffer);
            lUSER.Add(iELEMENT);
        }
    }
    
    ~R_CARDOPEN() {}
    
    public void clear()
    {
        nSTEP = 0;
        nOPENTIME = 0;
        for(int i = 0; i < lUSER.Count; i++)
        {
            stOPENDATA byTEMP = lUSER[i];
            byTEMP.clear();
        }
        lUSER.Clear();
    }
}


//--------------------------------------------------------------------
// 향상된 결과
public class R_RESULTANI
{
	public int nSTEP;
    
    public List<stRESULTANI> lRSTANILIST;
    
    /// <summary>
    /// Only a byte step precedes the counted list of stRESULTANI entries.
    /// </summary>
    public R_RESULTANI(ByteBuffer[] bBuffer)
    {

        nSTEP = PKMAKER.get_Byte(bBuffer);
        
        int nCnt = 0;
        
        lRSTANILIST = new List<stRESULTANI>();
        nCnt = PKMAKER.get_Long(bBuffer);
        for (int i = 0; i < nCnt; ++i)
        {
            stRESULTANI iELEMENT = new stRESULTANI();
            iELEMENT.set(bBuffer);
            lRSTANILIST.Add(iELEMENT);
        }
    }
    
    ~R_RESULTANI() {}

    public void clear()
    {
        nSTEP = 0;
        
        for(int i = 0; i < lRSTANILIST.Count; i++)
        {
            stRESULTANI byTEMP = lRSTANILIST[i];
            byTEMP.clear();
        }
        lRSTANILIST.Clear();
    }
}

//--------------------------------------------------------------------
// 결과창
public class R_RESULTINFO
{
	public int nSTEP;           // 단계
    public int nTIME;           // 서버시간
    public stINT64 stPOTMONEY;  // 팟머니
    public List<stRESULTDATA> lRESULT;  // 결과 유저 정보
    /// <summary>
    /// The pot amount is read before the count, so the list starts after the stINT64 has consumed
    /// its bytes.
    /// </summary>
    public R_RESULTINFO(ByteBuffer[] bBuffer)
    {
        nSTEP = PKMAKER.get_Byte(bBuffer);
        nTIME = PKMAKER.get_Long(bBuffer);
        stPOTMONEY = new stINT64();
        stPOTMONEY.set(bBuffer);
        int nCnt = 0;
        
        lRESULT = new List<stRESULTDATA>();
        nCnt = PKMAKER.get_Long(bBuffer);
        for (int i = 0; i < nCnt; ++i)
        {
            stRESULTDATA iELEMENT = new stRESULTDATA();
            iELEMENT.set(bBuffer);
            lRESULT.Add(iELEMENT);
        }
    }
    
    ~R_RESULTINFO() {}
    
    public void clear()
    {
        nSTEP = 0;
        nTIME = 0;
        stPOTMONEY.clear();
        // Each stRESULTDATA is cleared before the list is emptied, as with the other list-bearing
        // messages.
        for(int i = 0; i < lRESULT.Count; i++)
        {
            stRESULTDATA byTEMP = lRESULT[i];
            byTEMP.clear();
        }
        lRESULT.Clear();
    }
}

//--------------------------------------------------------------------
// 버튼 보기
public class R_BUTTONSET
{
	public List<stBUTTONSET> lBTNS;
	/// <summary>
	/// Same wire layout as R_BETBUTTON: a count followed by stBUTTONSET blocks, with no header
	/// fields.
	/// </summary>
	public R_BUTTONSET(ByteBuffer[] bBuffer)
    {
        int nCnt = 0;
        
        lBTNS = new List<stBUTTONSET>();
        nCnt = PKMAKER.get_Long(bBuffer);
        for (int i = 0; i < nCnt; ++i)
        {
            stBUTTONSET iELEMENT = new stBUTTONSET();
            iELEMENT.set(bBuffer);
            lBTNS.Add(iELEMENT);
        }
    }
    
    ~R_BUTTONSET() {}
    
    public void clear()
    {
        for(int i = 0; i < lBTNS.Count; i++)
        {
            stBUTTONSET byTEMP = lBTNS[i];
            byTEMP.clear();
        }
        lBTNS.Clear();
    }
}


//--------------------------------------------------------------------
// 카드 나눠주기
public class R_CARDADD
{
	public int nSTEP;   // 단계
    public int nDIVIDETIME;    // 몇초
    public int nCHECKTIME;  // 최종 체크 응답 시간
    public List<stDIVIDEDATA> lUSER; // 유저정보
    /// <summary>
    /// Same field layout and reading order as R_DIVIDE, except that the list is named lUSER.
    /// </summary>
    public R_CARDADD(ByteBuffer[] bBuffer)
    {
        nSTEP = PKMAKER.get_Byte(bBuffer);
        nDIVIDETIME = PKMAKER.get_Long(bBuffer);
        nCHECKTIME = PKMAKER.get_Long(bBuffer);
        
        int nCnt = 0;
        
        lUSER = new List<stDIVIDEDATA>();
        nCnt = PKMAKER.get_Long(bBuffer);
        for (int i = 0; i < nCnt; ++i)
        {
            stDIVIDEDATA iELEMENT = new stDIVIDEDATA();
            iELEMENT.set(bBuffer);
            lUSER.Add(iELEMENT);
        }
    }
    
    ~R_CARDADD() {}
    
    public void clear()
    {
        nSTEP = 0;
        nDIVIDETIME = 0;
        nCHECKTIME = 0;
        for(int i = 0; i < lUSER.Count; i++)
        {
            stDIVIDEDATA byTEMP = lUSER[i];
            byTEMP.clear();
        }
        lUSER.Clear();
    }
}


//--------------------------------------------------------------------
// 유저 수를 1명으로 남기는 수단으로 게임을 강제 종료된다.
public class R_GIVEUP
{
	public stUSER_BASE stUSER;     // 유저
    public int nMOVETIME;    // 손가락 이동 시간
    public stINT64 stBETMONEY;  // 푸시된 금액
    
    /// <summary>
    /// Reads a user block, a long move time, then one stINT64 amount.
    /// </summary>
    public R_GIVEUP(ByteBuffer[] bBuffer)
    {
        stUSER = new stUSER_BASE();
        stUSER.set(bBuffer);
        nMOVETIME = PKMAKER.get_Long(bBuffer);
        stBETMONEY = new stINT64();
        stBETMONEY.set(bBuffer);
    }
    
    ~R_GIVEUP() {}
    
    public void clear()
    {
        stUSER.clear();
        nMOVETIME = 0;
        stBETMONEY.clear();
    }
}


//--------------------------------------------------------------------
// 체크!!!!
public class R_CHECKOK
{
	public int nSTEP;
    public stUSER_BASE stUSER;     // 유저
    
    /// <summary>
    /// Reads a byte step, then a user block.
    /// </summary>
    public R_CHECKOK(ByteBuffer[] bBuffer)
    {
        nSTEP = PKMAKER.get_Byte(bBuffer);
        stUSER = new stUSER_BASE();
        stUSER.set(bBuffer);
    }
    
    ~R_CHECKOK () {}
    
    public void clear()
    {
        nSTEP = 0;
        stUSER.clear();
    }
}


//--------------------------------------------------------------------
// 본셋 카드 서버 전송
public class S_BONESET //1556
{
	public int nIDX;
    public int nTYPE;
    public List<stCARD> lBONES;
    public S_BONESET()
    {
        nIDX = 0;
        nTYPE = 0;
        lBONES = new List<stCARD>();
    }
    
    /// <summary>
    /// Writes nTYPE as a byte, then lBONES.Count as a long, then each card through stCARD.get. The
    /// count is taken at send time, so every card added before send is included; an empty list
    /// sends a count of 0 and no cards.
    /// </summary>
    public void send()
    {
        nIDX = GameSocket.__IDX++;
        ByteBuffer bBuffer = new ByteBuffer();
        
        PKMAKER.make_Long(bBuffer, nIDX);
        PKMAKER.make_Byte(bBuffer, nTYPE);
        // The count is written before the cards, which lets the reader know how many stCARD blocks
        // follow.
        int nLEN = lBONES.Count;
        PKMAKER.make_Long(bBuffer, nLEN);
        for (int i = 0; i < nLEN; ++i)
        {
            stCARD byTEMP = lBONES[i];
            byTEMP.get(bBuffer);
        }
        
        GameSocket.WritePacket((int)PK.S_BONESET, bBuffer.array(), bBuffer._nAddPos);
    }
    
    ~S_BONESET() {}
    
    public void clear()
    {
        nIDX = 0;
        nTYPE = 0;
        for(int i = 0; i < lBONES.Count; i++)
        {
            stCARD byTEMP = lBONES[i];
            byTEMP.clear();
        }
        lBONES.Clear();
    }
}
//--------------------------------------------------------------------
// 본셋 카드를 서버에서 갱신한 후 방전체 전송
public class R_BONESET
{
	public int nSERIAL; // **순번
    public string szID; // 본셋 한사람
    public List<stCARD> lBONES;
    /// <summary>
    /// Reads the serial as one byte and the id as a string, then the count and cards. The list uses
    /// the same count-then-elements form that S_BONESET writes.
    /// </summary>
    public R_BONESET(ByteBuffer[] bBuffer)
    {
        nSERIAL = PKMAKER.get_Byte(bBuffer);
        szID = PKMAKER.get_String(bBuffer);
        int nCnt = 0;
        
        lBONES = new List<stCARD>();
        nCnt = PKMAKER.get_Long(bBuffer);
        for (int i = 0; i < nCnt; ++i)
        {
            stCARD iELEMENT = new stCARD();
            iELEMENT.set(bBuffer);
            lBONES.Add(iELEMENT);
        }
    }
    
    ~R_BONESET() {}
    
    public void clear()
    {
        nSERIAL = 0;
        szID = string.Empty;
        for(int i = 0; i < lBONES.Count; i++)
        {
            stCARD byTEMP = lBONES[i];
            byTEMP.clear();
        }
        lBONES.Clear();
    }
}
//--------------------------------------------------------------------
// 히스토리 메시지
public class R_HISTORYMSG
{
	public List<stSTRING> lMSGLIST;
	/// <summary>
	/// A long count followed by that many stSTRING entries, each read through set.
	/// </summary>
	public R_HISTORYMSG(ByteBuffer[] bBuffer)
    {
        int nCnt = 0;
        
        lMSGLIST = new List<stSTRING>();
        nCnt = PKMAKER.get_Long(bBuffer);
        for (int i = 0; i < nCnt; ++i)
        {
            stSTRING iELEMENT = new stSTRING();
            iELEMENT.set(bBuffer);
            lMSGLIST.Add(iELEMENT);
        }
    }
    
    ~R_HISTORYMSG() {}

    public void clear()
    {
        for(int i = 0; i < lMSGLIST.Count; i++)
        {
            stSTRING byTEMP = lMSGLIST[i];
            byTEMP.clear();
        }
        lMSGLIST.Clear();
    }
}
//--------------------------------------------------------------------
// 이모티콘
public class S_EMO_TOSEND //1559
{
	public int nIDX;
    public string szTOID;
    public int nEMOINDEX;
    
    public S_EMO_TOSEND()
    {
        nIDX = 0;
        szTOID = string.Empty;
        nEMOINDEX = 0;
    }
    
    /// <summary>
    /// The target id is written as a string between the index and the emoticon index, which goes
    /// out as a single byte.
    /// </summary>
    public void send()
    {
        nIDX = GameSocket.__IDX++;
        ByteBuffer bBuffer = new ByteBuffer();
        
        PKMAKER.make_Long(bBuffer, nIDX);
        PKMAKER.make_String(bBuffer, szTOID);
        PKMAKER.make_Byte(bBuffer, nEMOINDEX);
        
        GameSocket.WritePacket((int)PK.S_EMO_TOSEND, bBuffer.array(), bBuffer._nAddPos);
    }
    
    ~S_EMO_TOSEND() {}
    
    public void clear()
    {
        nIDX = 0;
        szTOID = string.Empty;
        nEMOINDEX = 0;
    }
}
// 이모티콘 받기
public class R_EMO_TOSEND
{
	public string szFROMID;
    public string szTOID;
    public int nEMOINDEX;
    /// <summary>
    /// Reads the sender id, then the target id, then a one-byte emoticon index. Only the sender id
    /// is absent from what S_EMO_TOSEND writes.
    /// </summary>
    public R_EMO_TOSEND(ByteBuffer[] bBuffer)
    {
        szFROMID = PKMAKER.get_String(bBuffer);
        szTOID = PKMAKER.get_String(bBuffer);
        nEMOINDEX = PKMAKER.get_Byte(bBuffer);
    }
    
    ~R_EMO_TOSEND() {}
    
    public void clear()
    {
        szFROMID = string.Empty;
        szTOID = string.Empty;
        nEMOINDEX = 0;
    }
}

//--------------------------------------------------------------------
// 본셋
// 순서 게임 순서대로 본셋 유저 전송
// 본셋 유저가 한명도 없으면 결과창 전에 전송되며 배열이 0으로 전송 된다.
public class R_BONESETTURN
{
	public List<stUSER_BASE> lUSERS;
    public int nSETTINGTIME; // 보내진 시점부터 서버셋팅까지 걸린 초
    public int nPASTTIME; // 본셋 브릿지 시작 후 지난 초
    
    /// <summary>
    /// Unlike the other list packets, the count and users come first and the two times follow. With
    /// a count of 0 the list stays empty, but both times are still read.
    /// </summary>
    public R_BONESETTURN(ByteBuffer[] bBuffer)
    {
        int nCnt = 0;
        
        lUSERS = new List<stUSER_BASE>();
        nCnt = PKMAKER.get_Long(bBuffer);
        for (int i = 0; i < nCnt; ++i)
        {
            stUSER_BASE iELEMENT = new stUSER_BASE();
            iELEMENT.set(bBuffer);
            lUSERS.Add(iELEMENT);
        }
        // These reads depend on the user loop having consumed every stUSER_BASE block first.
        nSETTINGTIME = PKMAKER.get_Long(bBuffer);
        nPASTTIME = PKMAKER.get_Long(bBuffer);
    }
    ~R_BONESETTURN() {}
    
    public void clear()
    {
        for(int i = 0; i < lUSERS.Count; i++)
        {
            stUSER_BASE byTEMP = lUSERS[i];
            byTEMP.clear();
        }
        lUSERS.Clear();
        nSETTINGTIME = 0;
        nPASTTIME = 0;
    }
}
//--------------------------------------------------------------------
// 관리자 명령 레벨업
public class R_LEVELUP
{
    public stUSER_BASE stUSER;     // 유저
    
    /// <summary>
    /// The packet consists of a single user block.
    /// </summary>
    public R_LEVELUP(ByteBuffer[] bBuffer)
    {
        stUSER = new stUSER_BASE();
        stUSER.set(bBuffer);
    }
    ~R_LEVELUP() {}
    
    public void clear()
    {
        stUSER.clear();
    }
}

//--------------------------------------------------------------------
// 쉐플버튼 활성
public class R_SHUFFLEBTN
{
	public int nVISIBLE;   // 0:비활성화, 1:활성화 (1:되도록 조건은 게임시작 된 상태, 버튼 활성화 된 유저가 게임을 나갈 박우)
    public stUSER_BASE stVISIBLEUSER; // 활성화 대상
    
    /// <summary>
    /// Reads the one-byte visibility flag before the user block.
    /// </summary>
    public R_SHUFFLEBTN(ByteBuffer[] bBuffer)
    {
        nVISIBLE = PKMAKER.get_Byte(bBuffer);
        stVISIBLEUSER = new stUSER_BASE();
        stVISIBLEUSER.set(bBuffer);
    }
    ~R_SHUFFLEBTN() {}
    
    public void clear()
    {
        nVISIBLE = 0;
        stVISIBLEUSER.clear();
    }
}

//--------------------------------------------------------------------
// 쉐플버튼 클릭, 보내는 값 없음
public class S_REQ_DOSHUFFLE //1564
{
	public int nIDX;
    public S_REQ_DOSHUFFLE()
    {
        nIDX = 0;
    }
    
    /// <summary>
    /// Sends only the request index, since the click itself carries no values.
    /// </summary>
    public void send()
    {
        nIDX = GameSocket.__IDX++;
        ByteBuffer bBuffer = new ByteBuffer();
        
        PKMAKER.make_Long(bBuffer, nIDX);
        
        GameSocket.WritePacket((int)PK.S_REQ_DOSHUFFLE, bBuffer.array(), bBuffer._nAddPos);
    }
    
    ~S_REQ_DOSHUFFLE() {}
    
    public void clear()
    {
        nIDX = 0;
    }
}

//--------------------------------------------------------------------
// 쉐플순서
public class R_SHUFFLETURN
{
	public int nSTEP;   // 1:쉐플진행 시작, 2:쉐플 카드 선택 시작
    public stUSER_BASE stSHUFFLEUSER; // 쉐플할 유저
    public int nSTEPTIME; // 쉐플 진행 시간, 쉐플 카드 선택 시간
    public int nSPREADTIME; // 카드 쉐플될 때 전체 회전 하는 시간
    /// <summary>
    /// Reads a byte step, a user block, and two longs. nSTEPTIME is read the same way whichever
    /// step value arrives; only the field comments give it a different meaning per step.
    /// </summary>
    public R_SHUFFLETURN(ByteBuffer[] bBuffer)
    {
        nSTEP = PKMAKER.get_Byte(bBuffer);
        stSHUFFLEUSER = new stUSER_BASE();
        stSHUFFLEUSER.set(bBuffer);
        nSTEPTIME = PKMAKER.get_Long(bBuffer);
        nSPREADTIME = PKMAKER.get_Long(bBuffer);
        
        
    }
    
    ~R_SHUFFLETURN() {}
    
    public void clear()
    {
        nSTEP = 0;
        stSHUFFLEUSER.clear();
        nSTEPTIME = 0;
        nSPREADTIME = 0;
    }
}

//--------------------------------------------------------------------
// 쉐플 카드 선택, 서버에 전송하는 행위
public class S_REQ_SHUFFLEDONE // 1566
{
	public int nIDX;
    public int nSTARTPOINT;
    public int nENDPOINT;
    public int nSELECTSTART;
    public int nSELECTEND;
    
    public S_REQ_SHUFFLEDONE()
    {
        nIDX = 0;
        nSTARTPOINT = 0;
        nENDPOINT = 0;
        nSELECTSTART = 0;
        nSELECTEND = 0;
    }
    
    /// <summary>
    /// After the index, four values go out as single bytes in the fixed order start, end, selected
    /// start, selected end. The receiver can tell them apart only by position.
    /// </summary>
    public void send()
    {
        nIDX = GameSocket.__IDX++;
        ByteBuffer bBuffer = new ByteBuffer();
        
        PKMAKER.make_Long(bBuffer, nIDX);
        PKMAKER.make_Byte(bBuffer, nSTARTPOINT);
        PKMAKER.make_Byte(bBuffer, nENDPOINT);
        PKMAKER.make_Byte(bBuffer, nSELECTSTART);
        PKMAKER.make_Byte(bBuffer, nSELECTEND);
        
        GameSocket.WritePacket((int)PK.S_REQ_SHUFFLEDONE, bBuffer.array(), bBuffer._nAddPos);
    }
    
    ~S_REQ_SHUFFLEDONE() {}
    
    /// <summary>
    /// Zeroes all five fields. The next send assigns a fresh nIDX anyway, so clearing the index
    /// does not affect numbering.
    /// </summary>
    public void clear()
    {
        nIDX = 0;
        nSTARTPOINT = 0;
        nENDPOINT = 0;
        nSELECTSTART = 0;
        nSELECTEND = 0;
    }
}
