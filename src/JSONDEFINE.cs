/*
 * Packet payload types that move user, card, open, button and bet records through a ByteBuffer
 * using PKMAKER helpers. Each type's set reads its fields from a ByteBuffer array in a fixed
 * order, and get writes them to one buffer in that same order, so the two must stay in step or
 * every later field is misread. Composite types hand off to their nested stUSER_BASE, stCARD and
 * stINT64 members at the matching position. Card lists travel as a count followed by that many
 * cards. clear returns an instance to its constructed values so it can be reused.
 */
using UnityEngine;
using System.Collections.Generic;

public class stUSER_BASE
{
	public int			nSERIAL;
	public string		szID;
	
	public stUSER_BASE()
	{
		nSERIAL			= 0;
		szID			= string.Empty;
	}

	~stUSER_BASE()
	{
	}

	/// <summary>
	/// Reads the serial with get_Byte and then the ID with get_String, mirroring the write order in
	/// get below.
	/// </summary>
	public void set(ByteBuffer[] bBuffer)
	{
		nSERIAL	= PKMAKER.get_Byte(bBuffer);
		szID	= PKMAKER.get_String(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Byte(bBuffer, nSERIAL);
		PKMAKER.make_String(bBuffer, szID);
	}

	public	void	clear()
	{
		nSERIAL			= 0;
		szID			= string.Empty;
	}
}


public class stCARD
{
	public int		nIDX;
	public stCARD()
	{
		nIDX = 0;
	}

	~stCARD()
	{
	}

	public void set(ByteBuffer[] bBuffer)
	{
		nIDX	= PKMAKER.get_Byte(bBuffer);
	}

	public void get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Byte(bBuffer, nIDX);
	}

	public	void	clear()
	{
		nIDX	= 0;
	}
};

public class stDIVIDEDATA
{
    public stUSER_BASE				stUSER;
    public int						nTIME;
	public int                      nJOKBO1;			//족보
	public int                      nTOPNO;             //탑카드
    public List<stCARD>				lCARDS;

	public stDIVIDEDATA()
	{
		stUSER			= new stUSER_BASE();
		nTIME			= 0;
		nJOKBO1			= 0;
		nTOPNO        = 0;
		lCARDS			= new List<stCARD>();
	}

	~stDIVIDEDATA()
	{
	}

	/// <summary>
	/// Reads the nested user first, then the time, the two byte fields and a card count n; with n =
	/// 3 it builds three stCARD objects and reads them in order. Cards are appended to lCARDS
	/// without clearing it, so a reused instance should go through clear() before set, or earlier
	/// cards stay ahead of the new ones.
	/// </summary>
	public void set(ByteBuffer[] bBuffer)
	{
		stUSER.set(bBuffer);
		nTIME				= PKMAKER.get_Long(bBuffer);
		nJOKBO1				= PKMAKER.get_Byte(bBuffer);
		nTOPNO				= PKMAKER.get_Byte(bBuffer);

		int n = 0;
		n = PKMAKER.get_Long(bBuffer);

		for ( int i =0; i < n; i++ )
		{
			stCARD o = new stCARD();
			o.set(bBuffer);
			lCARDS.Add(o);
		}
	}

	/// <summary>
	/// Writes lCARDS.Count before the cards so the reading side knows how many stCARD entries
	/// follow; an empty list writes just a count of 0.
	/// </summary>
	public void get(ByteBuffer bBuffer)
	{
		stUSER.get(bBuffer);
		PKMAKER.make_Long(bBuffer,	nTIME);
		PKMAKER.make_Byte(bBuffer,	nJOKBO1);
		PKMAKER.make_Byte(bBuffer,	nTOPNO);

		int n = lCARDS.Count;
		PKMAKER.make_Long(bBuffer, n);
		for (int i = 0; i < n; i++)
		{
			stCARD o = lCARDS[i];
			o.get(bBuffer);
		}
	}


	/// <summary>
	/// Clears each card before emptying the list; the list object itself is kept, not replaced.
	/// </summary>
	public	void	clear()
	{
		stUSER.clear();
		nTIME		= 0;
		nJOKBO1     = 0;
		nTOPNO      = 0;
		for (int i = 0; i < lCARDS.Count; ++i)
		{
			stCARD o = lCARDS[i];
			o.clear();
		}
		lCARDS.Clear();
	}
};

public class stOPENDATA
{
	public stUSER_BASE			stUSER;
	public int					nTIME;
	public int					nJOKBO1;
	public int					nLEFTVALUE;
	public int					nRIGHTVALUE;
	public int                  nWIN;
	public List<stCARD>			lCARDS;

	public stOPENDATA()
	{
		stUSER		= new stUSER_BASE();
		nTIME		= 0;
		nJOKBO1     = 0;
		nLEFTVALUE  = 0;
		nRIGHTVALUE = 0;
		nWIN        = 0;
		lCARDS		= new List<stCARD>();
	}

