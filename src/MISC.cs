/// <summary>
/// IK_BASE is the first info-server packet code (IK.R_INFO_CONNECTED); a dispatcher subtracts it to
/// index its table of handlers.
/// </summary>
public enum MISC
{
	IK_BASE = 4000
}
