// Stands in for the UI kit's UIButtonMessage: on a click (or a press, a release, the pointer coming over
// or leaving) it sends functionName to target (its own object when target is empty), with the button's
// object as the argument.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease }

	// A property, not a field, so the engine's scene loading (which gives every empty public
	// GameObject field a new child object) leaves it empty: an unset target means this object.
	public GameObject target { get { return mTarget; } set { mTarget = value; } }
	GameObject mTarget;

	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren = false;

	// Reached by gameObject.SendMessage("OnClick") when the player clicks this object. A turned-off
	// component sends nothing.
	void OnClick()
	{
		if (enabled && trigger == Trigger.OnClick) Send();
	}

	// Reached by SendMessage("OnPress", pressed) when the player presses or lets go of this object.
	void OnPress(bool isPressed)
	{
		if (enabled && (isPressed ? trigger == Trigger.OnPress : trigger == Trigger.OnRelease)) Send();
	}

	// Reached by SendMessage("OnHover", isOver) when the pointer comes over this object or leaves it.
	void OnHover(bool isOver)
	{
		if (enabled && (isOver ? trigger == Trigger.OnMouseOver : trigger == Trigger.OnMouseOut)) Send();
	}

	void Send()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		GameObject to = target != null ? target : gameObject;

		if (includeChildren)
		{
			Transform[] all = to.GetComponentsInChildren<Transform>(true);
			foreach (Transform t in all)
				t.gameObject.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			to.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}
}
