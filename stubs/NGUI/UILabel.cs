// Stands in for the UI kit's UILabel: a widget holding text (what the player's `show` prints).
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Overflow { ShrinkContent, ResizeFreely }

	public int fontSize = 16;
	public FontStyle fontStyle = FontStyle.Normal;
	public Overflow overflowMethod = Overflow.ShrinkContent;

	string mText = "";

	// null is kept as an empty text, as in the kit.
	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	// Layout calls: nothing is measured or drawn here.
	public void AssumeNaturalSize() { }
	public void UpdateNGUIText() { }
}
