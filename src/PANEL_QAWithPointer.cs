using UnityEngine;

/// <summary>
/// Yes/No question whose answer is sent as a message: the named method of the given object gets
/// true for yes and false for no (e.g. PANEL_SetGiftGold.Set_MoveShop,
/// AvtDownloader.Set_3GPhotoDownload).
/// </summary>
public class PANEL_QAWithPointer : MonoBehaviour
{
	public static PANEL_QAWithPointer Instance;

	public UILabel		_scMsg;
	public UILabel		ulYesLabel;
	public UILabel		ulNoLabel;
	public UISprite		sprWScreen;

	GameObject	ojTarget;
	string		szFuncName;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		EnableWindow(false);
		SetUIText();
	}

	void SetUIText()
	{
		ulYesLabel.text	= LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		ulNoLabel.text	= LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
	}

	void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1.0f, 1.0f, 1.0f, blend);
	}

	public void EnableWindow(bool onOff)
	{
		if (onOff)
		{
			transform.localPosition = new Vector3(0.0f, 0.0f, -60.0f);
			gameObject.GetComponent<UIPanel>().depth = 350;

			SetBlendWallScreen(0.0f);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0.0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
		}
		else
		{
			transform.localPosition = new Vector3(0.0f, 0.0f, 10.0f);
			gameObject.GetComponent<UIPanel>().depth = -350;
		}
		gameObject.SetActive(onOff);
	}

	public void ShowMessage(string msg, GameObject target, string funcName)
	{
		_scMsg.text = msg;
		ojTarget = target;
		szFuncName = funcName;
		EnableWindow(true);
	}

	void OnYES()
	{
		Answer(true);
	}

	void OnNO()
	{
		Answer(false);
	}

	void Answer(bool bYes)
	{
		// The receiver is taken before closing, so an answer that opens a new question keeps its
		// own receiver.
		GameObject target = ojTarget;
		string funcName = szFuncName;
		ojTarget = null;
		szFuncName = string.Empty;
		EnableWindow(false);

		if (target != null)
			target.SendMessage(funcName, bYes);
	}
}
