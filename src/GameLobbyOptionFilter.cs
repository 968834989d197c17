using UnityEngine;

/// <summary>
/// The lobby's room-list options: hide full rooms, hide rooms with a password. GameLobbyRoomInfos
/// asks for every room whether the options let it through; a changed option rebuilds the list.
/// Both are off at first, so every room is listed.
/// </summary>
public class GameLobbyOptionFilter : MonoBehaviour
{
	public static GameLobbyOptionFilter Instance;

	public UIToggle utHideFull;		// 꽉 찬 방 숨기기
	public UIToggle utHidePrivate;	// 비밀방 숨기기

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		utHideFull.value = false;
		utHidePrivate.value = false;
	}

	public bool CanEnableRoomList(stGAMEROOMINFO info)
	{
		if (utHideFull.value && info.nCURCNT >= info.nMAXCNT)
			return false;
		if (utHidePrivate.value && info.nOPEN == 0)
			return false;
		return true;
	}

	public bool CanEnableRoomListExt(stGAMEROOMINFOEXT info)
	{
		if (utHideFull.value && info.lUSERS.Count >= info.nMAXCNT)
			return false;
		if (utHidePrivate.value && info.nOPEN == 0)
			return false;
		return true;
	}

	void OnHideFull()
	{
		utHideFull.value = !utHideFull.value;
		GameLobbyRoomInfos.Instance.ChangeOptionReSort();
	}

	void OnHidePrivate()
	{
		utHidePrivate.value = !utHidePrivate.value;
		GameLobbyRoomInfos.Instance.ChangeOptionReSort();
	}
}
