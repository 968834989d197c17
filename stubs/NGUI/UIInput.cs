// Stands in for the UI kit's UIInput: an edit field whose text is kept in its label.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	/// <summary>Sees each typed character: what it returns is added ('\0': nothing).</summary>
	public delegate char OnValidate(string text, int charIndex, char addedChar);
	public OnValidate onValidate;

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

	/// <summary>The user's typing: each character in turn, through onValidate when it is set.</summary>
	public void Type(string typed)
	{
		foreach (char c in typed)
		{
			char added = onValidate == null ? c : onValidate(value, value.Length, c);
			if (added != '\0') value += added;
		}
	}
}
