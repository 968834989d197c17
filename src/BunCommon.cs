/// <summary>
/// GAMECODE_SENDAPALTA is the game whose lobby lists the extended rooms (GameLobbyRoomItemC): this
/// game, code 34, which GameLobbyRoomInfos.ChangeOptionReSort tests by number in the same place.
/// </summary>
public static class BunCommon
{
	public const int GAMECODE_SENDAPALTA = 34;
}
