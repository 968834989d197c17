using UnityEngine;

/// <summary>
/// One thrown emoticon on its way from a seat to another (Player_02.EffEmoticonOn): the effect
/// index, the target seat, the cloned object and its sprite, and its slot in the seat's pool (-1
/// when the pool was full).
/// </summary>
public class EffEmoSet_02
{
	public int index;
	public int endPlayer;
	public int pullNumber;
	public GameObject objEmo;
	public UISprite sprEmo;
}
