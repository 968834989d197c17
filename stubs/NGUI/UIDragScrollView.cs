// Stands in for the UI kit's UIDragScrollView: lets a drag on an item scroll its scroll view.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}
