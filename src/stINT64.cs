/// <summary>
/// A money amount as two Longs, nHI then nLO; the value is nHI * 100000000 + nLO
/// (GameMain_02.HiLoMoneyConverter). set reads it from a received buffer, get writes it.
/// </summary>
public class stINT64
{
	public int		nHI;
	public int		nLO;

	public stINT64()
	{
		nHI		= 0;
		nLO		= 0;
	}

	~stINT64()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		nHI		= PKMAKER.get_Long(bBuffer);
		nLO		= PKMAKER.get_Long(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Long(bBuffer, nHI);
		PKMAKER.make_Long(bBuffer, nLO);
	}

	public	void	clear()
	{
		nHI		= 0;
		nLO		= 0;
	}
}
