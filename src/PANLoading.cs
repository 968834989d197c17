using UnityEngine;

/// <summary>
/// The loading dialog over a screen while a request runs. EnableShow picks what it shows
/// (LOADING_TYPE): BLOCK_INPUT only the backdrop that takes the input, CONNECTING the turning
/// circle with the log-in text, LOADING the circle with the loading text, ONLY_CIRCLE the circle.
/// EnableIAPShow shows it for a purchase in progress. While SetLockProcess(true) holds, a request
/// to hide it is ignored, so a screen can keep it up until its own work is done.
/// </summary>
public class PANLoading : MonoBehaviour {
	public static PANLoading Instance;

	public UISprite sprWScreen;
	public UISprite usCircle;
	public UILabel ulMsg;
	public UISprite usIAP;

	bool bLock = false;
	float frameTick;

	void Awake()
	{
		Instance = this;

		EnableWindow(false);
	}

	void Update()
	{
		frameTick += Time.deltaTime;
		// The circle turns -5 degrees on z every 0.05 s.
		if (frameTick < 0.05f)
			return;
		frameTick = 0;

		if (usCircle.enabled)
			usCircle.transform.Rotate(new Vector3(0, 0, 1) * -5);
	}

	public void EnableShow(LOADING_TYPE type)
	{
		EnableShow(type, true);
	}

	public void EnableShow(LOADING_TYPE type, bool onOff)
	{
		if (!onOff)
		{
			EnableWindow(false);
			return;
		}

		usCircle.enabled = type != LOADING_TYPE.BLOCK_INPUT;
		usIAP.enabled = false;

		if (type == LOADING_TYPE.CONNECTING)
		{
			ulMsg.text = LTEXTUI.get(LTEXTUIIDX.LOADING_T_ISLOGIN);
			ulMsg.enabled = true;
		}
		else if (type == LOADING_TYPE.LOADING)
		{
			ulMsg.text = LTEXTUI.get(LTEXTUIIDX.LOADING_T_ISLOADING);
			ulMsg.enabled = true;
		}
		else
		{
			ulMsg.enabled = false;
		}

		EnableWindow(true);
	}

	public void EnableIAPShow(bool onOff)
	{
		if (!onOff)
		{
			EnableWindow(false);
			return;
		}

		usCircle.enabled = true;
		usIAP.enabled = true;
		ulMsg.enabled = false;

		EnableWindow(true);
	}

	public void EnableWindow(bool onOff)
	{
		if (!onOff && bLock)
			return;

		gameObject.SetActive(onOff);
	}

	public void SetLockProcess(bool onOff)
	{
		bLock = onOff;
	}
}
