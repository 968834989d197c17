/// <summary>
/// The message texts, one per LTEXTMSGIDX, in the current language (TextTable). Reset drops the table, so
/// that the next get reads the table of the language chosen since.
/// </summary>
public static class LTEXTMSG
{
	static string[] texts;

	public static string get(LTEXTMSGIDX idx)
	{
		return get((int)idx);
	}

	public static string get(int idx)
	{
		if (texts == null) texts = TextTable.Load<LTEXTMSGIDX>("LTEXTMSG");
		return texts[idx];
	}

	public static void Reset()
	{
		texts = null;
	}
}
