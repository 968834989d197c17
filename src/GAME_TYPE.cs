/// <summary>
/// Game codes as GameLobbyInterface compares them with gPTBuffer.GAMECODE, each matching the code
/// that the rest of the lobby uses for the same game: 1 the game with the Phom rules (PANInviteMsg),
/// 2 and 13 the two games with tradition/mission rooms (REC_DLG_MAKEROOM), 15 the 5/7-card game,
/// 32 the domino game with draw/block rooms, 34 this game. H_GAME_EUNCPA names no code the code
/// numbers, so it has a value of its own.
/// </summary>
public static class GAME_TYPE
{
	public const int H_GAME_PHOM = 1;
	public const int H_GAME_SETGAME = 2;
	public const int H_GAME_BIXA = 13;
	public const int H_GAME_FAN = 15;
	public const int H_GAME_DOMINO = 32;
	public const int H_GAME_99 = 34;
	public const int H_GAME_EUNCPA = 107;
}
