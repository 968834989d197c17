/// <summary>
/// How a card of a seat is turned when laid out. Center is 0, the value of a new array entry.
/// </summary>
public enum CardPosType_02
{
	Center = 0,
	Left,
	Right,
	BicLeft,
	BicRight,
	MyRotate,
	MyRotate2
}
