using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The table's hand history: the lines the server sends after each hand (R_HISTORYMSG), newest at
/// the bottom; the oldest go once MAX_LINE are kept.
/// </summary>
public class PANEL_HISTORY : MonoBehaviour
{
	public static PANEL_HISTORY Instance;

	private const int MAX_LINE = 30;

	public UILabel lb_History;

	private List<string> listHistory = new List<string>();

	void Awake()
	{
		Instance = this;
	}

	public void SetHistory(string szHistory)
	{
		listHistory.Add(szHistory);
		if (listHistory.Count > MAX_LINE)
			listHistory.RemoveAt(0);

		lb_History.text = string.Join("\n", listHistory);
	}
}
