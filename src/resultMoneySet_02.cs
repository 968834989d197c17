using UnityEngine;

/// <summary>
/// Carries one bet or result money plate (the cloned pf_BetAction) through its move coroutine to
/// the Player_02 method that ends it: the amounts to show, where it lands and the action it was.
/// </summary>
public class resultMoneySet_02
{
	public GameObject resultGO;
	public long money;
	public long endMoney;
	public Vector3 endPos;
	public BTN_IDX_02 bIdx;
}
