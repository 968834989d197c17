using UnityEngine;

/// <summary>
/// The store screen (SCStore). Gold is charged on the web: with a prepaid card on the charge page
/// (CallPPCard), which the message box's store prompt also opens.
/// </summary>
public class StoreInterface : MonoBehaviour
{
	public static StoreInterface Instance;

	public UILabel ulTitle;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		ulTitle.text = LTEXTUI.get(LTEXTUIIDX.STORE_T_TITLE);
	}

	void Update()
	{
		//Back when Android
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			OnBack();
		}
	}

	public void OnBack()
	{
		gPTBuffer.SceneMainHome();
	}

	/// <summary>
	/// Opens the prepaid-card charge page for this account in a new browser window (the web
	/// player's page does the charging).
	/// </summary>
	public void CallPPCard()
	{
		string szURL = string.Format(webServerSet.Instance.Get_Url(WEBURL.REQ_PPCARD_PUBLIC) + "?userid={0}", gPTBuffer.szLoginID);
		Application.ExternalEval("window.open('" + szURL + "','_blank')");
	}
}
