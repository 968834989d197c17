/// <summary>
/// The kind of a shop item's charge (ITEM_ITEM._Type). The code names no kind.
/// </summary>
public enum CHARGE_TYPE
{
}
