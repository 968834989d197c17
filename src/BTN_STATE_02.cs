/// <summary>
/// The state of a table button as the game server sends it (stBUTTONSET.nSTATE). 0, the value of a
/// cleared stBUTTONSET, is "not used".
/// </summary>
public enum BTN_STATE_02
{
	BTN_NO_USE = 0,
	BTN_HIDE,
	BTN_ENABLE,
	BTN_DISABLE
}
