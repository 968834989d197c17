/// <summary>
/// Decodes three server messages from a ByteBuffer array. Each constructor reads its fields in a
/// fixed order through PKMAKER readers and nested set calls, so that order must match the sender's
/// layout. Clear resets a message to zero values.
/// </summary>
public class R_GAMEMESSAGE
{
	public string szMSG;	// 상황 메시지
public int nTYPE;	// 0. 주의, 1. 참여, 2. 칩충전,3. 다른족보시간초과 4, 전자지갑 입금, 5 전자지갑 출금, 6입장, 7퇴장, 8. 승패결과 9. 퇴장이벤트
public int nDISCONNECT;	// 끊어졌나?
public int nBUYIN;
public int	nREQ_GOSHAP;

	public R_GAMEMESSAGE(ByteBuffer[] bBuffer)
	{
		 szMSG = PKMAKER.get_String(bBuffer);
		 nTYPE = PKMAKER.get_Byte(bBuffer);
		 nDISCONNECT = PKMAKER.get_Byte(bBuffer);
		 nBUYIN			= PKMAKER.get_Byte(bBuffer);
		 nREQ_GOSHAP			= PKMAKER.get_Byte(bBuffer);
	}
	~R_GAMEMESSAGE()
	{
	}

	public void clear()
	{
		 szMSG = string.Empty;
		 nTYPE = 0;
		 nDISCONNECT = 0;
		 nBUYIN = 0;
		 nREQ_GOSHAP = 0;
	}
}

//----------------------------------------
// PKBASE 카드가 배분될때 해
//----------------------------------------
public class R_CURRENTSUN
{
	public stUSER_BASE		stUSER;
	public int nTIME;	// 현재 서버시간

	public R_CURRENTSUN(ByteBuffer[] bBuffer)
	{
		 // The nested user record reads its own fields from the same buffer before nTIME is read.
		 stUSER = new stUSER_BASE();
		 stUSER.set(bBuffer);
		 nTIME			= PKMAKER.get_Long(bBuffer);
	}
	
	~R_CURRENTSUN()
	{
	}
	
	public void clear()
	{
		 stUSER.clear();
		 nTIME = 0;
	}
}

//----------------------------------------
// PKGAME 게임 상황이 필요할때 (뷰 붙을때, 턴이 바뀔때 사용)
//----------------------------------------
public class R_GAMESTATE
{
	public int		nSTEP;	// 라운드
public int 		nTIME;								// 현재 진행시간
	public stINT64	stPOTMONEY;							// 팟 머니
	public stUSER_BASE		stSUN;	// 선 유저
	public stUSER_BASE		stTURN;	// 턴 유저
	public System.Collections.Generic.List<stSTATE_PLAYER>		lUSERSTATE;	// 유저들 상태값

	public R_GAMESTATE(ByteBuffer[] bBuffer)
	{
		 nSTEP = PKMAKER.get_Byte(bBuffer);
		 nTIME = PKMAKER.get_Long(bBuffer);
		 stPOTMONEY = new stINT64();
		 stPOTMONEY.set(bBuffer);
		 stSUN = new stUSER_BASE();
		 stSUN.set(bBuffer);
		 stTURN = new stUSER_BASE();
		 stTURN.set(bBuffer);
		 int i = 0;
		lUSERSTATE = new System.Collections.Generic.List<stSTATE_PLAYER>();
		// A count prefix gives how many player records follow; for example, 3 reads three
		// stSTATE_PLAYER entries in sequence, while 0 or a negative count leaves the list empty.
		i = PKMAKER.get_Long(bBuffer);
		for(int d = 0; d< i; d++)
		{
			var player = new stSTATE_PLAYER();
			player.set(bBuffer);
			lUSERSTATE.Add(player);
		}
	}
	~R_GAMESTATE()
	{
	}
	
	public void clear()
	{
		 nSTEP = 0;
		 nTIME = 0;
		 stPOTMONEY.clear();
		 stSUN.clear();
		 stTURN.clear();
		 // Each player is cleared before the list itself is emptied.
		 for(int i = 0; i < lUSERSTATE.Count; i++)
		{
			var player = lUSERSTATE[i];
			player.clear();
		}
		lUSERSTATE.Clear();
	}
}
