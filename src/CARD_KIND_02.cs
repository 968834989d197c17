/// <summary>
/// Card values 0 to 27 are the tiles; FRONT (28) is a card dealt face down, shown with the card back
/// (R_GAMESTATE sends 28 for a card the player may not see).
/// </summary>
public enum CARD_KIND_02
{
	FRONT = 28
}
