/// <summary>
/// Two languages: ENGLISH is zero, the enum's default value, INDONESIA one.
/// </summary>
public enum LANGUAGE
{
	ENGLISH,
	INDONESIA
}
