/// <summary>
/// A player's picture as the game server sends it inside stCHAIR. Wire order (ours to fix, as the
/// callers list the fields, gPTBuffer.CloneStructPhoto): Byte nCONN, String szPHOTO, Long nPHOTOVER.
/// </summary>
public class stPHOTO_INFO
{
	public int			nCONN;		// 접속 플랫폼 (1, 5: 모바일, 3: 페이스북)
	public string		szPHOTO;	// 사진 주소
	public int			nPHOTOVER;	// 사진 버전

	public stPHOTO_INFO()
	{
		nCONN		= 0;
		szPHOTO		= string.Empty;
		nPHOTOVER	= 0;
	}

	~stPHOTO_INFO()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		nCONN		= PKMAKER.get_Byte(bBuffer);
		szPHOTO		= PKMAKER.get_String(bBuffer);
		nPHOTOVER	= PKMAKER.get_Long(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Byte(bBuffer, nCONN);
		PKMAKER.make_String(bBuffer, szPHOTO);
		PKMAKER.make_Long(bBuffer, nPHOTOVER);
	}

	public	void	clear()
	{
		nCONN		= 0;
		szPHOTO		= string.Empty;
		nPHOTOVER	= 0;
	}
}
