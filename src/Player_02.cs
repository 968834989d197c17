/*
 * Drives one seat's on-screen player panel in a four-card betting game: seat state, bet and result
 * money popups, the card fan and fold visuals, hand-rank labels, chat marks and emoticons. Game
 * flow calls in from GameMain_02, which supplies nMyPos, nMaxPeople, gStep and the pause flag.
 * Card sprites live in CardManager_02 and are reached through 1-based card numbers kept in
 * arrCardNum, where -1 marks an empty slot. Money animations share one pattern: instantiate a
 * prefab, fit its pad width to the gold and silver labels, register it with ActCoroutineMgr_02,
 * move it with GarnerelCoroutines, and let a callback named by string update labels and destroy
 * it. Start must run before the other methods, because it allocates the card arrays and stUser
 * that Init and CardInit write.
 */
using UnityEngine;
using System.Collections;

public class Player_02 : MonoBehaviour {

	/// <summary>
	/// Chip total for this seat. ReByIn sets it, and PlayerStandUp reads it to decide whether the
	/// local player leaves the room when it is below 1.
	/// </summary>
	public long l_Money
	{
		get;
		set;
	}
	/// <summary>
	/// Seat index as the game numbers it. It is compared with GameMain_02.nMyPos to recognise the
	/// local player's seat, and SitDownCall sends it as the seat number.
	/// </summary>
	public int index;
	/// <summary>
	/// Screen position slot, kept separate from index. Every PositionManager_02 lookup uses it
	/// together with nMaxPeople to place cards, money and count sprites.
	/// </summary>
	public int nPosNum = 0;
	public bool bPlaying = false;
	public bool bDealer = false;
	public bool bSun = false;
	/// <summary>
	/// Set only by PlayerStateSetting state 2 for non-NPC seats; state 3 and the empty states clear
	/// it.
	/// </summary>
	public bool bPlayWating = false;
	/// <summary>
	/// BookingOnOff keeps at most one of bOutWating and bStandUpWating true at a time.
	/// </summary>
	public bool bOutWating = false;
	public bool bStandUpWating = false;
	public bool bNpc = false;
	/// <summary>
	/// Makes ResultCardOpen run once per round; GameEndInit and PlayerStandUp clear it.
	/// </summary>
	public bool bCardOpen = false;
	/// <summary>
	/// Set by WinInnerOpen; WinComeBackOpen does nothing unless it is true.
	/// </summary>
	public bool bInnerOpen = false;
	/// <summary>
	/// Set by FoldEff, and a seat with it set is skipped by ResultCardOpen.
	/// </summary>
	public bool bFold = false;
	public bool bCardShake = false;
	public bool bMoveEndAlph = false;
	public bool bLoseEff = false;
	/// <summary>
	/// Gate for ReSetCard, which returns at once while this is false.
	/// </summary>
	public bool bInRoomCardShake = true;
	
	public UISprite m_sprMypad;
	public UILabel	m_lbName;
	public UILabel	m_lbLevel;
	
	public UISprite sprChatMark;
	public UISprite sprEmoticon;
	public GameObject objEffEmoticon;
	/// <summary>
	/// Five-slot pool for flying emote objects, allocated in Start and filled by InsertEffEmoPull.
	/// </summary>
	[HideInInspector]
	public GameObject[] objEffEmoPull;
	
	public UISprite sprBetMoneyBack;
	public UILabel lbBetGold;
	public UILabel lbBetSilver;
	public UISprite sprBetGold;
	public UISprite sprBetSilver;
	/// <summary>
	/// Bet total last shown on the bet pad. BetAction sets it to the running sumBetMoney, and
	/// PlayerStateSetting keeps the pad visible only while it is above 0.
	/// </summary>
	public long l_frontMoney;

	public GameObject pf_BetAction;
	public GameObject pf_BetGoldAction;

	public UIPanel panel_betAction;
	
	public UISprite sprResultMoneyBack;
	public UILabel lbResultGold;
	public UILabel lbResultSilver;
	public UISprite sprResultGold;
	public UISprite sprResultSilver;

	public UILabel lbGold;
	public UILabel lbSilver;
	public UISprite sprGold;
	public UISprite sprSilver;

	public UILabel lbHistoryGold;
	public UILabel lbHistorySilver;
	public UISprite sprHistoryGold;
	public UISprite sprHistorySilver;


	public UITexture	texProfile;
	public UISprite sprWin;		// effect
	public UISprite sprDraw;	// effect
	/// <summary>
	/// Handle of the running win animation, so that PlayerStandUp can stop it.
	/// </summary>
	Coroutine winCoroutine;
	public UISprite sprWinJokboLabelBack;
	public UISprite sprWinJokboLabelLight;
	
	public TimerGage_02 turnTimer;
	public UISprite sprBooking;
	
	/// <summary>
	/// Card number per slot, a 1-based index into CardManager_02.cardInfo and cardDummy, which is
	/// why every lookup subtracts 1; -1 marks an empty slot.
	/// </summary>
	public int[] arrCardNum;
	/// <summary>
	/// Raw card value per slot. GetJokboTeam and MyChanceCheck derive a rank index as (value - 1) %
	/// 13 and a suit group as (value - 1) / 13.
	/// </summary>
	public int[] arrCardValue;
	public CardPosType_02[] arrCardPosType;
	
	public UISprite sprMyPad;
	public UISprite m_btnInvite;
	
	public UISprite btnSit;
	
	public UISprite sprNPCBack;
	public UISprite sprNPCTipBtn;
	
	public UISprite m_sprFoldPad;
	public UISprite m_sprOverPad;
	public UISprite m_sprSitBG;
	public UISprite m_sprInviteBG;
	
	public UISprite m_sprLeftCount;
	public UISprite m_sprRightCount;
	public UISprite m_sprLeftCountBG;
	public UISprite m_sprRightCountBG;
	public UISprite m_sprJokboLabel;
	public UISprite m_sprLevelUp;
	public UISprite m_sprLevelUpBG;
	
	public UISprite	m_PlatForm;
	
	public UISprite m_sprBetting;		// betting a
	public UISprite m_sprBettingBG;		// betting a back

	public UILabel m_lbWaiting;
	public UIButton m_btnShuffle;
	public UISprite m_sprShuffleCover;
	public UILabel m_lbShuffle;
	
	/// <summary>
	/// Adds up every betMoney passed to BetAction; Init and GameEndInit zero it.
	/// </summary>
	public long m_nBetMoney; // total betmoney
	/// <summary>
	/// Frame-animation handles for the two count backgrounds. SetCountSet stops them before it
	/// starts new ones.
	/// </summary>
	Coroutine m_crtLeftCount = null;
	Coroutine m_crtRightCount = null;
	
	/// <summary>
	/// Seat occupant; a serial of -1 with an empty ID marks the seat as free.
	/// </summary>
	[HideInInspector]
	public stUSER_BASE stUser;
	[HideInInspector]
	public int nSex;
	
	/// <summary>
	/// Sum of the winnings credited by WinResActionEnd this round. Its sign chooses the style in
	/// SetResultBackSprite, and GameEndInit zeroes it.
	/// </summary>
	[HideInInspector]
	public long tempResSumMoney = 0;
	[HideInInspector]
	public long tempMyMoney;
	
	/// <summary>
	/// Last state passed to PlayerStateSetting, cast straight from the int, so a value with no
	/// switch branch is still stored.
	/// </summary>
	[HideInInspector]
	public USERSTATE_02 sitState;

	/// <summary>
	/// Hand-rank code for this seat. CardInit sets it to -1, and SetCountSet sets it to 1 on two
	/// nines with four cards. The label, sound and effect methods all switch on it.
	/// </summary>
	public int nMyJokbo = -1;
	
	private float elapseTime;

	/// <summary>
	/// Delayed call to SetWinJokboEff that WinInnerOpen starts on CardManager_02. SetWinJokboEff,
	/// WinComeBackOpen and GameEndInit clear it.
	/// </summary>
	Coroutine Crt_winJokboOpen;
	
	/// <summary>
	/// CardInit resets this to 1.
	/// </summary>
	public int nJokboMulti = 1;
	public int nTopCard = -1;
	

	/// <summary>
	/// Allocates the four card slots and the five emote slots before Init runs, because Init calls
	/// CardInit and writes stUser, and both need these objects.
	/// </summary>
	void Start () {
		arrCardNum = new int[4];
		arrCardValue = new int[4];
		arrCardPosType = new CardPosType_02[4];
		stUser = new stUSER_BASE();
		
		objEffEmoPull = new GameObject[5];
		Init();
	}
	
	/// <summary>
	/// Returns the seat to its empty defaults. StandUpSet calls it again when a player leaves the
	/// seat.
	/// </summary>
	void Init()
	{
		bPlaying = false;
		bDealer = false;
		
		bPlayWating = false;
		bOutWating = false;
		bStandUpWating = false;
		
		bCardOpen = false;
		
		CardInit();
				
		// UserPadPress compares szID with the local ID, so an empty ID never matches a seated
		// local player.
		stUser.nSERIAL = -1;
		stUser.szID = string.Empty;
		l_frontMoney = 0;
		m_nBetMoney = 0;
		
		// Passing 0 and 0 shows both count pads with digit 0 through the non-nine branch of
		// SetCountSet, since CardInit has just emptied every slot.
		SetCountSet(0, 0);
		
		// White restores the colour that FoldEff dims to half grey.
		m_sprLeftCount.color = new Color(1f,1f,1f);
		m_sprLeftCountBG.color = new Color(1f,1f,1f);
		m_sprRightCount.color = new Color(1f,1f,1f);
		m_sprRightCountBG.color = new Color(1f,1f,1f);

		// Setting state btn in player setUp
		if (gPTBuffer.curLanguage == LANGUAGE.ENGLISH) {
			m_btnInvite.spriteName = "PAD_INVITE_ENG";
			btnSit.spriteName = "PAD_SEAT_ENG";
		} else {
			m_btnInvite.spriteName = "PAD_INVITE";
			btnSit.spriteName = "PAD_SEAT";
		}
	}

	/// <summary>
	/// Drops the profile material. PlayerStandUp uses this as the callback when the pad finishes
	/// sliding away.
	/// </summary>
	public void TexSet()
	{
		texProfile.GetComponent<UITexture>().material = null;
	}
	
	void Update () {
	}

	/// <summary>
	/// Clears per-round state and visuals between hands but keeps the seated player. CardInit at
	/// the end empties the card slots, so any cleanup that still needs arrCardNum must run before
	/// this method.
	/// </summary>
	public void GameEndInit() {
		bInRoomCardShake = true;
		bCardOpen = false;
		bFold = false;
		texProfile.alpha = 1f;
		sprBetMoneyBack.gameObject.SetActive(false);
		gPTBuffer.SetGoldSilver(0, lbBetGold, sprBetGold, lbBetSilver, sprBetSilver, GOLD_SORT.CENTER);
		l_frontMoney = 0;
		m_nBetMoney = 0;
		sprResultMoneyBack.alpha = 0;
		gPTBuffer.SetGoldSilver(0, lbResultGold, sprResultGold, lbResultSilver, sprResultSilver, GOLD_SORT.CENTER);
		tempResSumMoney = 0;
		
		sprWin.gameObject.SetActive(false);
		sprDraw.gameObject.SetActive(false);
		
		m_sprJokboLabel.gameObject.SetActive(false);

		// Returns the light sprite to zero after the 720-degree spins started by the win effects.
		sprWinJokboLabelLight.transform.eulerAngles = new Vector3(0f,0f,0f);
		
		m_sprBetting.gameObject.SetActive(false);
		m_sprBettingBG.gameObject.SetActive(false);
		
		// Only the local seat has its count renderers switched back on, because SetJokboLabelAni
		// disables them. SetEnableCountSet below then hides the count objects until the next
		// count.
		if(index == GameMain_02.Instance.nMyPos)
		{
			m_sprLeftCount.enabled = true;
			m_sprLeftCountBG.enabled = true;
			m_sprRightCount.enabled = true;
			m_sprRightCountBG.enabled = true;
		}
		
		m_sprLeftCount.color = new Color(1f,1f,1f);
		m_sprLeftCountBG.color = new Color(1f,1f,1f);
		m_sprRightCount.color = new Color(1f,1f,1f);
		m_sprRightCountBG.color = new Color(1f,1f,1f);
		
		SetEnableCountSet(false);
		
		if(Crt_winJokboOpen != null)
		{
			StopCoroutine(Crt_winJokboOpen);
			Crt_winJokboOpen = null;
		}
		
		sprWinJokboLabelBack.gameObject.SetActive(false);
		
		bInnerOpen = false;
		bMoveEndAlph = false;
		CardInit();
	}
	
