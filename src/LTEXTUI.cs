/// <summary>
/// The UI texts, one per LTEXTUIIDX, in the current language (TextTable). Reset drops the table, so
/// that the next get reads the table of the language chosen since.
/// </summary>
public static class LTEXTUI
{
	static string[] texts;

	public static string get(LTEXTUIIDX idx)
	{
		return get((int)idx);
	}

	public static string get(int idx)
	{
		if (texts == null) texts = TextTable.Load<LTEXTUIIDX>("LTEXTUI");
		return texts[idx];
	}

	public static void Reset()
	{
		texts = null;
	}
}
