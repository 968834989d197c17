using UnityEngine;

/// <summary>
/// Carries the flying chip pile of one bet (Player_02.SetGoldMoneyAction) through the move and fade
/// coroutines to the method that destroys it.
/// </summary>
public class BetMoney_02
{
	public GameObject Obj;
}
