using System;
using System.IO;

/// <summary>
/// The message texts, one per LTEXTMSGIDX, in the current language (gPTBuffer.curLanguage). They are
/// read from Resources/LTEXTMSG_&lt;LANGUAGE&gt;.txt beside the program, one line per index:
/// NAME, a tab, the text. The table is read at the first get; Reset drops it, so that the next get
/// reads the table of the language chosen since.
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
		if (texts == null) texts = Load();
		return texts[idx];
	}

	public static void Reset()
	{
		texts = null;
	}

	static string[] Load()
	{
		string[] table = new string[(int)LTEXTMSGIDX.T_MAX];
		string path = Path.Combine(AppContext.BaseDirectory, "Resources", "LTEXTMSG_" + gPTBuffer.curLanguage + ".txt");
		foreach (string line in File.ReadAllLines(path))
		{
			int tab = line.IndexOf('\t');
			table[(int)Enum.Parse<LTEXTMSGIDX>(line.Substring(0, tab))] = line.Substring(tab + 1);
		}
		return table;
	}
}
