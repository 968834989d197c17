/// <summary>
/// Seven values from _J1_NONE at zero to _TONG at six.
/// </summary>
public enum JOKBO1_02
{
	_J1_NONE = 0,
	_TAEM,
	_SEE,
	_LEUNG,
	_SEAN,
	_SFLUSH,
	_TONG
}
