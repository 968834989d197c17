using UnityEngine;

/// <summary>
/// The main home's menu: the buttons to every other screen (my info, friends, shop, news, options,
/// other games, safe), logout, and the two tabs of the list in the middle: the friends' ranking and
/// the gold box (gifts received). The ranking tab is shown first. Screen changes go through
/// MainHomeSocketProcess, which waits for an open info session to end first.
/// </summary>
public class MainHomeMenu : MonoBehaviour
{
	public static MainHomeMenu Instance;

	/// <summary>
	/// True while the ranking tab is shown, false while the gold box tab is.
	/// </summary>
	public bool bTempShowRanking;

	public UILabel		ulBtnMyInfo;
	public UILabel		ulRankingTitle;
	public UILabel		ulGoldBoxTitle;
	public UISprite		usTabRanking;
	public UISprite		usTabGoldBox;
	public GameObject	objGiftBoxCount;	// 받은 선물 수 표시
	public UILabel		ulGiftBoxCount;
	public UISprite		usLevelMark;

	private int nGiftBoxCount;
	private int nLevel;

	void Awake()
	{
		Instance = this;
		bTempShowRanking = true;
	}

	void Start()
	{
		SetUIText();
		SetGiftBoxCount(0);
	}

	void Update()
	{
		//Back when Android
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			PANExit.Instance.EnableWindow(true, OUT_TYPE.QUIT);
		}

		// The safe's check (OnSafe): a safe that opens with no password has none set yet.
		if (bSafeCheck && webLoginBox.Instance.isDone())
		{
			bSafeCheck = false;
			webLoginBox.Instance.Reset();
			MainHomeSocketProcess.Instance.bSafeNeedsPassword = (webLoginBox.Instance.GetResultCode() == 1);
			MainHomeSocketProcess.Instance.PP_SafeBoxInfoReq();
		}
	}

	private bool bSafeCheck;

	void SetUIText()
	{
		ulBtnMyInfo.text	= LTEXTUI.get(LTEXTUIIDX.MAINHOME_BTN_MYINFO);
		ulRankingTitle.text	= LTEXTUI.get(LTEXTUIIDX.MAINHOME_RANKING_TITLE);
		ulGoldBoxTitle.text	= LTEXTUI.get(LTEXTUIIDX.MAINHOME_GOLDBOX_TITLE);
	}

	/// <summary>
	/// Sent by MainHomeInterface.Start once the scene is up: the list opens on the ranking tab.
	/// </summary>
	void openWindowAnimation(int nID)
	{
		SetRankingMode(true);
		MainHomeInterface.Instance.SetSafeAni();
	}

	#region ## List tabs
	public bool isRankingMode()
	{
		return bTempShowRanking;
	}

	/// <summary>
	/// Shows one tab's rows: the other tab's rows go, this tab's are built from what is known now;
	/// the server's fresh list follows.
	/// </summary>
	void SetRankingMode(bool bRanking)
	{
		bTempShowRanking = bRanking;

		if (bRanking)
		{
			MainHomeGoldBox.Instance.ResetGoldBox();
			MainHomeRankingInfo.Instance.UpdateRankingInfos();
			usTabRanking.spriteName = "C_CHECKMARK";
			usTabGoldBox.spriteName = "C_CHECKBACK";
		}
		else
		{
			MainHomeRankingInfo.Instance.ResetRanking();
			MainHomeGoldBox.Instance.ResetAndUpdate();
			usTabRanking.spriteName = "C_CHECKBACK";
			usTabGoldBox.spriteName = "C_CHECKMARK";
		}
	}

	void OnRanking()
	{
		if (bTempShowRanking)
			return;

		SetRankingMode(true);
		MainHomeSocketProcess.Instance.PP_RankInfoReq();
	}

	void OnGoldBox()
	{
		if (!bTempShowRanking)
			return;

		SetRankingMode(false);
		MainHomeSocketProcess.Instance.PP_GoldBoxReq();
	}

	/// <summary>
	/// The count of gifts waiting in the gold box; the mark is hidden at 0.
	/// </summary>
	public void SetGiftBoxCount(int nCount)
	{
		nGiftBoxCount = nCount;
		ulGiftBoxCount.text = nGiftBoxCount.ToString();
		objGiftBoxCount.SetActive(nGiftBoxCount > 0);
	}

	/// <summary>
	/// One gift fewer (one was received).
	/// </summary>
	public void DecGiftBoxCount()
	{
		if (nGiftBoxCount > 0)
			SetGiftBoxCount(nGiftBoxCount - 1);
	}
	#endregion

	/// <summary>
	/// The level mark beside the menu: one mark per ten levels, e.g. 0-9 gives "Level1", 35 gives
	/// "Level4".
	/// </summary>
	public void SetLevel(int level)
	{
		nLevel = level;
		usLevelMark.spriteName = "Level" + (nLevel / 10 + 1);
	}

	#region ## Screens
	/// <summary>
	/// The my-info screen shows my page, so it is asked for first; the screen opens when it has
	/// come.
	/// </summary>
	void OnMyInfo()
	{
		MainHomeSocketProcess.Instance.PP_MyPageReq();
	}

	void OnFriends()
	{
		MainHomeSocketProcess.Instance.ChangeScene(gPTBuffer.SceneFriends);
	}

	void OnShop()
	{
		OnChangeShopScene();
	}

	public void OnChangeShopScene()
	{
		MainHomeSocketProcess.Instance.GotoSceneShop();
	}

	void OnNotice()
	{
		MainHomeSocketProcess.Instance.ChangeScene(gPTBuffer.SceneNews);
	}

	void OnOption()
	{
		MainHomeSocketProcess.Instance.ChangeScene(gPTBuffer.SceneOption);
	}

	void OnOtherGames()
	{
		MainHomeSocketProcess.Instance.ChangeScene(gPTBuffer.SceneOtherGames);
	}

	/// <summary>
	/// The safe screen shows the safe's state, so it is asked for first; the screen opens when it
	/// has come. A safe that still opens with an empty password has none yet: its password is set
	/// first (PANEL_SETBOXPASS), and that dialog's OK opens the safe.
	/// </summary>
	void OnSafe()
	{
		if (bSafeCheck)
			return;

		bSafeCheck = true;
		PANLoading.Instance.EnableShow(LOADING_TYPE.ONLY_CIRCLE, true);
		webLoginBox.Instance.Reset();
		webLoginBox.Instance.ReqLoginBox(string.Empty);
	}

	void OnLogout()
	{
		PANExit.Instance.EnableWindow(true, OUT_TYPE.LOGOUT);
	}
	#endregion
}
