using UnityEngine;

/// <summary>
/// The deck's shuffle animation at the start of a hand (GAME_STEP_02.IS_BASIC_SHUFFLE). The deck
/// object with the animation shows while it plays and goes when the cards are dealt or the
/// player's shuffle begins.
/// </summary>
public class CARD_SUFFLE_ANI : MonoBehaviour
{
	public static CARD_SUFFLE_ANI Instance;

	public Animation m_aniShuffle;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		m_aniShuffle.gameObject.SetActive(false);
	}

	public void PlayCardSuffle()
	{
		m_aniShuffle.gameObject.SetActive(true);
		m_aniShuffle.Play("CardShuffle");
		Sound_02.Instance.play(SOUNDIDX_02.CARD_SUFFLE);
	}

	public void DisableDeckAni()
	{
		m_aniShuffle.Stop();
		m_aniShuffle.gameObject.SetActive(false);
	}
}
