// Stands in for the UI kit's UIPopupList: a list of choices and the one chosen.
using System.Collections.Generic;

public class UIPopupList : UIWidgetContainer
{
	public List<string> items = new List<string>();
	public string value;
}
