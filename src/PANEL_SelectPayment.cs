/*
 * Shows a modal payment-method chooser with a fading backdrop; the Cancel button hides it.
 */
using UnityEngine;

public class PANEL_SelectPayment : MonoBehaviour
{
	public static PANEL_SelectPayment Instance;
	
	public UILabel ulTitle;
	public UILabel ulInApp;
	public UILabel ulLocal;
	public UILabel ulCancel;

	public UISprite usInAppIcon;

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
		ulCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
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
			// Hidden at depth -300, lower than the -100 used by the other panels here.
			this.gameObject.GetComponent<UIPanel>().depth = -300;
		}
		
		this.gameObject.SetActive(onOff);
	}

	void SetBlendWallScreen(float blend)
	{
		sprWScreen.color = new Color(1f, 1f, 1f, blend);
	}
	
	void OnCANCEL()
	{
		EnableWindow(false);
	}
	void OnINAPP()
	{
		
	}

	void OnLOCAL()
	{
	
	}
}
