/// <summary>
/// Item kinds numbered from NULL at zero; MAX equals twelve, one past IPBLOCK.
/// </summary>
public enum ITEM_TYPE
{
	NULL = 0,
	SECRET,
	ANTIX2,
	REFILLTIME,
	RESETWIN,
	ANTIX3,
	ANTIX5,
	SUPERROOM,
	KICKOUT,
	GOLD_BOX,
	EXCHANGE,
	IPBLOCK,
	MAX
}