	~stOPENDATA()
	{
	}

	/// <summary>
	/// Same layout as stDIVIDEDATA.set, except four byte fields (nJOKBO1, nLEFTVALUE, nRIGHTVALUE,
	/// nWIN) sit between the time and the card count; the same append-without-clear rule applies to
	/// lCARDS.
	/// </summary>
	public void set(ByteBuffer[] bBuffer)
	{
		stUSER.set(bBuffer);
		nTIME			= PKMAKER.get_Long(bBuffer);
		nJOKBO1			= PKMAKER.get_Byte(bBuffer);
		nLEFTVALUE      = PKMAKER.get_Byte(bBuffer);
		nRIGHTVALUE     = PKMAKER.get_Byte(bBuffer);
        nWIN            = PKMAKER.get_Byte(bBuffer);

		int n = 0;
		n = PKMAKER.get_Long(bBuffer);

		for (int i = 0; i < n; i++)
		{
			stCARD o = new stCARD();
			o.set(bBuffer);
			lCARDS.Add(o);
		}

	}

	public void get(ByteBuffer bBuffer)
	{
		stUSER.get(bBuffer);
		PKMAKER.make_Long(bBuffer, nTIME);
		PKMAKER.make_Byte(bBuffer, nJOKBO1);
		PKMAKER.make_Byte(bBuffer, nLEFTVALUE);
		PKMAKER.make_Byte(bBuffer, nRIGHTVALUE);
        PKMAKER.make_Byte(bBuffer, nWIN);

		int n = lCARDS.Count;
		PKMAKER.make_Long(bBuffer, n);
		for (int i = 0; i < n; i++)
		{
			stCARD o = lCARDS[i];
			o.get(bBuffer);
		}
	}

	public	void	clear()
	{
		stUSER.clear();
		nTIME		= 0;
		nJOKBO1     = 0;
		nLEFTVALUE  = 0;
		nRIGHTVALUE = 0;
        nWIN        = 0;
		for (int i = 0; i < lCARDS.Count; ++i)
		{
			stCARD o = lCARDS[i];
			o.clear();
		}
		lCARDS.Clear();
	}
}


public class stBUTTONSET
{
	public int			nINDEX;
	public int			nSTATE;
	public string		szMSG;
	public stINT64		stMONEY;

	public stBUTTONSET()
	{
		nINDEX		= 0;
		nSTATE		= 0;
		szMSG		= string.Empty;
		stMONEY		= new stINT64();
	}

	~stBUTTONSET()
	{
	}

	/// <summary>
	/// Money is read last, after the message string, and stMONEY reads its own fields from the
	/// buffer.
	/// </summary>
	public	void	set(ByteBuffer[] bBuffer)
	{
		nINDEX	= PKMAKER.get_Byte(bBuffer);
		nSTATE	= PKMAKER.get_Byte(bBuffer);
		szMSG	= PKMAKER.get_String(bBuffer);
		stMONEY.set(bBuffer);
	}

	public	void	get(ByteBuffer bBuffer)
	{
		PKMAKER.make_Byte(bBuffer,	nINDEX);
		PKMAKER.make_Byte(bBuffer,	nSTATE);
		PKMAKER.make_String(bBuffer, szMSG);
		stMONEY.get(bBuffer);
	}

	public	void	clear()
	{
		nINDEX			= 0;
		nSTATE			= 0;
		szMSG			= string.Empty;
		stMONEY.clear();
	}
};

public class stBET_DATA
{
	public stUSER_BASE			stUSER;
	public stINT64				stMONEY;
    public stINT64              stGAP_MONEY;
    public stINT64              stTOTALBETMONEY;

	public stBET_DATA()
	{
		stUSER		= new stUSER_BASE();
		stMONEY		= new stINT64();
        stGAP_MONEY = new stINT64();
        stTOTALBETMONEY = new stINT64();
    }

	~stBET_DATA()
	{
	}

	/// <summary>
	/// Four nested reads in fixed order: user, money, gap money, then total bet money; get writes
	/// the same sequence, so inserting a field means changing both methods at the same spot.
	/// </summary>
	public void set(ByteBuffer[] bBuffer)
	{
		stUSER.set(bBuffer);
		stMONEY.set(bBuffer);
        stGAP_MONEY.set(bBuffer);
        stTOTALBETMONEY.set(bBuffer);
    }

	public void get(ByteBuffer bBuffer)
	{
		stUSER.get(bBuffer);
		stMONEY.get(bBuffer);
        stGAP_MONEY.get(bBuffer);
        stTOTALBETMONEY.get(bBuffer);
    }

	public	void	clear()
	{
		stUSER.clear();
		stMONEY.clear();
        stGAP_MONEY.clear();
        stTOTALBETMONEY.clear();
    }
};
