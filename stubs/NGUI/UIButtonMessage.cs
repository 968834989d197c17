// Stands in for the UI kit's UIButtonMessage: on a click it sends functionName to target (its own
// object when target is empty), with the clicked object as the argument.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick }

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
