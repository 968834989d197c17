/// <summary>
/// Six values numbered zero to five, NONE at zero, SIXDEVIL at five.
/// </summary>
public enum JOKBO
{
	NONE = 0,
	DOUBLE,
	BIG,
	SMALL,
	TWIN,
	SIXDEVIL
}
