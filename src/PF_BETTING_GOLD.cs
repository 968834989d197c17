using UnityEngine;

/// <summary>
/// A pile of gold chips (the pot piles of BetManager_02 and the flying bet piles of Player_02). The
/// pile's sprite is on the same object; the bigger the amount, the higher the pile it shows.
/// </summary>
public class PF_BETTING_GOLD : MonoBehaviour
{
	// Pile sprites BETTING_GOLD_1 .. BETTING_GOLD_5: one step per power of ten of the gold amount
	// (amounts are in silver, 100 silver to a gold).
	private const int MAX_PILE = 5;

	public long l_Money;

	private UISprite sprPile;

	void Awake()
	{
		sprPile = GetComponent<UISprite>();
	}

	/// <summary>
	/// Shows the pile for money. Nothing is shown for 0 or less.
	/// </summary>
	public void SetBettingGold(long money)
	{
		l_Money = money;

		if (money <= 0)
		{
			sprPile.enabled = false;
			return;
		}

		int pile = 1;
		for (long gold = money / 100; gold >= 10 && pile < MAX_PILE; gold /= 10)
		{
			pile++;
		}
		sprPile.spriteName = "BETTING_GOLD_" + pile;
		sprPile.enabled = true;
	}

	/// <summary>
	/// Empties the pile: no amount, nothing shown.
	/// </summary>
	public void Clear()
	{
		l_Money = 0;
		sprPile.enabled = false;
	}
}
