/*
 * Shows the lobby's room list in an NGUI grid and keeps it matched to the room records held by a
 * RoomListRecycler. Each record is a LinkRoomInfo whose linkObject points at the grid row drawing
 * it. Rows are drawn by three parallel paths, A, B and C, each with its own prefab, update and
 * destroy methods, chosen on each call from the gPTBuffer game checks. Add, edit and delete calls
 * change the recycler first and then create, redraw or rebind rows, while the sort methods reorder
 * the recycler and rebuild every row through ChangeOptionReSort. The bReadyUpdate flag is set
 * before each UpdateTypeX call and cleared inside it, so a record is drawn once per change.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Parent Objects Is GameLobbyRoomInfos. This Scripts Used only in the Parent Objects.
/// 
/// 방을 만들때는 프리팹을 이용한 자동 생성을 사용한다.
/// 방을 갱신할 때는 GameObjectCloned 라는 복제된 프리팹을 사용한다.
/// GameObjectCloned는 방갯수만큼 만들어지고 해당 위치의 info 값만 변경되면 된다.
/// </summary>
public class GameLobbyRoomInfos : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so the component that woke last is the one other code reaches through this
	/// field.
	/// </summary>
	public static GameLobbyRoomInfos Instance; // static!!

	/// <summary>
	/// Row prefabs: B is used when gPTBuffer.isGameCovua() is true, C when GAMECODE equals
	/// BunCommon.GAMECODE_SENDAPALTA, and A otherwise.
	/// </summary>
	public GameObject pfITEM_A;
	public GameObject pfITEM_B;
	public GameObject pfITEM_C;
	/// <summary>
	/// Set on the UIDragScrollView of each new A and C row, so that dragging a row scrolls this
	/// list.
	/// </summary>
	public UIScrollView upRoomList;
	/// <summary>
	/// Parent of every row; the GetComponentsInChildren(true) searches below it include inactive
	/// rows too.
	/// </summary>
	public UIGrid ugRoot;
	/// <summary>
	/// Set back to 0 after each full re-sort.
	/// </summary>
	public UIScrollBar usbBar;

	/// <summary>
	/// 특정 줄만 컨트롤 되도록 한다.
	/// 줄 갯수 이상은 생성되지 않는 AutoRefresh 방식이다.
	/// 특정 범위 내에서만 Pos 이동이 발생한다.
	/// </summary>
	private	RoomListRecycler	RLRecycler;

	private float saveScrollValue;

	#region ## Base Fundamental

	/// <summary>
	/// The recycler is made here, so it already exists when Start registers its handlers.
	/// </summary>
	void Awake()
	{
		Instance = this;
		RLRecycler = new RoomListRecycler(100);
	}

	void Start()
	{
		// The handlers are registered only after this first reset, so any delete or break event
		// the recycler raises during it reaches no handler of this class.
		ResetContents ();
		
		// Register handler
		RLRecycler.onDeleteObjectEventHandler += new RoomListRecycler.OnDeleteObjectEventHandler(OnDeleteObjectEventHandler);
		// The recycler calls back either to destroy a row or only to stop its photo downloads, and
		// each handler picks the row type from the game code.
		RLRecycler.onBreakObjectEventHandler += new RoomListRecycler.OnBreakObjectEventHandler(OnBreakObjectEventHandler);
	}

	#endregion

	#region ## UI Grid Objects
	/// <summary>
	/// 고유번호 세팅은 UpdateTypeX 에서 처리된다.
	/// </summary>
	int GetCountObjectTypeA()
	{
		// Counts A rows, inactive ones included; AddRoomTypeA reads it before adding, so the first
		// row gets slot 0, the second slot 1, and so on.
		GameLobbyRoomItemA[] searchs = ugRoot.gameObject.GetComponentsInChildren<GameLobbyRoomItemA>(true);
		return searchs.Length;
	}

	int GetCountObjectTypeB()
	{
		GameLobbyRoomItemB[] searchs = ugRoot.gameObject.GetComponentsInChildren<GameLobbyRoomItemB>(true);
		return searchs.Length;
	}

	int GetCountObjectTypeC()
	{
		GameLobbyRoomItemC[] searchs = ugRoot.gameObject.GetComponentsInChildren<GameLobbyRoomItemC>(true);
		return searchs.Length;
	}

	/// <summary>
	/// Rebinds a grid row that already exists to a different record. bReadyUpdate is forced true
	/// and linkObject is set first, because UpdateTypeA returns early if either is missing.
	/// </summary>
	void ChangeObjectTypeA(GameObject destObj, LinkRoomInfo roomInfo)
	{
		if (destObj == null || roomInfo == null)
		{
			Debug.Log ("GameLobbyRoomInfos:CopyToObjectTypeA, #ERROR destObj == null || roomInfo == null");
			return;
		}
		// 서버에서 받은 플레이어 갱신이 있을 수 있으므로 항상 ReadyUpdate 를 시켜 준다.
		roomInfo.bReadyUpdate = true;
		roomInfo.linkObject = destObj;
		// 정보 복사
		UpdateTypeA(roomInfo);
	}

	/// <summary>
	/// Same rebinding as ChangeObjectTypeA, for B rows.
	/// </summary>
	void ChangeObjectTypeB(GameObject destObj, LinkRoomInfo roomInfo)
	{
		if (destObj == null || roomInfo == null)
		{
			Debug.Log ("GameLobbyRoomInfos:CopyToObjectTypeB, #ERROR destObj == null || roomInfo == null");
			return;
		}
		// 서버에서 받은 플레이어 갱신이 있을 수 있으므로 항상 ReadyUpdate 를 시켜 준다.
		roomInfo.bReadyUpdate = true;
		roomInfo.linkObject = destObj;
		// 정보 복사
		UpdateTypeB(roomInfo);
	}

	/// <summary>
	/// Same rebinding as ChangeObjectTypeA, for C rows, drawn from roomInfoExt.
	/// </summary>
	void ChangeObjectTypeC(GameObject destObj, LinkRoomInfo roomInfo)
	{
		if (destObj == null || roomInfo == null)
		{
			Debug.Log ("GameLobbyRoomInfos:CopyToObjectTypeB, #ERROR destObj == null || roomInfo == null");
			return;
		}
		// 서버에서 받은 플레이어 갱신이 있을 수 있으므로 항상 ReadyUpdate 를 시켜 준다.
		roomInfo.bReadyUpdate = true;
		roomInfo.linkObject = destObj;
		// 정보 복사
		UpdateTypeC(roomInfo);
	}
	#endregion

	#region ## Slot Information
	/// <summary>
	/// Draws an A row from roomInfo.roomInfo. It does nothing unless the flag is set and a row is
	/// linked, and it clears the flag before drawing, so a second call with no change in between is
	/// skipped.
	/// </summary>
	void UpdateTypeA(LinkRoomInfo roomInfo)
	{
		if (roomInfo == null)			{ Debug.Log("GameLobbyRoomInfos:UpdateTypeA, #ERROR roomInfo == null"); return; }
		if (!roomInfo.bReadyUpdate)		return;
		if (roomInfo.linkObject == null)return;

		roomInfo.bReadyUpdate = false;

		GameLobbyRoomItemA RoomItem = roomInfo.linkObject.GetComponent<GameLobbyRoomItemA>();
		RoomItem.INFO = roomInfo.roomInfo;

		// nNO is shown one higher: nNO 0 is shown as "1".
		RoomItem.ulNo.text = (RoomItem.INFO.nNO + 1).ToString();

		// A private marker is shown when nOPEN is 0.
		if (RoomItem.INFO.nOPEN == 0)	RoomItem.usPrivate.enabled = true;
		else							RoomItem.usPrivate.enabled = false;

		// 유저 프레임 반드시 리셋부터!!
		for (int i = 0; i < RoomItem.usUsersFrame.Length; i ++)
		{
			// Frames below nMAXCNT get the empty sprite and frames at or above it are disabled.
			// With 5 frames and nMAXCNT 3, frames 0–2 get icon_player0 and frames 3–4 are hidden.
			// The enabled state of the lower frames is not changed here.
			if (i < roomInfo.roomInfo.nMAXCNT)	RoomItem.usUsersFrame[i].spriteName					= "icon_player0";
			else								RoomItem.usUsersFrame[i].enabled					= false;
		}

		// Only slots with nCONN > 0 are collected, packed together: if only slots 2 and 4 are
		// connected, they land at list indices 0 and 1.
		List<string> listPHOTO = new List<string>();
		List<int> listSEX = new List<int>();
		if(RoomItem.INFO.stPHOTO1.nCONN > 0)	{ listPHOTO.Add(RoomItem.INFO.stPHOTO1.szPHOTO);	listSEX.Add(RoomItem.INFO.nSEX1); }
		if(RoomItem.INFO.stPHOTO2.nCONN > 0)	{ listPHOTO.Add(RoomItem.INFO.stPHOTO2.szPHOTO);	listSEX.Add(RoomItem.INFO.nSEX2); }
		if(RoomItem.INFO.stPHOTO3.nCONN > 0)	{ listPHOTO.Add(RoomItem.INFO.stPHOTO3.szPHOTO);	listSEX.Add(RoomItem.INFO.nSEX3); }
		if(RoomItem.INFO.stPHOTO4.nCONN > 0)	{ listPHOTO.Add(RoomItem.INFO.stPHOTO4.szPHOTO);	listSEX.Add(RoomItem.INFO.nSEX4); }
		if(RoomItem.INFO.stPHOTO5.nCONN > 0)	{ listPHOTO.Add(RoomItem.INFO.stPHOTO5.szPHOTO);	listSEX.Add(RoomItem.INFO.nSEX5); }

		// 사진 세팅
		for (int i = 0; i < 5; i ++)
		{
			// Loops over indices 0–4 of utPhotos, ubUsers and usUsersFrame, so the A prefab needs
			// at least five of each. Each photo's download is stopped before the seat is decided.
			AvtDownloader.Instance.SetBreakUITexture(RoomItem.utPhotos[i]);

			// Seats below nCURCNT are shown: with nCURCNT 2, seats 0 and 1 are active and seats
			// 2–4 are hidden.
			if (i < RoomItem.INFO.nCURCNT)
			{
				RoomItem.ubUsers[i].SetActive(true);
				string szPhoto = string.Empty;
				int nSex = 0;

				if (i < listPHOTO.Count)	{ szPhoto = listPHOTO[i]; nSex = listSEX[i]; }
				// 성별값은 정확하기 때문에 카운트로 예측하지 않는다.
				if		(i == 0)		nSex = RoomItem.INFO.nSEX1;
				else if	(i == 1)		nSex = RoomItem.INFO.nSEX2;
				else if	(i == 2)		nSex = RoomItem.INFO.nSEX3;
				else if	(i == 3)		nSex = RoomItem.INFO.nSEX4;
				else if	(i == 4)		nSex = RoomItem.INFO.nSEX5;
				// 0 남, 그 외 여
				if(nSex == 0)	{ RoomItem.usUsersFrame[i].enabled = true; RoomItem.usUsersFrame[i].spriteName = "icon_player1"; }
				else			{ RoomItem.usUsersFrame[i].enabled = true; RoomItem.usUsersFrame[i].spriteName = "icon_player2"; }
			}
			else				{ RoomItem.ubUsers[i].SetActive(false); }
		}

		// The mission sprite depends on the game code and a rule flag. For game codes not listed
		// here the sprite is left untouched, so a reused row keeps the sprite of the room it
		// showed before.
		if (	gPTBuffer.GAMECODE == 13
			||	gPTBuffer.GAMECODE == 1)
		{
			if (RoomItem.INFO.nRULE1 == 1)
			{
				if		(gPTBuffer.GAMECODE == 13)	RoomItem.usMission.spriteName = "i_n";
				else if	(gPTBuffer.GAMECODE == 1)	RoomItem.usMission.spriteName = "i_banting_m";
			}
			else															RoomItem.usMission.spriteName = "i_t";
		}
		else if (gPTBuffer.GAMECODE == 2)
		{
			if (RoomItem.INFO.nRULE1 == 1)	RoomItem.usMission.spriteName			= "i_banting_m";
			else							RoomItem.usMission.spriteName			= "i_t";
		}
		else if (gPTBuffer.GAMECODE == 15)
		{
			if (RoomItem.INFO.nRULE4 == 1)	RoomItem.usMission.spriteName			= "i_7";
			else							RoomItem.usMission.spriteName			= "i_5";

			// 오토 배팅 사인
			if(RoomItem.INFO.nRULE2 == 0)	{ RoomItem.usAuto.enabled				= true; RoomItem.usAuto.spriteName			= string.Empty; }
			else							{ RoomItem.usAuto.enabled				= false;RoomItem.usAuto.spriteName			= string.Empty; }
		}
		else if (gPTBuffer.GAMECODE == 32)
		{
			if (RoomItem.INFO.nRULE1 == 0)	RoomItem.usMission.spriteName			= "i_d"; // 2배
			else							RoomItem.usMission.spriteName			= "i_b"; // 4배
		}
		else if (gPTBuffer.GAMECODE == BunCommon.GAMECODE_SENDAPALTA)
		{
			if (RoomItem.INFO.nRULE1 == 0)	RoomItem.usMission.spriteName			= "i_n";
			else							RoomItem.usMission.spriteName			= "i_f";
			
			// Resizes the widget to the chosen sprite's own pixel size.
			RoomItem.usMission.MakePixelPerfect();
		}

		// Joins nHIPANMONEY and nLOPANMONEY into one long through gPTBuffer.__INT64 before it is
		// formatted.
		long nGold						= gPTBuffer.__INT64(RoomItem.INFO.nHIPANMONEY, RoomItem.INFO.nLOPANMONEY);
		// The color is set every time, so a reused row starts from white no matter which room it
		// showed before.
		RoomItem.ulMoney.color			= Color.white;
		gPTBuffer.SetGold(nGold, RoomItem.ulMoney, RoomItem.usGoldMark, GOLD_SORT.CENTER);
		// The extra info label is cleared on every draw.
		RoomItem.ulInfoExt.text			= string.Empty;

		// The X2 marker is shown only when nRULE3 is 1.
		if (RoomItem.INFO.nRULE3 == 1)	RoomItem.usX2.enabled			= true;
		else							RoomItem.usX2.enabled			= false;
	}

	/// <summary>
	/// Draws a B row with two seats, photos loaded through AvtDownloader, and watch-state, time and
	/// return labels.
	/// </summary>
	void UpdateTypeB(LinkRoomInfo roomInfo)
	{
		if (roomInfo == null)			{ Debug.Log("GameLobbyRoomInfos:UpdateTypeB, #ERROR roomInfo == null"); return; }
		if (!roomInfo.bReadyUpdate)		return;
		if (roomInfo.linkObject == null)return;
		
		roomInfo.bReadyUpdate = false;
		
		GameLobbyRoomItemB RoomItem		= roomInfo.linkObject.GetComponent<GameLobbyRoomItemB>();
		RoomItem.INFO					= roomInfo.roomInfo;
		
		RoomItem.ulNo.text				= (RoomItem.INFO.nNO + 1).ToString();
		
		// Replaces the padded sort-key name that AddRoomTypeB gave the row with the unpadded room
		// number, e.g. "8" for nNO 7.
		RoomItem.gameObject.name		= (RoomItem.INFO.nNO + 1).ToString(); // pos:250
		
		if (RoomItem.INFO.nOPEN == 0)	RoomItem.usPrivate.enabled = true;
		else							RoomItem.usPrivate.enabled = false;

		// Only the last digit is kept: nCURCNT 12 gives 2 and nCURCNT 3 gives 3.
		int curDivCnt = RoomItem.INFO.nCURCNT % 10; // Front가 되면서 10단위는 무시한다.
		
		List< string > listPHOTO		= new List<string>();
		List< int > listSEX				= new List<int>();
		if(RoomItem.INFO.stPHOTO1.nCONN > 0)	{ listPHOTO.Add(RoomItem.INFO.stPHOTO1.szPHOTO);	listSEX.Add(RoomItem.INFO.nSEX1); }
		if(RoomItem.INFO.stPHOTO2.nCONN > 0)	{ listPHOTO.Add(RoomItem.INFO.stPHOTO2.szPHOTO);	listSEX.Add(RoomItem.INFO.nSEX2); }
		if(RoomItem.INFO.stPHOTO3.nCONN > 0)	{ listPHOTO.Add(RoomItem.INFO.stPHOTO3.szPHOTO);	listSEX.Add(RoomItem.INFO.nSEX3); }
		if(RoomItem.INFO.stPHOTO4.nCONN > 0)	{ listPHOTO.Add(RoomItem.INFO.stPHOTO4.szPHOTO);	listSEX.Add(RoomItem.INFO.nSEX4); }
		if(RoomItem.INFO.stPHOTO5.nCONN > 0)	{ listPHOTO.Add(RoomItem.INFO.stPHOTO5.szPHOTO);	listSEX.Add(RoomItem.INFO.nSEX5); }
		
		// Uses indices 0 and 1 of utPhotos and ubUsers.
		for (int i = 0; i < 2; i ++)
		{
			AvtDownloader.Instance.SetBreakUITexture(RoomItem.utPhotos[i]);
			// 해당 자리에 인원이 있을 경우
			if (i < curDivCnt)
			{
				RoomItem.ubUsers[i].SetActive(true);
				
				string szPhoto				= string.Empty;
				int nSex					= 0;
				
				// Unlike A, both the photo and the sex come from the packed list, so seat i takes
				// the i-th connected slot.
				if (i < listPHOTO.Count)	{ szPhoto = listPHOTO[i]; nSex = listSEX[i]; }
				
				// A new avatar request is made after the stop call above. The second argument is
				// true only when the photo string is not empty.
				AvtDownloader.Instance.reqAvatar(false, szPhoto.Length > 0 ? true : false, false, szPhoto, null, RoomItem.utPhotos[i], 30f, 30f, false, false, nSex);
			}
			else												RoomItem.ubUsers[i].SetActive(false);
		}
		
		// Fewer than two seated gives WATCH_O, two seated with fewer than two viewers gives
		// WATCH_T, and anything else gives WATCH_X; for example, curDivCnt 2 with nCURVIEWPEOPLE 1
		// gives WATCH_T.
		if (curDivCnt < 2)										RoomItem.usState.spriteName		= "WATCH_O";
		else if (RoomItem.INFO.nCURVIEWPEOPLE < 2)				RoomItem.usState.spriteName		= "WATCH_T";
		else													RoomItem.usState.spriteName		= "WATCH_X";
		
		long nGold													= gPTBuffer.__INT64(RoomItem.INFO.nHIPANMONEY, RoomItem.INFO.nLOPANMONEY);
		RoomItem.ulMoney.color										= Color.white;
		gPTBuffer.SetGold(nGold, RoomItem.ulMoney, RoomItem.usGoldMark, GOLD_SORT.CENTER);
		
		// nRULE4 and nRULE5 are shown as plain numbers.
		RoomItem.ulTime.text										= RoomItem.INFO.nRULE4.ToString();
		RoomItem.ulReturn.text										= RoomItem.INFO.nRULE5.ToString();
	}

	/// <summary>
	/// Draws a C row from roomInfoExt. Seat frames come from the lUSERS list, not from five fixed
	/// slots, and no photos are requested.
	/// </summary>
	void UpdateTypeC(LinkRoomInfo roomInfo)
	{
		if (roomInfo == null)			{ Debug.Log("GameLobbyRoomInfos:UpdateTypeC, #ERROR roomInfo == null"); return; }
		if (!roomInfo.bReadyUpdate)		return;
		if (roomInfo.linkObject == null)return;
		
		roomInfo.bReadyUpdate = false;
		
		GameLobbyRoomItemC RoomItem		= roomInfo.linkObject.GetComponent<GameLobbyRoomItemC>();
		RoomItem.INFO					= roomInfo.roomInfoExt;
		
		RoomItem.ulNo.text				= (RoomItem.INFO.nNO + 1).ToString();
		
		if (RoomItem.INFO.nOPEN == 0)	RoomItem.usPrivate.enabled = true;
		else							RoomItem.usPrivate.enabled = false;
		
		// 유저 프레임 반드시 리셋부터!!
		for (int i = 0; i < RoomItem.usUsersFrame.Length; i ++)
		{
			// The same frame reset as in UpdateTypeA, bounded by roomInfoExt.nMAXCNT.
			if (i < roomInfo.roomInfoExt.nMAXCNT)	RoomItem.usUsersFrame[i].spriteName					= "icon_player0";
			else									RoomItem.usUsersFrame[i].enabled					= false;
		}
		
		// 사이즈 미리 꼽아 둔다.
		for (int i = 0; i < RoomItem.INFO.nMAXCNT; i ++)	RoomItem.usUsersFrame[i].enabled				= true; // true around frame
		// Frame i gets its sex sprite for each entry in lUSERS, so lUSERS.Count must not be more
		// than usUsersFrame.Length. With nMAXCNT 4 and two users, frames 0–1 are marked and frames
		// 2–3 keep icon_player0.
		for (int i = 0; i < roomInfo.roomInfoExt.lUSERS.Count; i ++)
		{
			int nSex					= 0;
			
			nSex						= RoomItem.INFO.lUSERS[i].nSEX;
			
			// 0 남, 그 외 여
			if(nSex == 0)	RoomItem.usUsersFrame[i].spriteName			= "icon_player1";
			else			RoomItem.usUsersFrame[i].spriteName			= "icon_player2";
		}
		
		long nGold						= gPTBuffer.__INT64(RoomItem.INFO.nHIPANMONEY, RoomItem.INFO.nLOPANMONEY);
		gPTBuffer.SetGold(nGold, RoomItem.ulMoney, RoomItem.usGoldMark, GOLD_SORT.CENTER);
		RoomItem.ulInfoExt.text			= string.Empty;
		
		// The icon comes from nRULE1 and is then resized to the sprite.
		if (RoomItem.INFO.nRULE1 == 0)	RoomItem.usMission.spriteName			= "i_n";
		else							RoomItem.usMission.spriteName			= "i_f";
		RoomItem.usMission.MakePixelPerfect();
	}
	#endregion
	
	#region ## Add, Delete, Destory, Find Action
	/// <summary>
	/// Makes a new A row, registers it with the recycler, links it to the record and draws it. The
	/// slot index is counted before AddChild, so it equals the number of rows that existed before.
	/// Passing bReposition false lets a caller add many rows and reposition once.
	/// </summary>
	void AddRoomTypeA(LinkRoomInfo roomInfo, bool bReposition)
	{
		int nChildCnt					= GetCountObjectTypeA();
		GameObject objChild				= NGUITools.AddChild(ugRoot.gameObject, pfITEM_A);
		// The padded sort key is the name, e.g. sort key 42 becomes "0000042".
		objChild.gameObject.name		= GetRoomNumberToFormString(roomInfo.nSortKey); // pos:470
		objChild.GetComponent<UIDragScrollView>().scrollView = upRoomList;
		
		// The recycler stores the row at the slot index counted above.
		RLRecycler.SetGridObject(nChildCnt, objChild);
		roomInfo.linkObject				= objChild;
		

		UpdateTypeA(roomInfo);
		
		if (bReposition)				ugRoot.Reposition();
	}

	/// <summary>
	/// The B version of AddRoomTypeA. It does not assign a drag scroll view.
	/// </summary>
	void AddRoomTypeB(LinkRoomInfo roomInfo, bool bReposition)
	{
		int nChildCnt					= GetCountObjectTypeB();
		GameObject objChild				= NGUITools.AddChild(ugRoot.gameObject, pfITEM_B);
		objChild.gameObject.name		= GetRoomNumberToFormString(roomInfo.nSortKey); // pos:250
		
		RLRecycler.SetGridObject(nChildCnt, objChild);
		roomInfo.linkObject = objChild;
		
		UpdateTypeB(roomInfo);
		
		if (bReposition)				ugRoot.Reposition();
	}

	/// <summary>
	/// The C version of AddRoomTypeA.
	/// </summary>
	void AddRoomTypeC(LinkRoomInfo roomInfo, bool bReposition)
	{
		int nChildCnt					= GetCountObjectTypeC();
		GameObject objChild				= NGUITools.AddChild(ugRoot.gameObject, pfITEM_C);
		objChild.gameObject.name		= GetRoomNumberToFormString(roomInfo.nSortKey); // pos: 565
		objChild.GetComponent<UIDragScrollView>().scrollView = upRoomList;
		
		RLRecycler.SetGridObject(nChildCnt, objChild);
		roomInfo.linkObject				= objChild;
		
		UpdateTypeC(roomInfo);
		
		if(bReposition)					ugRoot.Reposition();
	}

	/// <summary>
	/// Stops every photo download of the row, then destroys it at once. Because of that, later
	/// GetComponentsInChildren counts in the same frame no longer find it.
	/// </summary>
	void DestroyItemTypeA(GameLobbyRoomItemA rItem)
	{
		if (rItem == null)				{ Debug.Log("GameLobbyRoomInfos:DestroyItemTypeA, #ERROR rItem == null"); return; }
		
		for (int i = 0; i < rItem.utPhotos.Length; i ++)
			AvtDownloader.Instance.SetBreakUITexture(rItem.utPhotos[i]);
		// lag하면 지저분해지는 현상이 있으면 바로 삭제되지 않는다.
		Object.DestroyImmediate(rItem.gameObject);
	}

	/// <summary>
	/// Resolves the row through linkObject and leaves linkObject itself as it is.
	/// </summary>
	void DestroyItemTypeA(LinkRoomInfo roomInfo)
	{
		if (roomInfo == null)			return;
		if (roomInfo.linkObject == null){ Debug.Log("GameLobbyRoomInfos:DestroyItemTypeA, #ERROR roomInfo.linkObject == null"); return; }
		// 공용함수
		DestroyItemTypeA(roomInfo.linkObject.GetComponent<GameLobbyRoomItemA>());
	}

	void DestroyItemTypeB(GameLobbyRoomItemB rItem)
	{
		if (rItem == null)				{ Debug.Log("GameLobbyRoomInfos:DestroyItemTypeB, #ERROR rItem == null"); return; }

		for (int i = 0; i < rItem.utPhotos.Length; i ++)
			AvtDownloader.Instance.SetBreakUITexture(rItem.utPhotos[i]);
		// lag하면 지저분해지는 현상이 있으면 바로 삭제되지 않는다.
		Object.DestroyImmediate(rItem.gameObject);
	}

	void DestroyItemTypeB(LinkRoomInfo roomInfo)
	{
		if (roomInfo == null)			return;
		if (roomInfo.linkObject == null){ Debug.Log("GameLobbyRoomInfos:DestroyItemTypeB, #ERROR roomInfo.linkObject == null"); return; }
		// 공용함수
		DestroyItemTypeB(roomInfo.linkObject.GetComponent<GameLobbyRoomItemB>());
	}

	/// <summary>
	/// Destroys a C row without any download stop, since UpdateTypeC starts no downloads.
	/// </summary>
	void DestroyItemTypeC(GameLobbyRoomItemC rItem)
	{
		if (rItem == null)				return;
		// lag하면 지저분해지는 현상이 있으면 바로 삭제되지 않는다.
		Object.DestroyImmediate(rItem.gameObject);
	}

	void DestroyItemTypeC(LinkRoomInfo roomInfo)
	{
		if (roomInfo == null)			return;
		if (roomInfo.linkObject == null)return;
		// 공용함수
		DestroyItemTypeC(roomInfo.linkObject.GetComponent<GameLobbyRoomItemC>());
	}

	/// <summary>
	/// Stops the row's photo downloads but keeps the object, for the recycler's break event.
	/// </summary>
	void StopDownlodingPhotoTypeA(GameObject obj)
	{
		GameLobbyRoomItemA rItem		= obj.GetComponent<GameLobbyRoomItemA>();
		if (rItem == null)				{ Debug.Log("GameLobbyRoomInfos:StopDownlodingPhotoTypeA, #ERROR rItem == null"); return; }
			
		for (int i = 0; i < rItem.utPhotos.Length; i ++)
			AvtDownloader.Instance.SetBreakUITexture(rItem.utPhotos[i]);
	}

	void StopDownlodingPhotoTypeB(GameObject obj)
	{
		GameLobbyRoomItemB rItem		= obj.GetComponent<GameLobbyRoomItemB>();
		if (rItem == null)				{ Debug.Log("GameLobbyRoomInfos:StopDownlodingPhotoTypeB, #ERROR rItem == null"); return; }

		for (int i = 0; i < rItem.utPhotos.Length; i ++)
			AvtDownloader.Instance.SetBreakUITexture(rItem.utPhotos[i]);
	}

	/// <summary>
	/// Searches every A row, inactive ones included, for INFO.nNO equal to roomNo. It returns the
	/// first match, or null if none matches.
	/// </summary>
	GameLobbyRoomItemA FindTypeA(int roomNo)
	{
		GameLobbyRoomItemA[] childers	= ugRoot.gameObject.GetComponentsInChildren<GameLobbyRoomItemA>(true);
		for (int i = 0; i < childers.Length; i ++)
		{
			if (childers[i].INFO.nNO		== roomNo)	return childers[i];
		}
		
		return null;
	}

	GameLobbyRoomItemB FindTypeB(int roomNo)
	{
		GameLobbyRoomItemB[] childers	= ugRoot.gameObject.GetComponentsInChildren<GameLobbyRoomItemB>(true);
		for (int i = 0; i < childers.Length; i ++)
		{
			if (childers[i].INFO.nNO		== roomNo)	return childers[i];
		}
		
		return null;
	}
	#endregion

	#region ## Utility
	/// <summary>
	/// Changes the room number string form. (Sort Problem)
	/// </summary>
	/// <returns>The room number to form string.</returns>
	string GetRoomNumberToFormString(int no)
	{
		string szReturn					= string.Empty;
		
		if		(no < 10)				szReturn = "000000" + no.ToString();
		else if (no < 100)				szReturn = "00000" + no.ToString();
		else if (no < 1000)				szReturn = "0000" + no.ToString();
		else if (no < 10000)			szReturn = "000" + no.ToString();
		else if (no < 100000)			szReturn = "00" + no.ToString();
		else if (no < 1000000)			szReturn = "0" + no.ToString();
		else							szReturn = no.ToString();
		
		return szReturn;
	}
	#endregion

	#region ## Handler Event
	/// <summary>
	/// Chooses the row type in the same order AddRoomInfo uses: the isGameCovua check first, then
	/// GAMECODE_SENDAPALTA, then A.
	/// </summary>
	void OnDeleteObjectEventHandler(GameObject obj)
	{
		if (gPTBuffer.isGameCovua())							DestroyItemTypeB(obj.GetComponent<GameLobbyRoomItemB>());
		else if (gPTBuffer.GAMECODE == BunCommon.GAMECODE_SENDAPALTA)DestroyItemTypeC(obj.GetComponent<GameLobbyRoomItemC>());
		else													DestroyItemTypeA(obj.GetComponent<GameLobbyRoomItemA>()); // A형 객체들은 모두 같은 함수라 퉁침.
	}
	
	public void OnRoomListDragFinished()
	{
	}
	#endregion

	#region ## Public Interface External call
	/// <summary>
	/// 리셋 방목록
	/// </summary>
	public void Clear()
	{
		// Only the recycler is reset here; grid rows are destroyed by ResetContents.
		RLRecycler.Clear();
	}

	/// <summary>
	/// 이미지 다운로드에 대한 중지
	/// </summary>
	/// <param name="obj"></param>
	public void OnBreakObjectEventHandler(GameObject obj)
	{
		// Chooses B for isGameCovua and A for every other game code.
		if (gPTBuffer.isGameCovua())							StopDownlodingPhotoTypeB(obj);
		else													StopDownlodingPhotoTypeA(obj); // A형 객체들은 모두 같은 함수라 퉁침.
	}

	/// <summary>
	/// 방목록의 초기화 후 재구성을 시도한다.
	/// </summary>
	public void ResetContents()
	{
		// Destroys every row of the current game's type, from last to first. Here i holds the
		// length and j counts up, so with 3 rows the indices visited are 2, 1, 0. Then the
		// recycler's grid slots are reset.
		if (gPTBuffer.isGameCovua())
		{
			GameLobbyRoomItemB[] childers	= ugRoot.gameObject.GetComponentsInChildren<GameLobbyRoomItemB>(true);
			for (int i = childers.Length, j = 0; j < i; j ++)	DestroyItemTypeB(childers[i - 1 - j]);
		}
		else if (gPTBuffer.GAMECODE == BunCommon.GAMECODE_SENDAPALTA)
		{
			GameLobbyRoomItemC[] childers	= ugRoot.gameObject.GetComponentsInChildren<GameLobbyRoomItemC>(true);
			for (int i = childers.Length, j = 0; j < i; j ++)	DestroyItemTypeC(childers[i - 1 - j]);
		}
		else
		{
			GameLobbyRoomItemA[] childers	= ugRoot.gameObject.GetComponentsInChildren<GameLobbyRoomItemA>(true);
			for (int i = childers.Length, j = 0; j < i; j ++)	DestroyItemTypeA(childers[i - 1 - j]); // A형 객체들은 모두 같은 함수라 퉁침.
		}

		RLRecycler.ResetGridObjects();
	}

	/// <summary>
	/// 방목록 추가
	/// </summary>
	/// <param name="info"></param>
	public void AddRoomInfo(stGAMEROOMINFO info, bool bReposition)
	{	
		// The recycler's free record is filled in before the duplicate check. If nNO is already
		// listed, the method returns before AddLink, and no sort serial is used up.
		LinkRoomInfo roomInfo = RLRecycler.nextFree;
		roomInfo.roomInfo = info;
		
		LinkRoomInfo checkinfo = RLRecycler.FindLink(roomInfo.roomInfo.nNO);
		if (checkinfo != null)			{ Debug.Log("GameLobbyRoomInfos:AddRoomInfo, #ERROR already checked, nNo=" + roomInfo.roomInfo.nNO.ToString()); return; }
		
		// Each accepted room takes the current serial as its sort key: serial 7 gives key 7, and
		// the serial becomes 8.
		roomInfo.nSortKey				= RLRecycler.roomSerial;
		RLRecycler.roomSerial           ++;
		
		// The lobby filter decides whether the room is enabled.
		roomInfo.bEnable				= GameLobbyOptionFilter.Instance.CanEnableRoomList(roomInfo.roomInfo);
		
		// bShow is decided after AddLink, so the record is already in the recycler when isShowArea
		// checks it. The returned index can become the first start point.
		int asNo						= RLRecycler.AddLink(roomInfo);
		
		roomInfo.bShow					= RLRecycler.isShowArea(roomInfo);
		
		// 보일 곳이면 탐색 시작점으로 정한다. first
		if (roomInfo.bShow)				if(RLRecycler.linkStartPoint == -1) RLRecycler.linkStartPoint = asNo;
		
		// The flag is raised so that the AddRoomTypeX call below draws the row. A row is made
		// whether or not bShow is true.
		roomInfo.bReadyUpdate			= true;
		
		if (gPTBuffer.isGameCovua())							AddRoomTypeB(roomInfo, bReposition);
		else if (gPTBuffer.GAMECODE == BunCommon.GAMECODE_SENDAPALTA)AddRoomTypeC(roomInfo, bReposition);
		else													AddRoomTypeA(roomInfo, bReposition); // A형 객체들은 모두 같은 함수라 퉁침.
	}

	/// <summary>
	/// Same steps as the other overload, but with the Ext lookup and filter, and always a C row.
	/// </summary>
	public void AddRoomInfo(stGAMEROOMINFOEXT info, bool bReposition)
	{	
		LinkRoomInfo roomInfo = RLRecycler.nextFree;
		roomInfo.roomInfoExt = info;
		
		LinkRoomInfo checkinfo = RLRecycler.FindLinkExt(roomInfo.roomInfoExt.nNO);
		if (checkinfo != null)			{ Debug.Log("GameLobbyRoomInfos:AddRoomInfo, #ERROR already checked, nNo=" + roomInfo.roomInfoExt.nNO.ToString()); return; }
		
		roomInfo.nSortKey				= RLRecycler.roomSerial;
		RLRecycler.roomSerial           ++;
		
		roomInfo.bEnable				= GameLobbyOptionFilter.Instance.CanEnableRoomListExt(roomInfo.roomInfoExt);
		
		int asNo						= RLRecycler.AddLink(roomInfo);
		
		roomInfo.bShow					= RLRecycler.isShowArea(roomInfo);
		
		// 보일 곳이면 탐색 시작점으로 정한다. first
		if (roomInfo.bShow)				if(RLRecycler.linkStartPoint == -1) RLRecycler.linkStartPoint = asNo;
		
		roomInfo.bReadyUpdate			= true;

		AddRoomTypeC(roomInfo, bReposition);
	}

	/// <summary>
	/// Edits the room info.
	/// </summary>
	/// <param name="info">Info.</param>
	public void EditRoomInfo(stGAMEROOMINFO info)
	{
		// Replaces the record's data and redraws. If no row is linked, UpdateTypeX returns with
		// the flag still set, so the record is drawn when a row is later bound to it.
		LinkRoomInfo roomInfo			= RLRecycler.FindLink(info.nNO);
		if (roomInfo == null)			{ Debug.Log("GameLobbyRoomInfos:EditRoomInfo, #ERROR not found, nNo=" + info.nNO.ToString()); return; }
		
		roomInfo.roomInfo				= info;
		roomInfo.bReadyUpdate			= true;
		
		if (gPTBuffer.isGameCovua())							UpdateTypeB(roomInfo);
		else													UpdateTypeA(roomInfo); // A형 객체들은 모두 같은 함수라 퉁침.
	}

	/// <summary>
	/// Edits the room info.
	/// </summary>
	/// <param name="info">Info.</param>
	public void EditRoomInfo(stGAMEROOMINFOEXT info)
	{
		// The Ext version, always drawn as a C row.
		LinkRoomInfo roomInfo			= RLRecycler.FindLinkExt(info.nNO);
		if (roomInfo == null)			{ Debug.Log("GameLobbyRoomInfos:EditRoomInfo, #ERROR not found, nNo=" + info.nNO.ToString()); return; }
		
		roomInfo.roomInfoExt				= info;
		roomInfo.bReadyUpdate			= true;

		UpdateTypeC(roomInfo);
	}

	/// <summary>
	/// 방목록의 방번호에 해당하는 기존 방번호 번호를 삭제한다.
	/// </summary>
	/// <param name="roomNo"></param>
	public void DeleteRoomInfo(int roomNo)
	{
		// For GAMECODE_SENDAPALTA the Ext lookup replaces the plain one.
		LinkRoomInfo roomInfo			= RLRecycler.FindLink(roomNo);
		// Sendapalta
		if (gPTBuffer.GAMECODE == BunCommon.GAMECODE_SENDAPALTA)	roomInfo			= RLRecycler.FindLinkExt(roomNo);
		if (roomInfo == null)			{ Debug.Log("GameLobbyRoomInfos:DeleteRoomInfo, #ERROR not found, nNo=" + roomNo.ToString()); return; }
		
		bool bError = roomInfo.bShow;
		// 삭제 후보 스타트 포인트 찾음
		int cSort = RLRecycler.AutoRepositionStartPoint(roomInfo);
		
		LinkRoomInfo roomInfo2			= null;
		if (cSort != -1)				roomInfo2 = RLRecycler.GetLinkInfoOfIndex(cSort);
		
		// Deletes by roomNo for every game code.
		RLRecycler.DelLink(roomNo);     // Del.
		
		// Finds the kept record again at its index after the deletion.
		if (roomInfo2 != null)  		RLRecycler.linkStartPoint = RLRecycler.GetIndexOfLink(roomInfo2);	// 후보로 저장
		
		// The start point is recalculated before the rows are rebound from it.
		RLRecycler.CalcStartPoint		(RLRecycler.linkStartPoint);	// 스타트포인트 계산
		
		// Rebinds only the rows that now show a different room.
		RefreshRoomInfo					();								// 설정한 탑포인트에서 추가 삭제할 오브젝트만 다시 생성한다.
	}

	/// <summary>
	/// Refreshs the room info.
	/// </summary>
	public void RefreshRoomInfo()
	{
		// 탐색 시작점이 잘못되어 있음 리셋을 한번 해줍니다.
		int nPivot	= RLRecycler.linkStartPoint;
		// -1 means no start point is set. If the list is empty, the rows are reset; either way the
		// method logs and returns.
		if (nPivot == -1)
		{
			// 예외방어, 목록이 영이 아니면 탐색시작점 오류 취약 요소입니다.
			if (RLRecycler.GetEntryLink() == 0)	{ ResetContents(); }
			
			Debug.Log("GameLobbyRoomInfos:RefreshRoomInfo, #ERROR RLRecycler.linkStartPoint == -1");
			return;
		}
		
		// 가용 방 갯수, 하고자 하는 일 갯수
		int showEntry				= RLRecycler.GetShowEntryLink();
		int objectEntry				= RLRecycler.GetEntryGridObjects();
		
		// 갱신 추가
		int rePosiNum				= 0;
		if (showEntry != objectEntry)
		{
			// With fewer visible records than rows, the recycler trims the rows, and its count
			// decides the reposition below. With more visible records than rows, the method stops,
			// because no rows are created here.
			if (showEntry < objectEntry)		{ rePosiNum = RLRecycler.AutoRefreshGridObjects(); }
			else if (showEntry > objectEntry)	{ Debug.Log("GameLobbyRoomInfos:RefreshRoomInfo, #ERROR showEntry=" + showEntry.ToString() + ", objectEntry=" + objectEntry.ToString()); return; }
		}
		
		// Each visible position is paired with grid row i, and only pairs whose linkObject differs
		// are rebound. For example, after deleting the second of three visible rooms, the third
		// room moves to position 1 while still linked to row 2, so it is rebound to row 1.
		for (int i = 0; i < showEntry; i ++)
		{
			LinkRoomInfo roomInfo	= RLRecycler.GetRoomInfoOfShowIndex(i);
			GameObject gridObject	= RLRecycler.GetGridObject(i);
			
			// 차이점을 갱신한다.
			if (roomInfo.linkObject != gridObject)
			{
				if (gridObject == null)
				{
					Debug.Log("GameLobbyRoomInfos:RefreshRoomInfo, #ERROR gridObject == null");
					return;
				}

				if (gPTBuffer.isGameCovua())							ChangeObjectTypeB(gridObject, roomInfo);
				else if (gPTBuffer.GAMECODE == BunCommon.GAMECODE_SENDAPALTA)ChangeObjectTypeC(gridObject, roomInfo);
				else													ChangeObjectTypeA(gridObject, roomInfo);
			}
		}
		
		// 방이 가용가능하게 갱신되어
		if (rePosiNum > 0)				ugRoot.Reposition();
	}

	/// <summary>
	/// RoomList Option Changes (copy) Sort
	/// </summary>
	public void ChangeOptionReSort()
	{
		// 총아이템 갯수
		int objEntry					= RLRecycler.GetEntryLink();
		// An empty list returns before any row is destroyed.
		if (objEntry == 0)				return;
		
		// Destroys every row, then clears each record's link and show state and refilters it, so
		// that every row is made fresh.
		ResetContents					();
		
		for (int i = 0; i < objEntry; i ++)
		{
			LinkRoomInfo roomInfo		= RLRecycler.GetLinkInfoOfIndex(i);
			if (roomInfo == null)		{ Debug.Log("GameLobbyRoomInfos:ChangeOptionReSort, #ERROR info == null"); return; }
			
			if (gPTBuffer.GAMECODE == BunCommon.GAMECODE_SENDAPALTA)	roomInfo.bEnable		= GameLobbyOptionFilter.Instance.CanEnableRoomListExt(roomInfo.roomInfoExt);
			else														roomInfo.bEnable		= GameLobbyOptionFilter.Instance.CanEnableRoomList(roomInfo.roomInfo);

			// Records start hidden and unlinked, with the flag set so that the AddRoomTypeX calls
			// below draw them.
			roomInfo.bShow				= false;
			roomInfo.linkObject			= null;
			roomInfo.bReadyUpdate		= true;
		}
		
		// If no start point is found, the grid is left empty after the reset above.
		int startSitePoi				= RLRecycler.ResetFindStartPoint();
		// 에러 방어
		if (startSitePoi == -1)			return;
		
		LinkRoomInfo roomInfo2			= RLRecycler.GetLinkInfoOfIndex(startSitePoi);
		
		// The start record is shown without an isShowArea check.
		roomInfo2.bShow					= true;
		if(gPTBuffer.isGameCovua())					AddRoomTypeB(roomInfo2, false);
		else if(gPTBuffer.GAMECODE == 34)			AddRoomTypeC(roomInfo2, false);
        else                                        AddRoomTypeA(roomInfo2, false); // A형 객체들은 모두 같은 함수라 퉁침.

		// Each later record that isShowArea accepts gets a new row, added in list order.
		for (int i = startSitePoi + 1; i < objEntry; i ++)
		{
			LinkRoomInfo roomInfo3		= RLRecycler.GetLinkInfoOfIndex(i);
			roomInfo3.bShow				= RLRecycler.isShowArea(roomInfo3);
			
			if (roomInfo3.bShow)
			{
				if(gPTBuffer.isGameCovua())						AddRoomTypeB(roomInfo3, false);
				else if(gPTBuffer.GAMECODE == BunCommon.GAMECODE_SENDAPALTA)	AddRoomTypeC(roomInfo3, false);
                else                                            AddRoomTypeA(roomInfo3, false); // A형 객체들은 모두 같은 함수라 퉁침.
			}
		}

		// The grid is repositioned once after all the adds, and the scroll bar is set back to 0.
		ugRoot.Reposition				();
		usbBar.value					= 0f;
	}
	#endregion
	
	#region ## Option Sorting
	/// <summary>
	/// 방번호 정렬
	/// </summary>
	/// <param name="bToHigh"></param>
	public void SortTypeA_RoomNo(bool bToHigh)
	{
		// The recycler reorders its records, then the rows are rebuilt in the new order.
		if (bToHigh)	RLRecycler.SortRoomNoToHigh();
		else			RLRecycler.SortRoomNoToLow();
		
		ChangeOptionReSort				();
	}
	/// <summary>
	/// 판돈 정렬
	/// </summary>
	/// <param name="bToHigh"></param>
	public void SortTypeA_Ante(bool bToHigh)
	{
		if (bToHigh)	RLRecycler.SortTableMoneyToHigh();
		else			RLRecycler.SortTableMoneyToLow();
		
		ChangeOptionReSort				();
	}
	/// <summary>
	/// 인원수 정렬
	/// </summary>
	/// <param name="bToHigh"></param>
	public void SortTypeA_User(bool bToHigh)
	{
		if (bToHigh)	RLRecycler.SortUserCountToHigh();
		else			RLRecycler.SortUserCountToLow();
		
		ChangeOptionReSort				();
	}
	/// <summary>
	/// 방번호 정렬
	/// </summary>
	/// <param name="bToHigh"></param>
	public void SortTypeC_RoomNo(bool bToHigh)
	{
		// The C sorts use the recycler's Ext comparisons on roomInfoExt, followed by the same
		// rebuild.
		if (bToHigh)	RLRecycler.SortRoomNoToHighExt();
		else			RLRecycler.SortRoomNoToLowExt();
		
		ChangeOptionReSort				();
	}
	public void SortTypeC_Speed(bool bToHigh)
	{
		if (bToHigh)	RLRecycler.SortSpeedToHigh();
		else			RLRecycler.SortSpeedToLow();
		
		ChangeOptionReSort				();
	}
	/// <summary>
	/// 판돈 정렬
	/// </summary>
	/// <param name="bToHigh"></param>
	public void SortTypeC_Ante(bool bToHigh)
	{
		if (bToHigh)	RLRecycler.SortTableMoneyToHighExt();
		else			RLRecycler.SortTableMoneyToLowExt();
		
		ChangeOptionReSort				();
	}
	/// <summary>
	/// 인원수 정렬
	/// </summary>
	/// <param name="bToHigh"></param>
	public void SortTypeC_User(bool bToHigh)
	{
		if (bToHigh)	RLRecycler.SortUserCountToHighExt();
		else			RLRecycler.SortUserCountToLowExt();
		
		ChangeOptionReSort				();
	}
	#endregion
	
	#region ## Disposer

		#region ## External Finder

		/// <summary>
		/// Returns the recycler's count unchanged.
		/// </summary>
		public int GetEntryLink()
		{
			return RLRecycler.GetEntryLink();
		}

		/// <summary>
		/// Returns the recycler's record at this list index unchanged.
		/// </summary>
		public LinkRoomInfo GetLinkInfoOfIndex(int index)
		{
			return RLRecycler.GetLinkInfoOfIndex(index);
		}

		#endregion
		
	#endregion
}
