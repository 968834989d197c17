/// <summary>
/// Game codes as packets carry them. COTUONG is the Chinese chess game, code 14
/// (gPTBuffer.GetUIGameName, gPTBuffer.isGameCovua).
/// </summary>
public enum PACKET_GAMECODE
{
	COTUONG = 14
}
