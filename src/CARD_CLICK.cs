/// <summary>
/// Whether a card of the hand is being dragged. NONE is 0, the state of a new card.
/// </summary>
public enum CARD_CLICK
{
	NONE = 0,
	DRAG
}
