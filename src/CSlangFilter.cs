using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The word filter over chat, message and status texts. filterSlang masks each listed word, in any
/// case, with one '*' per letter; hasSlang tells whether a text holds one. The words come from
/// Resources/SlangList.txt beside the program, one a line.
/// </summary>
public class CSlangFilter : MonoBehaviour {
	public static CSlangFilter Instance;

	List<string> slangList = new List<string>();

	void Awake()
	{
		Instance = this;

		string path = Path.Combine(System.AppContext.BaseDirectory, "Resources", "SlangList.txt");
		foreach (string line in File.ReadAllLines(path))
		{
			string word = line.Trim();
			if (word.Length == 0 || word.StartsWith("#")) continue;
			slangList.Add(word);
		}
	}

	public bool hasSlang(string msg)
	{
		foreach (string word in slangList)
		{
			if (msg.IndexOf(word, System.StringComparison.OrdinalIgnoreCase) >= 0)
				return true;
		}
		return false;
	}

	public string filterSlang(string msg)
	{
		char[] text = msg.ToCharArray();
		foreach (string word in slangList)
		{
			int pos = msg.IndexOf(word, System.StringComparison.OrdinalIgnoreCase);
			while (pos >= 0)
			{
				for (int i = 0; i < word.Length; i++)
					text[pos + i] = '*';
				pos = msg.IndexOf(word, pos + word.Length, System.StringComparison.OrdinalIgnoreCase);
			}
		}
		return new string(text);
	}
}
