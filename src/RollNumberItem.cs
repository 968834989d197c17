using UnityEngine;

/// <summary>
/// One item of a number roller of PANEL_SetGiftGold: the value it stands for (nNumber) and which of
/// the roller's repeated sets it belongs to (nSetNumber). The same component marks the preset
/// buttons of the button mode, where only nNumber is used. Set_Center scrolls the roller (the
/// nearest scroll view above the item) vertically so that this item sits at the roller's centre.
/// </summary>
public class RollNumberItem : MonoBehaviour
{
	public int nNumber;
	public int nSetNumber;

	private Transform tfView;
	private Vector3 vViewHome;

	private bool bMoving;
	private Vector3 vMoveFrom;
	private Vector3 vMoveTo;
	private float fMoveTick;
	private const float fMoveTime = 0.2f;

	void Start()
	{
		FindView();
	}

	/// <summary>
	/// The roller's scroll view and its resting position, taken before anything has scrolled it:
	/// the roller's centre is where an item at the view's own origin appears in that position.
	/// </summary>
	void FindView()
	{
		for (Transform t = transform.parent; t != null; t = t.parent)
		{
			if (t.GetComponent<UIScrollView>() != null)
			{
				tfView = t;
				vViewHome = t.localPosition;
				return;
			}
		}
	}

	void Update()
	{
		if (!bMoving)
			return;

		fMoveTick += Time.deltaTime;
		float rate = fMoveTick / fMoveTime;
		if (rate >= 1f)
		{
			rate = 1f;
			bMoving = false;
		}
		tfView.localPosition = vMoveFrom + (vMoveTo - vMoveFrom) * rate;
	}

	/// <summary>
	/// bImmediately jumps at once (the roller's silent wrap-around from an outer set to the middle
	/// one); otherwise the roller glides there in 0.2 seconds (settling after a drag).
	/// </summary>
	public void Set_Center(bool bImmediately)
	{
		if (tfView == null)
			FindView();
		if (tfView == null)
		{
			Debug.Log("RollNumberItem:Set_Center, #ERROR no scroll view, nNumber=" + nNumber);
			return;
		}

		// The item's height inside the view: its own offset plus that of every object between it
		// and the view.
		float offsetY = 0f;
		for (Transform t = transform; t != tfView; t = t.parent)
			offsetY += t.localPosition.y;

		Vector3 target = new Vector3(tfView.localPosition.x, vViewHome.y - offsetY, tfView.localPosition.z);

		if (bImmediately)
		{
			bMoving = false;
			tfView.localPosition = target;
		}
		else
		{
			vMoveFrom = tfView.localPosition;
			vMoveTo = target;
			fMoveTick = 0f;
			bMoving = true;
		}
	}
}
