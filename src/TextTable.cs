using System;
using System.IO;

/// <summary>
/// A text table of LTEXTMSG / LTEXTUI: one text per index of the enum TIDX in the current language
/// (gPTBuffer.curLanguage), read from Resources/&lt;NAME&gt;_&lt;LANGUAGE&gt;.txt beside the program, one
/// line per index: NAME, a tab, the text. An index whose words the file doesn't give (or a language
/// with no file) reads as its own name.
/// </summary>
public static class TextTable
{
	public static string[] Load<TIDX>(string name) where TIDX : struct, Enum
	{
		string[] names = Enum.GetNames(typeof(TIDX));
		string[] table = new string[names.Length];
		foreach (TIDX idx in Enum.GetValues(typeof(TIDX))) table[Convert.ToInt32(idx)] = idx.ToString();
		string path = Path.Combine(AppContext.BaseDirectory, "Resources", name + "_" + gPTBuffer.curLanguage + ".txt");
		if (!File.Exists(path)) return table;
		foreach (string line in File.ReadAllLines(path))
		{
			int tab = line.IndexOf('\t');
			table[Convert.ToInt32(Enum.Parse<TIDX>(line.Substring(0, tab)))] = line.Substring(tab + 1);
		}
		return table;
	}
}
