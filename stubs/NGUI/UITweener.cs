// Stands in for the UI kit's UITweener: plays once over game time while enabled. After delay, the
// value moves from `from` to `to` over duration seconds; at the end it is set to `to`, the tween
// turns itself off and, as the kit's older tweens did, sends callWhenFinished to eventReceiver.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float delay;
	// A property, not a field, so the engine's scene loading (which gives every empty public
	// GameObject field a new child object) leaves it empty until the code sets it.
	public GameObject eventReceiver { get { return mEventReceiver; } set { mEventReceiver = value; } }
	GameObject mEventReceiver;
	public string callWhenFinished;

	float mElapsed;

	// Back to the start: the value is set to `from` and the clock to zero.
	public void ResetToBeginning()
	{
		mElapsed = 0f;
		Sample(0f);
	}

	// Called by the engine each frame while the tween is enabled (protected, so the engine finds it
	// on the subclasses).
	protected void Update()
	{
		mElapsed += Time.deltaTime;
		if (mElapsed < delay) return;

		float factor = duration > 0f ? (mElapsed - delay) / duration : 1f;
		if (factor < 1f)
		{
			Sample(factor);
			return;
		}

		Sample(1f);
		enabled = false;
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
	}

	// Sets the tweened value for a factor between 0 (from) and 1 (to).
	protected abstract void Sample(float factor);

	protected static Vector3 Lerp(Vector3 a, Vector3 b, float f)
	{
		return new Vector3(a.x + (b.x - a.x) * f, a.y + (b.y - a.y) * f, a.z + (b.z - a.z) * f);
	}
}
