using UnityEngine;

/// <summary>
/// A seat's turn timer: a gauge over sprTimerBG that empties over the turn time, in game time.
/// The gauge shows while sprTimerBG is active, which is what the callers test. At WARNING_TIME
/// before the end the hurry sound plays once; m_bLast set means that warning is already given (or
/// not wanted: the card-setting timers of all seats run at once and set it before they start).
/// </summary>
public class TimerGage_02 : MonoBehaviour
{
	private const float WARNING_TIME = 3f;

	public UISprite sprTimerBG;
	public UISprite sprTimerGage;

	[HideInInspector]
	public bool m_bLast = false;

	private bool bRun = false;
	private float fTotalTime;
	private float fLeftTime;

	void Start()
	{
		if (!bRun)
		{
			sprTimerBG.gameObject.SetActive(false);
			sprTimerGage.gameObject.SetActive(false);
		}
	}

	void Update()
	{
		if (!bRun)
			return;

		fLeftTime -= Time.deltaTime;
		if (fLeftTime <= 0f)
		{
			// The gauge stays empty on screen until the server moves the turn on.
			fLeftTime = 0f;
			bRun = false;
		}

		SetTimerGage(fLeftTime / fTotalTime);

		if (!m_bLast && fLeftTime <= WARNING_TIME)
		{
			m_bLast = true;
			Sound_02.Instance.play(SOUNDIDX_02.GAME_TIMER);
		}
	}

	/// <summary>
	/// per is the part of the time left, 1 full to 0 empty.
	/// </summary>
	public void SetTimerGage(float per)
	{
		sprTimerGage.fillAmount = per;
	}

	/// <summary>
	/// On starts a full gauge that empties over time seconds; off hides it.
	/// </summary>
	public void SetTimerOnOff(bool onoff, float time = 5f)
	{
		sprTimerBG.gameObject.SetActive(onoff);
		sprTimerGage.gameObject.SetActive(onoff);

		bRun = onoff && time > 0f;
		if (onoff)
		{
			fTotalTime = time;
			fLeftTime = time;
			SetTimerGage(bRun ? 1f : 0f);
		}
	}
}
