using System.Collections.Generic;

/// <summary>
/// The stake (ante) table of the make-room dialogs, reached through stMAKEROOM.csANTE. It reads the
/// table the game server sent last (gPTBuffer.lastAnte99 if one came, else gPTBuffer.lastAnte) when
/// setLevel is called, which every dialog does before anything else.
/// Indexes: "idx" is a position among the stakes of one channel level, in the order the server sent
/// them; the master index (get_IDX, get_Count's second value) is the position in the whole table.
/// A stake's text form (the _char methods) is its amount in decimal digits.
/// </summary>
public class CANTE
{
	private List<stANTE_INFO_99>	lANTE = new List<stANTE_INFO_99>();
	private int						nLevel = 0;		// 현재 채널 등급

	public CANTE()
	{
	}

	~CANTE()
	{
	}

	public void setLevel(int nChLevel)
	{
		nLevel = nChLevel;

		lANTE.Clear();
		if(gPTBuffer.lastAnte99 != null)
		{
			lANTE.AddRange(gPTBuffer.lastAnte99.lANTE);
		}
		else if(gPTBuffer.lastAnte != null)
		{
			lANTE.AddRange(gPTBuffer.lastAnte.lANTE);
		}
	}

	/// <summary>
	/// The default stake of the current level, 0 if the server marked none.
	/// </summary>
	public long get_Default()
	{
		for(int i = 0; i < lANTE.Count; i++)
		{
			if(lANTE[i].nCHLEVEL == nLevel && lANTE[i].nDEFAULT == 1)
			{
				return Money(lANTE[i]);
			}
		}
		return 0;
	}

	/// <summary>
	/// Number of stakes of the level; nMasterIdx gets the master index of its first stake (-1 if
	/// it has none).
	/// </summary>
	public int get_Count(int nChLevel, ref int nMasterIdx)
	{
		int nCount = 0;
		nMasterIdx = -1;
		for(int i = 0; i < lANTE.Count; i++)
		{
			if(lANTE[i].nCHLEVEL != nChLevel) continue;

			if(nCount == 0) nMasterIdx = i;
			nCount++;
		}
		return nCount;
	}

	/// <summary>
	/// The stake at idx of the current level; szAnte gets its text form.
	/// </summary>
	public long getAnte_char(int idx, ref string szAnte)
	{
		long nMoney = 0;
		nMoney = getAnte(nLevel, idx, ref nMoney);
		szAnte = nMoney.ToString();
		return nMoney;
	}

	/// <summary>
	/// The position, among the stakes of the level, of the stake whose text form is szAnte; -1 if
	/// there is none.
	/// </summary>
	public int check_Ante_char(int nChLevel, ref string szAnte)
	{
		int idx = 0;
		for(int i = 0; i < lANTE.Count; i++)
		{
			if(lANTE[i].nCHLEVEL != nChLevel) continue;

			if(Money(lANTE[i]).ToString() == szAnte) return idx;
			idx++;
		}
		return -1;
	}

	/// <summary>
	/// The stake at idx of the level, also stored in nMoney; 0 when the level has no such stake.
	/// </summary>
	public long getAnte(int nChLevel, int idx, ref long nMoney)
	{
		nMoney = 0;
		int n = 0;
		for(int i = 0; i < lANTE.Count; i++)
		{
			if(lANTE[i].nCHLEVEL != nChLevel) continue;

			if(n == idx)
			{
				nMoney = Money(lANTE[i]);
				break;
			}
			n++;
		}
		return nMoney;
	}

	/// <summary>
	/// The stake at idx of the current level, also stored in nMoney.
	/// </summary>
	public long getAnte(int idx, ref long nMoney)
	{
		return getAnte(nLevel, idx, ref nMoney);
	}

	/// <summary>
	/// The master index of the current level's stake of this amount; -1 if there is none.
	/// </summary>
	public int get_IDX(long nMoney)
	{
		for(int i = 0; i < lANTE.Count; i++)
		{
			if(lANTE[i].nCHLEVEL == nLevel && Money(lANTE[i]) == nMoney)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Whether money of n64MyMoney covers a room at stake nAnte.
	/// </summary>
	public bool check_entry(long n64MyMoney, long nAnte)
	{
		return n64MyMoney >= nAnte;
	}

	/// <summary>
	/// The highest stake of the level (0 if it has none).
	/// </summary>
	public long GetLimitAnti(int nChLevel)
	{
		long nMax = 0;
		for(int i = 0; i < lANTE.Count; i++)
		{
			if(lANTE[i].nCHLEVEL == nChLevel && Money(lANTE[i]) > nMax)
			{
				nMax = Money(lANTE[i]);
			}
		}
		return nMax;
	}

	private long Money(stANTE_INFO_99 stInfo)
	{
		return gPTBuffer.__INT64(stInfo.stANTE.nHI, stInfo.stANTE.nLO);
	}
}
