using UnityEngine;

/// <summary>
/// The "gold taken" effect of the main home's gold box: when a gift is received, a gold mark with
/// the amount flies from the spot the player clicked (SetSpotPoint) to the gold display (objTarget).
/// While it flies, isActive is true and the gold box takes no further clicks.
/// </summary>
public class PANEL_TakeGoldAni : MonoBehaviour
{
	public static PANEL_TakeGoldAni Instance;

	public GameObject	objGold;		// 날아가는 골드 (마크 + 금액)
	public UILabel		ulGold;
	public GameObject	objTarget;		// 도착 지점 (골드 표시)

	private Vector3	vSpot;
	private bool	bPlaying;
	private float	fTick;
	private const float fFlyTime = 1.0f;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		objGold.SetActive(false);
	}

	void Update()
	{
		if (!bPlaying)
			return;

		fTick += Time.deltaTime;
		float rate = fTick / fFlyTime;
		if (rate >= 1f)
		{
			bPlaying = false;
			objGold.SetActive(false);
			return;
		}
		objGold.transform.localPosition = vSpot + (objTarget.transform.localPosition - vSpot) * rate;
	}

	public bool isActive()
	{
		return bPlaying;
	}

	/// <summary>
	/// The clicked spot in screen pixels of the 1280x720 layout (origin bottom left); the UI's
	/// origin is the screen centre.
	/// </summary>
	public void SetSpotPoint(float x, float y)
	{
		vSpot = new Vector3(x - 640f, y - 360f, 0f);
	}

	/// <summary>
	/// Starts the flight of the received amount from the last spot set.
	/// </summary>
	public void Play(long nGold)
	{
		ulGold.text = "+" + gPTBuffer.GetMoneyString(nGold, true, true);
		objGold.transform.localPosition = vSpot;
		objGold.SetActive(true);
		fTick = 0f;
		bPlaying = true;
	}
}
