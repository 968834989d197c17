// Stands in for the UI kit's UIInput: an edit field whose text is kept in its label.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public UILabel label;
	public string defaultText;
	public bool isSelected;

	string mValue = "";

	// The field's text. It lives in the label when there is one, so code that clears label.text
	// clears the field as well.
	public string value
	{
		get { return label != null ? label.text : mValue; }
		set
		{
			mValue = value ?? "";
			if (label != null) label.text = mValue;
		}
	}
}
