/*
 * Deals, animates, collects and rearranges a pool of 52 card objects for a table game, reached
 * through the static Instance. Start builds the pool. CardShareStart first runs CardInfoSet, which
 * walks the seats and assigns card numbers and values at once, then walks the same cards again in
 * CardShare, which flies one card per step and chains the next step as a new coroutine.
 * ThirdCardInfoSet and ThirdCardShare repeat this for a fourth card. cardNum, nCardOrder and
 * GameMain_02.Instance.nPlayTurn are shared counters that every walk reads and advances, and the
 * share and collect flags gate which phase may run. CardCollect fades the dealt cards and rewinds
 * cardNum, while MixCard, SwapCard, SwapMyCard and JokboSwap reorder the local player's four cards
 * in Mycard and refresh their scores through SetMyCount.
 */
using System.Collections;
using UnityEngine;

public class CardManager_02 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the rest of the class reaches the manager through it, and SwapMyCard reads
    /// Mycard through it too.
    /// </summary>
    public static CardManager_02 Instance;
    /// <summary>
    /// Which card of a hand is being dealt: 1 to 3 during the first deal, 4 during the extra-card
    /// deal. The first deal stops when it reaches 4, the extra deal when it reaches 5, and
    /// CardMgrGameEndInit puts it back to 1.
    /// </summary>
    public int nCardOrder = 1;
    /// <summary>
    /// One-based number of the next pool card, so the card being handled is always
    /// cardDummy[cardNum - 1]. Every dealt card increments it, and CardCollect counts it back down
    /// to 1.
    /// </summary>
    public int cardNum = 1;
    /// <summary>
    /// Prefab cloned 52 times in Start.
    /// </summary>
    public GameObject card;
    public GameObject parentObj;
    /// <summary>
    /// Pool of card objects, replaced in Start by a new 52-element array; index i holds the object
    /// named "Card" + (i + 1).
    /// </summary>
    public GameObject[] cardDummy;
    /// <summary>
    /// Card_02 components of cardDummy at the same indexes; Start fills it, so it is hidden from
    /// the inspector.
    /// </summary>
    [HideInInspector]
    public Card_02[] cardInfo;
    /// <summary>
    /// The local player's cards in slot order 0 to 3. A filled slot's tag is "Card" plus its index,
    /// and SwapCard depends on that match to find slots.
    /// </summary>
    public Card_02[] Mycard;
    /// <summary>
    /// Set when CardShare reaches nCardOrder 4. Together with cardShareStart it lets
    /// CardCollectStart run and blocks a new CardShareStart until CardCollect clears both flags.
    /// </summary>
    public bool cardShareEnd;
    /// <summary>
    /// Raised by CardShareStart before dealing and cleared by CardCollect.
    /// </summary>
    public bool cardShareStart;
    /// <summary>
    /// Raised when ThirdCardShare reaches nCardOrder 5; CardCollect clears it.
    /// </summary>
    public bool thirdCardShareEnd;
    /// <summary>
    /// Raised on every ThirdCardShare step; CardCollect clears it.
    /// </summary>
    public bool thirdCardShareStart;
    public bool cardCollectStart;
    /// <summary>
    /// Starts true so the first CardShareStart does not wait for a collect.
    /// </summary>
    public bool cardCollectEnd = true;
    /// <summary>
    /// Seat on which the first deal moves nCardOrder to the next card each time the walk comes back
    /// to it; -1 until assigned from outside.
    /// </summary>
    public int thisDivideSunPlayer = -1;
    /// <summary>
    /// Global start point of every dealt card: the deck sprite's local position raised 10 units,
    /// converted by PositionManager_02.
    /// </summary>
    public Vector3 vDealerpos;
    public Vector3 vectorZero;
    /// <summary>
    /// Horizontal step of 30 units between another player's fanned cards; multiples of it place the
    /// second, third and fourth card.
    /// </summary>
    public Vector3 xRight;
    public Vector3 xLeft;
    public Vector3 yBottom;
    public Vector3 oneVector;
    /// <summary>
    /// Off-screen parking spot for pooled cards that have not been dealt.
    /// </summary>
    public Vector3 outPos;
    /// <summary>
    /// Upward offset that ResetPos uses for the third card's start position.
    /// </summary>
    public Vector3 UpPos;
    /// <summary>
    /// Leftward offset that ResetPos uses for the second card's start position.
    /// </summary>
    public Vector3 xLeftMove;
    public UIAtlas atlasCard;
    public int arrAtlasIndex;
    public UIButton m_btnMix;
    /// <summary>
    /// Which swap pattern MixCard applies next. MixCard wraps it to 0 once it reaches 2, so between
    /// presses it alternates 0 and 1.
    /// </summary>
    private int _nSetCount;
    /// <summary>
    /// Raised when the local hand already shows a special combination (ThirdCardShare) or when
    /// SwapMyCard finds both pairs at 9; MixCard then hides the mix button.
    /// </summary>
    public bool _bJokbo;

    // Method
	void Awake ()
    {
        // Awake runs before any Start, so other components can use Instance from their own Start.
        Instance = this;
    }
    /// <summary>
    /// Builds the pool and the offset vectors. vDealerpos is computed here from GameMain_02's deck
    /// sprite, so that sprite and PositionManager_02 must already exist.
    /// </summary>
    void Start ()
    {
        cardDummy = new GameObject[52];
        cardInfo = new Card_02[52];
        Mycard = new Card_02[4];
        vectorZero = new Vector3(0, 0, 0);
        xRight = new Vector3(30, 0, 0);
        xLeft = new Vector3(-30, 0, 0);
        yBottom = new Vector3(0, -5, 0);
        oneVector = new Vector3(1f, 1f, 1);
        outPos = new Vector3(2000, 2000, 0);
        vDealerpos = PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(GameMain_02.Instance.m_sprDeck.transform.localPosition.x, GameMain_02.Instance.m_sprDeck.transform.localPosition.y + 10, 0));
        UpPos = new Vector3(0, 10, 0);
        xLeftMove = new Vector3(-10, 0, 0);

        for (int index = 0; index < 52; index++)
        {
            // Each card is cloned under parentObj and parked at outPos until it is dealt.
            cardDummy[index] = Instantiate(card) as GameObject;
            cardDummy[index].transform.parent = parentObj.transform;
            cardDummy[index].name = "Card" + (index + 1);
            // Scale is set to one and then straight away to 0.65, the size the deal code gives
            // every dealt card.
            cardDummy[index].transform.localScale = oneVector;
            cardDummy[index].transform.localPosition = outPos;
            cardDummy[index].transform.localScale = new Vector3(0.65f, 0.65f, 1f);
            // Depth 100 is the first-card depth; later cards of a hand get 102, 104 and 106 so
            // they draw on top.
            cardDummy[index].gameObject.GetComponent<UISprite>().depth = 100;
            cardInfo[index] = cardDummy[index].GetComponent<Card_02>();
        }
	}
    void Update()
    {
    }
    /// <summary>
    /// Checks the four entries objAsset[index] to objAsset[index + 3] and returns the first whose
    /// runtime type's full name is exactly UnityEngine.GameObject. Returns null when none of the
    /// four matches. index + 3 must stay within objAsset.
    /// </summary>
    GameObject FindGetAtlasGameObj(int index)
    {
        for (int i = index; i < index + 4; i++)
        {
            if (GameMain_02.Instance.objAsset[i].GetType().FullName.Equals("UnityEngine.GameObject"))
            {
                return (GameObject)GameMain_02.Instance.objAsset[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Recomputes vDealerpos with the same formula as Start, so call it after the deck sprite has
    /// moved and later cards start from its new place.
    /// </summary>
    public void SetDealerPos(int dealerIdx)
    {
        vDealerpos = PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(GameMain_02.Instance.m_sprDeck.transform.localPosition.x, GameMain_02.Instance.m_sprDeck.transform.localPosition.y + 10, 0));
    }
    /// <summary>
    /// Moves the pool cursor. A value below 1 or above 52 makes the next cardDummy[cardNum - 1]
    /// access go out of range.
    /// </summary>
    public void SetNowCardNum(int num)
    {//외부에서 카드번호를 계속지정해줌..
        cardNum = num;
    }
    /// <summary>
    /// Puts every pooled card back into a neutral state between games: value 28, which GetCardCount
    /// maps to 0 through its default case, order 1, Center type, collider off and base depth. It
    /// also empties Mycard. Positions, cardNum and the share flags are left to CardCollect.
    /// </summary>
    public void CardMgrGameEndInit()
    {
        this.nCardOrder = 1;
        _bJokbo = false;
        for (int i = 0; i < 52; i++)
        {
            this.cardInfo[i].nCardValue = 28;
            this.cardInfo[i].nCardOrder = 1;
            this.cardInfo[i].postype = CardPosType_02.Center;
            this.cardInfo[i].boxCollider.enabled = false;
            this.cardInfo[i].sprMySpr.depth = 100;
        }
        // Empty slots are later skipped by SetMyCount and filled again by the deal.
        for (int i = 0; i < 4; i++)
        {
            if (Mycard[i] != null)
            {
                Mycard[i] = null;
            }
        }
    }
    /// <summary>
    /// Collects only after a first deal has both started and finished. In any other state nothing
    /// happens, and no sound plays.
    /// </summary>
    public void CardCollectStart(float aTime = 0.5f)
    {
        if (cardShareStart && cardShareEnd)
        {
            //콜렉트 사운드추가!
            Sound_02.Instance.play(SOUNDIDX_02.CARD_SPREAD, 0f, false);
            CardCollect();
        }
    }
    /// <summary>
    /// Fades and slides away every dealt card by walking cardNum down to 1. Example: after eight
    /// cards cardNum is 9, so indexes 7 down to 0 each get a 0.3 s fade, a move of 20 units to the
    /// right and an EndPos message to their own object after 0.3 s.
    /// </summary>
    public void CardCollect()
    {
        cardCollectStart = true;
        cardCollectEnd = false;
        float Collecttime = 0.3f;
        // Stops the chained deal coroutines first, so an unfinished CardShare or ThirdCardShare
        // cannot keep advancing cardNum while it is rewound. The collect coroutines start
        // afterwards and are not affected.
        StopAllCoroutines();
        while (cardNum > 1)
        {
            cardNum--;
            // The index is read after the decrement, so the last card dealt is handled first.
            cardInfo[cardNum - 1].alphaCrt = StartCoroutine(GarnerelCoroutines.Instance.AlphaChange(cardInfo[cardNum - 1].sprMySpr, false, Collecttime));
            cardInfo[cardNum - 1].moveCrt = StartCoroutine(GarnerelCoroutines.Instance.ObjMove<string>(cardDummy[cardNum - 1], Collecttime, cardDummy[cardNum - 1].transform.localPosition, cardDummy[cardNum - 1].transform.localPosition + new Vector3(20, 0, 0), string.Empty, null));
            StartCoroutine(GarnerelCoroutines.Instance.DelayMethod<string>(Collecttime, "EndPos", string.Empty, cardInfo[cardNum - 1].gameObject));
        }
        // When cardNum started at 1 or higher, the loop always ends on 1, so the collect is marked
        // finished at once, without waiting for the 0.3 s animations.
        if (cardNum == 1)
        {
            Instance.cardCollectEnd = true;
            Instance.cardCollectStart = false;
        }
        // Clears both deal phases so that the next CardShareStart passes its guard.
        cardShareEnd = false;
        cardShareStart = false;
        thirdCardShareEnd = false;
        thirdCardShareStart = false;
    }
    /// <summary>
    /// num is one-based like cardNum. The card's sprite is shown or hidden at once, with no fade.
    /// </summary>
    public void CardAlphaOnOff(int num, bool onoff)
    {
        cardInfo[num - 1].sprMySpr.alpha = onoff ? 1.0f : 0.0f;
        
    }
    /// <summary>
    /// Maps a card order to a fan type. Order 1 is Center. Orders 2 and 3 go right when xWay is
    /// zero or more and left otherwise, with order 3 using the Bic variants. Any other order is
    /// Center. The enum is returned as its int value.
    /// </summary>
    int GetCardPosType(int order, float xWay)
    {
        if (order == 1) return (int)CardPosType_02.Center;
        if (order == 2) return (xWay >= 0) ? (int)CardPosType_02.Right : (int)CardPosType_02.Left;
        if (order == 3) return (xWay >= 0) ? (int)CardPosType_02.BicRight : (int)CardPosType_02.BicLeft;
        return (int)CardPosType_02.Center;
    }
    /// <summary>
    /// Called by name through Invoke in CardShareStart, so renaming it breaks the retry. It always
    /// uses a 0.5 s step.
    /// </summary>
    void InvokeCardShareStart()
    {
        CardShareStart(0.5f);
    }
    /// <summary>
    /// Starts the first deal. While cardCollectEnd is false it retries every 0.1 s. Once the
    /// collect is done, it runs only if no deal has started or ended.
    /// </summary>
    public void CardShareStart(float sTime = 0.5f)
    {
        if (!cardCollectEnd)
        {
            // Invoke can only call a method with no parameters, hence the InvokeCardShareStart
            // wrapper.
            this.Invoke("InvokeCardShareStart", 0.1f);
            return;
        }
        if (!cardShareEnd && !cardShareStart)
        {
            // Stops any leftover deal chain before the counters are reset.
            StopAllCoroutines();
            cardShareStart = true;
            // CardInfoSet advances cardNum and nCardOrder while assigning, so both are rewound
            // afterwards and CardShare walks the same cards again with animation. With nCardOrder
            // starting at 1, CardInfoSet can only return right after raising it to 4 on
            // thisDivideSunPlayer, so CardShare starts from that seat.
            int nCollect = cardNum;
            CardInfoSet();
            nCardOrder = 1;
            cardNum = nCollect;
            StartCoroutine(CardShare(sTime));
        }
    }
    /// <summary>
    /// After WaitTime, and only when cnt is 2, it eases the card at the player's GetCardNum(2) from
    /// 10 units above its offset spot down onto it. It slides the card at GetCardNum(1) from 10
    /// units left of the seat's base back to the base, and turns both sprites by
    /// GetRotateAngle(typePos). At the end of the first move, cardDummy[cardNum - 1] receives
    /// SlideDummyActionOn with the seat's IsCardPosPlus value. Any other cnt only waits.
    /// </summary>
    IEnumerator ResetPos(int PlayerNum, int cnt, float WaitTime, CardPosType_02 typePos, Vector3 tempVector)
    {
        yield return new WaitForSeconds(WaitTime);

        if (cnt == 2)//세번째 카드일경우...
        {
            StartCoroutine(ObjMove(cardDummy[GameMain_02.Instance.players[PlayerNum].GetCardNum(2)], 0.5f, PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[PlayerNum].nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(tempVector + UpPos), PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[PlayerNum].nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(tempVector), PositionManager_02.Instance.IsCardPosPlus(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[PlayerNum].nPosNum), "SlideDummyActionOn", cardDummy[cardNum - 1].gameObject));
            StartCoroutine(ObjMove(cardDummy[GameMain_02.Instance.players[PlayerNum].GetCardNum(1)], 0.5f, PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[PlayerNum].nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(tempVector + xLeftMove), PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[PlayerNum].nPosNum), string.Empty, null));

            StartCoroutine(GarnerelCoroutines.Instance.RotateZAddRotate<string>(cardInfo[GameMain_02.Instance.players[PlayerNum].GetCardNum(1)].sprMySpr, false, GetRotateAngle(typePos), 0.5f, string.Empty, null));
            StartCoroutine(GarnerelCoroutines.Instance.RotateZAddRotate<string>(cardInfo[GameMain_02.Instance.players[PlayerNum].GetCardNum(2)].sprMySpr, false, GetRotateAngle(typePos), 0.5f, string.Empty, null));
        }
    }
    /// <summary>
    /// Assigns cards for the first deal without animation. Starting at nPlayTurn and walking seats
    /// downward, wrapping from 0 to nMaxPeople - 1, it gives each playing seat the next pool card
    /// as that seat's card number nCardOrder. It also copies the seat's card value into the card
    /// and sets its depth and fan type. Each seat visited costs one recursive call, and the walk
    /// ends when nCardOrder reaches 4.
    /// </summary>
    public void CardInfoSet()
    {
        CardPosType_02 retPosType = CardPosType_02.Center;
        if (GameMain_02.Instance.nPlayTurn > -1)
        {
            if (GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].bPlaying)
            {
                // Depth rises with the order (100, 102, 104) so later cards of a hand draw over
                // earlier ones.
                if (nCardOrder == 1)
                {
                    cardDummy[cardNum - 1].gameObject.GetComponent<UISprite>().alpha = 1f;
                    cardDummy[cardNum - 1].gameObject.GetComponent<UISprite>().depth = 100;
                    cardInfo[cardNum - 1].nCardOrder = 1;
                    retPosType = CardPosType_02.Center;
                }
                else if (nCardOrder == 2)
                {
                    cardDummy[cardNum - 1].gameObject.GetComponent<UISprite>().alpha = 1f;
                    cardDummy[cardNum - 1].gameObject.GetComponent<UISprite>().depth = 102;
                    cardInfo[cardNum - 1].nCardOrder = 2;
                    Vector3 vCardOrgPosAddVectorX;
                    if (PositionManager_02.Instance.IsCardPosPlus(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum))
                    {
                        vCardOrgPosAddVectorX = xRight;
                        retPosType = CardPosType_02.Right;
                    }
                    else
                    {
                        vCardOrgPosAddVectorX = xLeft;
                        retPosType = CardPosType_02.Left;
                    }
                    // The local player's cards use their own hand slots, so their type stays
                    // Center.
                    if (GameMain_02.Instance.nPlayTurn == GameMain_02.Instance.nMyPos)
                    {
                        retPosType = CardPosType_02.Center;
                    }
                }
                else if (nCardOrder == 3)
                {
                    cardDummy[cardNum - 1].gameObject.GetComponent<UISprite>().alpha = 1f;
                    cardDummy[cardNum - 1].gameObject.GetComponent<UISprite>().depth = 104;
                    cardInfo[cardNum - 1].nCardOrder = 3;
                    Vector3 vCardOrgPosAddVectorX;
                    if (PositionManager_02.Instance.IsCardPosPlus(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum))
                    {
                        vCardOrgPosAddVectorX = xRight;
                        retPosType = CardPosType_02.Right;
                    }
                    else
                    {
                        vCardOrgPosAddVectorX = xLeft;
                        retPosType = CardPosType_02.Left;
                    }
                    if (GameMain_02.Instance.nPlayTurn == GameMain_02.Instance.nMyPos)
                    {
                        retPosType = CardPosType_02.Center;
                    }
                }
                // CardShare later writes these values again for the same card with its own
                // choices. For another player's first card, for example, it stores BicLeft instead
                // of Center.
                cardInfo[cardNum - 1].postype = retPosType;

                GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].SetCardPosType(nCardOrder, retPosType);
                GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].SetCardNum(nCardOrder, cardNum);
                cardInfo[cardNum - 1].nCardValue = GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].GetCardValue(nCardOrder);
                // Moves on to the next pool card and the previous seat. The shared tail below
                // handles the wrap, the order change and the recursion.
                cardNum++;
                GameMain_02.Instance.nPlayTurn--;
            }
            else
            {
                // A seat that is not playing gets no card; the walk only moves on.
                GameMain_02.Instance.nPlayTurn--;
                if (GameMain_02.Instance.nPlayTurn < 0)
                {
                    GameMain_02.Instance.nPlayTurn = GameMain_02.Instance.nMaxPeople - 1;
                }
                if (GameMain_02.Instance.nPlayTurn == thisDivideSunPlayer)
                {
                    nCardOrder++;
                }
                if (nCardOrder == 4)
                {
                    return;
                }
                CardInfoSet();
                return;
            }
        }
        // Reached after a dealt card and also when nPlayTurn was -1 on entry. It wraps a negative
        // turn to the last seat before comparing with thisDivideSunPlayer.
        if (GameMain_02.Instance.nPlayTurn < 0)
        {
            GameMain_02.Instance.nPlayTurn = GameMain_02.Instance.nMaxPeople - 1;
        }
        if (GameMain_02.Instance.nPlayTurn == thisDivideSunPlayer)
        {
            nCardOrder++;
        }
        if (nCardOrder == 4)
        {
            return;
        }
        CardInfoSet();
        return;
    }
    /// <summary>
    /// One animated step of the first deal. A playing seat gets the card at cardNum, flown from
    /// vDealerpos over shareTime and then followed by a wait of shareTime. A seat that is not
    /// playing is passed with only the short initial wait. Every step ends by starting a new
    /// CardShare and exiting, so the deal is a chain that StopAllCoroutines cuts. At nCardOrder 4
    /// the chain sets cardShareEnd and clears GameMain_02.Instance.bNotOut.
    /// </summary>
    public IEnumerator CardShare(float shareTime)
    {
        // Waits at least one frame before touching shared state, so a run of skipped seats does
        // not recurse through the whole table in a single frame.
        yield return new WaitForSeconds(0.0001f);
        // While the game is paused, every step calls UseCrtCardMgr on ActCoroutineMgr_02 before it
        // deals.
        if (GameMain_02.Instance.bPauseOn)
        {
            ActCoroutineMgr_02.Instance.UseCrtCardMgr();
        }
        float elapseTime = 0f;
        CardPosType_02 tPosType = CardPosType_02.Center;

        if (GameMain_02.Instance.nPlayTurn > -1)
        {
            if (GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].bPlaying)
            {
                //사운드...
                Sound_02.Instance.play(SOUNDIDX_02.CARD_SPREAD, 0f, false);
                

                if (nCardOrder == 1)
                {
                    cardDummy[cardNum - 1].gameObject.GetComponent<UISprite>().alpha = 1f;
                    cardDummy[cardNum - 1].gameObject.GetComponent<UISprite>().depth = 100;
                    cardInfo[cardNum - 1].nCardOrder = 1;
                    cardDummy[cardNum - 1].transform.localScale = new Vector3(0.65f, 0.65f, 1);
                    // The local player's first card goes to hand slot 0 and is registered in
                    // Mycard with the matching tag. _vOriPos and _vOriRotate record the home that
                    // SwapCard uses. The object is flipped by 180° and the sprite turned by
                    // MyRotate2 (186°), and the z tilt of 6 equals 186 - 180.
                    if (GameMain_02.Instance.nPlayTurn == GameMain_02.Instance.nMyPos)
                    {
                        StartCoroutine(ObjMove(cardDummy[cardNum - 1], shareTime, vDealerpos, PositionManager_02.Instance.GetMyCardGlobalPos(0), string.Empty, null));
                        Mycard[0] = cardInfo[cardNum - 1];
                        Mycard[0].tag = "Card0";
                        cardDummy[cardNum - 1].gameObject.animation.Play("myShare");
                        cardInfo[cardNum - 1]._vOriPos = PositionManager_02.Instance.GetMyCardPos(0);
                        cardInfo[cardNum - 1]._vOriRotate = new Vector3(0, 0, 6);
                        RotateEndInverse(cardDummy[cardNum - 1]);
                        StartCoroutine(GarnerelCoroutines.Instance.RotateZAddRotate<string>(cardInfo[cardNum - 1].sprMySpr, false, GetRotateAngle(CardPosType_02.MyRotate2), shareTime, string.Empty, null));
                    }
                    else
                    {
                        // Another player's first card lands on the seat's base position, and its
                        // sprite turns by 195 + 180 = 375°.
                        cardDummy[cardNum - 1].gameObject.animation.Play("myShare2");
                        StartCoroutine(ObjMove(cardDummy[cardNum - 1], shareTime, vDealerpos, PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum), string.Empty, null));
                        tPosType = CardPosType_02.BicLeft;
                        StartCoroutine(GarnerelCoroutines.Instance.RotateZAddRotate<string>(cardInfo[cardNum - 1].sprMySpr, false, GetRotateAngle(tPosType) + 180f, shareTime, string.Empty, null));
                    }

                }
                else if (nCardOrder == 2)
                {
                    cardDummy[cardNum - 1].gameObject.GetComponent<UISprite>().alpha = 1f;
                    cardDummy[cardNum - 1].gameObject.GetComponent<UISprite>().depth = 102;
                    cardInfo[cardNum - 1].nCardOrder = 2;
                    Vector3 vCardOrgPosAddVectorX;
                    // A seat where IsCardPosPlus is true fans its cards to the right; any other
                    // seat fans them to the left.
                    if (PositionManager_02.Instance.IsCardPosPlus(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum))
                    {
                        vCardOrgPosAddVectorX = xRight;
                        tPosType = CardPosType_02.Right;
                    }
                    else
                    {
                        vCardOrgPosAddVectorX = xLeft;
                        tPosType = CardPosType_02.Left;
                    }
                    cardDummy[cardNum - 1].transform.localScale = new Vector3(0.65f, 0.65f, 1);
                    if (GameMain_02.Instance.nPlayTurn == GameMain_02.Instance.nMyPos)
                    {
                        StartCoroutine(ObjMove(cardDummy[cardNum - 1], shareTime, vDealerpos, PositionManager_02.Instance.GetMyCardGlobalPos(1), string.Empty, null));
                        // The local player's second card uses slot 1 with the opposite tilt: z -6
                        // with MyRotate (174°), where the first card had 6 with 186°.
                        tPosType = CardPosType_02.Center;
                        Mycard[1] = cardInfo[cardNum - 1];
                        Mycard[1].tag = "Card1";
                        cardDummy[cardNum - 1].gameObject.animation.Play("myShare");
                        cardInfo[cardNum - 1]._vOriPos = PositionManager_02.Instance.GetMyCardPos(1);
                        cardInfo[cardNum - 1]._vOriRotate = new Vector3(0, 0, -6);
                        RotateEndInverse(cardDummy[cardNum - 1]);
                        StartCoroutine(GarnerelCoroutines.Instance.RotateZAddRotate<string>(cardInfo[cardNum - 1].sprMySpr, false, GetRotateAngle(CardPosType_02.MyRotate), shareTime, string.Empty, null));
                    }
                    else
                    {
                        cardDummy[cardNum - 1].gameObject.animation.Play("myShare2");
                        // Right-fanning seat: the new card goes 30 units right of the base. The
                        // string here lands in factorValue and endMethod stays null, so no message
                        // is sent when this move ends; SlideDummyActionOn is called directly
                        // below.
                        if (PositionManager_02.Instance.IsCardPosPlus(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum))
                        {
                            StartCoroutine(ObjMove(cardDummy[cardNum - 1], shareTime, vDealerpos, PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(vCardOrgPosAddVectorX), "SlideDummyActionOn", null));
                        }
                        else
                        {
                            // Left-fanning seat: the new card lands on the base, and on arrival
                            // SlideDummyActionOn receives the seat's IsCardPosPlus value, which is
                            // false here.
                            StartCoroutine(ObjMove(cardDummy[cardNum - 1], shareTime, vDealerpos, PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum), PositionManager_02.Instance.IsCardPosPlus(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum), "SlideDummyActionOn", cardDummy[cardNum - 1].gameObject));
                        }
                        cardInfo[cardNum - 1].SlideDummyActionOn(true);
                        if (!PositionManager_02.Instance.IsCardPosPlus(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum))
                        {

                            // The first card (card number minus 1 gives its index) slides from the
                            // base to 30 units left, so the newest card stays on the base.
                            StartCoroutine(ObjMove(cardDummy[GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].GetCardNum(1) - 1], 0.5f, PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum), PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(vCardOrgPosAddVectorX), string.Empty, null));
                        }
                        // Both sides use the Left angle: 187.5 + 180 = 367.5°.
                        StartCoroutine(GarnerelCoroutines.Instance.RotateZAddRotate<string>(cardInfo[cardNum - 1].sprMySpr, false, GetRotateAngle(CardPosType_02.Left) + 180f, shareTime, string.Empty, null));
                    }
                }
                else if (nCardOrder == 3)
                {
                    cardDummy[cardNum - 1].gameObject.GetComponent<UISprite>().alpha = 1f;
                    cardDummy[cardNum - 1].gameObject.GetComponent<UISprite>().depth = 104;
                    cardInfo[cardNum - 1].nCardOrder = 3;
                    Vector3 vCardOrgPosAddVectorX;
                    if (PositionManager_02.Instance.IsCardPosPlus(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum))
                    {
                        vCardOrgPosAddVectorX = xRight;
                        tPosType = CardPosType_02.Right;
                    }
                    else
                    {
                        vCardOrgPosAddVectorX = xLeft;
                        tPosType = CardPosType_02.Left;
                    }
                    cardDummy[cardNum - 1].transform.localScale = new Vector3(0.65f, 0.65f, 1);
                    if (GameMain_02.Instance.nPlayTurn == GameMain_02.Instance.nMyPos)
                    {
                        StartCoroutine(ObjMove(cardDummy[cardNum - 1], shareTime, vDealerpos, PositionManager_02.Instance.GetMyCardGlobalPos(2), string.Empty, null));
                        tPosType = CardPosType_02.Center;
                        Mycard[2] = cardInfo[cardNum - 1];
                        Mycard[2].tag = "Card2";
                        cardDummy[cardNum - 1].gameObject.animation.Play("myShare");
                        cardInfo[cardNum - 1]._vOriPos = PositionManager_02.Instance.GetMyCardPos(2);
                        cardInfo[cardNum - 1]._vOriRotate = new Vector3(0, 0, 6);
                        RotateEndInverse(cardDummy[cardNum - 1]);
                        StartCoroutine(GarnerelCoroutines.Instance.RotateZAddRotate<string>(cardInfo[cardNum - 1].sprMySpr, false, GetRotateAngle(CardPosType_02.MyRotate2), shareTime, string.Empty, null));
                    }
                    else
                    {
                        cardDummy[cardNum - 1].gameObject.animation.Play("myShare2");
                        // Right-fanning seat: the third card goes 2 × 30 = 60 units right of the
                        // base.
                        if (PositionManager_02.Instance.IsCardPosPlus(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum))
                        {
                            StartCoroutine(ObjMove(cardDummy[cardNum - 1], shareTime, vDealerpos, PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(vCardOrgPosAddVectorX * 2f), "SlideDummyActionOn", null));
                        }
                        else
                        {
                            StartCoroutine(ObjMove(cardDummy[cardNum - 1], shareTime, vDealerpos, PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum), PositionManager_02.Instance.IsCardPosPlus(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum), "SlideDummyActionOn", cardDummy[cardNum - 1].gameObject));
                        }
                        cardInfo[cardNum - 1].SlideDummyActionOn(true);
                        if (!PositionManager_02.Instance.IsCardPosPlus(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum))
                        {
                            // Left-fanning seat: the second card moves from the base to -30 and
                            // the first card from the base to -60, so the cards run right to left
                            // with the newest on the base.
                            StartCoroutine(ObjMove(cardDummy[GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].GetCardNum(2) - 1], 0.5f, PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum), PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(vCardOrgPosAddVectorX), string.Empty, null));
                            StartCoroutine(ObjMove(cardDummy[GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].GetCardNum(1) - 1], 0.5f, PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum), PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(vCardOrgPosAddVectorX + xLeft), string.Empty, null));
                        }
                        // Right angle: 172.5 + 180 = 352.5°.
                        StartCoroutine(GarnerelCoroutines.Instance.RotateZAddRotate<string>(cardInfo[cardNum - 1].sprMySpr, false, GetRotateAngle(CardPosType_02.Right) + 180f, shareTime, string.Empty, null));

                    }
                }
                // Stores the layout on the card and on the player and copies the player's value
                // for this order onto the pooled card, replacing what CardInfoSet set.
                cardInfo[cardNum - 1].postype = tPosType;
                GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].SetCardPosType(nCardOrder, tPosType);
                GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].SetCardNum(nCardOrder, cardNum);
                cardInfo[cardNum - 1].nCardValue = GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].GetCardValue(nCardOrder);

                // For another player's third card under rule option 1, a player flagged bCardShake
                // gets ReSetCard(2) right after the deal.
                if (nCardOrder == 3 && (GameMain_02.Instance.nPlayTurn != GameMain_02.Instance.nMyPos) && (GameMain_02.Instance.nRuleCardOption == 1) && GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].bCardShake)
                {
                    GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].ReSetCard(2);
                }
                cardNum++;
                GameMain_02.Instance.nPlayTurn--;
            }
            else
            {
                // Skipped seat: no card and no wait; the next step starts at once.
                GameMain_02.Instance.nPlayTurn--;
                if (GameMain_02.Instance.nPlayTurn < 0)
                {
                    GameMain_02.Instance.nPlayTurn = GameMain_02.Instance.nMaxPeople - 1;
                }
                if (GameMain_02.Instance.nPlayTurn == thisDivideSunPlayer)
                {
                    nCardOrder += 1;
                }
                if (nCardOrder == 4)
                {
                    cardShareEnd = true;
                    GameMain_02.Instance.bNotOut = false;
                    yield break;
                }
                StartCoroutine(CardShare(shareTime));
                yield break;
            }
        }
        // Waits out shareTime by summing deltaTime. When shareTime is zero or less the loop does
        // not run, so no next step starts and cardShareEnd is not set.
        while (elapseTime < shareTime)
        {
            elapseTime += Time.deltaTime;
            if (elapseTime >= shareTime)
            {
                // Same tail as CardInfoSet: wrap the turn, raise nCardOrder on
                // thisDivideSunPlayer, then stop at 4 or chain the next step.
                if (GameMain_02.Instance.nPlayTurn < 0)
                {
                    GameMain_02.Instance.nPlayTurn = GameMain_02.Instance.nMaxPeople - 1;
                }
                if (GameMain_02.Instance.nPlayTurn == thisDivideSunPlayer)
                {
                    nCardOrder += 1;
                }
                if (nCardOrder == 4)
                {
                    cardShareEnd = true;
                    GameMain_02.Instance.bNotOut = false;
                    yield break;
                }
                StartCoroutine(CardShare(shareTime));
                yield break;
            }
            yield return new WaitForSeconds(0.0001f);
        }
    }
    /// <summary>
    /// Assigns the fourth card without animation. With nCardOrder at 4 it gives each seat that is
    /// playing and not folded the next pool card, with depth 106 and a BicRight or BicLeft type
    /// (Center for the local player). Rounds are counted on GameMain_02.Instance.nSunPlayer rather
    /// than thisDivideSunPlayer, and the walk ends at 5, one lap when it starts on nSunPlayer. It
    /// returns at once when nCardOrder is 5 or more.
    /// </summary>
    public void ThirdCardInfoSet()
    {
        if (nCardOrder >= 5) return;
        CardPosType_02 retPosType = CardPosType_02.Center;
        if (GameMain_02.Instance.nPlayTurn > -1)
        {
            // Folded players are passed over for the fourth card.
            if (GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].bPlaying && !GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].bFold)
            {
                if (nCardOrder == 4)
                {
                    cardDummy[cardNum - 1].gameObject.GetComponent<UISprite>().alpha = 1f;
                    cardDummy[cardNum - 1].gameObject.GetComponent<UISprite>().depth = 106;
                    cardInfo[cardNum - 1].nCardOrder = 4;
                    cardDummy[cardNum - 1].transform.localScale = new Vector3(0.65f, 0.65f, 1);
                    Vector3 vCardOrgPosAddVectorX;
                    if (PositionManager_02.Instance.IsCardPosPlus(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum))
                    {
                        vCardOrgPosAddVectorX = xRight;
                        retPosType = CardPosType_02.BicRight;
                    }
                    else
                    {
                        vCardOrgPosAddVectorX = xLeft;
                        retPosType = CardPosType_02.BicLeft;
                    }
                    if (GameMain_02.Instance.nPlayTurn == GameMain_02.Instance.nMyPos)
                    {
                        retPosType = CardPosType_02.Center;
                        GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].SetCardNum(nCardOrder, cardNum);
                        cardInfo[cardNum - 1].nCardValue = GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].GetCardValue(nCardOrder);
                    }
                    else
                    {
                        GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].SetCardNum(nCardOrder, cardNum);
                        cardInfo[cardNum - 1].nCardValue = GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].GetCardValue(nCardOrder);

                    }
                }
                cardInfo[cardNum - 1].postype = retPosType;
                GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].SetCardPosType(nCardOrder, retPosType);
                cardNum++;
                GameMain_02.Instance.nPlayTurn--;
            }
            else
            {
                GameMain_02.Instance.nPlayTurn--;
                if (GameMain_02.Instance.nPlayTurn < 0)
                {
                    GameMain_02.Instance.nPlayTurn = GameMain_02.Instance.nMaxPeople - 1;
                }
                if (GameMain_02.Instance.nPlayTurn == GameMain_02.Instance.nSunPlayer)
                {
                    nCardOrder++;
                }
                if (nCardOrder == 5)
                {
                    return;
                }
                ThirdCardInfoSet();
                return;
            }
        }
        if (GameMain_02.Instance.nPlayTurn < 0)
        {
            GameMain_02.Instance.nPlayTurn = GameMain_02.Instance.nMaxPeople - 1;
        }
        if (GameMain_02.Instance.nPlayTurn == GameMain_02.Instance.nSunPlayer)
        {
            nCardOrder++;
        }
        if (nCardOrder == 5)
        {
            return;
        }
        ThirdCardInfoSet();
        return;
    }
    /// <summary>
    /// Animated chain for the fourth card, built like CardShare but only for seats that are playing
    /// and not folded, with rounds counted on nSunPlayer. At nCardOrder 5 it sets thirdCardShareEnd
    /// and clears bNotOut. Every step raises thirdCardShareStart.
    /// </summary>
    public IEnumerator ThirdCardShare(float shareTime)
    {
        yield return new WaitForSeconds(0.0001f);
        thirdCardShareStart = true;
        if (GameMain_02.Instance.bPauseOn)
        {
            ActCoroutineMgr_02.Instance.UseCrtCardMgr();
        }
        float elapseTime = 0;

        // Checked after the first yield, so a step that starts once the deal is over ends without
        // touching any card.
        if (nCardOrder >= 5)
        {
            yield break;
        }
        CardPosType_02 tPosType = CardPosType_02.Center;
        if (GameMain_02.Instance.nPlayTurn > -1)
        {
            if (GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].bPlaying && !GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].bFold)
            {
                Sound_02.Instance.play(SOUNDIDX_02.CARD_SPREAD, 0f, false);
                
                if (nCardOrder == 4)
                {
                    cardDummy[cardNum - 1].gameObject.GetComponent<UISprite>().alpha = 1f;
                    cardDummy[cardNum - 1].gameObject.GetComponent<UISprite>().depth = 106;
                    cardInfo[cardNum - 1].nCardOrder = 4;
                    Vector3 vCardOrgPosAddVectorX;
                    if (PositionManager_02.Instance.IsCardPosPlus(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum))
                    {
                        vCardOrgPosAddVectorX = xRight;
                        tPosType = CardPosType_02.BicRight;
                    }
                    else
                    {
                        vCardOrgPosAddVectorX = xLeft;
                        tPosType = CardPosType_02.BicLeft;
                    }
                    if (GameMain_02.Instance.nPlayTurn == GameMain_02.Instance.nMyPos)
                    {
                        // The local player's fourth card goes to hand slot 3 with tilt -6 and
                        // MyRotate (174°), and its card number and value are recorded right away.
                        StartCoroutine(ObjMove(cardDummy[cardNum - 1], shareTime, vDealerpos, PositionManager_02.Instance.GetMyCardGlobalPos(3), string.Empty, null));
                        tPosType = CardPosType_02.Center;
                        Mycard[3] = cardInfo[cardNum - 1];
                        Mycard[3].tag = "Card3";
                        cardDummy[cardNum - 1].gameObject.animation.Play("myShare");
                        cardInfo[cardNum - 1]._vOriPos = PositionManager_02.Instance.GetMyCardPos(3);
                        cardInfo[cardNum - 1]._vOriRotate = new Vector3(0, 0, -6);
                        GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].SetCardNum(nCardOrder, cardNum);
                        cardInfo[cardNum - 1].nCardValue = GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].GetCardValue(nCardOrder);
                        RotateEndInverse(cardDummy[cardNum - 1]);
                        StartCoroutine(GarnerelCoroutines.Instance.RotateZAddRotate<string>(cardInfo[cardNum - 1].sprMySpr, false, GetRotateAngle(CardPosType_02.MyRotate), shareTime, string.Empty, null));
                        //2015.1.5 임시수정 - _bJokbo bool체킹을 Card_3장을 펼쳤을때로옮김-내 포카였으면 mySet 버튼 뒤집었을때 안되었음.
                        if (GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nMyJokbo > 0 && GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nMyJokbo != 1)
                        {
                            // A combination value above 0 other than 1 shows its label during the
                            // deal and raises _bJokbo, which makes MixCard hide its button.
                            StartCoroutine(GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].SetJokboLabelAni(shareTime));
                            _bJokbo = true;
                        }
                    }
                    else
                    {
                        cardDummy[cardNum - 1].gameObject.animation.Play("myShare2");
                        if (PositionManager_02.Instance.IsCardPosPlus(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum))
                        {
                            // Right-fanning seat: the fourth card goes 3 × 30 = 90 units right,
                            // and on arrival it sends SlideDummyActionOn with the seat's
                            // IsCardPosPlus value.
                            StartCoroutine(ObjMove(cardDummy[cardNum - 1], shareTime, vDealerpos, PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(vCardOrgPosAddVectorX * 3f), PositionManager_02.Instance.IsCardPosPlus(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum), "SlideDummyActionOn", cardDummy[cardNum - 1].gameObject));
                        }
                        else
                        {
                            StartCoroutine(ObjMove(cardDummy[cardNum - 1], shareTime, vDealerpos, PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum), PositionManager_02.Instance.IsCardPosPlus(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum), "SlideDummyActionOn", cardDummy[cardNum - 1].gameObject));
                        }
                        GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].SetCardNum(nCardOrder, cardNum);
                        cardInfo[cardNum - 1].nCardValue = GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].GetCardValue(nCardOrder);
                    }
                    if (GameMain_02.Instance.nPlayTurn != GameMain_02.Instance.nMyPos)
                    {
                        // Left-fanning seat: the third, second and first cards end at -30, -60 and
                        // -90 from the base, while the fourth card lands on the base.
                        if (!PositionManager_02.Instance.IsCardPosPlus(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum))
                        {
                            StartCoroutine(ObjMove(cardDummy[GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].GetCardNum(3) - 1], 0.5f, PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum), PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(vCardOrgPosAddVectorX), string.Empty, null));
                            StartCoroutine(ObjMove(cardDummy[GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].GetCardNum(2) - 1], 0.5f, PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum), PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(vCardOrgPosAddVectorX + xLeft), string.Empty, null));
                            StartCoroutine(ObjMove(cardDummy[GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].GetCardNum(1) - 1], 0.5f, PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(vCardOrgPosAddVectorX), PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(vCardOrgPosAddVectorX + xLeft + xLeft), string.Empty, null));
                        }
                        // BicRight angle: 165 + 180 = 345°.
                        StartCoroutine(GarnerelCoroutines.Instance.RotateZAddRotate<string>(cardInfo[cardNum - 1].sprMySpr, false, GetRotateAngle(CardPosType_02.BicRight) + 180f, shareTime, string.Empty, null));
                    }
                }
                cardInfo[cardNum - 1].postype = tPosType;
                GameMain_02.Instance.players[GameMain_02.Instance.nPlayTurn].SetCardPosType(nCardOrder, tPosType);
                cardNum++;
                GameMain_02.Instance.nPlayTurn--;
            }
            else
            {
                GameMain_02.Instance.nPlayTurn--;
                if (GameMain_02.Instance.nPlayTurn < 0)
                {
                    GameMain_02.Instance.nPlayTurn = GameMain_02.Instance.nMaxPeople - 1;
                }
                if (GameMain_02.Instance.nPlayTurn == GameMain_02.Instance.nSunPlayer)
                {
                    nCardOrder += 1;
                }
                if (nCardOrder == 5)
                {
                    thirdCardShareEnd = true;
                    GameMain_02.Instance.bNotOut = false;
                    yield break;
                }
                StartCoroutine(ThirdCardShare(shareTime));
                yield break;
            }
        }
        while (elapseTime < shareTime)
        {
            elapseTime += Time.deltaTime;
            if (elapseTime >= shareTime)
            {
                if (GameMain_02.Instance.nPlayTurn < 0)
                {
                    GameMain_02.Instance.nPlayTurn = GameMain_02.Instance.nMaxPeople - 1;
                }
                if (GameMain_02.Instance.nPlayTurn == GameMain_02.Instance.nSunPlayer)
                {
                    nCardOrder += 1;
                }
                if (nCardOrder == 5)
                {
                    thirdCardShareEnd = true;
                    GameMain_02.Instance.bNotOut = false;
                    yield break;
                }
                StartCoroutine(ThirdCardShare(shareTime));
                yield break;
            }
            yield return new WaitForSeconds(0.0001f);
        }
    }
    /// <summary>
    /// Returns true as soon as any seat below nMaxPeople has bCardShake. Returns false when none do
    /// or when nMaxPeople is 0.
    /// </summary>
    public bool IsCardShake()
    {
        for (int i = 0; i < GameMain_02.Instance.nMaxPeople; i++)
        {
            if (GameMain_02.Instance.players[i].bCardShake)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Calls ReSetCard on each flagged player with that player's current count from GetCardCnt.
    /// </summary>
    public void AllPlayerReSetCard()
    {
        for (int i = 0; i < GameMain_02.Instance.nMaxPeople; i++)
        {
            if (GameMain_02.Instance.players[i].bCardShake)
            {
                GameMain_02.Instance.players[i].ReSetCard(GameMain_02.Instance.players[i].GetCardCnt());
            }
        }
    }
    /// <summary>
    /// Adds 180° to the whole object's world z rotation, apart from the sprite rotation that
    /// RotateZAddRotate animates. Only the local player's dealt cards get this flip.
    /// </summary>
    public void RotateEndInverse(GameObject pGo)
    {
        pGo.transform.eulerAngles += new Vector3(0, 0, 180f);
    }
    /// <summary>
    /// Extra z rotation per fan type. Call sites add 180 for other players' cards. The local
    /// player's cards use MyRotate (174) or MyRotate2 (186) together with RotateEndInverse's flip.
    /// Center and any other type get 180.
    /// </summary>
    public float GetRotateAngle(CardPosType_02 type)
    {
        switch (type)
        {
            case CardPosType_02.BicLeft:
                return 195f;
            case CardPosType_02.Left:
                return 187.5f;
            case CardPosType_02.BicRight:
                return 165f;
            case CardPosType_02.Right:
                return 172.5f;
            case CardPosType_02.MyRotate:
                return 174;
            case CardPosType_02.MyRotate2:
                return 186;
            default:
                return 180;
        }
    }
    /// <summary>
    /// Animation clip name per fan type. Center and any other type fall back to the right-hand
    /// clip.
    /// </summary>
    string GetRotateAniName(CardPosType_02 type)
    {
        switch (type)
        {
            case CardPosType_02.BicLeft:
                return "shareRotateBicLeft";
            case CardPosType_02.Left:
                return "shareRotateLeft";
            case CardPosType_02.BicRight:
                return "shareRotateBicRight";
            case CardPosType_02.Right:
                return "shareRotateRight";
        }
        return "shareRotateRight";
    }
    /// <summary>
    /// Moves go's world position from startPos to EndPos over time seconds with an ease-out. The
    /// fraction is the average of linear progress and a copy that runs twice as fast, capped at 1.
    /// Example with time 0.5: after 0.25 s, temp is 0.5, so the fraction is 0.25/0.5/2 + 0.5/0.5/2
    /// = 0.75. At 0.5 s both are capped and go sits exactly on EndPos.
    /// </summary>
    public IEnumerator ObjMove<T>(GameObject go, float time, Vector3 startPos, Vector3 EndPos, T factorValue, string endMethod = null, GameObject target = null)
    {
        yield return new WaitForSeconds(0.0001f);
        float elapseTime = 0f;
        float temp = 0f;
        // With time zero or less the loop is skipped and go is never moved, but the end message is
        // still sent.
        while (elapseTime < time)
        {
            elapseTime += Time.deltaTime;
            temp += Time.deltaTime * 2;
            if (temp >= time)
            {
                temp = time;
            }
            if (elapseTime >= time)
            {
                elapseTime = time;
            }
            go.transform.position     = startPos + (EndPos - startPos) * (elapseTime / time / 2f + temp / time / 2f);
            // Steps once per rendered frame.
            yield return new WaitForEndOfFrame();
        }
        if (endMethod != null)
        {
            if (endMethod != string.Empty)
            {
                // For a non-string T such as bool, Equals(string.Empty) is false, so the value is
                // always passed. target must not be null whenever endMethod is non-empty.
                if (factorValue.Equals(string.Empty))
                {
                    target.SendMessage(endMethod);
                }
                else
                {
                    target.SendMessage(endMethod, factorValue);
                }
            }
        }
    }
    /// <summary>
    /// Computes the local hand's two pair scores. Slots 0 and 1 form the first pair and slots 2 and
    /// 3 the second, and an empty slot adds nothing. Each count is at most 12, so a pair sums to at
    /// most 24, and subtracting 20 or 10 leaves its ones digit. Example: counts 10 and 9 give 19,
    /// which becomes 9. The scores go to SetCountSet, which is skipped while nMyPos is -1.
    /// </summary>
    public void SetMyCount()
    {
        int first = 0, second = 0;
        if (Mycard[0] != null)
        {
            first += GetCardCount(Mycard[0].nCardValue);
        }
        if (Mycard[1] != null)
        {
            first += GetCardCount(Mycard[1].nCardValue);
        }
        if (Mycard[2] != null)
        {
            second += GetCardCount(Mycard[2].nCardValue);
        }
        if (Mycard[3] != null)
        {
            second += GetCardCount(Mycard[3].nCardValue);
        }

        if (first >= 20)
        {
            first -= 20;
        }
        else if (first >= 10)
        {
            first -= 10;
        }

        if (second >= 20)
        {
            second -= 20;
        }
        else if (second >= 10)
        {
            second -= 10;
        }
        if (GameMain_02.Instance.nMyPos != -1)
        {
            GameMain_02.Instance.players[GameMain_02.Instance.nMyPos].SetCountSet(first, second);
        }
    }

    /// <summary>
    /// Maps a card value from 0 to 27 onto a count from 0 to 12 by table, with several values
    /// sharing one count: 2 and 7 both give 2, and 24 and 25 give 10. Any value outside the table,
    /// including the reset value 28, gives 0.
    /// </summary>
    public int GetCardCount(int nCount)
    {
        int nRetInt = 0;
        switch (nCount)
        {
            case 0:
                nRetInt = 0;
                break;
            case 1:
                nRetInt = 1;
                break;
            case 2:
            case 7:
                nRetInt = 2;
                break;
            case 3:
            case 8:
                nRetInt = 3;
                break;
            case 4:
            case 9:
            case 13:
                nRetInt = 4;
                break;
            case 5:
            case 10:
            case 14:
                nRetInt = 5;
                break;
            case 6:
            case 11:
            case 15:
            case 18:
                nRetInt = 6;
                break;
            case 12:
            case 16:
            case 19:
                nRetInt = 7;
                break;
            case 17:
            case 20:
            case 22:
                nRetInt = 8;
                break;
            case 21:
            case 23:
                nRetInt = 9;
                break;
            case 24:
            case 25:
                nRetInt = 10;
                break;
            case 26:
                nRetInt = 11;
                break;
            case 27:
                nRetInt = 12;
                break;
            default:
                break;
        }
        return nRetInt;
    }

    /// <summary>
    /// Handler for the mix button. The collider is disabled for the swap animation and turned back
    /// on by AniSet after 0.3 s. When _bJokbo is set the button is hidden instead. When the local
    /// player is not playing the method returns with the collider still off. Mycard[2] must be
    /// filled.
    /// </summary>
    public void MixCard()
    {
        if(_bJokbo)
        {
            this.m_btnMix.gameObject.SetActive(false);
            return ;
        }
        this.m_btnMix.collider.enabled = false;
        if (!GameMain_02.Instance.players[GameMain_02.Instance.nMyPos].bPlaying)
        {
            return;
        }
        // Swaps only while the third card is clickable. With a clickable fourth card the patterns
        // are slot 0↔2, then 0↔3. With no fourth card they are 0↔2, then 1↔2. With a fourth card
        // that is not clickable, nothing is swapped but AniSet still runs.
        if (Mycard[2].boxCollider.enabled)
        {
            if (Mycard[3] != null)
            {
                if (Mycard[3].boxCollider.enabled)
                {
                    switch (_nSetCount)
                    {
                        case 0:
                            SwapCard(Mycard[0], Mycard[2]);
                            break;
                        case 1:
                            SwapCard(Mycard[0], Mycard[3]);
                            break;
                        case 2:
                            SwapCard(Mycard[0], Mycard[3]);
                            break;
                    }
                }
            }
            else
            {
                switch (_nSetCount)
                {
                    case 0:
                        SwapCard(Mycard[0], Mycard[2]);
                        break;
                    case 1:
                        SwapCard(Mycard[1], Mycard[2]);
                        break;
                    case 2:
                        SwapCard(Mycard[0], Mycard[2]);
                        break;
                }
            }
        }
        // AniSet runs up to its first yield here, before _nSetCount changes, so its first check
        // sees the value this press used.
        StartCoroutine(AniSet());
        _nSetCount++;
        if (_nSetCount >= 2)
        {
            _nSetCount = 0;
        }
    }
    /// <summary>
    /// Runs after a MixCard press. When _nSetCount is 2 it waits 0.3 s and swaps slots 2 and 3
    /// first. It then waits the 0.3 s tween time and, if a clickable fourth card exists, SwapMyCard
    /// orders the pairs or detects the double-9 hand. Finally it re-enables the mix button's
    /// collider.
    /// </summary>
    public IEnumerator AniSet()
    {
        if (_nSetCount == 2)
        {
            yield return new WaitForSeconds(0.3f);
            if (Mycard[3] != null && Mycard[3].boxCollider.enabled)
            {
                SwapCard(Mycard[2], Mycard[3]);
            }
        }
        yield return new WaitForSeconds(0.3f);
        if (Mycard[3] != null && Mycard[3].boxCollider.enabled)
        {
            SwapMyCard();
        }
        this.m_btnMix.collider.enabled = true;
    }
    
    /// <summary>
    /// Exchanges two of the local player's cards. Both tween over 0.3 s, from their sprite's
    /// current local position and zero rotation to the other card's stored home and tilt. The
    /// stored homes, the Mycard slots and the tags are then swapped and the scores recomputed.
    /// </summary>
    public void SwapCard(Card_02 LCard, Card_02 RCard)
    {
        Sound_02.Instance.play(SOUNDIDX_02.CARD_SUFFLE, 0f, false);
        // The tween targets read the other card's home before the homes are exchanged below;
        // exchanging first would send each card back to its own place.
        LCard._twPos.from = LCard.sprMySpr.transform.localPosition;
        LCard._twPos.duration = 0.3f;
        LCard._twPos.to = RCard._vOriPos;
        LCard._twRotate.from = new Vector3(0, 0, 0);
        LCard._twRotate.duration = 0.3f;
        LCard._twRotate.to = RCard._vOriRotate;
        LCard._twPos.ResetToBeginning();
        LCard._twRotate.ResetToBeginning();
        LCard._twPos.enabled = true;
        LCard._twRotate.enabled = true;

        RCard._twPos.from = RCard.sprMySpr.transform.localPosition;
        RCard._twPos.duration = 0.3f;
        RCard._twPos.to = LCard._vOriPos;
        RCard._twRotate.from = new Vector3(0, 0, 0);
        RCard._twRotate.duration = 0.3f;
        RCard._twRotate.to = LCard._vOriRotate;
        RCard._twPos.ResetToBeginning();
        RCard._twRotate.ResetToBeginning();
        RCard._twPos.enabled = true;
        RCard._twRotate.enabled = true;

        // After this, each card's _vOriPos and _vOriRotate describe the slot it is moving into, so
        // a later SwapCard sends it on from there.
        Vector3 _vTemp;
        _vTemp = RCard._vOriPos;
        RCard._vOriPos = LCard._vOriPos;
        LCard._vOriPos = _vTemp;
        _vTemp = RCard._vOriRotate;
        RCard._vOriRotate = LCard._vOriRotate;
        LCard._vOriRotate = _vTemp;

        // The tags name each card's current slot, so the two Mycard entries are exchanged by slot.
        // Equal tags, or tags outside Card0 to Card3, leave Mycard unchanged.
        Card_02 LCard_temp;
        if (RCard.tag.Equals("Card0"))
        {
            LCard_temp = Mycard[0];
            if (LCard.tag.Equals("Card1"))
            {
                Mycard[0] = Mycard[1];
                Mycard[1] = LCard_temp;
            }
            else if (LCard.tag.Equals("Card2"))
            {
                Mycard[0] = Mycard[2];
                Mycard[2] = LCard_temp;
            }
            else if (LCard.tag.Equals("Card3"))
            {
                Mycard[0] = Mycard[3];
                Mycard[3] = LCard_temp;
            }
        }
        else if(RCard.tag.Equals("Card1"))
        {
            LCard_temp = Mycard[1];
            if (LCard.tag.Equals("Card0"))
            {
                Mycard[1] = Mycard[0];
                Mycard[0] = LCard_temp;
            }
            else if (LCard.tag.Equals("Card2"))
            {
                Mycard[1] = Mycard[2];
                Mycard[2] = LCard_temp;
            }
            else if (LCard.tag.Equals("Card3"))
            {
                Mycard[1] = Mycard[3];
                Mycard[3] = LCard_temp;
            }
        }
        else if(RCard.tag.Equals("Card2"))
        {
            LCard_temp = Mycard[2];
            if (LCard.tag.Equals("Card0"))
            {
                Mycard[2] = Mycard[0];
                Mycard[0] = LCard_temp;
            }
            else if (LCard.tag.Equals("Card1"))
            {
                Mycard[2] = Mycard[1];
                Mycard[1] = LCard_temp;
            }
            else if (LCard.tag.Equals("Card3"))
            {
                Mycard[2] = Mycard[3];
                Mycard[3] = LCard_temp;
            }
        }
        else if(RCard.tag.Equals("Card3"))
        {
            LCard_temp = Mycard[3];
            if (LCard.tag.Equals("Card0"))
            {
                Mycard[3] = Mycard[0];
                Mycard[0] = LCard_temp;
            }
            else if (LCard.tag.Equals("Card1"))
            {
                Mycard[3] = Mycard[1];
                Mycard[1] = LCard_temp;
            }
            else if (LCard.tag.Equals("Card2"))
            {
                Mycard[3] = Mycard[2];
                Mycard[2] = LCard_temp;
            }
        }

        // Re-tags every filled slot so each tag again equals its index, which the lookup above
        // needs on the next swap.
        for (int i = 0; i < 4; i++)
        {
            if (Mycard[i] != null)
            {
                Mycard[i].tag = "Card" + i;
            }
        }
        // Refreshes the pair scores for the local player.
        SetMyCount();

    }
    /// <summary>
    /// Computes the same pair scores as SetMyCount but needs all four slots filled. If both pairs
    /// score 9, it marks combination 1, plays the label with no delay and disables all four
    /// colliders, which stops further MixCard swaps. Otherwise, when the first pair scores lower,
    /// it swaps 0↔2 and 1↔3 so the higher pair comes first. Example: 3 against 7 swaps, while 7
    /// against 3 or a tie does not.
    /// </summary>
    public void SwapMyCard()
    {
        int first = 0, second = 0;
        first = GetCardCount(Mycard[0].nCardValue) + GetCardCount(Mycard[1].nCardValue);
        second = GetCardCount(Mycard[2].nCardValue) + GetCardCount(Mycard[3].nCardValue);
        if (first >= 20)
        {
            first -= 20;
        }
        else if (first >= 10)
        {
            first -= 10;
        }
        if (second >= 20)
        {
            second -= 20;
        }
        else if (second >= 10)
        {
            second -= 10;
        }

        if (first == 9 && second == 9)
        {
            _bJokbo = true;
            GameMain_02.Instance.players[GameMain_02.Instance.nMyPos].nMyJokbo = 1;
            StartCoroutine(GameMain_02.Instance.players[GameMain_02.Instance.nMyPos].SetJokboLabelAni(0f));
            if (Instance.Mycard[0] != null)
            {
                Instance.Mycard[0].boxCollider.enabled = false;
            }
            if (Instance.Mycard[1] != null)
            {
                Instance.Mycard[1].boxCollider.enabled = false;
            }
            if (Instance.Mycard[2] != null)
            {
                Instance.Mycard[2].boxCollider.enabled = false;
            }
            if (Instance.Mycard[3] != null)
            {
                Instance.Mycard[3].boxCollider.enabled = false;
            }
            return;
        }
        // Each SwapCard plays the shuffle sound and recomputes the scores, so the sound plays
        // twice here.
        if (first < second)
        {
            this.SwapCard(Mycard[0], Mycard[2]);
            this.SwapCard(Mycard[1], Mycard[3]);
        }


    }
    /// <summary>
    /// Sorts the local player's four cards by nCardValue with compare-and-swap, lowest in slot 0.
    /// SwapCard also exchanges the Mycard entries, so later comparisons see the new order. Example:
    /// values 5, 2, 9, 1 become 2,5,9,1, then 1,5,9,2, then 1,2,9,5, and then 1,2,5,9 after four
    /// swaps. Every slot must be filled.
    /// </summary>
    public void JokboSwap()
    {
        for (int i = 0; i < 4; i++)
        {
            for (int j = i + 1; j < 4; j++)
            {
                if (Mycard[i].nCardValue > Mycard[j].nCardValue)
                {
                    SwapCard(Mycard[i], Mycard[j]);
                }

            }
        }
    }
}
