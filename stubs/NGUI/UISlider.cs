// Stands in for the UI kit's UISlider: a progress bar the user drags. A press or a drag on its collider
// sets the value from where the pointer is across the collider's width (0 at its left end, 1 at its right).
using UnityEngine;

public class UISlider : UIProgressBar
{
	void OnPress(bool isPressed)
	{
		if (isPressed) Follow();
	}

	void OnDrag(Vector2 delta)
	{
		Follow();
	}

	void Follow()
	{
		BoxCollider box = GetComponent<BoxCollider>();
		float x = UICamera.currentCamera.ScreenPointToRay(Input.mousePosition).origin.x;
		float width = box.size.x * transform.localScale.x;
		value = (x - (transform.position.x + box.center.x) + width / 2f) / width;
	}
}
