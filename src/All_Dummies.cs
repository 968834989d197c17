/*
 * Holds input-method state for composing characters. S_IME_HANDLE carries one S_VIETNAM, which
 * keeps the composed string, the key history and a list of stCHAR entries, each with a five-slot
 * char array.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// IME_Handle has a list of charicters.
/// </summary>
public class stCHAR
{
	public bool bMixing;
	public char[] cMixChar;
	public int nCnt;

	public string wcWord;

	public stCHAR()
	{
		cMixChar = new char[5];
	}
}

public class S_VIETNAM
{
	public int nKeyType;
	public int nCaretx;
	public int nMixIndex;
	public bool bMix;
	public bool bVkeyInput;
	public string sKeyHistory;
	public string wsString;
	public List<stCHAR> vtMixString;

	public S_VIETNAM()
	{
		wsString = string.Empty;
		sKeyHistory = string.Empty;
		vtMixString = new List<stCHAR>();

		nMixIndex = -1;
		bVkeyInput = false;
		bMix = false;
		nKeyType = 0;
	}

	public void clear()
	{
		// Recreates the list if it was set to null, so Clear below never runs on null.
		if (vtMixString == null)
		{
			vtMixString = new List<stCHAR>();
		}

		wsString = string.Empty;
		sKeyHistory = string.Empty;
		vtMixString.Clear();

		nMixIndex = -1;
		bVkeyInput = false;
		bMix = false;
		nKeyType = 0;
	}
}

/// <summary>
/// Dummy class to S_IME_Handle
/// </summary>
public class S_IME_HANDLE
{
	/// <summary>
	/// Left null by the constructor, so it must be assigned before use.
	/// </summary>
	public S_VIETNAM stVTM;

	public S_IME_HANDLE()
	{
		
	}
	
}
