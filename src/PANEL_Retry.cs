/*
 * Shows a modal "server reconnect failed" prompt that remembers a callback target and method name.
 * Retry hides the loading screen and shows the prompt. Try sends the stored message by name and
 * brings the loading screen back, and Exit leaves the game.
 */
using UnityEngine;

public class PANEL_Retry : MonoBehaviour
{
	public static PANEL_Retry Instance;

	public UIImageButton	ubExit;
	public UIImageButton	ubRetry;

	public UILabel	ulExit;
	public UILabel	ulRetry;

	public UILabel	ulMsg;

	public UISprite	sprWScreen;
	
	GameObject retryEventObj = null;
	string retryEventName = string.Empty;

	void Awake()
	{
		Instance = this;
	}

	void Start ()
	{
		EnableWindow(false);
		SetUIText();
	}

	void SetUIText()
	{
		ulExit.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_EXIT);
		ulRetry.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
	}
	
	void Update ()
	{
	}

	public void EnableWindow(bool onOff)
	{
		if (onOff == true)
		{
			SetUIText();

			// Depth 330 and z -120 place this prompt above the other panels, which use depth 300.
			this.transform.localPosition = new Vector3(0f, 0f, -120f);
			this.gameObject.GetComponent<UIPanel>().depth = 330;
			
			SetBlendWallScreen(0f);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
		}
		else
		{
			this.transform.localPosition = new Vector3(0f, 0f, 10f);
			this.gameObject.GetComponent<UIPanel>().depth = -100;
		}
		
		this.gameObject.SetActive(onOff);
	}

	// retry 실행.
	public void Retry(GameObject funcobj, string funcname, bool isServerSet)
	{
		// The callback is kept as an object plus method name and later fired through SendMessage.
		retryEventObj = funcobj;
		retryEventName = funcname;

		EnableWindow(true);
		
		ulMsg.text = LTEXTMSG.get(LTEXTMSGIDX.T_FAILED_SVR_RECONNECT);

		if (PANLoading.Instance != null)
			PANLoading.Instance.EnableWindow(false);
	}

	void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1f, 1f, 1f, blend);
	}
	
	void OnCANCEL()
	{
		EnableWindow(false);
	}

	void OnTRY()
	{
		// The callback fires only when both target and name are set. They are cleared right after,
		// so a second tap cannot repeat the retry.
		if (retryEventObj != null && retryEventName.Length > 0)
		{
			retryEventObj.SendMessage(retryEventName);
		}
		retryEventObj = null;
		retryEventName = string.Empty;

		EnableWindow(false);
		
		if (PANLoading.Instance != null)
			PANLoading.Instance.EnableShow(LOADING_TYPE.LOADING, true);
	}

	void OnEXIT()
	{
		// On the web platform the socket is closed and the hosting page's webOpenMain() script is
		// evaluated instead of exiting the application.
		if (gPTBuffer.isPlatformWeb() == true)
		{
			GameSocket.End();
			Application.ExternalEval("webOpenMain();");
			return;
		}

		gPTBuffer.GameExit();
	}
}
