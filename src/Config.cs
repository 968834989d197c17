using UnityEngine;

/// <summary>
/// The player's settings, kept in PlayerPrefs under the name of their CONFIGIDX entry. An int setting
/// never written reads as its default: sound and voice on, full volume (OPTION_VOLUME is in
/// thousandths), everything else 0 (LANGUAGE 0 is English). A string setting never written reads empty.
/// </summary>
public static class Config
{
	public static int getInt(CONFIGIDX idx)
	{
		return PlayerPrefs.GetInt(idx.ToString(), Default(idx));
	}

	public static int getInt(int idx)
	{
		return getInt((CONFIGIDX)idx);
	}

	public static void setInt(CONFIGIDX idx, int value)
	{
		PlayerPrefs.SetInt(idx.ToString(), value);
	}

	public static void setInt(int idx, int value)
	{
		setInt((CONFIGIDX)idx, value);
	}

	public static string getString(CONFIGIDX idx)
	{
		return PlayerPrefs.GetString(idx.ToString(), string.Empty);
	}

	public static string getString(int idx)
	{
		return getString((CONFIGIDX)idx);
	}

	public static void setString(CONFIGIDX idx, string value)
	{
		PlayerPrefs.SetString(idx.ToString(), value);
	}

	public static void setString(int idx, string value)
	{
		setString((CONFIGIDX)idx, value);
	}

	static int Default(CONFIGIDX idx)
	{
		switch (idx)
		{
		case CONFIGIDX.SOUND:
		case CONFIGIDX.VOICE:
			return 1;
		case CONFIGIDX.OPTION_VOLUME:
			return 1000;
		default:
			return 0;
		}
	}
}
