/// <summary>
/// One string of a list (R_HISTORYMSG): a single String field, szVALUE.
/// </summary>
public class stSTRING
{
	public string		szVALUE;

	public stSTRING()
	{
		szVALUE		= string.Empty;
	}

	~stSTRING()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		szVALUE		= PKMAKER.get_String(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_String(bBuffer, szVALUE);
	}

	public	void	clear()
	{
		szVALUE		= string.Empty;
	}
}
