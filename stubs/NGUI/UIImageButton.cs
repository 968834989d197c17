// Stands in for the UI kit's older UIImageButton: sprite names per state and an isEnabled switch.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;

	// Disabling turns off the collider (no click reaches the object), or this component when
	// the object has no collider, as UIButtonColor does.
	public bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			Collider c = GetComponent<Collider>();
			return c == null || c.enabled;
		}
		set
		{
			Collider c = GetComponent<Collider>();
			if (c != null) c.enabled = value;
			else enabled = value;
		}
	}
}
