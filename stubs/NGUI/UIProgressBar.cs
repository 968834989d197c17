// Stands in for the UI kit's UIProgressBar: a value between 0 and 1 (kept in that range); a change of
// value calls onChange (the scene's On Value Change).
using System;

public class UIProgressBar : UIWidgetContainer
{
	float mValue = 1f;

	public Action onChange;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = Math.Clamp(value, 0f, 1f);
			if (v == mValue) return;
			mValue = v;
			if (onChange != null) onChange();
		}
	}
}
