// Stands in for the UI kit's TweenRotation: turns its object's local Euler angles from `from` to `to`.
using UnityEngine;

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float factor)
	{
		transform.localEulerAngles = Lerp(from, to, factor);
	}
}
