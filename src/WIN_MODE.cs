/// <summary>
/// The chat window's mode. WIN_MODE_VIP1 is the expanded window; 0, the default, is the normal one.
/// </summary>
public enum WIN_MODE
{
	WIN_MODE_VIP1 = 1
}
