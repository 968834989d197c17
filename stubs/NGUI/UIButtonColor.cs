// Stands in for the UI kit's UIButtonColor: a button's state and its isEnabled switch.
using UnityEngine;

public class UIButtonColor : UIWidgetContainer
{
	public enum State { Normal, Disabled }

	// As in the kit, a button is disabled by turning off its collider, so no click reaches it; an
	// object without a collider turns this component off instead. The player ignores a click on
	// an object whose collider is off or whose button reports isEnabled false.
	public virtual bool isEnabled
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
			SetState(value ? State.Normal : State.Disabled, false);
		}
	}

	// Changes the button's look only; nothing is drawn here.
	public virtual void SetState(State state, bool instant) { }
}
