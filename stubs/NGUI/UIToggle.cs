// Stands in for the UI kit's UIToggle: a check box or radio button holding its on/off value. A click
// turns it over and tells the receiver that the scene names (functionName on eventReceiver).
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
	public bool value;
	public string functionName;

	// A property, so the scene wiring leaves it to the scene table.
	public GameObject eventReceiver { get; set; }

	void OnClick()
	{
		value = !value;
		if (eventReceiver != null) eventReceiver.SendMessage(functionName, SendMessageOptions.DontRequireReceiver);
	}
}
