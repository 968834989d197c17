// Stands in for the UI kit's UIScrollView: a scrolled area, its bar and its drag-finished callback.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public delegate void OnDragNotification();

	public UIProgressBar horizontalScrollBar;
	public OnDragNotification onDragFinished;
}
