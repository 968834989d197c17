/// <summary>
/// Six checked fields numbered zero through five, with ID at zero.
/// </summary>
public enum INFOCHECK
{
	ID = 0,
	PWD,
	EMAIL,
	PHONE,
	NICKNAME,
	CMND
}
