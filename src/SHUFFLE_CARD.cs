using UnityEngine;

/// <summary>
/// One card of the deck spread for the player's shuffle (CARD_SHUFFLE_DIVIDE.m_Card). Its sprite
/// carries the collider that takes the shuffler's clicks.
/// </summary>
public class SHUFFLE_CARD : MonoBehaviour
{
	public UISprite m_sprCard;
}
