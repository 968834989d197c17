/*
 * Shows a reconnection dialog after a dropped connection. SetInfo stores the channel number and
 * formats the penalty warning with the money amount. OK asks the main-home socket to rejoin that
 * channel, Cancel sends channel 0, and both close the dialog.
 */
using UnityEngine;

public class PANEL_Reconnection : MonoBehaviour
{
	public static PANEL_Reconnection Instance;

	/// <summary>
	/// Channel to rejoin; set by SetInfo, which must run before OK is pressed.
	/// </summary>
	int nReconnectionChno;

	public UILabel	m_lbTitle;
	public UILabel	ulMsg1;
	public UILabel	ulMsg2;
	public UILabel	ulOk;
	public UILabel	ulCancel;

	public UISprite	sprWScreen;

	void Awake()
	{
		Instance = this;
	}
	
	void Start ()
	{
		EnableWindow(false);
	}
	
	void Update ()
	{
	}

	void SetUIText()
	{
		ulOk.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK); 
		ulCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
		ulMsg1.text = LTEXTMSG.get(LTEXTMSGIDX.RECONNECTION_NOTICE); //"접속이 끊겨 재접속 하였습니다.";

		// The "Reconnect" title depends on the game language; every language except English gets
		// the Indonesian text.
		if (gPTBuffer.curLanguage == LANGUAGE.ENGLISH)
			m_lbTitle.text = "Reconnect";
		else
			m_lbTitle.text = "Menyambung Kembali";
	}

	public void SetInfo(string szMsg, int nChno, long money)
	{
		string szMoney = gPTBuffer.GetMoneyString(money, true, true);
		nReconnectionChno = nChno;
		ulMsg2.text = string.Format(LTEXTMSG.get(LTEXTMSGIDX.RECONNECTION_PENALTY_WARNING), szMoney);
	}

	public void EnableWindow(bool onOff)
	{
		if (onOff == true)
		{
			SetUIText();
			this.transform.localPosition = new Vector3(0f, 0f, -100f);
			this.gameObject.GetComponent<UIPanel>().depth = 300;
			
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

	void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1f, 1f, 1f, blend);
	}

	
	void OnOK()
	{
		MainHomeSocketProcess.Instance.PP_ReconnectionGame(nReconnectionChno);

		EnableWindow(false);
	}

	void OnCANCEL()
	{
		MainHomeSocketProcess.Instance.PP_ReconnectionGame(0);

		EnableWindow(false);
	}
}
