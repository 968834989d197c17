using UnityEngine;

/// <summary>
/// Yes/No question dialog of the account-link screens. Besides the question it can show an info
/// line and two "title : value" lines (which accounts are about to be linked); the answer goes to
/// the callback given with the question.
/// </summary>
public class PANEL_QA : MonoBehaviour
{
	public static PANEL_QA Instance;

	public UILabel		_scMsg;
	public UILabel		ulInfo;
	public UILabel		ulLine1Title;
	public UILabel		ulLine1Value;
	public UILabel		ulLine2Title;
	public UILabel		ulLine2Value;
	public UILabel		ulYesLabel;
	public UILabel		ulNoLabel;
	public UISprite		sprWScreen;

	public delegate void OnQA_Ack(QA_ACK ack);
	public OnQA_Ack		OnAck;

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
			transform.localPosition = new Vector3(0.0f, 0.0f, -55.0f);
			gameObject.GetComponent<UIPanel>().depth = 300;

			SetBlendWallScreen(0.0f);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0.0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
		}
		else
		{
			transform.localPosition = new Vector3(0.0f, 0.0f, 10.0f);
			gameObject.GetComponent<UIPanel>().depth = -300;

			// Closing drops the callback and the extra lines, so the next question starts bare.
			OnAck = null;
			ulInfo.enabled = false;
			SetLineEnv(string.Empty, string.Empty, string.Empty, string.Empty);
		}
		gameObject.SetActive(onOff);
	}

	public void MessageYesNo(string msg, OnQA_Ack eventAck)
	{
		EnableWindow(true);
		_scMsg.text = msg;
		OnAck = eventAck;
	}

	public void SetInfoMessage(string infoMsg)
	{
		ulInfo.text = infoMsg;
		ulInfo.enabled = true;
	}

	public void SetLineEnv(string title1, string value1, string title2, string value2)
	{
		ulLine1Title.text = title1;
		ulLine1Value.text = value1;
		ulLine2Title.text = title2;
		ulLine2Value.text = value2;
	}

	void OnYES()
	{
		// The callback is taken before closing, because closing clears it; it may open a new
		// question.
		OnQA_Ack ack = OnAck;
		EnableWindow(false);

		if (ack != null) ack(QA_ACK.YES);
	}

	void OnNO()
	{
		OnQA_Ack ack = OnAck;
		EnableWindow(false);

		if (ack != null) ack(QA_ACK.NO);
	}
}
