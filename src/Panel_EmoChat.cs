using UnityEngine;

/// <summary>
/// The thrown-emoticon window opened from the table's emoticon box (UIManager_02.EmoticonBtnClick):
/// pick a seated player, then an effect (0 flower, 1 heart, 2 firework, 3 dog, 4 gun, 5 water), and
/// it flies from the player's seat to theirs (S_EMO_TOSEND; every table gets R_EMO_TOSEND). The
/// window's UIPanel is on its own object and is at depth 100 exactly while open, which is how
/// UIManager_02 tells whether it is open.
/// </summary>
public class Panel_EmoChat : MonoBehaviour
{
	public static Panel_EmoChat instance;

	public UILabel lb_Target;

	private int nTargetIdx = -1;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		EnableWindow(false);
	}

	public void EnableWindow(bool onoff)
	{
		if (onoff)
		{
			gameObject.SetActive(true);
			GetComponent<UIPanel>().depth = 100;
			nTargetIdx = -1;
			lb_Target.text = string.Empty;
		}
		else
		{
			GetComponent<UIPanel>().depth = -100;
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// A seat button: idx is the seat's index in GameMain_02.players. Empty seats are not taken.
	/// </summary>
	public void OnSelectTarget(int idx)
	{
		Player_02 target = GameMain_02.Instance.players[idx];
		if (target.stUser.szID.Length == 0)
			return;

		nTargetIdx = idx;
		lb_Target.text = target.stUser.szID;
	}

	/// <summary>
	/// An effect button: throws effect emoIdx at the chosen player and closes the window as the
	/// emoticon box would.
	/// </summary>
	public void OnSendEmo(int emoIdx)
	{
		if (nTargetIdx == -1)
			return;

		new S_EMO_TOSEND()
		{
			szTOID = GameMain_02.Instance.players[nTargetIdx].stUser.szID,
			nEMOINDEX = emoIdx
		}.send();

		UIManager_02.Instance.EmoticonBtnClick();
	}
}
