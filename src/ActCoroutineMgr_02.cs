/*
 * Tracks temporary objects and which game managers have running coroutines, so that StopCrt can
 * halt a round's animations in one call. Callers register objects with AddCrtObj and raise flags
 * through the UseCrt methods. StopCrt then stops card animations and the flagged managers'
 * coroutines, clears player effects, destroys the registered objects and resets the flags. The
 * private coroutines run a delayed version of the player cleanup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ActCoroutineMgr_02 : MonoBehaviour 
{
	public static ActCoroutineMgr_02 Instance;

	public List<GameObject> objList;

	/// <summary>
	/// Each flag marks a manager whose coroutines StopCrt must stop; StopCrt reads them all and
	/// then resets them through UseClear.
	/// </summary>
	public bool IsUsePlayer;
	public bool IsUsePositionMgr;
	public bool IsUseCardMgr;
	public bool IsUseCardCheck;
	public bool IsUseBetMgr;

	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start () 
	{
		// Replaces the list with a fresh one, so anything added before Start runs is dropped.
		objList = new List<GameObject>();
	}

	public void AddCrtObj(GameObject obj)
	{
		objList.Add(obj);
	}

	/// <summary>
	/// Deactivating and reactivating an active object stops the coroutines on its behaviours but
	/// leaves it visible; inactive objects are only dropped from the list, and none are destroyed.
	/// </summary>
	public void AllStopDelObj()
	{
		// Walks a copy, as AllDelObj does, because the lambda removes from objList.
		new List<GameObject>(objList).ForEach((value) => 
		{				
			if(value.activeSelf)
			{
				value.SetActive(false);
				value.SetActive(true);
			}

			objList.Remove(value);
		});
	}

	public void AllDelObj()
	{
		// Walks a copy, because the lambda removes from objList; DestroyObject defers destruction.
		new List<GameObject>(objList).ForEach((value) => 
		{				
			// Unity's overloaded comparison also treats already destroyed objects as null, so
			// those are only removed from the list.
			if(value != null)
				DestroyObject(value);
			objList.Remove(value);
		});

		// Only objects added while the copy was walked are left for another pass.
		if(objList.Count > 0)
			AllDelObj();
	}

	public void UseCrtPlayer()
	{
		IsUsePlayer = true;
	}

	public void UseCrtPositionMgr()
	{
		IsUsePositionMgr = true;
	}

	public void UseCrtCardMgr()
	{
		IsUseCardMgr = true;
	}

	public void UseCrtCardCheck()
	{
		IsUseCardCheck = true;
	}

	public void UseCrtBetMgr()
	{
		IsUseBetMgr = true;
	}

	public void UseClear()
	{
		IsUsePlayer = false;
		IsUsePositionMgr = false;
		IsUseCardMgr = false;
		IsUseCardCheck = false;
		IsUseBetMgr = false;
	}

	public void StopCrt()
	{
		for(int i = 0; i < CardManager_02.Instance.cardInfo.Length; ++i)
			CardManager_02.Instance.cardInfo[i].animation.Stop();

		if(IsUsePlayer)
		{
			for (int i = 0; i < GameMain_02.Instance.nMaxPeople - 1; i++) 
			{
				GameMain_02.Instance.players[i].StopAllCoroutines();
				
				if(GameMain_02.Instance.players[i].sprWin.gameObject.activeSelf)
				{
					// The fade runs on this manager rather than on the player, so the
					// StopAllCoroutines call just above does not cancel it.
					StartCoroutine(GarnerelCoroutines.Instance.AlphaChange(GameMain_02.Instance.players[i].sprWin, false, 0.3f));
				}
				
				if(!GameMain_02.Instance.players[i].bPlayWating)
				{
					if(GameMain_02.Instance.players[i].sprMyPad.alpha != 0)
						GameMain_02.Instance.players[i].sprMyPad.alpha = 0.0f;
				}
			}
		}

		if(IsUsePositionMgr)
		{
			PositionManager_02.Instance.StopAllCoroutines();
		}
		
		if(IsUseCardMgr)
		{
			CardManager_02.Instance.StopAllCoroutines();
		}

		for (int i = 0; i < GameMain_02.Instance.nMaxPeople - 1; i++) 
		{
			if(GameMain_02.Instance.players[i].bPlaying)
			{
				PositionManager_02.Instance.MoveEndAlphaOn(GameMain_02.Instance.players[i].gameObject);
			}
		}

		// Destroys every registered object, including any added while it runs.
		AllDelObj();
		
		for (int i = 0; i < GameMain_02.Instance.nMaxPeople - 1; i++) 
		{
			GameMain_02.Instance.players[i].EffEmoAllHide();
			GameMain_02.Instance.players[i].EffEmoAllDelete();
			GameMain_02.Instance.players[i].sprEmoticon.gameObject.SetActive(false);
			GameMain_02.Instance.players[i].sprEmoticon.alpha = 0;
		}

		if(IsUseBetMgr)
		{
			BetManager_02.Instance.StopAllCoroutines();
		}

		// Because the flags are reset here, the next StopCrt only touches managers flagged again
		// after this call.
		UseClear();
	}

	IEnumerator ClearPlayerCrt()
	{
		yield return new WaitForSeconds(1.0f);
		
		for (int i = 0; i < GameMain_02.Instance.nMaxPeople - 1; i++) 
		{
			GameMain_02.Instance.players[i].StopAllCoroutines();
			
			if(GameMain_02.Instance.players[i].sprWin.gameObject.activeSelf)
			{
				StartCoroutine(GarnerelCoroutines.Instance.AlphaChange(GameMain_02.Instance.players[i].sprWin, false, 0.3f));
			}
			
			if(!GameMain_02.Instance.players[i].bPlayWating)
			{
				if(GameMain_02.Instance.players[i].sprMyPad.alpha != 0)
					GameMain_02.Instance.players[i].sprMyPad.alpha = 0.0f;
			}
		}
		
		StartCoroutine(ClearPlayerSprWin());
	}

	IEnumerator ClearPlayerSprWin()
	{
		// The 0.3 second wait matches the 0.3f passed to AlphaChange in ClearPlayerCrt, so the win
		// sprites are switched off once that fade has had its time.
		yield return new WaitForSeconds(0.3f);
		
		for (int i = 0; i < GameMain_02.Instance.nMaxPeople - 1; i++) 
		{
			GameMain_02.Instance.players[i].sprWin.gameObject.SetActive(false);
			GameMain_02.Instance.players[i].ClearWinCrt();
			GameMain_02.Instance.players[i].m_sprLevelUp.gameObject.SetActive(false);
			GameMain_02.Instance.players[i].m_sprLevelUpBG.gameObject.SetActive(false);
		}
		
		for (int i = 0; i < GameMain_02.Instance.nMaxPeople - 1; i++) 
		{
			GameMain_02.Instance.players[i].EffEmoAllHide();
			GameMain_02.Instance.players[i].EffEmoAllDelete();
			GameMain_02.Instance.players[i].sprEmoticon.gameObject.SetActive(false);
			GameMain_02.Instance.players[i].sprEmoticon.alpha = 0;
		}
	}
}
