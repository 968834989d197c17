/*
 * Turns a table size and a seat index into screen positions read from Transform arrays set in the
 * inspector. A size of 5 reads the "Six" arrays, a size of 7 reads the plain arrays, and any other
 * size falls back to vCenterPos. Other classes reach it through the static Instance set in Awake.
 * MoveEndAlphaOn uses these lookups once a player's move ends: it lays out, scales and tilts that
 * player's cards, fades in the player's labels and places the dealer mark. The helper tempT turns
 * local offsets into world positions, and ObjCurveMove is a coroutine that moves an object at a
 * steady rate and can send a message when it finishes.
 */
using UnityEngine;
using System.Collections;

public class PositionManager_02 : MonoBehaviour 
{
	/// <summary>
	/// Each Awake overwrites this, so when several copies exist, callers reach the one that woke
	/// last.
	/// </summary>
	public static PositionManager_02 Instance;
	/// <summary>
	/// Every position lookup below returns this when max is neither 5 nor 7, and GetOpenCardPos
	/// also returns it for an unknown card count. Start sets it to zero.
	/// </summary>
	[HideInInspector]
	public Vector3 vCenterPos;				// PlayerPos에 있는 위치와 값은 같지만 플레이어가 아니라 카드등이 위치할 지점이기 때문에 name을 다르게 함

	public Transform[] tr_playerPos;		// 플레이어의 위치를 잡아주는 빈게임오브젝트의 트랜스폼
	public Transform[] tr_cardPos;			// 카드의 위치를 잡아주는 빈게임오브젝트의 트랜스폼
	public Transform[] tr_moneyPos;			// 돈의 위치를 잡아주는 빈게임오브젝트의 트랜스폼
	public Transform[] tr_betPos;			// 덴의 위치를 잡아주는 빈게임오브젝트의 트랜스폼
	public Transform[] tr_playerSixPos;		// 플레이어의 위치를 잡아주는 빈게임오브젝트의 트랜스폼
	public Transform[] tr_cardSixPos;		// 카드의 위치를 잡아주는 빈게임오브젝트의 트랜스폼
	public Transform[] tr_moneySixPos;		// 돈의 위치를 잡아주는 빈게임오브젝트의 트랜스폼
	public Transform[] tr_betSixPos;		// 덴의 위치를 잡아주는 빈게임오브젝트의 트랜스폼
	public Transform[] tr_MyCardPos;		// 내 카드의 위치를 잡아주는 빈게임오브젝트의 트랜스폼
	/// <summary>
	/// LocalToGlobalTransVector and LocalToGlobalTransFloat move this transform each time they
	/// convert a value, so it stays at the last converted offset.
	/// </summary>
	public Transform tempT;					// LocalToGlobalTransVector 에서 사용할 빈 게임오브젝트

	float f_minScreenWidth = 1280f;			// 최소 해상도 1280x720 - 전체 해상도의 x 축길이
    float f_minScreenHeight = 720f;         // 최소 해상도 1280x720 - 전체 해상도의 y 축길이

