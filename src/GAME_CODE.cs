/// <summary>
/// Game codes (gPTBuffer.GAMECODE) that the shared lobby and message code tests for. 34 is this game,
/// the domino table game. The other members are games of other builds, which the code names but never
/// numbers: they have their own values, apart from every code the code does number (1, 2, 6, 13, 14,
/// 15, 32, 34, 35, see gPTBuffer.GetUIGameName).
/// </summary>
public enum GAME_CODE
{
	GAMECODE_DOMINO99 = 34,

	SC_KR_NORMAL = 101,
	SC_KR_GOLD = 102,
	SC_KR_MAHJONG = 103,
	SC_KR_KINGKONG = 104,
	MATGO = 105,
	SPADE = 106
}
