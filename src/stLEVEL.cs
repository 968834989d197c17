/// <summary>
/// A player's level and level points as the game server sends them inside stCHAIR. Wire order
/// (ours to fix, as the callers list the fields, gPTBuffer.CloneStructLevel): Byte nLEVEL, Long
/// nPOINT_H, Long nPOINT_L, Long nMIN_POINT_H, Long nMIN_POINT_L, Long nMAX_POINT_H, Long
/// nMAX_POINT_L, Byte nISLEVELUP. Each _H/_L pair is a HI/LO amount (gPTBuffer.__INT64).
/// </summary>
public class stLEVEL
{
	public int		nLEVEL;			// 레벨
	public int		nPOINT_H;		// 현재 포인트
	public int		nPOINT_L;
	public int		nMIN_POINT_H;	// 레벨 시작 포인트
	public int		nMIN_POINT_L;
	public int		nMAX_POINT_H;	// 다음 레벨 포인트
	public int		nMAX_POINT_L;
	public int		nISLEVELUP;		// 레벨업 여부

	public stLEVEL()
	{
		clear();
	}

	~stLEVEL()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		nLEVEL			= PKMAKER.get_Byte(bBuffer);
		nPOINT_H		= PKMAKER.get_Long(bBuffer);
		nPOINT_L		= PKMAKER.get_Long(bBuffer);
		nMIN_POINT_H	= PKMAKER.get_Long(bBuffer);
		nMIN_POINT_L	= PKMAKER.get_Long(bBuffer);
		nMAX_POINT_H	= PKMAKER.get_Long(bBuffer);
		nMAX_POINT_L	= PKMAKER.get_Long(bBuffer);
		nISLEVELUP		= PKMAKER.get_Byte(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Byte(bBuffer, nLEVEL);
		PKMAKER.make_Long(bBuffer, nPOINT_H);
		PKMAKER.make_Long(bBuffer, nPOINT_L);
		PKMAKER.make_Long(bBuffer, nMIN_POINT_H);
		PKMAKER.make_Long(bBuffer, nMIN_POINT_L);
		PKMAKER.make_Long(bBuffer, nMAX_POINT_H);
		PKMAKER.make_Long(bBuffer, nMAX_POINT_L);
		PKMAKER.make_Byte(bBuffer, nISLEVELUP);
	}

	public	void	clear()
	{
		nLEVEL			= 0;
		nPOINT_H		= 0;
		nPOINT_L		= 0;
		nMIN_POINT_H	= 0;
		nMIN_POINT_L	= 0;
		nMAX_POINT_H	= 0;
		nMAX_POINT_L	= 0;
		nISLEVELUP		= 0;
	}
}
