/*
 * A modal dialog that shows a message with either Yes and No buttons or a single OK button, and
 * reports the press to one callback. MessageYesNo or MessageOK stores the callback in OnAck and
 * opens the window. Each button handler then closes the window and calls the stored callback with
 * its QA_ACK value. Closing clears OnAck and hides the info line, so each dialog needs its own
 * callback and info text.
 */
using UnityEngine ;


public class PANEL_NetReconnector : MonoBehaviour
{
	public static PANEL_NetReconnector Instance ;
	public UILabel		_scMsg ;
	public UILabel		ulInfo ;
	public UIButton[]	ubYesNoOK ;
	public UISprite		sprWScreen ;

	public UILabel		ulYesLabel ;
	public UILabel		ulNoLabel ;
	public UILabel		ulOKLabel ;

	public UISprite		uslGnd;
	public UIPanel		upButtons;
	public object		argValue ;
	private bool		isVisiable ;

	public delegate void OnQA_Ack(QA_ACK ack) ;
	public OnQA_Ack		OnAck ;

	void Awake()
	{
		Instance = this ;
	}

	void Start()
	{
		EnableWindow(false) ;
		SetUIText() ;
	}

	void SetUIText()
	{
		ulYesLabel.text	= LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK) ;
		ulNoLabel.text	= LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL) ;
		ulOKLabel.text	= LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK) ;
	}

	void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1.0f, 1.0f, 1.0f, blend);
	}

	void SetMessage(string msg)
	{
		_scMsg.text	= msg ;
	}

	//==================================================================================================
	// Public function
	//==================================================================================================
	public void EnableWindow(bool onOff)
	{
		if (onOff)
		{
			transform.localPosition	= new Vector3(0.0f, 0.0f, -55.0f) ;
			gameObject.GetComponent<UIPanel>().depth = 300;

			SetBlendWallScreen(0.0f);
			AniTickMgrMain.Instance.AddAniObject(sprWScreen.gameObject, false);
			AniTickMgrMain.Instance.SetAniBlend(sprWScreen.gameObject, sprWScreen, 60, 0.0f, 0.7f);
			AniTickMgrMain.Instance.EnableActiveMode(sprWScreen.gameObject, true, AniTickMgrMain.Instance.aniAutoDel);
		}
		else
		{
			transform.localPosition	= new Vector3(0.0f, 0.0f, 10.0f) ;
			gameObject.GetComponent<UIPanel>().depth = -300;
			// Because the callback is dropped here, a dialog closed any other way never fires it.
			OnAck = null ;
			ulInfo.enabled = false ;
		}
		gameObject.SetActive(onOff) ;
		isVisiable = onOff ;
	}

	public bool isEnable()
	{
		return isVisiable ;
	}

	public void SetInfoMessage(string infoMsg)
	{
		ulInfo.text = infoMsg ;
		ulInfo.enabled = true ;
	}

	public void MessageYesNo(string msg, OnQA_Ack eventAck)
	{
		SetMessage(msg) ;
		OnAck = eventAck ;
		EnableWindow(true) ;

		// The first two buttons are shown and the third hidden; MessageOK does the reverse.
		ubYesNoOK[0].gameObject.SetActive(true) ;
		ubYesNoOK[1].gameObject.SetActive(true) ;
		ubYesNoOK[2].gameObject.SetActive(false) ;
	}
	
	public void MessageOK(string msg, OnQA_Ack eventAck)
	{
		SetMessage(msg) ;
		OnAck = eventAck ;
		EnableWindow(true) ;
		
		ubYesNoOK[0].gameObject.SetActive(false) ;
		ubYesNoOK[1].gameObject.SetActive(false) ;
		ubYesNoOK[2].gameObject.SetActive(true) ;
	}

	
	//==================================================================================================
	// Private function
	//==================================================================================================
	void OnYES()
	{
		// The callback is copied before closing because EnableWindow(false) sets OnAck to null. It
		// then runs with the window already closed, so it can open a new dialog without that
		// dialog being hidden straight away.
		OnQA_Ack ack = OnAck ;
		EnableWindow(false) ;

		if (ack != null) ack(QA_ACK.YES) ;
	}
	
	void OnNO()
	{
		OnQA_Ack ack = OnAck ;
		EnableWindow(false) ;
		
		if (ack != null) ack(QA_ACK.NO) ;
	}

	void OnOK()
	{
		OnQA_Ack ack = OnAck ;
		EnableWindow(false) ;
		
		if (ack != null) ack(QA_ACK.OK) ;
	}
}