	void Awake()
	{
		Instance = this;
	}
	// Use this for initialization
	void Start () {
		vCenterPos = new Vector3(0, 0, 0);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// 공유카드인지 아닌지
	public int GetPosRangeByFixPos(int max, int scrIdx)
	{
		// Returns 2 only for listed seats at the two known table sizes. For example, max 7 with
		// scrIdx 9 gives 2, max 7 with scrIdx 4 gives 1, and any other max always gives 1.
		if (max == 5)
		{
			if (scrIdx == 5 || scrIdx == 0 || scrIdx == 1)
			{
				return 2;
			}
		}
		else if (max == 7)
		{
			if (scrIdx == 8 || scrIdx == 9 || scrIdx == 0 || scrIdx == 1 || scrIdx == 2)
			{
				return 2;
			}
		}

		return 1;
	}


    // 플레이어가 위치하는 Local 포지션 반환
    public Vector3 GetPlayerPos(int max, int posNum)
    {
		// posNum indexes the array directly, so a seat outside the array's length throws instead
		// of falling back to vCenterPos.
		if (max == 5)
		{
            return tr_playerSixPos[posNum].localPosition;
		}
        else if (max == 7)
        {
            return tr_playerPos[posNum].localPosition;
        }

        return vCenterPos;
    }

	// 플레이어가 위치하는 Global 포지션 반환
	public Vector3 GetPlayerGPos(int max, int posNum)
	{
		// Same selection as GetPlayerPos, but returns the world position instead of the local one.
		if (max == 5)
		{
			return tr_playerSixPos[posNum].position;
		}
		else if (max == 7)
		{
			return tr_playerPos[posNum].position;
		}
		
		return vCenterPos;
	}

	// 모든 카드가 위치하는 Global 포지션 반환
    public Vector3 GetCardPos(int max, int posNum)
    {
		if (max == 5)
		{
            return tr_cardSixPos[posNum].position;
		}
        else if (max == 7)
        {
			return tr_cardPos[posNum].position;
        }
        return vCenterPos;
    }

    // 플레이어가 받은 카드의 위치정보 반환
    public Vector3 GetOpenCardPos(int max, int posNum, int dummyCnt, int order)
    {
        // Cards are spaced 30 units apart around the player's local x, and y is kept. With 2
        // cards, order 1 and 2 land at x-15 and x+15. With 3 cards, order 1 to 3 land at x-30, x
        // and x+30. z is always 0.
        if (dummyCnt == 2)
        {
			if (max == 5)
			{
                return new Vector3((tr_playerSixPos[posNum].localPosition.x - 15) + ((30) * (order - 1)), tr_playerSixPos[posNum].localPosition.y, 0);
			}
			else if (max == 7)
			{
				return new Vector3((tr_playerPos[posNum].localPosition.x - 15) + ((30) * (order - 1)), tr_playerPos[posNum].localPosition.y, 0);
			}
        }
        else if (dummyCnt == 3)
		{
			if (max == 5)
			{
				return new Vector3((tr_playerSixPos[posNum].localPosition.x - 30) + ((30) * (order - 1)), tr_playerSixPos[posNum].localPosition.y, 0);
			}
			else if (max == 7)
			{
				return new Vector3((tr_playerPos[posNum].localPosition.x - 30) + ((30) * (order - 1)), tr_playerPos[posNum].localPosition.y, 0);
			}
		}
        return vCenterPos;
    }
	// 가운데 플레이어가 받은 카드의 위치정보 반환
	public Vector3 GetCenterOpenCardPos(int dummyCnt, int order)
	{
		// Fixed local layout for the centre seat, 110 units apart at y 35. Two cards land at x -55
		// and 55, and three cards at -110, 0 and 110.
		if (dummyCnt == 2)
		{
			return new Vector3((-55 + ((110) *(order-1))), 35, 0);
		}
		else if (dummyCnt == 3)
		{
			return new Vector3((-110 + ((110) *(order-1))), 35, 0);
		}
		
		return vCenterPos;
	}
	
	// 등라벨 위치
	public bool IsDengPosRight(int max, int posNum)
	{
		// Returns false only for seats 2 and 3 at a table size of 10, and true in every other
		// case.
		if(max == 10)
		{
			if(posNum == 2 || posNum == 3)
				return false;
		}
		return true;
	}

	// 현재 카드 포지션이 양수가 되는지 아닌지
	public bool IsCardPosPlus(int max, int posNum)
	{
		// A card anchor sitting exactly at local x 0 counts as not positive. For an unknown table
		// size the method returns true.
		if (max == 5)
		{
            return tr_cardSixPos[posNum].localPosition.x > 0 ? true : false;
		}
		else if (max == 7)
		{
            return tr_cardPos[posNum].localPosition.x > 0 ? true : false;
		}
        return true;
	}

	// 돈의 Global 포지션 반환
	public Vector3 GetMoneyPos(int max, int posNum)
	{
        if (max == 5)
        {
            return tr_moneySixPos[posNum].position;
        }
        else if (max == 7)
        {
			return tr_moneyPos[posNum].position;
        }
        
        return vCenterPos;
	}

	// 돈의 Local 포지션 반환
	public Vector3 GetMoneyLocalPos(int max, int posNum)
	{
		if (max == 5)
		{
			return tr_moneySixPos[posNum].localPosition;
		}
		else if (max == 7)
		{
			return tr_moneyPos[posNum].localPosition;
		}
		
		return vCenterPos;
	}
	
	// 베팅된 돈의 Global 포지션 반환
	public Vector3 GetBetMoneyPos(int max, int posNum)
	{
		if (max == 5)
		{
			return tr_betSixPos[posNum].position;
		}
		else if (max == 7)
		{
			return tr_betPos[posNum].position;
		}
		
		return vCenterPos;
	}
	
	// 움직임이 끝나면 점수와 카드를 더 이동시킨 후 카운트와 점수를 올린다.
	public void MoveEndAlphaOn(GameObject pGo)
	{
		// Card slots run from 1 to 4. GetCardNum returns -1 for an empty slot, and otherwise a
		// number whose value minus 1 indexes cardDummy and cardInfo.
		Player_02 p = pGo.GetComponent<Player_02>();
        // The bet money back sprite is moved to the seat's bet anchor before the cards are placed.
        p.sprBetMoneyBack.transform.position = GetBetMoneyPos(GameMain_02.Instance.nMaxPeople, p.nPosNum);


        CardPosType_02 type = CardPosType_02.Center;
        Vector3 vec = new Vector3(20, 0, 0);
        Vector3 vec2 = new Vector3(30, 0, 0);
        // A folded player's cards are moved only when the player is the local user, and they use
        // the same layout as the local hand further down. FoldEff then runs for every folded
        // player.
        if (p.bFold)
		{
            for (int i = 1; i < 5; i++)
            {
                if (p.GetCardNum(i) != -1)
                {
                    if (p.stUser.szID.Equals(GameMain_02.Instance.szMyID))
                    {
                        // The local user's cards go to the tr_MyCardPos slot matching the card
                        // slot (slot 1 uses index 0), at 1.2 scale. Odd slots tilt +6 degrees and
                        // even slots -6 degrees around z.
                        CardManager_02.Instance.cardDummy[p.GetCardNum(i) - 1].transform.position = PositionManager_02.Instance.GetMyCardGlobalPos(i-1);;
                        CardManager_02.Instance.cardDummy[p.GetCardNum(i) - 1].transform.localScale = new Vector3(1.2f, 1.2f, 1);
                        switch(i)
                        {
							case 1: CardManager_02.Instance.cardDummy[p.GetCardNum(i) - 1].transform.localEulerAngles = new Vector3(0,0,6);break;
							case 2: CardManager_02.Instance.cardDummy[p.GetCardNum(i) - 1].transform.localEulerAngles = new Vector3(0,0,-6);break;
							case 3: CardManager_02.Instance.cardDummy[p.GetCardNum(i) - 1].transform.localEulerAngles = new Vector3(0,0,6);break;
							case 4: CardManager_02.Instance.cardDummy[p.GetCardNum(i) - 1].transform.localEulerAngles = new Vector3(0,0,-6);break;
                        }
                    }
                }
            }
            p.FoldEff();
		}
		else
		{
            for (int i = 1; i < 5; i++)
            {
                if (p.GetCardNum(i) != -1)
                {
                    // vec is rebuilt on every pass. It points +30 or -30 along x, depending on
                    // which side of the centre the seat's card anchor lies, so the stack grows
                    // away from the centre.
                    type = CardPosType_02.Center;
                    if (IsCardPosPlus(GameMain_02.Instance.nMaxPeople, p.nPosNum))
                    {
                        vec = new Vector3(30, 0, 0);
                    }
                    else
                    {
                        vec = new Vector3(-30, 0, 0);
                    }

                    // 카드 포지션을 살짝 틀어준다.
                    if (i == 1)
                    {
                        type = CardPosType_02.BicLeft;
                    }
                    if (i == 2)
                    {
                        type = CardPosType_02.Left;
                    }
                    if (i == 3)
                    {
                        type = CardPosType_02.Right;
                    }
                    if (i == 4)
                    {
                        type = CardPosType_02.BicRight;
                    }
                    // MY는 항상 정면
                    if (p.stUser.szID.Equals(GameMain_02.Instance.szMyID))
                    {
                        type = CardPosType_02.Center;
                    }
                    p.SetCardPosType(i, type);
                    CardManager_02.Instance.cardInfo[p.GetCardNum(i) - 1].SetRotate(p.GetCardPosType(i));

                    // 도착한 카드의 정보를 설정 해준다.
                    // 만약 플레이어 본인이면 Open, 다른사람이면 Close 00
                    if (p.stUser.szID.Equals(GameMain_02.Instance.szMyID))
                    {
                        // Hides the waiting label on the local user's seat once their cards
                        // arrive.
                        GameMain_02.Instance.players[GameMain_02.Instance.nMyPos].m_lbWaiting.gameObject.SetActive(false);
                        CardManager_02.Instance.cardDummy[p.GetCardNum(i) - 1].transform.position = PositionManager_02.Instance.GetMyCardGlobalPos(i-1);
                        CardManager_02.Instance.cardDummy[p.GetCardNum(i) - 1].transform.localScale = new Vector3(1.2f, 1.2f, 1);
                        switch(i)
                        {
							case 1: CardManager_02.Instance.cardDummy[p.GetCardNum(i) - 1].transform.localEulerAngles = new Vector3(0,0,6);break;
							case 2: CardManager_02.Instance.cardDummy[p.GetCardNum(i) - 1].transform.localEulerAngles = new Vector3(0,0,-6);break;
							case 3: CardManager_02.Instance.cardDummy[p.GetCardNum(i) - 1].transform.localEulerAngles = new Vector3(0,0,6);break;
							case 4: CardManager_02.Instance.cardDummy[p.GetCardNum(i) - 1].transform.localEulerAngles = new Vector3(0,0,-6);break;
                        }

                    }
                    else
                    {
                        // 현재 게임이 카드 오픈 단계 이상의 단계이면 다른 사람 카드도 오픈해준다.
                        if (GameMain_02.Instance.gStep > GAME_STEP_02.GODORA)
                        {
                            CardManager_02.Instance.cardInfo[p.GetCardNum(i) - 1].CardSpriteOpen();
                        }

                        // 포지션이 양수이면 Local Pos에서 vector를 더해나가며 위치를 조정한다. (닫힌 카드)
                        if (IsCardPosPlus(GameMain_02.Instance.nMaxPeople, p.nPosNum))
                        {
                            if (p.GetCardNum(i) != -1)
                            {
                                // Each card is placed at the card anchor plus the world position
                                // tempT takes at offset vec × (slot - 1). With vec at +30, slot 3
                                // uses a local offset of 60.
                                CardManager_02.Instance.cardDummy[p.GetCardNum(i) - 1].transform.position = GetCardPos(GameMain_02.Instance.nMaxPeople, p.nPosNum) + LocalToGlobalTransVector(vec * (i - 1));
                            }
                        }
                        // 포지션 음수이면 Local Pos에서 vector를 빼나가며 위치를 조정한다. (닫힌카드)
                        else
                        {
                            // 1번째 카드 이고 카드 수가 2개이면 1번째 카드가 쌓임의 끝자리에 정렬 된다.
                            // 1번째 카드 이고 카드 수가 3개이면 1번째 카드가 쌓임의 2번째자리에 정렬 된다.
                            // 1번째 카드 이고 카드 수가 4개이면 1번째 카드가 쌓임의 3번째자리에 정렬 된다.
                            if (i == 1)
                            {
                                // On the negative side the order is reversed, so the highest
                                // filled slot sits on the anchor and slot 1 sits furthest out.
                                // With 3 cards, slot 1 uses offset vec×2, slot 2 uses vec×1 and
                                // slot 3 uses 0. A card count outside 2 to 4 leaves slot 1 where
                                // it was.
                                if (p.GetCardCnt() == 2)
                                {
                                    CardManager_02.Instance.cardDummy[p.GetCardNum(1) - 1].transform.position = GetCardPos(GameMain_02.Instance.nMaxPeople, p.nPosNum) + LocalToGlobalTransVector(vec * 1);
                                }
                                else if (p.GetCardCnt() == 3)
                                {
                                    CardManager_02.Instance.cardDummy[p.GetCardNum(1) - 1].transform.position = GetCardPos(GameMain_02.Instance.nMaxPeople, p.nPosNum) + LocalToGlobalTransVector(vec * 2);
                                }
                                else if (p.GetCardCnt() == 4)
                                {
                                    CardManager_02.Instance.cardDummy[p.GetCardNum(1) - 1].transform.position = GetCardPos(GameMain_02.Instance.nMaxPeople, p.nPosNum) + LocalToGlobalTransVector(vec * 3);
                                }
                            }
                            // 2번째 카드는 카드수에 상관없이 배치가 된다.
                            else if (i == 2)
                            {
                                if (p.GetCardCnt() == 2)
                                {
                                    CardManager_02.Instance.cardDummy[p.GetCardNum(2) - 1].transform.position = GetCardPos(GameMain_02.Instance.nMaxPeople, p.nPosNum);
                                }
                                else if (p.GetCardCnt() == 3)
                                {
                                    CardManager_02.Instance.cardDummy[p.GetCardNum(2) - 1].transform.position = GetCardPos(GameMain_02.Instance.nMaxPeople, p.nPosNum) + LocalToGlobalTransVector(vec * 1);
                                }
                                else if (p.GetCardCnt() == 4)
                                {
                                    CardManager_02.Instance.cardDummy[p.GetCardNum(2) - 1].transform.position = GetCardPos(GameMain_02.Instance.nMaxPeople, p.nPosNum) + LocalToGlobalTransVector(vec * 2);
                                }
                            }
                            // 3번째 카드는 카드수가 3개 이상일 때 위치가 조정된다.
                            else if (i == 3)
                            {
                                if (p.GetCardCnt() == 3)
                                {
                                    CardManager_02.Instance.cardDummy[p.GetCardNum(3) - 1].transform.position = GetCardPos(GameMain_02.Instance.nMaxPeople, p.nPosNum);
                                }
                                else if (p.GetCardCnt() == 4)
                                {
                                    CardManager_02.Instance.cardDummy[p.GetCardNum(3) - 1].transform.position = GetCardPos(GameMain_02.Instance.nMaxPeople, p.nPosNum) + LocalToGlobalTransVector(vec * 1);
                                }
                            }
                            // 4번째 카드는 카드수가 4개 일때만 따로 배치된다.
                            else if (i == 4)
                            {
                                // Slot 4 always sits on the anchor, and it can only be filled when
                                // the hand holds four cards.
                                CardManager_02.Instance.cardDummy[p.GetCardNum(4) - 1].transform.position = GetCardPos(GameMain_02.Instance.nMaxPeople, p.nPosNum);
                            }
                        }
                        // Other players' cards are shown at 0.65 scale, smaller than the local
                        // user's 1.2.
                        CardManager_02.Instance.cardDummy[p.GetCardNum(i) - 1].transform.localScale = new Vector3(0.65f, 0.65f, 1);
                    }
                }
            }
        }

		// The labels and sprites are made fully visible only after the cards are placed, whether
		// or not the player folded.
		p.SetCountPos();
        p.lbGold.alpha = 1;
		p.sprGold.alpha = 1;
		p.lbSilver.alpha = 1;
		p.sprSilver.alpha = 1;
		p.sprBetMoneyBack.alpha = 1;
        p.sprResultMoneyBack.alpha = 1;
        p.sprWinJokboLabelBack.alpha = 1;
        // 현재 카드가 오픈 상태라면 족보 표시를 보여준다.
        if (p.bCardOpen)
        {
            p.SetJokboLabel();
        }

		// When this player is the one held in nSunPlayer, the dealer mark moves to the seat's
		// local position shifted by (-52, -16) and becomes visible.
		if(p.index == GameMain_02.Instance.nSunPlayer)
		{
			GameMain_02.Instance.sprDealerMark.transform.localPosition = GetPlayerPos(GameMain_02.Instance.nMaxPeople, p.nPosNum) + new Vector3(-52, -16);
			GameMain_02.Instance.sprDealerMark.alpha = 1;
		}
	}

	// local to global
	public Vector3 LocalToGlobalTransVector(Vector3 v)
	{
		// Converts a local offset by placing tempT at it and reading back the world position, so
		// the result depends on where tempT's parent is in the scene.
		tempT.localPosition = v;
		return tempT.position;
	}
	public float LocalToGlobalTransFloat(float f)
	{
		// Works like LocalToGlobalTransVector for an offset along x only, and returns just the
		// world x.
		tempT.localPosition = new Vector3(f, 0, 0);
		return tempT.position.x;
	}

    // 똑같은 스피드로 움직이도록.
    public IEnumerator ObjCurveMove(GameObject go, float time, Vector3 startPos, Vector3 EndPos, string endMethod = null, bool SendGO = false)
    {
        // Waits one frame before the first step, so the object starts moving a frame after the
        // coroutine begins.
        yield return new WaitForEndOfFrame();
        float elapseTime = 0;

        while (elapseTime < time)
        {
            // Progress is elapsed time divided by time, clamped so the last step lands exactly on
            // EndPos. With time 0.5 and a steady 0.1 s frame, the object is at 20%, 40% and so on
            // up to 100%. If time is zero or less, the loop never runs and the object is not
            // moved, but the callback still fires.
            elapseTime += Time.deltaTime;

            if (elapseTime >= time)
            {
                elapseTime = time;
            }

            // The interpolation writes localPosition, so startPos and EndPos are read in the
            // parent's space.
            go.transform.localPosition = startPos + (EndPos - startPos) * ((elapseTime) / (time));
            yield return new WaitForEndOfFrame();
        }

        // SendMessage goes to this manager's own GameObject, not to go. When SendGO is true, go is
        // passed as the argument.
        if (endMethod != null && !endMethod.Equals(string.Empty))
        {
            if (SendGO)
                SendMessage(endMethod, go);
            else
                SendMessage(endMethod);
        }
    }

    // Dummy로 움직이는 움직이는 내 카드의 정보(4칸 정도)반환
    public Vector3 GetMyCardGlobalPos(int nNum)
    {
        // nNum is zero-based. MoveEndAlphaOn passes the card slot minus 1.
        return tr_MyCardPos[nNum].position;
    }

    // Dummy로 움직이는 움직이는 내 카드의 정보(4칸 정도)반환
    public Vector3 GetMyCardPos(int nNum)
    {
        // Local counterpart of GetMyCardGlobalPos, reading the same slot transform.
        return tr_MyCardPos[nNum].localPosition;
    }
}
