/// <summary>
/// Game codes that PANEL_ScrollMessage switches on. BANTING is code 2 (gPTBuffer.GetUIGameName);
/// MONWULL names no code the code numbers, so it has a value of its own.
/// </summary>
public static class GameCode
{
	public const int BANTING = 2;
	public const int MONWULL = 108;
}
