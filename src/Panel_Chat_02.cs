using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The table chat. The chat window (input and the list of lines) is open in WIN_MODE_VIP1 and
/// closed in the normal mode; the ext window holds the longer list. Typed text goes out through
/// GameMain_02.Send_Chat (S_SESSIONCHATMSG); lines come back through AddListMsg. It also holds the
/// emoticon window (an emoticon shown over the player's own seat, S_EMOTICONSEND through
/// GameMain_02.Send_Emo) and plays the emoticons and chat marks on the seats.
/// </summary>
public class Panel_Chat_02 : MonoBehaviour
{
	public static Panel_Chat_02 Instance;

	// Lines kept in the list; the oldest goes first.
	private const int MAX_LINE = 30;
	// Lines shown in the chat window; the ext window shows all that are kept.
	private const int WIN_LINE = 5;

	public UIPanel p_ChatWin;
	public UIInput mInput;
	public UILabel lb_ChatList;

	public GameObject objExtWindow;
	public UILabel lb_ExtChatList;

	public UIPanel p_Emoticon;

	// Atlases of the thrown emoticons (Player_02.EffEmoticonOn)
	public UIAtlas atlasEffSet1;
	public UIAtlas atlasEffSet2;
	public UIAtlas atlasEffSet3;

	[HideInInspector]
	public bool bEmoticon = false;
	/// <summary>
	/// False while the player's own emoticon plays (Player_02.EmoticonOn); UnlockEmoticon sets it
	/// back after it ends.
	/// </summary>
	[HideInInspector]
	public bool emoticonAction = true;

	private WIN_MODE eWinMode = 0;
	private List<string> listMsg = new List<string>();

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		p_ChatWin.depth = -100;
		p_ChatWin.gameObject.SetActive(false);
		EnableExtWindow(false);
		EnableEmoticon(false);
		// Typed characters pass through the Vietnamese input method when the keyboard is Telex.
		mInput.onValidate = cVietnam.Instance.Telex(1, mInput);
	}

	void Update()
	{
		// Return sends what is typed while the chat window is open.
		if (eWinMode == WIN_MODE.WIN_MODE_VIP1 && Input.GetKeyUp(KeyCode.Return))
		{
			OnSend();
		}
	}

	public WIN_MODE GetWinMode()
	{
		return eWinMode;
	}

	/// <summary>
	/// Opens the chat window, or closes it (with the ext window) when it is open.
	/// </summary>
	public void OnClickMode()
	{
		if (eWinMode == WIN_MODE.WIN_MODE_VIP1)
		{
			eWinMode = 0;
			EnableExtWindow(false);
			p_ChatWin.depth = -100;
			p_ChatWin.gameObject.SetActive(false);
		}
		else
		{
			eWinMode = WIN_MODE.WIN_MODE_VIP1;
			p_ChatWin.gameObject.SetActive(true);
			p_ChatWin.depth = 100;
			mInput.isSelected = true;
		}
	}

	public void EnableExtWindow(bool onoff)
	{
		objExtWindow.SetActive(onoff);
	}

	// The ext window button
	public void OnClickExt()
	{
		EnableExtWindow(!objExtWindow.activeSelf);
	}

	public void OnSend()
	{
		string msg = mInput.value.Trim();
		if (msg.Length == 0)
			return;

		GameMain_02.Instance.Send_Chat(msg);
		mInput.value = string.Empty;
	}

	/// <summary>
	/// Adds a line "&lt;id&gt; msg" to the lists and to the two-line preview on the chat button;
	/// a notice line is drawn in yellow.
	/// </summary>
	public void AddListMsg(string id, string msg, bool bNotice)
	{
		string line = "<" + id + "> " + msg;
		if (bNotice)
			line = "[ffcc00]" + line + "[-]";

		listMsg.Add(line);
		if (listMsg.Count > MAX_LINE)
			listMsg.RemoveAt(0);

		int first = (listMsg.Count > WIN_LINE) ? listMsg.Count - WIN_LINE : 0;
		lb_ChatList.text = string.Join("\n", listMsg.GetRange(first, listMsg.Count - first));
		lb_ExtChatList.text = string.Join("\n", listMsg);

		UIManager_02.Instance.ChatBtnTxtAdd(id, msg, bNotice ? new Color(1f, 0.8f, 0f) : Color.white);
	}

	/// <summary>
	/// The chat mark over the seat of the player who wrote; idx is -1 for a player not seated.
	/// </summary>
	public void EnableMsgBox(int idx)
	{
		if (idx == -1)
			return;

		GameMain_02.Instance.players[idx].ChatMarkOn();
	}

	#region Emoticon
	public void EnableEmoticon(bool onoff)
	{
		EnableEmoticon(onoff, false);
	}

	/// <summary>
	/// Shows or hides the emoticon window; bAni fades it in.
	/// </summary>
	public void EnableEmoticon(bool onoff, bool bAni)
	{
		bEmoticon = onoff;
		p_Emoticon.gameObject.SetActive(onoff);
		if (onoff)
		{
			p_Emoticon.depth = 100;
			if (bAni)
			{
				p_Emoticon.alpha = 0f;
				StartCoroutine(GarnerelCoroutines.Instance.AlphaChange(p_Emoticon, true, 0.3f));
			}
			else
			{
				p_Emoticon.alpha = 1f;
			}
		}
		else
		{
			p_Emoticon.depth = -100;
		}
	}

	/// <summary>
	/// An emoticon button: shows emoticon idx over the player's own seat, unless the last one is
	/// still playing. The window closes as its toggle button would close it.
	/// </summary>
	public void OnEmoticon(int idx)
	{
		if (!emoticonAction)
			return;

		GameMain_02.Instance.Send_Emo(idx);
		UIManager_02.Instance.EmoticonWinTogle();
	}

	public void UnlockEmoticon()
	{
		emoticonAction = true;
	}

	/// <summary>
	/// An emoticon over a seat; idx is -1 for a player not seated.
	/// </summary>
	public void EnableMsgEmoticon(int idx, int emoIdx)
	{
		if (idx == -1)
			return;

		GameMain_02.Instance.players[idx].EmoticonOn(emoIdx);
	}

	/// <summary>
	/// An emoticon thrown from seat sendIdx to seat receiveIdx.
	/// </summary>
	public void EnableEffEmoticon(int sendIdx, int receiveIdx, int emoIdx)
	{
		GameMain_02.Instance.players[sendIdx].EffEmoticonOn(receiveIdx, emoIdx);
	}
	#endregion
}
