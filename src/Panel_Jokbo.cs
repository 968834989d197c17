using UnityEngine;

/// <summary>
/// The hand-ranking help (the table of hands from the best down), opened from the table menu
/// (UIManager_02.OnJokbo) and closed with its close button. The table itself is art in the panel.
/// </summary>
public class Panel_Jokbo : MonoBehaviour
{
	public static Panel_Jokbo Instance;

	public UIPanel p_Jokbo;
	public UILabel lb_Close;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		lb_Close.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CLOSE);
		EnableWindow(false);
	}

	/// <summary>
	/// Shown at depth 200 and hidden at -100, as the table's other panels are.
	/// </summary>
	public void EnableWindow(bool onoff)
	{
		if (onoff)
		{
			p_Jokbo.gameObject.SetActive(true);
			p_Jokbo.depth = 200;
		}
		else
		{
			p_Jokbo.depth = -100;
			p_Jokbo.gameObject.SetActive(false);
		}
	}

	public void OnClose()
	{
		EnableWindow(false);
	}
}
