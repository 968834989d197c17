// Stands in for the UI kit's UIToggle: a check box or radio button holding its on/off value.
public class UIToggle : UIWidgetContainer
{
	public bool value;
}
