using UnityEngine;

/// <summary>
/// The sound of the main screens (MAIN_SOUNDIDX). There is no audio device here: it keeps the
/// state the screens set (muted or not, the volume 0..1) and plays nothing. The volume starts at
/// the one the options saved (CONFIGIDX.OPTION_VOLUME, in thousandths).
/// </summary>
public class MAIN_SOUND : MonoBehaviour {
	public static MAIN_SOUND Instance;

	public bool bMute = false;
	public float fVolume = 1.0f;

	void Awake()
	{
		Instance = this;
		fVolume = Config.getInt(CONFIGIDX.OPTION_VOLUME) / 1000f;
	}

	public void mute(bool onOff)
	{
		bMute = onOff;
	}

	public void volume(float vol)
	{
		fVolume = vol;
	}
}
