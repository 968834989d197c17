// Stands in for the UI kit's TweenPosition: moves its object's local position from `from` to `to`.
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float factor)
	{
		transform.localPosition = Lerp(from, to, factor);
	}
}
