using UnityEngine;

/// <summary>
/// The help screen (SCHelp): two pages of HELPTEXT, each a title and the lines up to the next page's
/// title, turned by OnLeft / OnRight. Back (or Escape) returns to the lobby, whose Start asks for the
/// room list again when the last scene was this one.
/// </summary>
public class HelpInterface : MonoBehaviour
{
	public UILabel ulTitle;
	public UILabel ulMessage;

	// The first entry of each page, and the end of the last.
	static readonly HELPTEXT[] PAGES = { HELPTEXT.PG1_TITLE, HELPTEXT.PG2_TITLE, HELPTEXT.T_MAX };

	private string[] texts;
	private int nPage = 0;

	void Start()
	{
		texts = TextTable.Load<HELPTEXT>("HELPTEXT");
		ShowPage(0);
	}

	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
			OnBack();
	}

	void ShowPage(int page)
	{
		nPage = page;
		int first = (int)PAGES[page];
		ulTitle.text = texts[first];
		ulMessage.text = string.Join("\n", texts, first + 1, (int)PAGES[page + 1] - first - 1);
	}

	void OnLeft()
	{
		if(nPage > 0)
			ShowPage(nPage - 1);
	}

	void OnRight()
	{
		if(nPage < PAGES.Length - 2)
			ShowPage(nPage + 1);
	}

	public void OnBack()
	{
		gPTBuffer.SceneLobby();
	}
}
