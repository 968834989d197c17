/*
 * Handles lobby input. Escape returns to main home, Return focuses the lobby chat input, and
 * button handlers pass quick join, make room, all-user and help on to GameLobbySocketProcess or
 * gPTBuffer. Each sort handler flips one of three direction flags and passes it to
 * GameLobbyRoomInfos. The A, B and C variants share these flags, so a click in one variant
 * reverses the direction that the next click in another variant uses.
 */
using UnityEngine;

public class GameLobbyMenu : MonoBehaviour 
{
	public static GameLobbyMenu Instance;
	
	/// <summary>
	/// All three flags start true, so the first click on a column passes false.
	/// </summary>
	bool bSortTypeRoomNoToHigh = true;
	bool bSortTypeAnteToHigh = true;
	bool bSortTypeUserToHigh = true;
	
	void Awake()
	{
		Instance = this;	
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Back when Android
		if(Input.GetKeyUp(KeyCode.Escape))
		{
						
			// Escape, which is also the Android back key, acts like the back button.
			OnBack();
		}
		
		if(Input.GetKeyUp(KeyCode.Return))
		{
			// Return focuses the lobby chat input field.
			Panel_Chat_Lobby.Instance.mInput.isSelected = true;
		}
	}
	
	
	
	public void OnBack()
	{
		GameLobbySocketProcess.Instance.GotoSceneMainHome();
	}
	
	void OnQuickJoin()
	{
		GameLobbySocketProcess.Instance.OnQuickJoin();
	}
	
	void OnMakeRoom()
	{
		GameLobbySocketProcess.Instance.OnMakeRoom();
	}
	
	void OnHelp()
	{
		// On web, help opens in a new browser window and the lobby keeps running; elsewhere,
		// socket processing is paused before switching scenes, and GameLobbyInterface.Start
		// requests the room list again on return.
		if(gPTBuffer.isPlatformWeb())
		{
			Application.ExternalEval("window.open('http://www.gamehelp.example/id_pop/help_domino99.html','_blank')");
		}
		else
		{
			GameLobbySocketProcess.Instance.PauseSocketProcess(true);
			gPTBuffer.SceneHelp();
		}
	}

	public void OnAllUser()
	{
		GameLobbySocketProcess.Instance.PP_UserTrail();
	}
	
	
	void OnSortTypeA_RoomNo()
	{
		Debug.Log("OnSortTypeA_RoomNo");
		bSortTypeRoomNoToHigh = !bSortTypeRoomNoToHigh;
		GameLobbyRoomInfos.Instance.SortTypeA_RoomNo(bSortTypeRoomNoToHigh);
	}
	
	
	void OnSortTypeA_Option()
	{
		Debug.Log("OnSortTypeA_Option");
		bSortTypeAnteToHigh = !bSortTypeAnteToHigh;
		GameLobbyRoomInfos.Instance.SortTypeA_Ante(bSortTypeAnteToHigh);
	}
	
	
	void OnSortTypeA_User()
	{
		Debug.Log("OnSortTypeA_User");
		bSortTypeUserToHigh = !bSortTypeUserToHigh;
		GameLobbyRoomInfos.Instance.SortTypeA_User(bSortTypeUserToHigh);
	}
	
	
	/// <summary>
	/// The C handlers call the SortTypeC methods but flip the same shared flags as A and B.
	/// </summary>
	void OnSortTypeC_RoomNo()
	{
		Debug.Log("OnSortTypeA_RoomNo");
		bSortTypeRoomNoToHigh = !bSortTypeRoomNoToHigh;
		GameLobbyRoomInfos.Instance.SortTypeC_RoomNo(bSortTypeRoomNoToHigh);
	}
	
	
	void OnSortTypeC_Option()
	{
		Debug.Log("OnSortTypeA_Option");
		bSortTypeAnteToHigh = !bSortTypeAnteToHigh;
		GameLobbyRoomInfos.Instance.SortTypeC_Ante(bSortTypeAnteToHigh);
	}
	
	
	void OnSortTypeC_User()
	{
		Debug.Log("OnSortTypeA_User");
		bSortTypeUserToHigh = !bSortTypeUserToHigh;
		GameLobbyRoomInfos.Instance.SortTypeC_User(bSortTypeUserToHigh);
	}
	
	
	/// <summary>
	/// The B handlers call the SortTypeA methods with the same shared flags.
	/// </summary>
	void OnSortTypeB_RoomNo()
	{
		Debug.Log("OnSortTypeB_RoomNo");
		
		bSortTypeRoomNoToHigh = !bSortTypeRoomNoToHigh;
		GameLobbyRoomInfos.Instance.SortTypeA_RoomNo(bSortTypeRoomNoToHigh);
	}
	
	
	void OnSortTypeB_Option()
	{
		Debug.Log("OnSortTypeB_Option");
		bSortTypeAnteToHigh = !bSortTypeAnteToHigh;
		GameLobbyRoomInfos.Instance.SortTypeA_Ante(bSortTypeAnteToHigh);
	}
	
	
	void OnSortTypeB_User()
	{
		Debug.Log("OnSortTypeB_User");
		bSortTypeUserToHigh = !bSortTypeUserToHigh;
		GameLobbyRoomInfos.Instance.SortTypeA_User(bSortTypeUserToHigh);
	}
}