	/// <summary>
	/// Settles the newest card of a two- or three-card hand from its raised position into the fan
	/// over 0.5 seconds. cnt is the number of cards now held: values below 2 return at once, and a
	/// value above 4 would index past the four slots. IsCardPosPlus picks the fan direction. On the
	/// plus side, later cards step right by xRight and tilt 7.5 degrees per step. Otherwise, the
	/// newest card drops to the base position and earlier cards step left and tilt the other way.
	/// </summary>
	public void ReSetCard(int cnt)
	{		
		if(!bInRoomCardShake) return;
		if(cnt < 2) return;
		
		bInRoomCardShake = true;
		bCardShake = false;
		
		float time = 0.5f;
		
		Vector3 thirdMove = CardManager_02.Instance.xRight;
		
		// Example on the plus side with cnt 3: card 3 lands at base + 2·xRight + yBottom tilted 15
		// degrees, and card 2 is re-tilted to 7.5.
		if(PositionManager_02.Instance.IsCardPosPlus(GameMain_02.Instance.nMaxPeople, nPosNum))
		{
			thirdMove = CardManager_02.Instance.xRight;
			if(cnt == 2)
			{
				if(arrCardNum[1] != -1)
				{
					StartCoroutine(CardManager_02.Instance.ObjMove<string>(CardManager_02.Instance.cardDummy[(arrCardNum[1]) - 1], time, PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(thirdMove + CardManager_02.Instance.UpPos), PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(thirdMove), " "));
					
					CardManager_02.Instance.cardInfo[arrCardNum[1] - 1].sprMySpr.gameObject.transform.localEulerAngles = new Vector3(0f,0f,0f);
					StartCoroutine(GarnerelCoroutines.Instance.RotateZChange(CardManager_02.Instance.cardInfo[arrCardNum[1] - 1].sprMySpr, false, CardManager_02.Instance.cardInfo[arrCardNum[1] - 1].sprMySpr.gameObject.transform.localEulerAngles.z, 7.5f, time));
					
					// The slide dummy of the card that just landed is pulled back to its rest
					// offset of (-5, -20).
					CardManager_02.Instance.cardInfo[arrCardNum[1] - 1].sprDummySlide.gameObject.transform.localPosition = new Vector3(-5f, -20f, 0f);
				}
			}
			else if(cnt == 3)
			{
				if(arrCardNum[2] != -1)
				{
					StartCoroutine(CardManager_02.Instance.ObjMove<string>(CardManager_02.Instance.cardDummy[(arrCardNum[2]) - 1], time, PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector((thirdMove * 2f) + CardManager_02.Instance.yBottom + CardManager_02.Instance.UpPos ), PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector((thirdMove * 2f) + CardManager_02.Instance.yBottom) , " "));
					CardManager_02.Instance.cardInfo[arrCardNum[2] - 1].sprMySpr.gameObject.transform.localEulerAngles = new Vector3(0f,0f,0f);
					StartCoroutine(GarnerelCoroutines.Instance.RotateZChange(CardManager_02.Instance.cardInfo[arrCardNum[2] - 1].sprMySpr, false, CardManager_02.Instance.cardInfo[arrCardNum[2] - 1].sprMySpr.gameObject.transform.localEulerAngles.z, 15f, time));
				}
				if(arrCardNum[1] != -1)
				{
					CardManager_02.Instance.cardInfo[arrCardNum[1] - 1].sprMySpr.gameObject.transform.localEulerAngles = new Vector3(0f,0f,0f);
					StartCoroutine(GarnerelCoroutines.Instance.RotateZChange(CardManager_02.Instance.cardInfo[arrCardNum[1] - 1].sprMySpr, false, CardManager_02.Instance.cardInfo[arrCardNum[1] - 1].sprMySpr.gameObject.transform.localEulerAngles.z, 7.5f, time));
				}
			}
		}
		else
		{
			// On this side the newest card takes the base position, and the earlier cards are the
			// ones that move or tilt.
			thirdMove = CardManager_02.Instance.xLeft;
			if(cnt == 2)
			{
				if(arrCardNum[1] != -1)
				{
					StartCoroutine(CardManager_02.Instance.ObjMove<string>(CardManager_02.Instance.cardDummy[(arrCardNum[1]) - 1], time, PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(CardManager_02.Instance.UpPos), PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum), " "));
					CardManager_02.Instance.cardInfo[arrCardNum[1] - 1].sprMySpr.gameObject.transform.localEulerAngles = new Vector3(0f,0f,0f);
					CardManager_02.Instance.cardInfo[arrCardNum[1] - 1].sprDummySlide.gameObject.transform.localPosition = new Vector3(-5f, -20f, 0f);
				}
				if(arrCardNum[0] != -1)
				{
					CardManager_02.Instance.cardInfo[arrCardNum[0] - 1].sprMySpr.gameObject.transform.localEulerAngles = new Vector3(0f,0f,0f);
					StartCoroutine(GarnerelCoroutines.Instance.RotateZChange(CardManager_02.Instance.cardInfo[arrCardNum[0] - 1].sprMySpr, true, CardManager_02.Instance.cardInfo[arrCardNum[0] - 1].sprMySpr.gameObject.transform.localEulerAngles.z, -7.5f, time));
				}
			}
			else if(cnt == 3)
			{
				// All three slots must be filled, because this branch moves and rotates cards 1
				// and 2 as well as card 3.
				if(arrCardNum[0] != -1 && arrCardNum[1] != -1 && arrCardNum[2] != -1)
				{
					CardManager_02.Instance.cardInfo[arrCardNum[0] - 1].sprMySpr.gameObject.transform.localEulerAngles = new Vector3(0f,0f,0f);
					CardManager_02.Instance.cardInfo[arrCardNum[1] - 1].sprMySpr.gameObject.transform.localEulerAngles = new Vector3(0f,0f,0f);
					CardManager_02.Instance.cardInfo[arrCardNum[2] - 1].sprMySpr.gameObject.transform.localEulerAngles = new Vector3(0f,0f,0f);
					StartCoroutine(CardManager_02.Instance.ObjMove<string>(CardManager_02.Instance.cardDummy[(arrCardNum[2]) - 1], time, PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(CardManager_02.Instance.UpPos), PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum), " "));
					// Card 1 drops by yBottom at two xLeft steps from the base and tilts -15,
					// mirroring the plus-side third card.
					StartCoroutine(CardManager_02.Instance.ObjMove<string>(CardManager_02.Instance.cardDummy[(arrCardNum[0]) - 1], time, PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(thirdMove + CardManager_02.Instance.xLeft), PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(thirdMove + CardManager_02.Instance.xLeft + CardManager_02.Instance.yBottom), " "));
					StartCoroutine(GarnerelCoroutines.Instance.RotateZChange(CardManager_02.Instance.cardInfo[arrCardNum[0] - 1].sprMySpr, true, CardManager_02.Instance.cardInfo[arrCardNum[0] - 1].sprMySpr.gameObject.transform.localEulerAngles.z, -15f, time));
					StartCoroutine(GarnerelCoroutines.Instance.RotateZChange(CardManager_02.Instance.cardInfo[arrCardNum[1] - 1].sprMySpr, true, CardManager_02.Instance.cardInfo[arrCardNum[1] - 1].sprMySpr.gameObject.transform.localEulerAngles.z, -7.5f, time));
				}
			}
		}
		
		// After either branch, the newest card's slide action is switched off, and its slide
		// coroutine, hosted on CardManager_02, is stopped and forgotten.
		if(arrCardNum[cnt - 1] != -1)
		{
			CardManager_02.Instance.cardInfo[arrCardNum[cnt - 1] - 1].SlideDummyActionOff();
			if(CardManager_02.Instance.cardInfo[arrCardNum[cnt - 1] - 1].SrtSlide != null)
			{
				CardManager_02.Instance.StopCoroutine(CardManager_02.Instance.cardInfo[arrCardNum[cnt - 1] - 1].SrtSlide);
				CardManager_02.Instance.cardInfo[arrCardNum[cnt - 1] - 1].SrtSlide = null;
			}
		}
	}
	
	/// <summary>
	/// Applies a server seat state to the panel widgets. States 2, 3 and 4 show money, name and
	/// level for human seats and slide the pad in through PlayerSitDown. States 0, 1 and 5 clear
	/// the user identity and hide those widgets. State 99 hides everything but leaves the pad
	/// opaque. Any other value only updates sitState, the NPC back and the profile alpha.
	/// </summary>
	public void PlayerStateSetting(int state, bool npc = false)
	{
		sprNPCBack.gameObject.SetActive(npc);
		texProfile.alpha = 1f;
		this.sitState = (USERSTATE_02)state;
		
		switch(state)
		{
		// Works like state 0, but with both the sit and invite buttons hidden, so the seat offers
		// no action.
		case 5:
			bPlaying = false;
			bPlayWating = false;
			
			// The bet pad stays visible while a bet total from this round is still recorded.
			if(l_frontMoney > 0)
				sprBetMoneyBack.gameObject.SetActive(true);
			else
				sprBetMoneyBack.gameObject.SetActive(false);
			sprResultMoneyBack.gameObject.SetActive(false);
			
			lbHistoryGold.gameObject.SetActive(false);
			sprHistoryGold.gameObject.SetActive(false);
			lbHistorySilver.gameObject.SetActive(false);
			sprHistorySilver.gameObject.SetActive(false);
			
			lbGold.gameObject.SetActive(false);
			sprGold.gameObject.SetActive(false);
			lbSilver.gameObject.SetActive(false);
			sprSilver.gameObject.SetActive(false);
			m_lbName.gameObject.SetActive(false);
			m_lbLevel.gameObject.SetActive(false);

			m_sprMypad.gameObject.SetActive(false);
			
			SetEnableCountSet(false);
			
			if(stUser != null)
			{
				stUser.nSERIAL = -1;
				stUser.szID = "";
			}
			
			btnSit.gameObject.SetActive(false);
			m_sprSitBG.gameObject.SetActive(false);
			m_btnInvite.gameObject.SetActive(false);
			m_sprInviteBG.gameObject.SetActive(false);
			sprMyPad.alpha = 0f;
			
			break;
			
		case 0: // empty
			bPlaying = false;
			bPlayWating = false;
			
			if(l_frontMoney > 0)
				sprBetMoneyBack.gameObject.SetActive(true);
			else
				sprBetMoneyBack.gameObject.SetActive(false);
			sprResultMoneyBack.gameObject.SetActive(false);
			
			lbHistoryGold.gameObject.SetActive(false);
			sprHistoryGold.gameObject.SetActive(false);
			lbHistorySilver.gameObject.SetActive(false);
			sprHistorySilver.gameObject.SetActive(false);
			
			lbGold.gameObject.SetActive(false);
			sprGold.gameObject.SetActive(false);
			lbSilver.gameObject.SetActive(false);
			sprSilver.gameObject.SetActive(false);
			m_lbName.gameObject.SetActive(false);
			m_lbLevel.gameObject.SetActive(false);

			m_sprMypad.gameObject.SetActive(false);
			
			SetEnableCountSet(false);
			
			if(stUser != null)
			{
				stUser.nSERIAL = -1;
				stUser.szID = "";
			}
			
			// my pos check
			if(GameMain_02.Instance.nMyPos != -1)
			{
				// Once the local player holds a seat, an empty chair offers an invite instead of a
				// sit button.
				btnSit.gameObject.SetActive(false);
				m_sprSitBG.gameObject.SetActive(false);
				m_btnInvite.gameObject.SetActive(true);
				m_sprInviteBG.gameObject.SetActive(false);
				sprMyPad.alpha = 0f;
				
			}else
			{
				btnSit.gameObject.SetActive(true);
				m_sprSitBG.gameObject.SetActive(false);
				m_btnInvite.gameObject.SetActive(false);
				m_sprInviteBG.gameObject.SetActive(false);
				sprMyPad.alpha = 0f;
			}
			
			break;
			
		case 1: // sit down with no ready
			bPlaying = false;
			bPlayWating = false;
			
			if(l_frontMoney > 0)
				sprBetMoneyBack.gameObject.SetActive(true);
			else
				sprBetMoneyBack.gameObject.SetActive(false);
			sprResultMoneyBack.gameObject.SetActive(false);
			
			lbHistoryGold.gameObject.SetActive(false);
			sprHistoryGold.gameObject.SetActive(false);
			lbHistorySilver.gameObject.SetActive(false);
			sprHistorySilver.gameObject.SetActive(false);
			
			lbGold.gameObject.SetActive(false);
			sprGold.gameObject.SetActive(false);
			lbSilver.gameObject.SetActive(false);
			sprSilver.gameObject.SetActive(false);
			
			m_lbName.gameObject.SetActive(false);
			m_lbLevel.gameObject.SetActive(false);

			m_sprMypad.gameObject.SetActive(false);
			
			SetEnableCountSet(false);
			
			if(stUser != null)
			{
				stUser.nSERIAL = -1;
				stUser.szID = "";
			}
			
			if(GameMain_02.Instance.nMyPos != -1)
			{
				btnSit.gameObject.SetActive(false);
				m_sprSitBG.gameObject.SetActive(false);
				m_btnInvite.gameObject.SetActive(true);
				m_sprInviteBG.gameObject.SetActive(false);
				sprMyPad.alpha = 0f;
				
			}else
			{
				btnSit.gameObject.SetActive(true);
				m_sprSitBG.gameObject.SetActive(false);
				m_btnInvite.gameObject.SetActive(false);
				m_sprInviteBG.gameObject.SetActive(false);
				sprMyPad.alpha = 0f;
			}
			
			break;
			
		case 2:
			
			if(l_frontMoney > 0)
				sprBetMoneyBack.gameObject.SetActive(true);
			else
				sprBetMoneyBack.gameObject.SetActive(false);
			sprResultMoneyBack.gameObject.SetActive(false);
			
			
			// The local seat is recognised by comparing the name label text with the local ID, so
			// the name must already be set when this state arrives.
			if(GameMain_02.Instance.szMyID == m_lbName.text)
			{
				m_sprMypad.gameObject.SetActive(true);
				SetEnableCountSet(false);
			}
			else
			{
				lbHistoryGold.gameObject.SetActive(false);
				sprHistoryGold.gameObject.SetActive(false);
				lbHistorySilver.gameObject.SetActive(false);
				sprHistorySilver.gameObject.SetActive(false);

				m_sprMypad.gameObject.SetActive(false);

				SetEnableCountSet(false);
			}
			// In this state NPC seats keep their money and name hidden and their playing flags
			// unchanged.
			if(!bNpc)
			{
				lbGold.gameObject.SetActive(true);
				sprGold.gameObject.SetActive(true);
				lbSilver.gameObject.SetActive(true);
				sprSilver.gameObject.SetActive(true);
				m_lbName.gameObject.SetActive(true);
				m_lbLevel.gameObject.SetActive(true);
				
				bPlayWating = true;
				bPlaying = false;
			}

			btnSit.gameObject.SetActive(false);
			m_sprSitBG.gameObject.SetActive(false);
			m_btnInvite.gameObject.SetActive(false);
			m_sprInviteBG.gameObject.SetActive(false);
			sprMyPad.alpha = 1f;
			PlayerSitDown();
			
			break;

		case 3: // sit down and ready
			bPlaying = true;
			bPlayWating = false;
			
			if(l_frontMoney > 0)
				sprBetMoneyBack.gameObject.SetActive(true);
			else
				sprBetMoneyBack.gameObject.SetActive(false);
			sprResultMoneyBack.gameObject.SetActive(false);
			
			if(GameMain_02.Instance.szMyID == m_lbName.text)
			{
				m_sprMypad.gameObject.SetActive(true);
				SetEnableCountSet(false);
			}
			else
			{
				lbHistoryGold.gameObject.SetActive(false);
				sprHistoryGold.gameObject.SetActive(false);
				lbHistorySilver.gameObject.SetActive(false);
				sprHistorySilver.gameObject.SetActive(false);
				m_sprMypad.gameObject.SetActive(false);
				SetEnableCountSet(false);
			}
			// Unlike state 2, states 3 and 4 also set money and name visibility for NPC seats,
			// hiding them.
			lbGold.gameObject.SetActive(!bNpc);
			sprGold.gameObject.SetActive(!bNpc);
			lbSilver.gameObject.SetActive(!bNpc);
			sprSilver.gameObject.SetActive(!bNpc);
			m_lbName.gameObject.SetActive(!bNpc);
			m_lbLevel.gameObject.SetActive(!bNpc);
			
			btnSit.gameObject.SetActive(false);
			m_sprSitBG.gameObject.SetActive(false);
			m_btnInvite.gameObject.SetActive(false);
			m_sprInviteBG.gameObject.SetActive(false);
			sprMyPad.alpha = 1f;
			PlayerSitDown();

			

			break;
			
		case 4: // standup booking
			bPlaying = true;
			bPlayWating = false;
			
			if(l_frontMoney > 0)
				sprBetMoneyBack.gameObject.SetActive(true);
			else
				sprBetMoneyBack.gameObject.SetActive(false);
			sprResultMoneyBack.gameObject.SetActive(false);
			
			if(GameMain_02.Instance.szMyID == m_lbName.text)
			{
				m_sprMypad.gameObject.SetActive(true);
				SetEnableCountSet(false);
			}
			else
			{
				lbHistoryGold.gameObject.SetActive(false);
				sprHistoryGold.gameObject.SetActive(false);
				lbHistorySilver.gameObject.SetActive(false);
				sprHistorySilver.gameObject.SetActive(false);
				m_sprMypad.gameObject.SetActive(false);
				SetEnableCountSet(false);
			}

			lbGold.gameObject.SetActive(!bNpc);
			sprGold.gameObject.SetActive(!bNpc);
			lbSilver.gameObject.SetActive(!bNpc);
			sprSilver.gameObject.SetActive(!bNpc);
			m_lbName.gameObject.SetActive(!bNpc);
			m_lbLevel.gameObject.SetActive(!bNpc);

			btnSit.gameObject.SetActive(false);
			m_sprSitBG.gameObject.SetActive(false);
			m_btnInvite.gameObject.SetActive(false);
			m_sprInviteBG.gameObject.SetActive(false);
			sprMyPad.alpha = 1f;
			PlayerSitDown();
			
			break;
			
		case 99: // already up => invisible state
			bPlaying = false;
			bPlayWating = false;
			
			btnSit.gameObject.SetActive(false);
			m_sprSitBG.gameObject.SetActive(false);
			m_btnInvite.gameObject.SetActive(false);
			m_sprInviteBG.gameObject.SetActive(false);
			// The pad stays opaque here. PlayerSitDown then returns early if the pad already rests
			// at its home height.
			sprMyPad.alpha = 1f;

			sprBetMoneyBack.gameObject.SetActive(false);
			sprResultMoneyBack.gameObject.SetActive(false);
			
			lbHistoryGold.gameObject.SetActive(false);
			sprHistoryGold.gameObject.SetActive(false);
			lbHistorySilver.gameObject.SetActive(false);
			sprHistorySilver.gameObject.SetActive(false);
			
			lbGold.gameObject.SetActive(false);
			sprGold.gameObject.SetActive(false);
			lbSilver.gameObject.SetActive(false);
			sprSilver.gameObject.SetActive(false);
			m_lbName.gameObject.SetActive(false);
			m_lbLevel.gameObject.SetActive(false);

			m_sprMypad.gameObject.SetActive(false);
			SetEnableCountSet(false);
			
			PlayerSitDown();
			
			break;
		}
	}
	
	public void BookingOnOff(bool onoff, int kind) // kind : booking kind 0 = exit 1 = standUp
	{
		// Only one booking kind is kept: setting one clears the other flag, and onoff also shows
		// or hides the shared sign.
		if(kind == 0)
		{
			bStandUpWating = false;
			bOutWating = onoff;
			sprBooking.spriteName = "SIGN_EXIT";
		} else {
			bOutWating = false;
			bStandUpWating = onoff;
			sprBooking.spriteName = "SIGN_STANDUP";
		}
		sprBooking.gameObject.SetActive(onoff);
	}
	
	/// <summary>
	/// Forwards to the seat's turn timer; time defaults to 5 seconds.
	/// </summary>
	public void SetTimerOnOff(bool onoff, float time = 5f)
	{
		turnTimer.SetTimerOnOff(onoff, time);
	}
	
	public void SetTimerGage(float per)
	{
		turnTimer.SetTimerGage(per);
	}
	
	
	public void NPCSetting(bool onoff)
	{
		bNpc = onoff;
		
		sprNPCBack.gameObject.SetActive(onoff);
	}
	
	/// <summary>
	/// Shows the per-action difference on the history labels.
	/// </summary>
	public void SetGapMoney(long gapMoney)
	{
		gPTBuffer.SetGoldSilver(gapMoney, lbHistoryGold, sprHistoryGold, lbHistorySilver, sprHistorySilver, GOLD_SORT.CENTER);
	}
	
	public void BetFold()
	{
		FoldEff();
	}
	
	/// <summary>
	/// Shows the action tag above the seat, and all raise variants share one label. For any button
	/// not listed, the objects stay active but both renderers are disabled. MakePixelPerfect
	/// resizes the tag to whichever sprite is set.
	/// </summary>
	public void SetBettingLabel(BTN_IDX_02 bIdx)
	{
		m_sprBetting.gameObject.SetActive(true);
		m_sprBettingBG.gameObject.SetActive(true);
		
		string szText = string.Empty;
		switch( bIdx )
		{
			
			case BTN_IDX_02.BTN_RAISE:
			case BTN_IDX_02.BTN_RAISE_POT:
			case BTN_IDX_02.BTN_RAISE_34:
			case BTN_IDX_02.BTN_RAISE_12:
			case BTN_IDX_02.BTN_RAISE_OK:
			case BTN_IDX_02.BTN_RAISE_X3:
			case BTN_IDX_02.BTN_RAISE_X5:
				szText = "LABEL_RAISE";
				m_sprBetting.enabled = true;
				m_sprBettingBG.enabled = true;
				m_sprBetting.spriteName = szText;
				break;
			case BTN_IDX_02.BTN_CHECK:
				szText = "LABEL_CHECK";
				m_sprBetting.enabled = true;
				m_sprBettingBG.enabled = true;
				m_sprBetting.spriteName = szText;
				break;
			case BTN_IDX_02.BTN_CALL:
				szText = "LABEL_CALL";
				m_sprBetting.enabled = true;
				m_sprBettingBG.enabled = true;
				m_sprBetting.spriteName = szText;
				break;
			case BTN_IDX_02.BTN_FOLD:
				szText = "LABEL_FOLD";
				m_sprBetting.enabled = true;
				m_sprBettingBG.enabled = true;
				m_sprBetting.spriteName = szText;
				break;
			case BTN_IDX_02.BTN_RAISE_ALLIN:
				szText = "LABEL_ALLIN";
				m_sprBetting.enabled = true;
				m_sprBettingBG.enabled = true;
				m_sprBetting.spriteName = szText;
				break;
			
			default:
				m_sprBetting.enabled = false;
				m_sprBettingBG.enabled = false;
				break;
		}
		
		m_sprBetting.MakePixelPerfect();
	}
	
	/// <summary>
	/// Toggles the renderers only and leaves the objects active.
	/// </summary>
	public void EnableBettingLabel(bool bEnable)
	{
		m_sprBetting.enabled = bEnable;
		m_sprBettingBG.enabled = bEnable;
	}
	
	/// <summary>
	/// Handles one betting action. The money labels get resultMoney, the history labels get
	/// gapMoney, BetAction animates the amount popup, and SetGoldMoneyAction flies chips to the bet
	/// spot. A blind chip ends 15 units higher and takes 1 second instead of 0.5.
	/// </summary>
	public void Betting(long betMoney, long gapMoney, long sumBetMoney, long resultMoney, BTN_IDX_02 bIdx, bool bBlind = false)
	{
		gPTBuffer.SetGoldSilver(resultMoney, lbGold, sprGold, lbSilver, sprSilver, GOLD_SORT.CENTER);
		
		SetGapMoney(gapMoney);
		BetAction(betMoney, sumBetMoney, bIdx);
		
		if(bBlind)
			SetGoldMoneyAction(betMoney, PositionManager_02.Instance.GetBetMoneyPos(GameMain_02.Instance.nMaxPeople, nPosNum), PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(0f, 15f, 0f)), 1f);
		else
			SetGoldMoneyAction(betMoney, PositionManager_02.Instance.GetBetMoneyPos(GameMain_02.Instance.nMaxPeople, nPosNum), PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(0f, 0f, 0f)), 0.5f);
		
		// check All in
		if(resultMoney < 1)
		{
			// A remaining balance below 1 replaces the pressed button with the all-in label. For
			// example, calling with the last 500 leaves 0 and shows all-in.
			SetBettingLabel(BTN_IDX_02.BTN_RAISE_ALLIN);
		}
		else
		{
			SetBettingLabel(bIdx);
			
		}
	}

	/// <summary>
	/// Spawns a floating bet popup at the money label, fills it with betMoney, sizes it, and moves
	/// it from the money position to the bet position over 0.3 seconds. BetActionEnd then receives
	/// sumBetMoney and bIdx through resultMoneySet_02. A check produces no popup at all.
	/// </summary>
	private void BetAction(long betMoney, long sumBetMoney, BTN_IDX_02 bIdx)
	{
		if(bIdx == BTN_IDX_02.BTN_CHECK )
			return;
			
		GameObject resultGO = Instantiate(pf_BetAction) as GameObject;
		// The timestamp makes each popup's name distinct in the hierarchy.
		resultGO.name = index + "p's betAction-" + bIdx + System.DateTime.Now;
		resultGO.transform.parent = panel_betAction.transform;
		resultGO.transform.localScale = new Vector3(1f, 1f, 1f);
		resultGO.transform.position = lbGold.transform.position;
		gPTBuffer.SetGoldSilver(betMoney, resultGO.transform.FindChild("L_BETACTIONGOLD").GetComponent<UILabel>(), resultGO.transform.FindChild("S_BETACTIONGOLD").GetComponent<UISprite>(), resultGO.transform.FindChild("L_BETACTIONSILVER").GetComponent<UILabel>(), resultGO.transform.FindChild("S_BETACTIONSILVER").GetComponent<UISprite>(), GOLD_SORT.CENTER);
		
		// The amounts are hidden for a check, or for an any-call whose running total is still 0.
		resultGO.transform.FindChild("L_BETACTIONGOLD").gameObject.SetActive(( (bIdx == BTN_IDX_02.BTN_CHECK) || ((bIdx == BTN_IDX_02.BTN_ANYCALL) && (sumBetMoney == 0)) ) ? false : true );
		resultGO.transform.FindChild("S_BETACTIONGOLD").gameObject.SetActive(( (bIdx == BTN_IDX_02.BTN_CHECK) || ((bIdx == BTN_IDX_02.BTN_ANYCALL) && (sumBetMoney == 0)) ) ? false : true );
		resultGO.transform.FindChild("L_BETACTIONSILVER").gameObject.SetActive(( (bIdx == BTN_IDX_02.BTN_CHECK) || ((bIdx == BTN_IDX_02.BTN_ANYCALL) && (sumBetMoney == 0)) ) ? false : true );
		resultGO.transform.FindChild("S_BETACTIONSILVER").gameObject.SetActive(( (bIdx == BTN_IDX_02.BTN_CHECK) || ((bIdx == BTN_IDX_02.BTN_ANYCALL) && (sumBetMoney == 0)) ) ? false : true );
		
		if(bIdx == BTN_IDX_02.BTN_CHECK )
			return;
		
		// BetManager_02 picks the pad sprite from the button and the running total.
		resultGO.GetComponent<UISprite>().spriteName = BetManager_02.Instance.GetBTNSprName(bIdx ,sumBetMoney);

		// Starts from a 208 by 48 base, and MakePixelPerfect and the width fit below adjust it.
		resultGO.GetComponent<UISprite>().width = 208;
		resultGO.GetComponent<UISprite>().height = 48;
		resultGO.GetComponent<UISprite>().MakePixelPerfect();

		// Width fit: the gold label is pinned left and the coin sprite right, then width = |gold
		// x| + |coin x| + 60, raised to at least 130. The silver coin is measured when it is
		// enabled, otherwise the gold coin. Example: gold at -40 and coin at 35 give 75 + 60 =
		// 135; gold at -20 and coin at 30 give 110, raised to 130.
		if(resultGO.transform.FindChild("S_BETACTIONSILVER").GetComponent<UISprite>().enabled)
		{
			resultGO.transform.FindChild("L_BETACTIONGOLD").GetComponent<UILabel>().pivot = UIWidget.Pivot.Left;
			resultGO.transform.FindChild("S_BETACTIONSILVER").GetComponent<UISprite>().pivot = UIWidget.Pivot.Right;
			
			float x = resultGO.transform.FindChild("L_BETACTIONGOLD").transform.localPosition.x;
			float y = resultGO.transform.FindChild("S_BETACTIONSILVER").transform.localPosition.x;
			int intNum = 0;
			int final = 0;
			
			if (x < 0) x *= -1;
			if (y < 0) y *= -1;
			intNum = (int)(x + y);
			final = intNum + 60;
			
			if(final < 130)
			{
				final = 130;
			}
			
			resultGO.GetComponent<UISprite>().width = final;
			
		}else{
			resultGO.transform.FindChild("L_BETACTIONGOLD").GetComponent<UILabel>().pivot = UIWidget.Pivot.Left;
			resultGO.transform.FindChild("S_BETACTIONGOLD").GetComponent<UISprite>().pivot = UIWidget.Pivot.Right;
			
			float x = resultGO.transform.FindChild("L_BETACTIONGOLD").transform.localPosition.x;
			float y = resultGO.transform.FindChild("S_BETACTIONGOLD").transform.localPosition.x;
			int intNum = 0;
			int final = 0;
			
			if (x < 0) x *= -1;
			if (y < 0) y *= -1;
			intNum = (int)(x + y);
			final = intNum + 60;
			
			if(final < 130)
			{
				final = 130;
			}
			
			resultGO.GetComponent<UISprite>().width = final;
		}

		ActCoroutineMgr_02.Instance.AddCrtObj(resultGO);

		resultMoneySet_02 resultSet = new resultMoneySet_02();
		resultSet.resultGO = resultGO;
		resultSet.endMoney = sumBetMoney;
		resultSet.bIdx = bIdx;

		// The popup starts at 0.3 alpha and fades in over 0.1 seconds while it travels.
		resultGO.GetComponent<UISprite>().alpha = 0.3f;
		StartCoroutine(GarnerelCoroutines.Instance.AlphaChange(resultGO.GetComponent<UISprite>(), true, 0.1f));
		StartCoroutine(GarnerelCoroutines.Instance.ObjGlobalMoveNormal<resultMoneySet_02>(resultGO, 0.3f, PositionManager_02.Instance.GetMoneyPos(GameMain_02.Instance.nMaxPeople, nPosNum), PositionManager_02.Instance.GetBetMoneyPos(GameMain_02.Instance.nMaxPeople, nPosNum), resultSet, "BetActionEnd", gameObject));

		// The bet pad flashes frames 1 to 6 of the button sprite after 0.5 seconds, around when
		// the popup arrives.
		StartCoroutine(AniSprite(sprBetMoneyBack, resultGO.GetComponent<UISprite>().spriteName, 0.5f, 0.1f, 1, 6));

		// While the game is paused, each started animation is reported to ActCoroutineMgr_02
		// through UseCrtPlayer; the same pattern recurs throughout this class.
		if(GameMain_02.Instance.bPauseOn) ActCoroutineMgr_02.Instance.UseCrtPlayer();

		// l_frontMoney takes the new running total, while m_nBetMoney adds this bet to earlier
		// ones. For example, a 100 bet followed by a 300 raise leaves m_nBetMoney at 400.
		l_frontMoney = sumBetMoney;
		m_nBetMoney += betMoney;
	}
	
	/// <summary>
	/// Plays a numbered sprite sequence after StartTime seconds. It shows name+startFrame, advances
	/// one frame every frameSpeed seconds up to endFrame, then restores the bare name. Frames 1 to
	/// 6 at 0.1 seconds last about 0.5 seconds and end on the unnumbered sprite.
	/// </summary>
	IEnumerator AniSprite(UISprite img, string name, float StartTime, float frameSpeed, int startFrame, int endFrame)
	{
		yield return new WaitForSeconds(StartTime);
		yield return new WaitForEndOfFrame();

		float frameTime = frameSpeed;
		int spriteNum = startFrame;
		
		img.spriteName = (name + spriteNum);

		// Each step advances only one frame, so a slow frame longer than frameSpeed does not skip
		// sprites.
		while(spriteNum < endFrame)
		{
			frameTime -= Time.deltaTime;
			
			if(frameTime <= 0.0f)
			{
				spriteNum ++;
				frameTime = frameSpeed;
				img.spriteName = (name + spriteNum);
			}

			yield return new WaitForEndOfFrame();
		}
		
		img.spriteName = (name);
	}
	
	/// <summary>
	/// Callback for when the bet popup lands. For the local seat, it hides the booked-action marker
	/// matching the button: the fold group uses slot 0, call or check slot 1, any-call or raise
	/// slot 2. It then writes the total onto the bet pad, fits the pad width as BetAction does,
	/// sets pad visibility from the game step, and destroys the popup.
	/// </summary>
	public void BetActionEnd(resultMoneySet_02 pInfo)
	{
		if(index == GameMain_02.Instance.nMyPos)
		{
			int num = -1;
			if(pInfo.bIdx == BTN_IDX_02.BTN_FOLD || pInfo.bIdx == BTN_IDX_02.BTN_CHECKFOLD) num = 0;
			else if(pInfo.bIdx == BTN_IDX_02.BTN_CALL || pInfo.bIdx == BTN_IDX_02.BTN_CHECK) num = 1;
			else if(pInfo.bIdx == BTN_IDX_02.BTN_ANYCALL || pInfo.bIdx == BTN_IDX_02.BTN_RAISE || pInfo.bIdx == BTN_IDX_02.BTN_RAISE_OK) num = 2;
			if(num != -1)
				BetManager_02.Instance.spr_BetBook[num].gameObject.SetActive(false);
		}

		gPTBuffer.SetGoldSilver(pInfo.endMoney, lbBetGold, sprBetGold, lbBetSilver, sprBetSilver, GOLD_SORT.CENTER);
		
		sprBetMoneyBack.spriteName = BetManager_02.Instance.GetBTNSprName(pInfo.bIdx, pInfo.endMoney);
		lbBetGold.gameObject.SetActive( ((pInfo.bIdx == BTN_IDX_02.BTN_CHECK) || ((pInfo.bIdx == BTN_IDX_02.BTN_ANYCALL) && (pInfo.endMoney == 0)) ) ? false : true );
		lbBetSilver.gameObject.SetActive( ((pInfo.bIdx == BTN_IDX_02.BTN_CHECK) || ((pInfo.bIdx == BTN_IDX_02.BTN_ANYCALL) && (pInfo.endMoney == 0)) ) ? false : true );
		sprBetGold.gameObject.SetActive( ((pInfo.bIdx == BTN_IDX_02.BTN_CHECK) || ((pInfo.bIdx == BTN_IDX_02.BTN_ANYCALL) && (pInfo.endMoney == 0)) ) ? false : true );
		sprBetSilver.gameObject.SetActive( ((pInfo.bIdx == BTN_IDX_02.BTN_CHECK) || ((pInfo.bIdx == BTN_IDX_02.BTN_ANYCALL) && (pInfo.endMoney == 0)) ) ? false : true );

		if(pInfo.bIdx == BTN_IDX_02.BTN_CHECK )
			return;

		sprBetMoneyBack.width = 208;
		sprBetMoneyBack.height = 48;
		sprBetMoneyBack.MakePixelPerfect();
		
		if(sprBetSilver.enabled)
		{
			lbBetGold.pivot = UIWidget.Pivot.Left;
			sprBetSilver.pivot = UIWidget.Pivot.Right;
			
			float x = lbBetGold.transform.localPosition.x;
			float y = sprBetSilver.transform.localPosition.x;
			int intNum = 0;
			int final = 0;
			
			if (x < 0) x *= -1;
			if (y < 0) y *= -1;
			intNum = (int)(x + y);
			final = intNum + 60;
			
			if(final < 130)
			{
				final = 130;
			}
			
			sprBetMoneyBack.width = final;
		}else{
			lbBetGold.pivot = UIWidget.Pivot.Left;
			sprBetGold.pivot = UIWidget.Pivot.Right;
			
			float x = lbBetGold.transform.localPosition.x;
			float y = sprBetGold.transform.localPosition.x;
			int intNum = 0;
			int final = 0;
			
			if (x < 0) x *= -1;
			if (y < 0) y *= -1;
			intNum = (int)(x + y);
			final = intNum + 60;
			
			if(final < 130)
			{
				final = 130;
			}
			
			sprBetMoneyBack.width = final;
		}

		Debug.Log(index + "player betting:" + GameMain_02.Instance.bPotCollect + ":" + GameMain_02.Instance.gStep);
		// The pad is shown only inside the betting windows of the step sequence, and never while
		// the pot is being collected. In the two later windows, it also waits for the matching
		// card deal to finish.
		if(GameMain_02.Instance.gStep >= eGAMESTEP.BETTING_FIRST && GameMain_02.Instance.gStep < eGAMESTEP.LAST_PRE_ROUND_END)
		{
			sprBetMoneyBack.gameObject.SetActive(!GameMain_02.Instance.bPotCollect);

		}else if(GameMain_02.Instance.gStep >= eGAMESTEP.RESHARE_CARD_END  && GameMain_02.Instance.gStep < eGAMESTEP.CARD_THIRD_SETTING_WAIT)
		{
			if(CardManager_02.Instance.cardShareEnd)
			{
				sprBetMoneyBack.gameObject.SetActive(!GameMain_02.Instance.bPotCollect);
			}

		}else if(GameMain_02.Instance.gStep >= eGAMESTEP.CARD_THIRD_SLIDE_END  && GameMain_02.Instance.gStep < eGAMESTEP.BETTING_THIRD)
		{
			if(CardManager_02.Instance.thirdCardShareEnd)
			{
				sprBetMoneyBack.gameObject.SetActive(!GameMain_02.Instance.bPotCollect);
			}
		}

		Destroy(pInfo.resultGO);
	}
	
	/// <summary>
	/// Plays the win sound only for the local seat and starts the win frame effect, keeping its
	/// handle in winCoroutine.
	/// </summary>
	public void WinEff()
	{
		if(index == GameMain_02.Instance.nMyPos)
			Sound_02.Instance.play(SOUNDIDX_02.RESULT_WIN);

		sprWin.gameObject.SetActive(true);
		sprWin.alpha = 1f;
		winCoroutine = StartCoroutine(GarnerelCoroutines.Instance.EffSprite(sprWin, "WIN_", 1, 0.1f, 25, null, true, false, 16, 25, 10, true, false));
	}
	
	public void DrawEff()
	{
		sprDraw.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// A loss dims the cards with shade level 2, the same level FoldEff uses.
	/// </summary>
	public void LoseEff()
	{
		if(index == GameMain_02.Instance.nMyPos)
			Sound_02.Instance.play(SOUNDIDX_02.RESULT_LOSE);

		SetCardShade(2);
	}

	/// <summary>
	/// Marks the seat folded. The cards are shaded and collapsed by SetFoldCard, the local seat's
	/// counts go half grey, the profile fades to 0.5 and the bet pad is hidden. Setting bFold keeps
	/// ResultCardOpen from revealing these cards.
	/// </summary>
	public void FoldEff()
	{
		SetCardShade(2);

		SetFoldCard();

		if(index == GameMain_02.Instance.nMyPos)
		{
			m_sprLeftCount.color = new Color(0.5f,0.5f,0.5f);
			m_sprLeftCountBG.color = new Color(0.5f,0.5f,0.5f);
			m_sprRightCount.color = new Color(0.5f,0.5f,0.5f);
			m_sprRightCountBG.color = new Color(0.5f,0.5f,0.5f);
		}		

		texProfile.alpha = 0.5f;
		bFold = true;
		sprBetMoneyBack.gameObject.SetActive(false);
	}
	
	IEnumerator FoldEnd()
	{
		yield return new WaitForSeconds(0.5f);
		m_sprFoldPad.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Starts a count animation on the given labels from startMoney to endMoney.
	/// </summary>
	public void MoneyEff(long startMoney, long endMoney, float time, UILabel lb_Gold, UISprite spr_Gold, UILabel lb_Silver, UISprite spr_Silver)
	{
		StartCoroutine(moneyChange(startMoney, endMoney, time, lb_Gold, spr_Gold, lb_Silver, spr_Silver));
	}
	
	/// <summary>
	/// Interpolates linearly: each frame shows startMoney + gap × elapsed / time, truncated to a
	/// whole amount. Example: counting from 1000 to 3000 over 1 second shows 1500 at 0.25 seconds.
	/// Elapsed time is clamped to time on the last step, so the last frame applies the full gap.
	/// </summary>
	IEnumerator moneyChange(long startMoney, long endMoney, float time, UILabel lb_Gold, UISprite spr_Gold, UILabel lb_Silver, UISprite spr_Silver)
	{
		yield return new WaitForSeconds(0.0001f);
		
		float elapseTime = 0.0f;
		long gap = endMoney - startMoney;

		while(elapseTime < time)
		{
			elapseTime += Time.deltaTime;
			
			if(elapseTime > time)
				elapseTime = time;

			float calMoney = gap * (elapseTime / time);
			gPTBuffer.SetGoldSilver(startMoney + (long)calMoney, lb_Gold, spr_Gold, lb_Silver, spr_Silver, GOLD_SORT.CENTER);

			yield return new WaitForEndOfFrame();
		}
	}
	
	/// <summary>
	/// Styles the result pad by sign. Zero or positive winnings get white text and a frame flash; a
	/// negative total gets black text and no flash.
	/// </summary>
	public void SetResultBackSprite()
	{
		if(tempResSumMoney >= 0)
		{
			sprResultMoneyBack.spriteName = "PAD_BET";
			lbResultGold.color = Color.white;
			sprResultGold.color = Color.white;
			lbResultSilver.color = Color.white;
			sprResultSilver.color = Color.white;
			StartCoroutine(AniSprite(sprResultMoneyBack, "PAD_BET", 0f, 0.1f, 1, 6));
		}
		else
		{				
			sprResultMoneyBack.spriteName = "PAD_BET";
			lbResultGold.color = Color.black;
			sprResultGold.color = Color.black;
			lbResultSilver.color = Color.black;
			sprResultSilver.color = Color.black;
		}
	}
	
	/// <summary>
	/// Waits delayTime seconds, then calls ResultMoneyTakeAction without a delay, so the action
	/// runs on this second pass.
	/// </summary>
	IEnumerator ActionDelay(int winKind, long actionMoney, long payMoney, float time, Vector3 startPos, Vector3 endPos, float delayTime = 0f)
	{
		yield return new WaitForSeconds(0.0001f);

		float elapseTime = 0.0f;
		while(elapseTime < delayTime)
		{
			elapseTime += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
		
		ResultMoneyTakeAction(winKind, actionMoney, payMoney, time, startPos, endPos);
	}
	
	/// <summary>
	/// Sends a result amount from startPos to endPos. winKind 2 is credited on arrival through
	/// WinResActionEnd. Kinds 3 and 5 hide the bet pad and only destroy the popup on arrival, and
	/// kind 3 also flies chips. A positive delayTime defers the whole call through ActionDelay.
	/// </summary>
	public void ResultMoneyTakeAction(int winKind, long actionMoney, long payMoney, float time, Vector3 startPos, Vector3 endPos, float delayTime = 0f)
	{
		if(delayTime > 0f)
		{
			StartCoroutine(ActionDelay(winKind, actionMoney, payMoney, time, startPos, endPos, delayTime));
			// The deferred call is reported to ActCoroutineMgr_02 right away, before the delay
			// runs.
			ActCoroutineMgr_02.Instance.UseCrtPlayer();
			return;
		}
		
		GameObject resultGO = Instantiate(pf_BetAction) as GameObject;
		resultGO.name = index + "player's resAction-" + winKind + ":" + GameMain_02.Instance.gStep;
		
		resultGO.transform.parent = panel_betAction.transform;
		resultGO.transform.localScale = new Vector3(1f, 1f, 1f);
		resultGO.transform.position = startPos;
		gPTBuffer.SetGoldSilver(actionMoney, resultGO.transform.FindChild("L_BETACTIONGOLD").GetComponent<UILabel>(), resultGO.transform.FindChild("S_BETACTIONGOLD").GetComponent<UISprite>(), resultGO.transform.FindChild("L_BETACTIONSILVER").GetComponent<UILabel>(), resultGO.transform.FindChild("S_BETACTIONSILVER").GetComponent<UISprite>(), GOLD_SORT.CENTER);

		//listing
		ActCoroutineMgr_02.Instance.AddCrtObj(resultGO);
		
		resultMoneySet_02 resultSet = new resultMoneySet_02();
		resultSet.resultGO = resultGO;
		// money carries actionMoney to WinResActionEnd, which adds it to tempResSumMoney.
		resultSet.money = actionMoney;

		if(winKind == 2)	//resultGO move
		{
			gPTBuffer.SetGoldSilver(actionMoney, resultGO.transform.FindChild("L_BETACTIONGOLD").GetComponent<UILabel>(), resultGO.transform.FindChild("S_BETACTIONGOLD").GetComponent<UISprite>(), resultGO.transform.FindChild("L_BETACTIONSILVER").GetComponent<UILabel>(), resultGO.transform.FindChild("S_BETACTIONSILVER").GetComponent<UISprite>(), GOLD_SORT.CENTER);

			resultSet.endPos = endPos;
			StartCoroutine(GarnerelCoroutines.Instance.ObjGlobalMoveNormal<resultMoneySet_02>(resultGO, time, startPos, endPos, resultSet, "WinResActionEnd", gameObject));
			SetGoldMoneyAction(actionMoney, startPos, endPos, time);
		}
		else if(winKind == 3)
		{
			gPTBuffer.SetGoldSilver(actionMoney, resultGO.transform.FindChild("L_BETACTIONGOLD").GetComponent<UILabel>(), resultGO.transform.FindChild("S_BETACTIONGOLD").GetComponent<UISprite>(), resultGO.transform.FindChild("L_BETACTIONSILVER").GetComponent<UILabel>(), resultGO.transform.FindChild("S_BETACTIONSILVER").GetComponent<UISprite>(), GOLD_SORT.CENTER);
			sprBetMoneyBack.gameObject.SetActive(false);
			StartCoroutine(GarnerelCoroutines.Instance.ObjGlobalMoveNormal<resultMoneySet_02>(resultGO, time, startPos, endPos, resultSet, "LoseResActionEnd", gameObject));
			SetGoldMoneyAction(actionMoney, startPos, endPos, time);
		}
		else if(winKind == 5)
		{
			gPTBuffer.SetGoldSilver(actionMoney, resultGO.transform.FindChild("L_BETACTIONGOLD").GetComponent<UILabel>(), resultGO.transform.FindChild("S_BETACTIONGOLD").GetComponent<UISprite>(), resultGO.transform.FindChild("L_BETACTIONSILVER").GetComponent<UILabel>(), resultGO.transform.FindChild("S_BETACTIONSILVER").GetComponent<UISprite>(), GOLD_SORT.CENTER);
			sprBetMoneyBack.gameObject.SetActive(false);
			StartCoroutine(GarnerelCoroutines.Instance.ObjGlobalMoveNormal<resultMoneySet_02>(resultGO, time, startPos, endPos, resultSet, "LoseResActionEnd", gameObject));
		}

		resultGO.GetComponent<UISprite>().width = 208;
		resultGO.GetComponent<UISprite>().height = 48;
		resultGO.GetComponent<UISprite>().MakePixelPerfect();

		// Uses the same width fit as BetAction: |gold x| + |coin x| + 60, at least 130.
		if(resultGO.transform.FindChild("S_BETACTIONSILVER").GetComponent<UISprite>().enabled)
		{
			resultGO.transform.FindChild("L_BETACTIONGOLD").GetComponent<UILabel>().pivot = UIWidget.Pivot.Left;
			resultGO.transform.FindChild("S_BETACTIONSILVER").GetComponent<UISprite>().pivot = UIWidget.Pivot.Right;
			
			float x = resultGO.transform.FindChild("L_BETACTIONGOLD").transform.localPosition.x;
			float y = resultGO.transform.FindChild("S_BETACTIONSILVER").transform.localPosition.x;
			int intNum = 0;
			int final = 0;
			
			if (x < 0) x *= -1;
			if (y < 0) y *= -1;
			intNum = (int)(x + y);
			final = intNum + 60;
			
			if(final < 130)
			{
				final = 130;
			}
			
			resultGO.GetComponent<UISprite>().width = final;
			
		}else{
			resultGO.transform.FindChild("L_BETACTIONGOLD").GetComponent<UILabel>().pivot = UIWidget.Pivot.Left;
			resultGO.transform.FindChild("S_BETACTIONGOLD").GetComponent<UISprite>().pivot = UIWidget.Pivot.Right;
			
			float x = resultGO.transform.FindChild("L_BETACTIONGOLD").transform.localPosition.x;
			float y = resultGO.transform.FindChild("S_BETACTIONGOLD").transform.localPosition.x;
			int intNum = 0;
			int final = 0;
			
			if (x < 0) x *= -1;
			if (y < 0) y *= -1;
			intNum = (int)(x + y);
			final = intNum + 60;
			
			if(final < 130)
			{
				final = 130;
			}
			
			resultGO.GetComponent<UISprite>().width = final;
		}

		// Unlike most spawners here, this reports to ActCoroutineMgr_02 whether or not the game is
		// paused.
		ActCoroutineMgr_02.Instance.UseCrtPlayer();
	}
	
	/// <summary>
	/// Handles the arrival of a winning amount. It adds the amount to tempResSumMoney, so pots of
	/// 300 and 200 show 500. It then places the result pad at the arrival point, fits its width,
	/// flashes it and destroys the popup.
	/// </summary>
	public void WinResActionEnd(resultMoneySet_02 pMSet)
	{
		tempResSumMoney += pMSet.money;
		
		gPTBuffer.SetGoldSilver(tempResSumMoney, lbResultGold, sprResultGold, lbResultSilver, sprResultSilver, GOLD_SORT.CENTER);

		sprResultMoneyBack.transform.position = pMSet.endPos;
		sprResultMoneyBack.alpha = 1f;
		sprResultMoneyBack.gameObject.SetActive(true);
		sprResultMoneyBack.width = 208;
		sprResultMoneyBack.height = 48;
		sprResultMoneyBack.MakePixelPerfect();
		
		if(sprResultSilver.enabled)
		{
			lbResultGold.pivot = UIWidget.Pivot.Left;
			sprResultSilver.pivot = UIWidget.Pivot.Right;
			
			float x = lbResultGold.transform.localPosition.x;
			float y = sprResultSilver.transform.localPosition.x;
			int intNum = 0;
			int final = 0;
			
			if (x < 0) x *= -1;
			if (y < 0) y *= -1;
			intNum = (int)(x + y);
			final = intNum + 60;
			
			if(final < 130)
			{
				final = 130;
			}
			
			sprResultMoneyBack.width = final;
			
		}else{
			lbResultGold.pivot = UIWidget.Pivot.Left;
			sprResultGold.pivot = UIWidget.Pivot.Right;
			
			float x = lbResultGold.transform.localPosition.x;
			float y = sprResultGold.transform.localPosition.x;
			int intNum = 0;
			int final = 0;
			
			if (x < 0) x *= -1;
			if (y < 0) y *= -1;
			intNum = (int)(x + y);
			final = intNum + 60;
			
			if(final < 130)
			{
				final = 130;
			}
			
			sprResultMoneyBack.width = final;
		}

		StartCoroutine(AniSprite(sprResultMoneyBack, "PAD_BET", 0f, 0.15f, 1, 6));
		Destroy(pMSet.resultGO);
	}
	
	public void LoseResActionEnd(resultMoneySet_02 pMSet)
	{
		Destroy(pMSet.resultGO);
	}
	
	/// <summary>
	/// Plays the collect sound and holds the result pad at the bet position for time seconds, since
	/// the start and end points are the same. SumEndGetMoney then hides the pad and writes
	/// resSumMoney onto the bet labels.
	/// </summary>
	public void ResultMoneySum(long resSumMoney, float time)
	{
		Sound_02.Instance.play(SOUNDIDX_02.RESULT_GET);
		StartCoroutine(GarnerelCoroutines.Instance.ObjGlobalMoveNormal<long>(sprResultMoneyBack.gameObject, time , PositionManager_02.Instance.GetBetMoneyPos(GameMain_02.Instance.nMaxPeople, nPosNum), PositionManager_02.Instance.GetBetMoneyPos(GameMain_02.Instance.nMaxPeople, nPosNum), resSumMoney, "SumEndGetMoney", gameObject));

		if(GameMain_02.Instance.bPauseOn) ActCoroutineMgr_02.Instance.UseCrtPlayer();
	}

	void SumEndGetMoney(long sumMoney)
	{
		sprResultMoneyBack.gameObject.SetActive(false);
		gPTBuffer.SetGoldSilver(sumMoney, lbBetGold, sprBetGold, lbBetSilver, sprBetSilver, GOLD_SORT.CENTER);
	}
	
	/// <summary>
	/// Moves the round's net result from the bet spot to the money spot while fading it out, and
	/// counts the money labels up from lastMoney − resSumMoney to lastMoney. Example: lastMoney
	/// 5000 with resSumMoney 1200 counts from 3800 to 5000. A negative sum of -700 counts down from
	/// 5700 and uses the loss sprite.
	/// </summary>
	public void ResultMoneySumSecond(long resSumMoney, long lastMoney, float time)
	{
		GameObject resultGO = Instantiate(pf_BetAction) as GameObject;
		resultGO.name = (index + "player's resSumAction-:" + GameMain_02.Instance.gStep);
		resultGO.transform.parent = panel_betAction.transform;
		resultGO.transform.localScale = new Vector3(1f, 1f, 1f);
		resultGO.transform.position = sprBetMoneyBack.transform.position;
		gPTBuffer.SetGoldSilver(resSumMoney, resultGO.transform.FindChild("L_BETACTIONGOLD").GetComponent<UILabel>(), resultGO.transform.FindChild("S_BETACTIONGOLD").GetComponent<UISprite>(), resultGO.transform.FindChild("L_BETACTIONSILVER").GetComponent<UILabel>(), resultGO.transform.FindChild("S_BETACTIONSILVER").GetComponent<UISprite>(), GOLD_SORT.CENTER);

		resultGO.GetComponent<UISprite>().alpha = 1f;

		ActCoroutineMgr_02.Instance.AddCrtObj(resultGO);
		
		//if -= money color change
		if(resSumMoney < 0)
		{
			resultGO.GetComponent<UISprite>().spriteName = "PAD_LOSEMONEY";
			resultGO.transform.FindChild("L_betActionMoney").GetComponent<UILabel>().color = Color.black;
		}

		resultGO.GetComponent<UISprite>().width = 208;
		resultGO.GetComponent<UISprite>().height = 48;
		resultGO.GetComponent<UISprite>().MakePixelPerfect();

		if(resultGO.transform.FindChild("S_BETACTIONSILVER").GetComponent<UISprite>().enabled)
		{
			resultGO.transform.FindChild("L_BETACTIONGOLD").GetComponent<UILabel>().pivot = UIWidget.Pivot.Left;
			resultGO.transform.FindChild("S_BETACTIONSILVER").GetComponent<UISprite>().pivot = UIWidget.Pivot.Right;
			
			float x = resultGO.transform.FindChild("L_BETACTIONGOLD").transform.localPosition.x;
			float y = resultGO.transform.FindChild("S_BETACTIONSILVER").transform.localPosition.x;
			int intNum = 0;
			int final = 0;
			
			if (x < 0) x *= -1;
			if (y < 0) y *= -1;
			intNum = (int)(x + y);
			final = intNum + 60;
			
			if(final < 130)
			{
				final = 130;
			}
			
			resultGO.GetComponent<UISprite>().width = final;
			
		}else{
			resultGO.transform.FindChild("L_BETACTIONGOLD").GetComponent<UILabel>().pivot = UIWidget.Pivot.Left;
			resultGO.transform.FindChild("S_BETACTIONGOLD").GetComponent<UISprite>().pivot = UIWidget.Pivot.Right;

			float x = resultGO.transform.FindChild("L_BETACTIONGOLD").transform.localPosition.x;
			float y = resultGO.transform.FindChild("S_BETACTIONGOLD").transform.localPosition.x;
			int intNum = 0;
			int final = 0;
			
			if (x < 0) x *= -1;
			if (y < 0) y *= -1;
			intNum = (int)(x + y);
			final = intNum + 60;
			
			if(final < 130)
			{
				final = 130;
			}
			
			resultGO.GetComponent<UISprite>().width = final;
		}

		resultMoneySet_02 resultSet = new resultMoneySet_02();
		resultSet.resultGO = resultGO;
		resultSet.money = lastMoney - resSumMoney;
		resultSet.endMoney = lastMoney;
		
		StartCoroutine(GarnerelCoroutines.Instance.AlphaChange(resultGO.GetComponent<UISprite>(), false, time));
		
		MoneyEff(resultSet.money, resultSet.endMoney, time, lbGold, sprGold, lbSilver, sprSilver);
		
		StartCoroutine(GarnerelCoroutines.Instance.ObjGlobalMoveNormal<resultMoneySet_02>(resultGO, time, PositionManager_02.Instance.GetBetMoneyPos(GameMain_02.Instance.nMaxPeople, nPosNum), PositionManager_02.Instance.GetMoneyPos(GameMain_02.Instance.nMaxPeople, nPosNum), resultSet, "ResSumEnd", gameObject));

		if(GameMain_02.Instance.bPauseOn) ActCoroutineMgr_02.Instance.UseCrtPlayer();
		
		// Both pads are hidden at once, since the popup now carries the amount.
		sprBetMoneyBack.gameObject.SetActive(false);
		sprResultMoneyBack.gameObject.SetActive(false);
	}
	
	public void ResSumEnd(resultMoneySet_02 lastMoney)
	{
		Destroy(lastMoney.resultGO);
	}
	
	
	#region money Action
	// Set action Gold Money
	public void SetGoldMoneyAction(long nBetMoney, Vector3 vStart, Vector3 vEnd, float nTIme = 0.5f )
	{
		// Only a positive amount plays the bet sound; the chip prefab is still spawned for zero.
		if(nBetMoney > 0)
			Sound_02.Instance.play(SOUNDIDX_02.GAME_BET);

		GameObject BetMoney = Instantiate(pf_BetGoldAction) as GameObject;
		BetMoney.name = (index + "p's betMoneyAction-");
		// Chips are parented under the UserInfo child rather than the betting panel.
		BetMoney.transform.parent = transform.FindChild("UserInfo").transform;
		BetMoney.transform.localScale = new Vector3(1f, 1f, 1f);
		BetMoney.transform.position = vStart;
		BetMoney.GetComponent<PF_BETTING_GOLD>().SetBettingGold(nBetMoney);
		ActCoroutineMgr_02.Instance.AddCrtObj(BetMoney);

		BetMoney_02 BMSet = new BetMoney_02();
		BMSet.Obj = BetMoney;
		// After the move, SetGoldMoneyActionAlpha fades the chips out over 0.3 seconds and
		// SetGoldMoneyActionEnd destroys them.
		StartCoroutine(GarnerelCoroutines.Instance.ObjGlobalMoveNormal<BetMoney_02>(BetMoney, nTIme, vStart, vEnd, BMSet, "SetGoldMoneyActionAlpha", gameObject));

		if(GameMain_02.Instance.bPauseOn) ActCoroutineMgr_02.Instance.UseCrtPlayer();
	}
	
	public void SetGoldMoneyActionAlpha(BetMoney_02 BetMoney)
	{
		BetMoney.Obj.GetComponent<UISprite>().enabled = true;
		StartCoroutine(GarnerelCoroutines.Instance.AlphaChange<BetMoney_02>(BetMoney.Obj.GetComponent<UISprite>(), 0.3f, 1f, false, 0.3f, BetMoney, "SetGoldMoneyActionEnd", gameObject));
	}
	
	public void SetGoldMoneyActionEnd(BetMoney_02 BetMoney)
	{
		Destroy(BetMoney.Obj);
	}
	#endregion
	
	#region CardAni
	/// <summary>
	/// Fan tilt by slot type: the outer Bic slots tilt 15 degrees, the inner slots 7.5, and
	/// anything else 0.
	/// </summary>
	private float GetCardOpenAngle(CardPosType_02 type)
	{
		if(type == CardPosType_02.BicLeft) return 15f;
		else if(type == CardPosType_02.Left) return 7.5f;
		else if(type == CardPosType_02.BicRight) return 15f;
		else if(type == CardPosType_02.Right) return 7.5f;
		return 0f;
	}
	
	/// <summary>
	/// Left-side slots turn clockwise and right-side slots counter-clockwise; any other type
	/// defaults to clockwise.
	/// </summary>
	private bool GetCardOpenClockwise(CardPosType_02 type)
	{
		if( (type == CardPosType_02.BicLeft) || (type == CardPosType_02.Left) ) return true;
		else if( (type == CardPosType_02.Right) || (type == CardPosType_02.BicRight) ) return false;
		return true;
	}
	
	/// <summary>
	/// Reveals every held card at once by stopping its animation and opening its sprite. When slot
	/// 1 is filled, it asks CardManager_02 to call SetWinJokboEff after 0.5 seconds. The loop runs
	/// over orders 1 to 4 because the slot accessors are 1-based.
	/// </summary>
	public void WinInnerOpen(float time = 0.5f)
	{
		Sound_02.Instance.play(SOUNDIDX_02.CARD_TURN);

		bInnerOpen = true;
		
		for(int i = 1 ; i < 5; i ++)
		{
			if(GetCardNum(i) != -1)
			{
				CardManager_02.Instance.cardInfo[GetCardNum(i) - 1].animation.Stop();
				CardManager_02.Instance.cardInfo[GetCardNum(i) - 1].CardSpriteOpen();
				if(GameMain_02.Instance.bPauseOn) ActCoroutineMgr_02.Instance.UseCrtCardMgr();
			}
		}

		if(GetCardNum(1) != -1)
		{
			Crt_winJokboOpen = CardManager_02.Instance.StartCoroutine(GarnerelCoroutines.Instance.DelayMethod<string>(0.5f, "SetWinJokboEff", string.Empty, gameObject));
		}
	}
	
	/// <summary>
	/// Reverses WinInnerOpen only if it ran. It cancels the pending win effect, hides the win label
	/// and schedules SetJokboLabel after time seconds.
	/// </summary>
	public void WinComeBackOpen(float time = 0.5f)
	{
		if(!bInnerOpen) return;
		
		Sound_02.Instance.play(SOUNDIDX_02.CARD_TURN);

		if(Crt_winJokboOpen != null)
		{
			StopCoroutine(Crt_winJokboOpen);
			Crt_winJokboOpen = null;
		}
		
		sprWinJokboLabelBack.gameObject.SetActive(false);
		
		if(index != GameMain_02.Instance.nMyPos)
		{
			for(int i = 1 ; i < 5; i ++)
			{
				if(GetCardNum(i) != -1)
				{
					if(GameMain_02.Instance.bPauseOn) ActCoroutineMgr_02.Instance.UseCrtCardMgr();
				}
			}

			if(GetCardNum(1) != -1)
			{
				CardManager_02.Instance.StartCoroutine(GarnerelCoroutines.Instance.DelayMethod<string>(time, "SetJokboLabel", string.Empty, gameObject));
			}
		}else{
			for(int i = 1 ; i < 5; i ++)
			{
				if(GetCardNum(i) != -1)
				{
					if(GameMain_02.Instance.bPauseOn) ActCoroutineMgr_02.Instance.UseCrtCardMgr();
				}
			}
			
			if(GetCardNum(1) != -1)
			{
				CardManager_02.Instance.StartCoroutine(GarnerelCoroutines.Instance.DelayMethod<string>(time, "SetJokboLabel", string.Empty, gameObject));
			}
		}
	}

	/// <summary>
	/// Flips a non-local seat's cards for the showdown with the scaleCardOpen animation, once per
	/// round and never for a folded seat. It calls SetJokboLabel when card 1's animation ends. When
	/// nMyJokbo is 0, it also starts SetCardCount by name.
	/// </summary>
	public void ResultCardOpen()
	{
		if(bCardOpen || bFold)
			return;

		bCardOpen = true;
		if(index != GameMain_02.Instance.nMyPos)
		{
			Sound_02.Instance.play(SOUNDIDX_02.CARD_TURN);

			for(int i = 1 ; i < 5; i ++)
			{
				if(GetCardNum(i) != -1)
				{
					if(GameMain_02.Instance.bPauseOn) ActCoroutineMgr_02.Instance.UseCrtCardMgr();
					CardManager_02.Instance.cardInfo[GetCardNum(i) - 1].gameObject.animation.Play("scaleCardOpen");
				}
			}

			if(GetCardNum(1) != -1)
			{		
				CardManager_02.Instance.StartCoroutine(GarnerelCoroutines.Instance.DelayAniEndMethod<string>(CardManager_02.Instance.cardInfo[GetCardNum(1) - 1].gameObject, "SetJokboLabel", string.Empty, gameObject));
			}
			if(nMyJokbo == 0)
				StartCoroutine("SetCardCount");
		}
	
	}
	
	
	/// <summary>
	/// After 0.8 seconds, places the two count pads around the seat's cards and shows the hand
	/// digits. Cards 1 and 2 form the left sum and cards 3 and 4 the right, so all four slots must
	/// hold cards. Each sum keeps its last digit by subtracting 20 or 10, which covers sums up to
	/// 29. The larger digit is always passed first to SetCountSet.
	/// </summary>
	IEnumerator SetCardCount()
	{
		yield return new WaitForSeconds(0.8f);
		// Offsets depend on table size and seat. Seat 0 uses fixed local coordinates when the
		// local player is seated, and any other table size leaves the pads where they are.
		if(GameMain_02.Instance.nMaxPeople ==7)
		{
			if(nPosNum== 1 || nPosNum == 2)
			{
				m_sprLeftCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(-82.2f, 26f));
				// Backgrounds sit 4 units below their digits, while the seat-0 local case uses a
				// 2-unit gap.
				m_sprLeftCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(-82.2f, 22f));
				m_sprRightCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(-10.2f, 26f));
				m_sprRightCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(-10.2f, 22f));
			}
			else if(nPosNum == 5 || nPosNum == 6)
			{
				m_sprLeftCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(10.2f, 26f));
				m_sprLeftCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(10.2f, 22f));
				m_sprRightCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(82.2f, 26f));
				m_sprRightCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(82.2f, 22f));
			}else if(nPosNum == 3 || nPosNum == 4)
			{
				m_sprLeftCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(14f, 26f));
				m_sprLeftCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(14f, 22f));
				m_sprRightCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(84f, 26f));
				m_sprRightCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(84f, 22f));
			}else if(nPosNum == 0)
			{
				if(GameMain_02.Instance.nMyPos != -1)
				{
					m_sprLeftCount.transform.localPosition = new Vector3(163f, 62f);
					m_sprLeftCountBG.transform.localPosition = new Vector3(163f, 60f);
					m_sprRightCount.transform.localPosition = new Vector3(350f, 62f);
					m_sprRightCountBG.transform.localPosition = new Vector3(350f, 60f);
				}
				else
				{
					m_sprLeftCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(10.2f, 26f));
					m_sprLeftCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(10.2f, 22f));
					m_sprRightCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(82.2f, 26f));
					m_sprRightCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(82.2f, 22f));
				}
				
			}
		}
		else if(GameMain_02.Instance.nMaxPeople ==5)
		{
			if(nPosNum== 1)
			{
				m_sprLeftCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(-82.2f, 26f));
				m_sprLeftCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(-82.2f, 22f));
				m_sprRightCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(-10.2f, 26f));
				m_sprRightCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(-10.2f, 22f));
			}else if(nPosNum == 4)
			{
				m_sprLeftCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(10.2f, 26f));
				m_sprLeftCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(10.2f, 22f));
				m_sprRightCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(82.2f, 26f));
				m_sprRightCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(82.2f, 22f));
			}else if(nPosNum == 3)
			{
				m_sprLeftCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(14f, 26f));
				m_sprLeftCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(14f, 22f));
				m_sprRightCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(84f, 26f));
				m_sprRightCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(84f, 22f));
			}else if(nPosNum == 2)
			{
				m_sprLeftCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(-84f, 26f));
				m_sprLeftCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(-84f, 22f));
				m_sprRightCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(-14f, 26f));
				m_sprRightCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(-14f, 22f));
			}else if(nPosNum == 0)
			{
				if(GameMain_02.Instance.nMyPos != -1)
				{
					m_sprLeftCount.transform.localPosition = new Vector3(163f, 62f);
					m_sprLeftCountBG.transform.localPosition = new Vector3(163f, 60f);
					m_sprRightCount.transform.localPosition = new Vector3(350f, 62f);
					m_sprRightCountBG.transform.localPosition = new Vector3(350f, 60f);
				}
				else
				{
					m_sprLeftCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(10.2f, 26f));
					m_sprLeftCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(10.2f, 22f));
					m_sprRightCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(82.2f, 26f));
					m_sprRightCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(82.2f, 22f));
				}
				
			}
		}

		int nLeft = 0;
		int nRight = 0;
		for(int i = 1 ; i < 5 ; i ++)
		{
			if(i > 0 && i < 3) {
				nLeft += CardManager_02.Instance.GetCardCount(CardManager_02.Instance.cardInfo[GetCardNum(i) - 1].nCardValue);
			} else {
				nRight += CardManager_02.Instance.GetCardCount(CardManager_02.Instance.cardInfo[GetCardNum(i) - 1].nCardValue);
			}
		}
			
		// Example: left counts of 8 and 7 sum to 15, reduced to 5; counts of 9 and 9 sum to 18,
		// reduced to 8.
		if(nLeft >= 20) {
			nLeft -= 20;
		} else if(nLeft >= 10) {
			nLeft -= 10;
		}
		
		if(nRight >= 20) {
			nRight -= 20;
		} else if(nRight >= 10) {
			nRight -= 10;
		}
		
		// Equal digits take the first call. Otherwise the higher digit goes first, so left 3 and
		// right 7 become SetCountSet(7, 3).
		if(nLeft > nRight) {
			SetCountSet(nLeft, nRight);
		} else if(nLeft == nRight) {
			SetCountSet(nLeft, nRight);
		} else {
			SetCountSet(nRight, nLeft);
		}
	}

	/// <summary>
	/// Same placement as the first part of SetCardCount, but it runs immediately and does not
	/// recompute the digits.
	/// </summary>
	public void SetCountPos()
	{
		if(GameMain_02.Instance.nMaxPeople ==7)
		{
			if(nPosNum== 1 || nPosNum == 2)
			{
				m_sprLeftCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(-82.2f, 26f));
				m_sprLeftCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(-82.2f, 22f));
				m_sprRightCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(-10.2f, 26f));
				m_sprRightCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(-10.2f, 22f));
			}
			else if(nPosNum == 5 || nPosNum == 6)
			{
				m_sprLeftCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(10.2f, 26f));
				m_sprLeftCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(10.2f, 22f));
				m_sprRightCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(82.2f, 26f));
				m_sprRightCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(82.2f, 22f));
			}else if(nPosNum == 3 || nPosNum == 4)
			{
				m_sprLeftCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(14f, 26f));
				m_sprLeftCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(14f, 22f));
				m_sprRightCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(84f, 26f));
				m_sprRightCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(84f, 22f));
			}else if(nPosNum == 0)
			{
				if(GameMain_02.Instance.nMyPos != -1)
				{
					m_sprLeftCount.transform.localPosition = new Vector3(163f, 62f);
					m_sprLeftCountBG.transform.localPosition = new Vector3(163f, 60f);
					m_sprRightCount.transform.localPosition = new Vector3(350f, 62f);
					m_sprRightCountBG.transform.localPosition = new Vector3(350f, 60f);
				}
				else
				{
					m_sprLeftCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(10.2f, 26f));
					m_sprLeftCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(10.2f, 22f));
					m_sprRightCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(82.2f, 26f));
					m_sprRightCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(82.2f, 22f));
				}
				
			}
		}
		else if(GameMain_02.Instance.nMaxPeople ==5)
		{
			if(nPosNum== 1)
			{
				m_sprLeftCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(-82.2f, 26f));
				m_sprLeftCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(-82.2f, 22f));
				m_sprRightCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(-10.2f, 26f));
				m_sprRightCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(-10.2f, 22f));
			}else if(nPosNum == 4)
			{
				m_sprLeftCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(10.2f, 26f));
				m_sprLeftCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(10.2f, 22f));
				m_sprRightCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(82.2f, 26f));
				m_sprRightCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(82.2f, 22f));
			}else if(nPosNum == 3)
			{
				m_sprLeftCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(14f, 26f));
				m_sprLeftCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(14f, 22f));
				m_sprRightCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(84f, 26f));
				m_sprRightCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(84f, 22f));
			}else if(nPosNum == 2)
			{
				m_sprLeftCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(-84f, 26f));
				m_sprLeftCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(-84f, 22f));
				m_sprRightCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(-14f, 26f));
				m_sprRightCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(-14f, 22f));
			}else if(nPosNum == 0)
			{
				if(GameMain_02.Instance.nMyPos != -1)
				{
					m_sprLeftCount.transform.localPosition = new Vector3(163f, 62f);
					m_sprLeftCountBG.transform.localPosition = new Vector3(163f, 60f);
					m_sprRightCount.transform.localPosition = new Vector3(350f, 62f);
					m_sprRightCountBG.transform.localPosition = new Vector3(350f, 60f);
				}
				else
				{
					m_sprLeftCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(10.2f, 26f));
					m_sprLeftCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(10.2f, 22f));
					m_sprRightCount.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(82.2f, 26f));
					m_sprRightCountBG.transform.position = PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(82.2f, 22f));
				}
				
			}
		}
	}
	
	//Set Jokbo Eff
	public void SetWinJokboEff()
	{
		// Clears the handle because this method is the delayed call that the handle refers to.
		if(Crt_winJokboOpen != null)
		{
			Crt_winJokboOpen = null;
		}
		
		// Needs at least three cards. The sprite name is the rank prefix plus frame 1, shown at
		// 1.4 scale.
		if(GetCardCnt() < 3)
			return;
		
		sprWinJokboLabelBack.spriteName = (WinJokboLabelName() + "1");
		sprWinJokboLabelBack.MakePixelPerfect();
		sprWinJokboLabelBack.transform.localScale = new Vector3(1.4f, 1.4f, 0f);


		// An empty prefix from WinJokboLabelName, meaning no rank from 1 to 5, leaves the label
		// hidden.
		if(WinJokboLabelName() != "")
		{
			sprWinJokboLabelBack.gameObject.SetActive(true);
		}
				
		// Ranks 1 to 3 play six frames and spin the light 720 degrees over 1.2 seconds. Rank 4
		// goes through TwinJokbo, and rank 5 plays a longer sequence.
		if(nMyJokbo == 1 || nMyJokbo == 2 ||nMyJokbo == 3)
		{
			StartCoroutine(GarnerelCoroutines.Instance.EffSprite(sprWinJokboLabelBack, WinJokboLabelName(), 2 ,0.1f, 6, null, false, false, 0, 0, 0, true, true));

			StartCoroutine(GarnerelCoroutines.Instance.RotateZAddRotate<string>(sprWinJokboLabelLight, true, 720f, 1.2f, string.Empty));
		}
		else if(nMyJokbo == 4) // twin jokbo eff changed
		{
			StartCoroutine(TwinJokbo());
		}
		else if(nMyJokbo == 5)
		{
			StartCoroutine(GarnerelCoroutines.Instance.EffSprite(sprWinJokboLabelBack, WinJokboLabelName(), 1 ,0.1f, 34, null, true, false, 29, 34, 1, true, true));
		}
		if(GameMain_02.Instance.bPauseOn) ActCoroutineMgr_02.Instance.UseCrtPlayer();
				
	}
	
	/// <summary>
	/// Starts the twin frames, waits 0.9 seconds, then spins the light 720 degrees over 1 second.
	/// </summary>
	IEnumerator TwinJokbo()
	{
		StartCoroutine(GarnerelCoroutines.Instance.EffSprite(sprWinJokboLabelBack, WinJokboLabelName(), 1 ,0.1f, 13, null, true, false, 9, 13, 1, true, true));
		yield return new WaitForSeconds(0.9f);
		StartCoroutine(GarnerelCoroutines.Instance.RotateZAddRotate<string>(sprWinJokboLabelLight, true, 720f, 1f, string.Empty));
	}
	
	public void WinLabelEffShow()
	{
		if(nMyJokbo == 0 || nMyJokbo == 1) {
			return;
		} else if(nMyJokbo > 1 && nMyJokbo < 5) {
		} else if(nMyJokbo >= 5) {
		}
	}
	
	public void SetJokboLabel()
	{
		if(GetCardCnt() < 2) {
			return;
		}
		
		float x = 0;
		float y = 0;
		float width;
		float height;
		float distance = 0f;
		
		width = CardManager_02.Instance.cardInfo[GetCardNum(1) - 1].sprMySpr.height;
		height = CardManager_02.Instance.cardInfo[GetCardNum(1) - 1].sprMySpr.width;
		
		if(GetCardCnt() == 2) {
			x = ((CardManager_02.Instance.cardInfo[GetCardNum(1) - 1].transform.position.x +
				CardManager_02.Instance.cardInfo[GetCardNum(2) - 1].transform.position.x) / 2);
			distance = CardManager_02.Instance.cardInfo[GetCardNum(2) - 1].transform.localPosition.x - CardManager_02.Instance.cardInfo[GetCardNum(1) - 1].transform.localPosition.x;
		}
		else if(GetCardCnt() == 3) {
			x = ((CardManager_02.Instance.cardInfo[GetCardNum(1) - 1].transform.position.x +
				CardManager_02.Instance.cardInfo[GetCardNum(3) - 1].transform.position.x) / 2);
			
			distance = CardManager_02.Instance.cardInfo[GetCardNum(3) - 1].transform.localPosition.x - CardManager_02.Instance.cardInfo[GetCardNum(1) - 1].transform.localPosition.x;
		}
		y = CardManager_02.Instance.cardInfo[GetCardNum(1) - 1].transform.position.y;
		
		if(GameMain_02.Instance.bPauseOn) ActCoroutineMgr_02.Instance.UseCrtPlayer();
	}
	
	/// <summary>
	/// Hand digit: sums the rank of each card for orders 1 to GetCardCnt, counting rank indexes 11
	/// to 13 as 10, and keeps the last digit. Example: values 25 and 7 give ranks 12 and 7, counted
	/// as 10 + 7 = 17, so the result is 7.
	/// </summary>
	public int GetJokboTeam()
	{
		int nFir = 0;
		int jokbo = 0;
		for(int i = 0 ; i < GetCardCnt() ; i ++)
		{
			nFir = GetCardValue(i + 1);
			if(nFir != -1) {
				nFir = ((nFir - 1) % 13) + 1;
				if(nFir == 13 || nFir == 12 || nFir == 11)
				{
					nFir = 10;
				}
				jokbo = jokbo + nFir;
			}
		}
			
		return jokbo % 10;
	}
	
	/// <summary>
	/// Suit letter from (value - 1) / 13: groups 0 to 3 map to C, D, H and S, and anything else
	/// falls back to C.
	/// </summary>
	public string GetMarkOfCard(int value)
	{
		if(((value - 1) / 13) == 0)return "C";
		else if(((value - 1) / 13) == 1)return "D";
		else if(((value - 1) / 13) == 2)return "H";
		else if(((value - 1) / 13) == 3)return "S";
		return "C";
	}
	
	/// <summary>
	/// Short label name by rank. Rank 6 picks a special name when the hand digit is 9; ranks 5 down
	/// to 2 have fixed names; ranks 1 and 0 append the digit, so digit 7 gives JOKBO_S_TEAM_7.
	/// Other ranks get a fixed fallback.
	/// </summary>
	public string JokboLabelName()
	{
		if(nMyJokbo == 6) {			
			if(GetJokboTeam() == 9) {
				return "JOKBO_S_TONG3";
			}
			return "JOKBO_S_TONG";
		}
		else if(nMyJokbo == 5) {
			return "JOKBO_S_STF";
		} else if(nMyJokbo == 4) {
			return "JOKBO_S_SEAN";
		} else if(nMyJokbo == 3) {
			return "JOKBO_S_LEUNG";
		} else if(nMyJokbo == 2) {
			return "JOKBO_S_SEE";
		} else if(nMyJokbo == 1 || nMyJokbo == 0) {
			return "JOKBO_S_TEAM_" + GetJokboTeam();
		}
		return "JOKBO_S_TAEM_0";
	}
	
	/// <summary>
	/// Effect sprite prefix for ranks 1 to 5, and an empty string for every other rank.
	/// </summary>
	public string WinJokboLabelName()
	{
		if(nMyJokbo == 1) {
			return "EFFECT_DOUBLE_";
		} else if(nMyJokbo == 2) {
			return "EFFECT_BIG_";
		} else if(nMyJokbo == 3) {
			return "EFFECT_SMALL_";
		} else if(nMyJokbo == 4) {
			return "EFFECT_TWIN_";
		} else if(nMyJokbo == 5) {
			return "EFFECT_SIXDEVIL_";
		}
		return "";
	}
	#endregion
	
	#region PlayerAction
	/// <summary>
	/// Slides the pad down from 60 units to rest over 0.8 seconds. It skips when the pad is already
	/// below 1 unit high, so it animates only after PlayerStandUp or PlayerOut has lifted the pad.
	/// </summary>
	public void PlayerSitDown()
	{
		if(sprMyPad.transform.localPosition.y < 1)
		{
			return;
		}
		
		StartCoroutine(GarnerelCoroutines.Instance.ObjMoveNormal<string>(sprMyPad.gameObject, 0.8f, new Vector3(0f, 60f, 0f), Vector3.zero, string.Empty));
	}
	
	/// <summary>
	/// Clears a human seat. It fades the pad and lifts it 60 units with TexSet as the end callback,
	/// fades the cards and drifts them 20 units right, stops the timer, and resets the flags that
	/// Init and GameEndInit reset. The card loop must run before CardInit, which empties the slots
	/// it reads. For the local seat with l_Money below 1, it asks the server to leave the room.
	/// </summary>
	public void PlayerStandUp(int nIdx)
	{
		if(bNpc)
		{
			return;
		}
		
		btnSit.gameObject.SetActive(false);
		m_sprSitBG.gameObject.SetActive(false);
		m_btnInvite.gameObject.SetActive(false);
		m_sprInviteBG.gameObject.SetActive(false);
		sprMyPad.alpha = 1f;
			
		StartCoroutine(GarnerelCoroutines.Instance.AlphaChange(sprMyPad, 0f, sprMyPad.alpha, false, 0.8f));
		StartCoroutine(GarnerelCoroutines.Instance.ObjMoveNormal<string>(sprMyPad.gameObject, 0.8f, Vector3.zero, new Vector3(0f, 60f, 0f), string.Empty, "TexSet", gameObject));
		
		if(GameMain_02.Instance.bPauseOn) ActCoroutineMgr_02.Instance.UseCrtPlayer();
		
		// Reads orders 1 to GetCardCnt, so the held cards are expected to fill the first slots.
		for(int i = 1 ; i < GetCardCnt() + 1; i ++)
		{
			CardManager_02.Instance.StartCoroutine(GarnerelCoroutines.Instance.AlphaChange(CardManager_02.Instance.cardInfo[GetCardNum(i) - 1].sprMySpr, false, 0.5f));
			CardManager_02.Instance.StartCoroutine(GarnerelCoroutines.Instance.ObjMove<string>(CardManager_02.Instance.cardDummy[GetCardNum(i) - 1], 0.5f, CardManager_02.Instance.cardDummy[GetCardNum(i) - 1].transform.localPosition, CardManager_02.Instance.cardDummy[GetCardNum(i) - 1].transform.localPosition + new Vector3(20f, 0f, 0f), string.Empty, "EndPos", CardManager_02.Instance.cardInfo[GetCardNum(i) - 1].gameObject));
			if(GameMain_02.Instance.bPauseOn) ActCoroutineMgr_02.Instance.UseCrtCardMgr();
		}
		
		turnTimer.SetTimerOnOff(false);

		bPlaying = false;
		bDealer = false;
		
		bPlayWating = false;
		bOutWating = false;
		bStandUpWating = false;
		
		bCardOpen = false;
		
		CardInit();
		
		stUser.nSERIAL = -1;
		stUser.szID = string.Empty;

		bInRoomCardShake = true;
		bCardOpen = false;
		bFold = false;
		sprWin.gameObject.SetActive(false);
		sprDraw.gameObject.SetActive(false);
		
		m_sprBetting.gameObject.SetActive(false);
		m_sprBettingBG.gameObject.SetActive(false);
		
		if(winCoroutine != null)
		{
			StopCoroutine(winCoroutine);
		}
		winCoroutine = null;
		
		
		bInnerOpen = false;
		bMoveEndAlph = false;
		
		if(GameMain_02.Instance.nMyPos == nIdx)
		{
			if(l_Money < 1)
			{
				S_OUTTOSESSIONROOM packet = new S_OUTTOSESSIONROOM();
				packet.send();
			}
		}
	}
	
	/// <summary>
	/// Same card fade and drift as PlayerStandUp, without touching seat state.
	/// </summary>
	public void StandUpCard()
	{
		for(int i = 1 ; i < GetCardCnt() + 1; i ++)
		{
			CardManager_02.Instance.StartCoroutine(GarnerelCoroutines.Instance.AlphaChange(CardManager_02.Instance.cardInfo[GetCardNum(i) - 1].sprMySpr, false, 0.5f));
			CardManager_02.Instance.StartCoroutine(GarnerelCoroutines.Instance.ObjMove<string>(CardManager_02.Instance.cardDummy[GetCardNum(i) - 1], 0.5f, CardManager_02.Instance.cardDummy[GetCardNum(i) - 1].transform.localPosition, CardManager_02.Instance.cardDummy[GetCardNum(i) - 1].transform.localPosition + new Vector3(20f, 0f, 0f), string.Empty, "EndPos", CardManager_02.Instance.cardInfo[GetCardNum(i) - 1].gameObject));
			if(GameMain_02.Instance.bPauseOn) ActCoroutineMgr_02.Instance.UseCrtCardMgr();
		}
	}
	
	/// <summary>
	/// Resets through Init and hides the signs and win effects. It then shows the empty chair for a
	/// human seat, or the hidden state 99 for an NPC.
	/// </summary>
	public void StandUpSet()
	{
		Init();
		
		sprBooking.gameObject.SetActive(false);
		
		sprWin.gameObject.SetActive(false);
		sprDraw.gameObject.SetActive(false);
		
		if(bNpc)
		{
			PlayerStateSetting(99, bNpc);
		}
		else
		{
			PlayerStateSetting(0, bNpc);
		}
	}
	
	/// <summary>
	/// Fades and lifts a human seat's pad without resetting its state.
	/// </summary>
	public void PlayerOut()
	{
		if(bNpc)
		{
			return;
		}
				
		StartCoroutine(GarnerelCoroutines.Instance.AlphaChange(sprMyPad, false, 0.8f));

		StartCoroutine(GarnerelCoroutines.Instance.ObjMoveNormal<string>(sprMyPad.gameObject, 0.8f, Vector3.zero, new Vector3(0f, 60f, 0f), string.Empty));
		
		if(GameMain_02.Instance.bPauseOn) ActCoroutineMgr_02.Instance.UseCrtPlayer();
	}

	public void UserPadOver()
	{
		m_sprOverPad.gameObject.SetActive(true);
	}

	public void UserPadOut()
	{
		m_sprOverPad.gameObject.SetActive(false);
	}

	/// <summary>
	/// Presses another player's pad down to -2; the local player's own pad does not react.
	/// UserInfoCall restores height 0.
	/// </summary>
	public void UserPadPress()
	{
		if(stUser.szID.Equals(GameMain_02.Instance.szMyID))
			return;
		
		sprMyPad.transform.localPosition = new Vector3(sprMyPad.transform.localPosition.x, -2f, sprMyPad.transform.localPosition.z);
	}

	//GetUsreInfo
	public void UserInfoCall()
	{
		// Restores the pad from its pressed height before acting.
		sprMyPad.transform.localPosition = new Vector3(sprMyPad.transform.localPosition.x, 0f, sprMyPad.transform.localPosition.z);

		UIManager_02.Instance.SidePopupOff(SIDEPOPUP.NORMAL);
		
		// An NPC shows a tip button for 3 seconds in play mode; a human seat requests the player's
		// profile by serial and ID.
		if(bNpc)
		{
			if(GameMain_02.Instance.bPlayMode)
			{
				sprNPCTipBtn.gameObject.SetActive(true);
				tipTime = 0f;
				StartCoroutine(TipBtnAutoClose(sprNPCTipBtn.gameObject, 3f));
			}
		}
		else
		{
			S_LOBBYUSERINFOREQUEST sBuf = new S_LOBBYUSERINFOREQUEST();
			sBuf.nIDX = stUser.nSERIAL;

			sBuf.szID = stUser.szID;
			sBuf.send();
		}
	}
	
	/// <summary>
	/// Shared countdown for TipBtnAutoClose. UserInfoCall resets it to 0, so a new click also
	/// extends any countdown already running.
	/// </summary>
	private float tipTime = 0f;
	/// <summary>
	/// Hides obj once tipTime reaches totalTime, waiting a frame between increments.
	/// </summary>
	public IEnumerator TipBtnAutoClose(GameObject obj, float totalTime)
	{
		yield return new WaitForEndOfFrame();

		while(tipTime < totalTime)
		{
			tipTime += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}

		obj.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Asks the server for buy-in details for this seat's index.
	/// </summary>
	public void SitDownCall()
	{
		S_REQ_BUYIN_INFO packet = new S_REQ_BUYIN_INFO();
		packet.nSIT_NO = this.index;
		packet.send();
	}
	
	/// <summary>
	/// Sends an invite request only when the local player is seated.
	/// </summary>
	public void OnInvite()
	{
		if( GameMain_02.Instance.nMyPos != -1 )
		{
			S_SESSIONINVITEREQUEST packet = new S_SESSIONINVITEREQUEST();
			packet.send();
		}
	}
	#endregion

	/// <summary>
	/// Records the new stack, flashes both money labels, and counts them up from 0 to the new
	/// amount over 1 second.
	/// </summary>
	public void ReByIn(long reByinMoney)
	{
		this.l_Money = reByinMoney;
		
		StartCoroutine(GarnerelCoroutines.Instance.ColorRGBChangeLoop(lbGold, 255f, 255f, 192f, 255f, 0f, 255f, false, true, true, 0.15f, 0.15f, false, 7));
		StartCoroutine(GarnerelCoroutines.Instance.ColorRGBChangeLoop(lbSilver, 255f, 255f, 192f, 255f, 0f, 255f, false, true, true, 0.15f, 0.15f, false, 7));
		
		MoneyEff(0, reByinMoney, 1f, lbGold, sprGold, lbSilver, sprSilver);
	}
	
	/// <summary>
	/// Shows the chat mark and restarts both its blink and its 3.5-second auto-hide, so a new
	/// message extends the mark's time.
	/// </summary>
	public void ChatMarkOn()
	{
		if(!sprChatMark.gameObject.activeSelf)
		{
			sprChatMark.gameObject.SetActive(true);
		}
		
		if(chatMarkAlphaCrt != null){
		StopCoroutine(chatMarkAlphaCrt);
		}
		
		if(chatOffCallCrt != null){
		StopCoroutine(chatOffCallCrt);
		}
		
		chatMarkAlphaCrt = StartCoroutine(GarnerelCoroutines.Instance.AlphaOnOffLoop(sprChatMark, 0.5f, 0.5f, true, false, 5));
		chatOffCallCrt = StartCoroutine(GarnerelCoroutines.Instance.DelayMethod<string>(3.5f, "ChatMarkOff", string.Empty, gameObject));
	}
	
	Coroutine chatMarkAlphaCrt;
	Coroutine chatOffCallCrt;
	/// <summary>
	/// Stops the blink, fades the mark out over 0.5 seconds, and forgets both handles.
	/// </summary>
	public void ChatMarkOff()
	{
		if(chatMarkAlphaCrt != null){
		StopCoroutine(chatMarkAlphaCrt);
		}
		StartCoroutine(GarnerelCoroutines.Instance.AlphaChange(sprChatMark, false, 0.5f));
		chatMarkAlphaCrt = null;
		chatOffCallCrt = null;
	}
	
	/// <summary>
	/// Fades in frame 1 of the chosen emoticon over 0.5 seconds, then EmoticonPlay runs the rest.
	/// For the local seat, the chat panel's emoticonAction flag is cleared first.
	/// </summary>
	public void EmoticonOn(int emoIdx)
	{
		if(!sprEmoticon.gameObject.activeSelf)
		{
			sprEmoticon.gameObject.SetActive(true);
		}
		
		if(index == GameMain_02.Instance.nMyPos)	//not EffEmoticon
		{
			Panel_Chat_02.Instance.emoticonAction = false;
			Debug.Log("!!!!!!!!emouse false!!!!!!!!!!!!!");
		}
		
		sprEmoticon.spriteName = "EMOTICON_" + emoIdx + "_1";
		StartCoroutine(GarnerelCoroutines.Instance.AlphaChange(sprEmoticon, true, 0.5f));
		StartCoroutine(GarnerelCoroutines.Instance.DelayMethod<int>(0.5f, "EmoticonPlay", emoIdx, gameObject));
	}
	
	/// <summary>
	/// Plays frames 1 up to the emoticon's end frame at 0.1 seconds each, then calls EmoticonOff.
	/// </summary>
	public void EmoticonPlay(int emoIdx)
	{
		StartCoroutine(GarnerelCoroutines.Instance.AniSprite<string>(sprEmoticon, "EMOTICON_"+emoIdx+"_", 0.1f, 1, GetEmoticonAniEndFrame(emoIdx), 2, string.Empty, "EmoticonOff", gameObject));
	}
	
	/// <summary>
	/// Frame count for each emoticon index from 1 to 12; any other index gets 1.
	/// </summary>
	private int GetEmoticonAniEndFrame(int emoIdx)
	{
		if(emoIdx==1)
		{
			return 4;
		}
		else if(emoIdx==2)
		{
			return 6;
		}
		else if(emoIdx==3)
		{
			return 12;
		}
		else if(emoIdx==4)
		{
			return 6;
		}
		else if(emoIdx==5)
		{
			return 6;
		}
		else if(emoIdx==6)
		{
			return 6;
		}
		else if(emoIdx==7)
		{
			return 6;
		}
		else if(emoIdx==8)
		{
			return 6;
		}
		else if(emoIdx==9)
		{
			return 8;
		}
		else if(emoIdx==10)
		{
			return 8;
		}
		else if(emoIdx==11)
		{
			return 8;
		}
		else if(emoIdx==12)
		{
			return 8;
		}
		return 1;
	}
	
	/// <summary>
	/// Fades out over 1 second. For the local seat, the chat panel's UnlockEmoticon is called after
	/// another second.
	/// </summary>
	public void EmoticonOff()
	{
		StartCoroutine(GarnerelCoroutines.Instance.AlphaChange(sprEmoticon, false, 1f));
		if(index == GameMain_02.Instance.nMyPos)	//not EffEmoticon
		{
			StartCoroutine(GarnerelCoroutines.Instance.DelayMethod<string>(1f, "UnlockEmoticon", string.Empty, Panel_Chat_02.Instance.gameObject));
		}
	}
	
	/// <summary>
	/// Stores go in the first empty slot of the five and returns that slot, or -1 when all slots
	/// are taken. Because a destroyed UnityEngine.Object compares equal to null, the slot of a
	/// destroyed emote counts as free again.
	/// </summary>
	private int InsertEffEmoPull(GameObject go)
	{
		for(int i = 0; i < objEffEmoPull.Length; i++)
		{
			if(objEffEmoPull[i] == null)
			{
				objEffEmoPull[i] = go;
				return i;
			}
		}
		
		Debug.Log("EffEmoPull is Full");
		return -1;
	}
	
	private void DeleteEffEmoPull(int a)
	{
		objEffEmoPull[a] = null;
	}
	
	/// <summary>
	/// Hides every pooled emote without freeing its slot.
	/// </summary>
	public void EffEmoAllHide()
	{
		for(int i = 0; i < objEffEmoPull.Length; i++)
		{
			if(objEffEmoPull[i] != null)
				objEffEmoPull[i].SetActive(false);
		}
	}
	
	/// <summary>
	/// Destroys every pooled emote and frees its slot.
	/// </summary>
	public void EffEmoAllDelete()
	{
		for(int i = 0; i < objEffEmoPull.Length; i++)
		{
			if(objEffEmoPull[i] != null)
			{
				Destroy(objEffEmoPull[i]);
				DeleteEffEmoPull(i);
			}
		}
	}
	
	/// <summary>
	/// Spawns a flying emote under the EffInfo child and adds it to the pool. Indexes 0 and 1 use
	/// their own atlases, and every other index uses the third. It plays intro frames 1 to 10.
	/// EffEmoticonMove then flies it to endPlayer's seat, and EffEmoSecondPlay plays the ending
	/// before EffEmoticonOff destroys it.
	/// </summary>
	public void EffEmoticonOn(int endPlayer, int emoIdx)
	{
		GameObject Emo = Instantiate(objEffEmoticon) as GameObject;
		Emo.transform.parent = transform.FindChild("EffInfo").transform;
		Emo.transform.localScale = Vector3.one;
		Emo.transform.localPosition = Vector3.zero;
		
		EffEmoSet_02 eSet = new EffEmoSet_02();
		eSet.index = emoIdx;
		eSet.pullNumber = InsertEffEmoPull(Emo);
		eSet.endPlayer = endPlayer;
		eSet.objEmo = Emo;
		eSet.sprEmo = Emo.GetComponent<UISprite>();
		
		if(emoIdx == 0)
			eSet.sprEmo.atlas = Panel_Chat_02.Instance.atlasEffSet1;
		else if(emoIdx == 1)
			eSet.sprEmo.atlas = Panel_Chat_02.Instance.atlasEffSet2;
		else
		eSet.sprEmo.atlas = Panel_Chat_02.Instance.atlasEffSet3;
		
		StartCoroutine(GarnerelCoroutines.Instance.AniSprite<EffEmoSet_02>(eSet.sprEmo, getEffEmoticonName(emoIdx) + "1_", 0.1f, 1, 10, eSet, "EffEmoticonMove", gameObject));
	}
	
	/// <summary>
	/// Sprite prefix for emote indexes 0 to 5, and an empty string otherwise.
	/// </summary>
	private string getEffEmoticonName(int index)
	{
		if(index == 0)
		{
			return "E_FLOWER_";
		}
		else if(index == 1)
		{
			return "E_HEART_";
		}
		else if(index == 2)
		{
			return "E_FIREWORK_";
		}
		else if(index == 3)
		{
			return "E_DOG_";
		}
		else if(index == 4)
		{
			return "E_GUN_";
		}
		else if(index == 5)
		{
			return "E_WATER_";
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Switches to the MOVE sprite and flies from this seat to endPlayer's seat position over 1
	/// second; endPlayer indexes GameMain_02.players.
	/// </summary>
	public void EffEmoticonMove(EffEmoSet_02 infoSet)
	{
		infoSet.sprEmo.spriteName = getEffEmoticonName(infoSet.index) + "MOVE";
		StartCoroutine(GarnerelCoroutines.Instance.ObjGlobalMoveNormal<EffEmoSet_02>(infoSet.objEmo, 1f, transform.position, PositionManager_02.Instance.GetPlayerGPos(GameMain_02.Instance.nMaxPeople, GameMain_02.Instance.players[infoSet.endPlayer].nPosNum), infoSet, "EffEmoSecondPlay", gameObject));
	}
	
	/// <summary>
	/// A target of -1 or 10 ends the chain here. Otherwise it plays frames 1 to 12 of the second
	/// part before destruction.
	/// </summary>
	public void EffEmoSecondPlay(EffEmoSet_02 infoSet)
	{
		if(infoSet.endPlayer == -1 || infoSet.endPlayer == 10)
			return;
		
		StartCoroutine(GarnerelCoroutines.Instance.AniSprite<EffEmoSet_02>(infoSet.sprEmo, getEffEmoticonName(infoSet.index) + "2_", 0.1f, 1, 12, 2, infoSet, "EffEmoticonOff", gameObject));
	}
	
	public void EffEmoticonOff(EffEmoSet_02 infoSet)
	{
		Destroy(infoSet.objEmo);
	}

	/// <summary>
	/// Empties all four slots to -1 and Center, and resets the rank to -1 and the multiplier to 1.
	/// </summary>
	public void CardInit()
	{
		for(int i = 0; i < 4; i++)
		{
			arrCardNum[i] = -1;
			arrCardValue[i] = -1;
			arrCardPosType[i] = CardPosType_02.Center;
		}
		nMyJokbo = -1;
		nJokboMulti = 1;
	}
	
	/// <summary>
	/// Forwards alpha to CardManager_02 for each filled slot, passing the card number itself rather
	/// than the number minus 1.
	/// </summary>
	public void CardAlphaOnOff(bool onoff)
	{
		for(int i = 0 ; i < 4; i++)
		{
			if(arrCardNum[i] != -1){
				CardManager_02.Instance.CardAlphaOnOff(arrCardNum[i],onoff);}
		}
	}
	
	/// <summary>
	/// The slot accessors take 1-based orders 1 to 4. Out-of-range reads return Center or -1, and
	/// out-of-range writes are ignored.
	/// </summary>
	public CardPosType_02 GetCardPosType(int order)
	{
		if(order > 0 && order < 5)
		{
			return arrCardPosType[order - 1];
		}
		return CardPosType_02.Center;
	}
	
	public void SetCardPosType(int order, CardPosType_02 type)
	{
		if(order > 0 && order < 5)
		{
			arrCardPosType[order - 1] = type;
		}
	}
	
	public int GetCardNum(int order)
	{
		if(order > 0 && order < 5)
		{
			return arrCardNum[order - 1];
		}
		return -1;
	}
	
	public void SetCardNum(int order, int num)
	{
		if(order > 0 && order < 5)
		{
			arrCardNum[order - 1] = num;
		}
	}
	
	public int GetCardValue(int order)
	{
		if(order > 0 && order < 5)
		{
			return arrCardValue[order - 1];
		}
		return -1;
	}
	
	public void SetCardValue(int order, int num)
	{
		if(order > 0 && order < 5)
		{
			arrCardValue[order - 1] = num;
		}
	}
	
	/// <summary>
	/// Counts filled slots wherever they are, so a gap in the middle does not stop the count.
	/// </summary>
	public int GetCardCnt()
	{
		int n = 0;
		for(int i = 0; i < 4; i ++)
		{
			if(arrCardNum[i] != -1)
			{
				n ++;
			}
		}
		return n;
	}
	
	/// <summary>
	/// Passes the shade level to each held card.
	/// </summary>
	public void SetCardShade(int level)
	{
		for(int i = 0; i < 4; i++)
		{
			if(arrCardNum[i] != -1)
			{
				CardManager_02.Instance.cardInfo[arrCardNum[i] - 1].SetSprShade(level);
			}
		}
	}

	/// <summary>
	/// Folds this seat's cards. For the local seat, it switches off card 1's box collider. For
	/// other seats, it pulls every card to the seat's card position over 0.1 seconds. With three or
	/// four cards, it also shows them face down as a tight fan with card 1 on top, at depth 100 and
	/// then descending.
	/// </summary>
	public void SetFoldCard()
	{
		// check for fold card sum
		int tmpCnt = 0;
		for(int i = 1 ; i < 5 ; i++) {
			if(GetCardNum(i) != -1) {
				
				tmpCnt ++;
			}
		}

		if (index == GameMain_02.Instance.nMyPos) {// my pos: disable card collider
			for(int i = 0; i < tmpCnt ; i ++)
			{
				CardManager_02.Instance.cardInfo[GetCardNum(1) - 1].boxCollider.enabled = false;
			}
		} else { // other
			for(int i = 1 ; i < 5 ; i++) {
				if(GetCardNum(i) != -1) {
					CardManager_02.Instance.StartCoroutine(GarnerelCoroutines.Instance.ObjGlobalMove<string>(CardManager_02.Instance.cardInfo[GetCardNum(i) - 1].sprMySpr.gameObject, 0.1f,
						CardManager_02.Instance.cardInfo[GetCardNum(i) - 1].sprMySpr.transform.position, PositionManager_02.Instance.GetCardPos(GameMain_02.Instance.nMaxPeople, nPosNum)));
				}
			}
			// Three cards tilt 10, 0 and -10 degrees; four cards tilt 5, 2, -2 and -5.
			if(tmpCnt == 3)
			{
				CardManager_02.Instance.cardInfo[GetCardNum(1) - 1].sprMySpr.spriteName = GetCardBack();
				CardManager_02.Instance.cardInfo[GetCardNum(1) - 1].sprMySpr.depth = 100;
				CardManager_02.Instance.cardInfo[GetCardNum(1) - 1].sprMySpr.gameObject.transform.eulerAngles = new Vector3(0f,0f,10f);
				CardManager_02.Instance.cardInfo[GetCardNum(2) - 1].sprMySpr.spriteName = GetCardBack();
				CardManager_02.Instance.cardInfo[GetCardNum(2) - 1].sprMySpr.depth = 99;
				CardManager_02.Instance.cardInfo[GetCardNum(2) - 1].sprMySpr.gameObject.transform.eulerAngles = new Vector3(0f,0f,0f);
				CardManager_02.Instance.cardInfo[GetCardNum(3) - 1].sprMySpr.spriteName = GetCardBack();
				CardManager_02.Instance.cardInfo[GetCardNum(3) - 1].sprMySpr.depth = 98;
				CardManager_02.Instance.cardInfo[GetCardNum(3) - 1].sprMySpr.gameObject.transform.eulerAngles = new Vector3(0f,0f,-10f);
			}else if(tmpCnt == 4)
			{
				CardManager_02.Instance.cardInfo[GetCardNum(1) - 1].sprMySpr.spriteName = GetCardBack();
				CardManager_02.Instance.cardInfo[GetCardNum(1) - 1].sprMySpr.depth = 100;
				CardManager_02.Instance.cardInfo[GetCardNum(1) - 1].sprMySpr.gameObject.transform.eulerAngles = new Vector3(0f,0f,5f);
				CardManager_02.Instance.cardInfo[GetCardNum(2) - 1].sprMySpr.spriteName = GetCardBack();
				CardManager_02.Instance.cardInfo[GetCardNum(2) - 1].sprMySpr.depth = 99;
				CardManager_02.Instance.cardInfo[GetCardNum(2) - 1].sprMySpr.gameObject.transform.eulerAngles = new Vector3(0f,0f,2f);
				CardManager_02.Instance.cardInfo[GetCardNum(3) - 1].sprMySpr.spriteName = GetCardBack();
				CardManager_02.Instance.cardInfo[GetCardNum(3) - 1].sprMySpr.depth = 98;
				CardManager_02.Instance.cardInfo[GetCardNum(3) - 1].sprMySpr.gameObject.transform.eulerAngles = new Vector3(0f,0f,-2f);
				CardManager_02.Instance.cardInfo[GetCardNum(4) - 1].sprMySpr.spriteName = GetCardBack();
				CardManager_02.Instance.cardInfo[GetCardNum(4) - 1].sprMySpr.depth = 97;
				CardManager_02.Instance.cardInfo[GetCardNum(4) - 1].sprMySpr.gameObject.transform.eulerAngles = new Vector3(0f,0f,-5f);
			}
		}
	}

	/// <summary>
	/// Card-back sprite chosen by the local player's channel level: level 1 gives 28, level 2 gives
	/// 29, and anything else 30.
	/// </summary>
	private string GetCardBack()
	{
		string str = string.Empty;
		switch(gPTBuffer.stMyInfo.nChLevel)
		{
			case 1:		str = "28";	break;
			case 2:		str = "29";	break;
			default:	str = "30";	break;
		}
		return str;
	}
	
	public void MyCardSprOpen()
	{	// make my cardsprite clean
		for(int i = 1 ; i < 5; i ++)
		{
			if(GetCardNum(i) != -1)
			{
				CardManager_02.Instance.cardInfo[GetCardNum(i) - 1].CardSpriteOpen();
			}
		}
	}
	
	/// <summary>
	/// Hides or shows each held card's sprite through CardManager_02.
	/// </summary>
	public void MyCardHideOnoff(bool hideOnOff)
	{
		for(int i = 1 ; i < 5; i ++)
		{
			if(GetCardNum(i) != -1)
			{
				CardManager_02.Instance.cardInfo[GetCardNum(i) - 1].SetSprHide(hideOnOff);
			}
		}
	}
	
	/// <summary>
	/// Checks the first two card values for a pairing chance, using suit group (value - 1) / 13 and
	/// rank index (value - 1) % 13. It returns true for the same suit, the same rank, adjacent
	/// ranks, or the wrapped pairs 0 with 12 and 10 with 12. Example: values 1 and 13 give indexes
	/// 0 and 12, so it returns true. Values 3 and 20 give indexes 2 and 6 in different suits, so it
	/// returns false. It also returns false with fewer than two cards.
	/// </summary>
	public bool MyChanceCheck()
	{
		if(GetCardCnt() < 2)
		{
			return false;
		}
		
		if(GetMarkOfCard(GetCardValue(1)) == GetMarkOfCard(GetCardValue(2)))
		{
			return true;
		}
		else if((GetCardValue(1) - 1) % 13 == (GetCardValue(2) -1) % 13)
		{
			return true;
		}
		int x = (GetCardValue(1) -1) % 13;
		int y = (GetCardValue(2) -1) % 13;
		int distance = (x >= y) ? x - y : y - x;
		if(distance == 1)
		{
			return true;
		}
		if(x == 0 && y == 12)
		{
			return true;
		}
		if(x == 12 && y == 0)
		{
			return true;
		}
		if(x == 12 && y == 10)
		{
			return true;
		}
		if(x == 10 && y == 12)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Shows the sit halo and restarts its tween as one full turn over 2 seconds from 0 degrees.
	/// </summary>
	public void SetSitMouseOver()
	{
		m_sprSitBG.gameObject.SetActive(true);
		m_sprSitBG.transform.eulerAngles = new Vector3(0f, 0f, 0f);
		m_sprSitBG.GetComponent<TweenRotation>().from = new Vector3(0f, 0f, 0f);
		m_sprSitBG.GetComponent<TweenRotation>().duration = 2f;
		m_sprSitBG.GetComponent<TweenRotation>().to = new Vector3(0f, 0f, 360f);
		m_sprSitBG.GetComponent<TweenRotation>().ResetToBeginning();
		m_sprSitBG.GetComponent<TweenRotation>().enabled = true;
	}
	
	public void SetSitMouseOut()
	{
		m_sprSitBG.GetComponent<TweenRotation>().enabled = false;
		m_sprSitBG.gameObject.SetActive(false);
	}
	
	public void SetInviteMouseOver()
	{
		m_sprInviteBG.gameObject.SetActive(true);
		m_sprInviteBG.transform.eulerAngles = new Vector3(0f, 0f, 0f);
		m_sprInviteBG.GetComponent<TweenRotation>().from = new Vector3(0f, 0f, 0f);
		m_sprInviteBG.GetComponent<TweenRotation>().duration = 2f;
		m_sprInviteBG.GetComponent<TweenRotation>().to = new Vector3(0f, 0f, 360f);
		m_sprInviteBG.GetComponent<TweenRotation>().ResetToBeginning();
		m_sprInviteBG.GetComponent<TweenRotation>().enabled = true;
	}
	
	public void SetInviteMouseOut()
	{
		m_sprInviteBG.GetComponent<TweenRotation>().enabled = false;
		m_sprInviteBG.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Toggles the count objects. SetJokboLabelAni and GameEndInit set the renderer enabled flags
	/// separately, and both must be on for the counts to show.
	/// </summary>
	public void SetEnableCountSet(bool bEnable)
	{
		m_sprLeftCount.gameObject.SetActive(bEnable);
		m_sprRightCount.gameObject.SetActive(bEnable);
		m_sprLeftCountBG.gameObject.SetActive(bEnable);
		m_sprRightCountBG.gameObject.SetActive(bEnable);
	}
	
	//set card counting eff
	public void SetCountSet(int nLeft, int nRight)
	{
		// Stops earlier nine animations first, so two runs never animate the same backgrounds.
		if(m_crtLeftCount != null)
		{
			StopCoroutine(m_crtLeftCount);
		}
		
		if(m_crtRightCount != null)
		{
			StopCoroutine(m_crtRightCount);
		}
				
		// Two nines with more than three cards mark this seat's hand as rank 1.
		if(GetCardCnt() > 3 && nLeft == 9 && nRight == 9)
		{
			// Also sets the shared CardManager_02 rank flag, hides all four count sprites, starts
			// the rank label with no delay, and for the local seat disables the colliders of any
			// of its four cards.
			CardManager_02.Instance._bJokbo = true;
			nMyJokbo = 1;
			m_sprLeftCount.gameObject.SetActive(false);
			m_sprLeftCountBG.gameObject.SetActive(false);
			
			m_sprRightCount.gameObject.SetActive(false);
			m_sprRightCountBG.gameObject.SetActive(false);

			StartCoroutine(SetJokboLabelAni(0f));

			if(index == GameMain_02.Instance.nMyPos && CardManager_02.Instance.Mycard[0] != null) {
				CardManager_02.Instance.Mycard[0].boxCollider.enabled = false;
			}
			if(index == GameMain_02.Instance.nMyPos && CardManager_02.Instance.Mycard[1] != null) {
				CardManager_02.Instance.Mycard[1].boxCollider.enabled = false;
			}
			if(index == GameMain_02.Instance.nMyPos && CardManager_02.Instance.Mycard[2] != null) {
				CardManager_02.Instance.Mycard[2].boxCollider.enabled = false;
			}
			if(index == GameMain_02.Instance.nMyPos && CardManager_02.Instance.Mycard[3] != null) {
				CardManager_02.Instance.Mycard[3].boxCollider.enabled = false;
			}
		} else {
			// A nine animates frames 1 to 7 on the background with the digit hidden; any other
			// digit shows the plain pad and its NUM_SET sprite. Example: SetCountSet(9, 4) with
			// three cards animates the left pad and shows 4 on the right.
			if(nLeft == 9)
			{
				m_sprLeftCount.gameObject.SetActive(false);
				m_sprLeftCountBG.gameObject.SetActive(true);
				
				m_crtLeftCount = StartCoroutine(GarnerelCoroutines.Instance.AniSprite(m_sprLeftCountBG, "9_", 0.1f, 1, 7, false, 0f, string.Empty));
			}
			if(nRight == 9)
			{
				m_sprRightCount.gameObject.SetActive(false);
				m_sprRightCountBG.gameObject.SetActive(true);
				
				m_crtRightCount = StartCoroutine(GarnerelCoroutines.Instance.AniSprite(m_sprRightCountBG, "9_", 0.1f, 1, 7, false, 0f, string.Empty));
			}
			
			if(nLeft != 9)
			{
				m_sprLeftCountBG.gameObject.SetActive(true);
				m_sprLeftCountBG.spriteName = "PAD_NUM";
				m_sprLeftCount.gameObject.SetActive(true);
				m_sprLeftCount.spriteName = "NUM_SET_" + nLeft;
			}
			
			if(nRight != 9)
			{
				m_sprRightCountBG.gameObject.SetActive(true);
				m_sprRightCountBG.spriteName = "PAD_NUM";
				m_sprRightCount.gameObject.SetActive(true);
				m_sprRightCount.spriteName = "NUM_SET_" + nRight;
			}
		}
	}
	
	/// <summary>
	/// After nTime seconds, sets the rank label sprite and plays a voice chosen by nSex, with 0
	/// picking one set and any other value the other. Rank 1 speaks only while the mix button is
	/// visible, and then hides that button. The count renderers are turned off, JokboSwap runs for
	/// every rank except 1, and frames 0 to 6 play.
	/// </summary>
	public IEnumerator SetJokboLabelAni(float nTime)
	{
		yield return new WaitForSeconds(nTime);

		string Jokbo = string.Empty;
		
		switch(nMyJokbo)
		{
		case 2: //BIG
			m_sprJokboLabel.spriteName = "T_BIG_0";
			Jokbo = "T_BIG_";
			if(nSex == 0)
				Sound_02.Instance.play(SOUNDIDX_02.JOKBO_BIG_M);
			else
				Sound_02.Instance.play(SOUNDIDX_02.JOKBO_BIG_W);
			break;
		case 1: //DOUBLE
			m_sprJokboLabel.spriteName = "T_DOUBLE_0";
			Jokbo = "T_DOUBLE_";
			if(CardManager_02.Instance.m_btnMix.gameObject.activeSelf)
			{
				if(nSex == 0)
					Sound_02.Instance.play(SOUNDIDX_02.JOKBO_DOUBLE_M);
				else
					Sound_02.Instance.play(SOUNDIDX_02.JOKBO_DOUBLE_W);
				CardManager_02.Instance.m_btnMix.gameObject.SetActive(false);
			}
			break;
		case 5: //SIXDEVIL
			m_sprJokboLabel.spriteName = "T_SIXDEVIL_0";
			Jokbo = "T_SIXDEVIL_";
			if(nSex == 0)
				Sound_02.Instance.play(SOUNDIDX_02.JOKBO_SIXDEVIL_M);
			else
				Sound_02.Instance.play(SOUNDIDX_02.JOKBO_SIXDEVIL_W);
			break;
		case 3: //SMALL
			m_sprJokboLabel.spriteName = "T_SMALL_0";
			Jokbo = "T_SMALL_";
			if(nSex == 0)
				Sound_02.Instance.play(SOUNDIDX_02.JOKBO_SMALL_M);
			else
				Sound_02.Instance.play(SOUNDIDX_02.JOKBO_SMALL_W);
			break;
		case 4: //TWIN
			m_sprJokboLabel.spriteName = "T_TWIN_0";
			Jokbo = "T_TWIN_";
			if(nSex == 0)
				Sound_02.Instance.play(SOUNDIDX_02.JOKBO_TWIN_M);
			else
				Sound_02.Instance.play(SOUNDIDX_02.JOKBO_TWIN_W);
			break;
		// Rank 0 keeps whatever sprite the label already has and animates from an empty prefix.
		case 0:
			Jokbo = string.Empty;
			break;
		}

		m_sprJokboLabel.MakePixelPerfect();
		
		m_sprJokboLabel.gameObject.SetActive(true);

		m_sprLeftCount.enabled = false;
		m_sprLeftCountBG.enabled = false;
		m_sprRightCount.enabled = false;
		m_sprRightCountBG.enabled = false;
		
		if(nMyJokbo != 1)
		{
			CardManager_02.Instance.JokboSwap();
		}
		
		StartCoroutine(GarnerelCoroutines.Instance.AniSprite(m_sprJokboLabel, Jokbo, 0.15f, 0, 6, true, 3f));
	}
	
	/// <summary>
	/// Plays the level-up sound, frames 1 to 20, and a 720-degree spin over 2 seconds; EndLevelUp
	/// hides both sprites after 2 seconds.
	/// </summary>
	public void SetLevelUp()
	{
		Sound_02.Instance.play(SOUNDIDX_02.LEVELUP);

		m_sprLevelUp.gameObject.SetActive(true);
		m_sprLevelUpBG.gameObject.SetActive(true);
		StartCoroutine(GarnerelCoroutines.Instance.AniSprite(m_sprLevelUp, "EFFECT_LVUP_", 0.1f, 1, 20, true, 3f));
		StartCoroutine(GarnerelCoroutines.Instance.RotateZAddRotate<string>(m_sprLevelUpBG, true, 720f, 2f, string.Empty));
		StartCoroutine("EndLevelUp");
	}
	
	IEnumerator EndLevelUp()
	{
		yield return new WaitForSeconds(2f);
		m_sprLevelUp.gameObject.SetActive(false);
		m_sprLevelUpBG.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Forgets the win handle without stopping it, and hides the win sprite at full alpha.
	/// </summary>
	public void ClearWinCrt()
	{
		winCoroutine = null;
		sprWin.gameObject.SetActive(false);
		sprWin.alpha = 1f;
	}

	/// <summary>
	/// Sets the shuffle caption and font size for the current language, shows or hides the button,
	/// and starts the cover blink when the button is shown.
	/// </summary>
	public void SetShuffleBtn( bool bEnable )
	{
		if(gPTBuffer.curLanguage == LANGUAGE.ENGLISH)
		{
			m_lbShuffle.fontSize = 25;
			m_lbShuffle.text = "I want to shuffle";
		}
		else
		{
			m_lbShuffle.fontSize = 20;
			m_lbShuffle.text = "Aku ingin\nmengacak kartu";
		}
		
		m_btnShuffle.gameObject.SetActive( bEnable );
		if(bEnable)
			SetShuffleCover();
	}
	
	public void SetShuffleCover()
	{
		StartCoroutine(GarnerelCoroutines.Instance.AlphaMinOnOffLoop(m_sprShuffleCover, 0f, 0.5f, 0.5f, true, true, 1));
	}

	/// <summary>
	/// Hides the button before sending the shuffle request, so it disappears as soon as it is
	/// pressed.
	/// </summary>
	public void OnShuffle()
	{
		SetShuffleBtn( false );
		
		S_REQ_DOSHUFFLE packet = new S_REQ_DOSHUFFLE();
		packet.send();
	}
}
