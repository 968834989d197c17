using UnityEngine;

/// <summary>
/// One card of the deck spread for the player's shuffle (CARD_SHUFFLE_DIVIDE.m_Card). Its sprite
/// carries the collider that takes the shuffler's clicks.
/// </summary>
public class SHUFFLE_CARD : MonoBehaviour
{
	public UISprite m_sprCard;

	// A click on the card (its sprite's collider) picks its place in the row.
	void OnClick()
	{
		CARD_SHUFFLE_DIVIDE.Instance.OnSelectCard(System.Array.IndexOf(CARD_SHUFFLE_DIVIDE.Instance.m_Card, this));
	}
}
