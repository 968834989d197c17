using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The lobby's chat window: the input line (mInput, focused by Return in GameLobbyMenu) and the
/// list of the last lines said in the lobby. A submitted line goes to the game server as S_REQ_CHAT;
/// what anyone says comes back from GameLobbySocketProcess through AddChatMsg.
/// </summary>
public class Panel_Chat_Lobby : MonoBehaviour
{
	public static Panel_Chat_Lobby Instance;

	public UIInput	mInput;
	public UILabel	ulChatList;

	private List<string> lChatLines;
	private const int nMaxLines = 8;

	void Awake()
	{
		Instance = this;
		lChatLines = new List<string>();
	}

	void Start()
	{
		ulChatList.text = string.Empty;
		// Typed characters pass through the Vietnamese input method when the keyboard is Telex.
		mInput.onValidate = cVietnam.Instance.Telex(0, mInput);
	}

	/// <summary>
	/// The input's submit (Return in the input line). An empty line sends nothing.
	/// </summary>
	void OnSubmit()
	{
		string msg = mInput.value;
		if (msg.Length == 0)
			return;

		new S_REQ_CHAT()
		{
			szMSG = msg,
			szREQID = gPTBuffer.stMyInfo.szId
		}.send();

		mInput.value = string.Empty;
		cVietnam.Instance.ChatClear();
	}

	/// <summary>
	/// Adds a line to the list, slang-filtered; the oldest line goes once the list is full.
	/// </summary>
	public void AddChatMsg(string szID, string szMsg)
	{
		lChatLines.Add("[FFD000]" + szID + "[-] : " + CSlangFilter.Instance.filterSlang(szMsg));
		if (lChatLines.Count > nMaxLines)
			lChatLines.RemoveAt(0);

		ulChatList.text = string.Join("\n", lChatLines.ToArray());
	}
}
