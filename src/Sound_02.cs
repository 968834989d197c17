using UnityEngine;

/// <summary>
/// The table's sound effects (SOUNDIDX_02). There is no audio device here: play keeps what was
/// asked for last (the sound, its delay in seconds and whether it loops) and plays nothing. While
/// the table's sound is off (NGUITools.soundVolume 0, the table's mute button) nothing is kept.
/// </summary>
public class Sound_02 : MonoBehaviour {
	public static Sound_02 Instance;

	public SOUNDIDX_02 lastSound = SOUNDIDX_02.NS_MAX;
	public float lastDelay = 0f;
	public bool lastLoop = false;
	public int playCount = 0;

	void Awake()
	{
		Instance = this;
	}

	public void play(SOUNDIDX_02 idx)
	{
		play(idx, 0f, false);
	}

	public void play(SOUNDIDX_02 idx, float delay)
	{
		play(idx, delay, false);
	}

	public void play(SOUNDIDX_02 idx, float delay, bool loop)
	{
		if (NGUITools.soundVolume == 0)
			return;

		lastSound = idx;
		lastDelay = delay;
		lastLoop = loop;
		playCount++;
	}
}
