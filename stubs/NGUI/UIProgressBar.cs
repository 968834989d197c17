// Stands in for the UI kit's UIProgressBar: a value between 0 and 1 (kept in that range).
using System;

public class UIProgressBar : UIWidgetContainer
{
	float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set { mValue = Math.Clamp(value, 0f, 1f); }
	}
}
