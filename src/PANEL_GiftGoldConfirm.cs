using UnityEngine;

/// <summary>
/// Last step of a gold gift: PANEL_SetGiftGold opens it with the receiver and the amount; OK closes
/// both panels and sends the gift, and the sender reads the receiver and the amount back from here
/// (Get_ToId, Get_GiftGold) when the request goes out.
/// </summary>
public class PANEL_GiftGoldConfirm : MonoBehaviour
{
	public static PANEL_GiftGoldConfirm Instance;

	public UILabel		ulTitle;
	public UILabel		ulToIdText;
	public UILabel		ulToId;
	public UILabel		ulGold;
	public UISprite		sprGoldMark;
	public UILabel		ulMsg;
	public UILabel		ulOk;
	public UILabel		ulCancel;

	string	_szToId;
	string	_szToNick;
	long	_nGiftGold;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		SetUIText();
		EnableWindow(false);
	}

	void SetUIText()
	{
		ulTitle.text = LTEXTUI.get(LTEXTUIIDX.GIFTGOLDCON_CONFIRM);
		ulToIdText.text = LTEXTUI.get(LTEXTUIIDX.GIFTGOLDCON_TOIDTEXT);
		ulMsg.text = LTEXTMSG.get(LTEXTMSGIDX.ALL_GOLD_GIFT_CONFIRMMSG);
		ulOk.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_OK);
		ulCancel.text = LTEXTUI.get(LTEXTUIIDX.COMMON_B_CANCEL);
	}

	public void EnableWindow(bool onOff)
	{
		gameObject.SetActive(onOff);
	}

	public void Set_Info(string szToId, string szToNick, long nGiftGold)
	{
		_szToId = szToId;
		_szToNick = szToNick;
		_nGiftGold = nGiftGold;

		ulToId.text = _szToNick;
		gPTBuffer.SetGold(_nGiftGold, ulGold, sprGoldMark, GOLD_SORT.CENTER, true);
	}

	public long Get_GiftGold()
	{
		return _nGiftGold;
	}

	public string Get_ToId()
	{
		return _szToId;
	}

	/// <summary>
	/// The values stay here after closing: the request may go out only once the connection is up.
	/// The friends screen sends it to the info server, the lobby to the game server.
	/// </summary>
	void OnOk()
	{
		EnableWindow(false);
		PANEL_SetGiftGold.Instance.EnableWindow(false);

		if (Application.loadedLevelName.Equals("SCFriends"))
		{
			FriendsSocketProcess.Instance.PP_UserGoldGiftReq();
		}
		else if (Application.loadedLevelName.Equals("SCGameLobby"))
		{
			GameLobbySocketProcess.Instance.PP_UserGoldGiftReq();
		}
	}

	void OnCancel()
	{
		EnableWindow(false);
	}
}
