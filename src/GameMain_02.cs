/*
 * Runs one game room on the client: each frame it checks socket flags, handles at most one server
 * packet per 0.05-second tick through a handler table indexed by packet code, pings the server and
 * keeps the seats' sit and invite buttons in step. Handlers parse GameSocket.m_bytebuffer, map a
 * user ID to a seat with FindIdxByID, then drive the Player_02 seats and the card, bet, position
 * and UI managers. Step packets go through StepProcess for per-phase setup and cleanup. Amounts
 * travel as HI/LO pairs joined with a radix of 100,000,000. Awake fills Instance and the table,
 * and Start builds the seats, before any packet is read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

using UnityEngine;
using Facebook;

public class GameMain_02 : MonoBehaviour
{
    /// <summary>
    /// Set by DisConnectGotoLobby. While it is true, Update skips Socket_Process, so no further
    /// packets are dispatched while the lobby scene loads.
    /// </summary>
    private bool _bBlockSocket;
    /// <summary>
    /// Adds up the length of each 0.05-second poll interval in Socket_Process.
    /// </summary>
    private float _fUseTimeCheck;
    /// <summary>
    /// Reset to zero in Socket_Process each time a packet is read.
    /// </summary>
    private float _fPingReqCheck;

    //ping check
    private float pingTickCount = 0f;

    /// <summary>
    /// Seconds since the last pong. PingProcess adds frame time to it every frame and only
    /// _rec_Ping resets it. Once it passes 15 at one of the 4-second checks paced by pingTickCount,
    /// PingProcess ends the socket.
    /// </summary>
    private float pingReqCheck = 0.0f;
    /// <summary>
    /// When true, PingProcess ends the socket at its next 4-second check without showing the
    /// disconnect message, and _proc_NetState also holds that message back.
    /// </summary>
    private bool actionDisconnect;

    public static Card_02 dragCard;

    //----------------- Event Delegate function -----------------//
    public delegate void ConnectedEventHandler(bool bRealease);
    /// <summary>
    /// Packet handlers indexed by packet code minus 1001, filled by InitializeDelegate in Awake.
    /// Socket_Process calls the slot for each packet it reads; a null or out-of-range slot only
    /// produces a log line.
    /// </summary>
    private PTEvent_02[] evtFunc = new PTEvent_02[2048];
    //-----------------------------------------------------------//

    public GAME_STEP_02 gStep;
    /// <summary>
    /// One entry per seat, sized to nMaxPeople in IntoRoomInfoSet. The array index is the server's
    /// seat index; each Player_02's nPosNum holds its rotated screen position, which
    /// SetUserListFixMove recomputes.
    /// </summary>
    public Player_02[] players;
	
	public GameObject playerPrefab;
	public GameObject playerPanel;

    /// <summary>
    /// True while the local user holds a seat. It decides whether SetUserListFixMove centres the
    /// table on nMyPos or on the middle seat, and whether SitBtnActive offers sit buttons
    /// (spectating) or invite buttons (seated).
    /// </summary>
    public bool bPlayMode = false;				
    public int nRoomIdx;
    public int nRoomNo;
    public int nRuleCardOption;
    public stINT64 stEnterMin;
    public stINT64 stEnterMax;
    public stINT64 stBetMin;
    public stINT64 stBetMAX;	
    public int nWacthPeopleCur;
    public int nWacthPeopleMax;
    /// <summary>
    /// Set to nSunPlayer when a deal starts in _rec_DivideCard and _rec_CardAdd.
    /// </summary>
    public int nPlayTurn = -1;
    /// <summary>
    /// Seat index of the local user, or -1 while spectating. Most handlers test it against -1
    /// before indexing players with it.
    /// </summary>
    public int nMyPos = -1;
    /// <summary>
    /// Compared with seat indexes and serials to pass the NPC flag to PlayerStateSetting, and
    /// handed to CardManager_02.SetDealerPos before each deal.
    /// </summary>
    public int nNPCPos = -1;
    /// <summary>
    /// Seat index from the last _rec_CurrentSun. The dealer mark is drawn beside that seat and
    /// hidden when that seat's user leaves.
    /// </summary>
    public int nSunPlayer = -1;
    public int nDealerCntNum = 10;
    /// <summary>
    /// Serial of the local user. It is first taken from the room entry info and refreshed from seat
    /// and blind-bet packets whose user ID matches szMyID; IsMySerial compares against it.
    /// </summary>
    public int nMySerial = -1;
    /// <summary>
    /// Local user ID from gPTBuffer.stMyInfo, compared with the user IDs in packets to recognise
    /// the local player's own events.
    /// </summary>
    public string szMyID = string.Empty;
    /// <summary>
    /// Running pot total: FrontMoneyCollect adds each seat's front bet, the bet-end steps subtract
    /// the side money, and IS_GAME_END sets it back to 0.
    /// </summary>
    public long l_gamePotMoney = 0;
    /// <summary>
    /// Amount to call, taken from the turn packet or from the entries with button index 18 or 19 in
    /// button packets, and shown through BetManager_02.SetBetBtnText.
    /// </summary>
    public long l_callMoney = 0;
    /// <summary>
    /// Seat count. The default of 10 is replaced by the room's nMAXCNT in IntoRoomInfoSet before
    /// players is allocated, and every per-seat loop runs up to this value.
    /// </summary>
    public int nMaxPeople = 10;
    public int nInfoCardOrder = 1;
    public int cardNum = 1;
    public int thirdinfoCardNum = 1;

    public UILabel lb_BGEnty;
    public UISprite sprDealerMark;
    public GameObject objObserverMsg;
    public UILabel m_lbObserver;

    public UISprite m_sprBG;
    public UISprite m_sprDeck;
    /// <summary>
    /// Card back index chosen from the channel level in IntoRoomInfoSet and returned as text by
    /// GetCardBack.
    /// </summary>
    private int _nCardBack = 0;

    [HideInInspector]
    public object[] objAsset = null;
    /// <summary>
    /// Assigned in Awake, so the most recently awakened instance is the one other scripts reach.
    /// </summary>
    public static GameMain_02 Instance = null;
    public event ConnectedEventHandler OnConnectedEvent = null;
    /// <summary>
    /// Set once _rec_GameStat has restored the state of a game already in progress.
    /// </summary>
    public bool bInRoomSet = false;
    /// <summary>
    /// True after FrontMoneyCollect has moved the front bets into the pot; blind-bet, betting and
    /// game-end handling clear it again.
    /// </summary>
    public bool bPotCollect = false;
    /// <summary>
    /// Set by every OnApplicationPause callback, pause or resume, and cleared at IS_GAME_END. While
    /// it is set, the position and third-card coroutines are also registered with
    /// ActCoroutineMgr_02.
    /// </summary>
    public bool bPauseOn = false;
    /// <summary>
    /// Set by every OnApplicationFocus callback.
    /// </summary>
    public bool bFocusOn = false;

    /// <summary>
    /// Recounted each Update as the number of visible sit buttons and invite buttons, seat by seat.
    /// </summary>
    public int SitCount = 0;
    public int InviteCount = 0;

    /// <summary>
    /// True from the end of the first or second betting round until IS_GAME_END.
    /// </summary>
    public bool bNotOut = false;

    private float elapseTime = 0.0f;
    private float checkTime = 1.0f;

    /// <summary>
    /// Deadline 15 seconds after the app was paused; OnApplicationFocus disconnects if focus comes
    /// back later than this.
    /// </summary>
    public static DateTime focusTime;
    /// <summary>
    /// Arms the deadline check so that it runs once per pause.
    /// </summary>
    private bool _bFocusDeadline = false;

    /// <summary>
    /// Sets Instance and fills the packet table before any Update can dispatch a packet. vSyncCount
    /// is set to 0 because Unity applies targetFrameRate only with vsync off. The cap of 40 frames
    /// per second also paces Socket_Process, whose 0.05-second tick then spans about two frames.
    /// </summary>
    void Awake()
    {
        Instance = this;		
        InitializeDelegate();

        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 40;			
    }

	// Use this for initialization
	void Start ()
    {
        // The table starts stopped; the real step arrives with _rec_GameStat or _rec_GameStep.
        gStep = GAME_STEP_02.IS_STOP;

        // Builds the seats from the room entry info. players must exist before Update's seat loops
        // run, and Start runs before the first Update.
        IntoRoomInfoSet();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Order each frame: request the disconnect message if the socket flags say so, read one
        // packet unless blocked, run the ping timer, and last rebalance the seat buttons.
        _proc_NetState();

        if (_bBlockSocket == false)
        {
            Socket_Process();
        }

        PingProcess();

        // While the game is stopped, counts the seats whose user has a non-empty ID; seats with no
        // stUser are skipped so szID is never read from a null user.
        if (gStep == GAME_STEP_02.IS_STOP || gStep == GAME_STEP_02.IS_STOP_WAIT)
        {
            int sitCnt = 0;
            for (int i = 0; i < nMaxPeople; i++)
            {
                if (players[i].stUser == null)
                    continue;
                if (!players[i].stUser.szID.Equals(string.Empty))
                    sitCnt++;
            }

        }

        // Both counts are cumulative in seat order, so each seat sees only the sit and invite
        // buttons of the seats before it. When a visible invite button is found, every other
        // seat's invite is hidden, which keeps at most one invite on screen.
        SitCount = 0;
        InviteCount = 0;
        for (int i = 0; i < nMaxPeople; i++)
        {
            if (players[i].btnSit.gameObject.activeSelf)
                SitCount++;

            if (players[i].m_btnInvite.gameObject.activeSelf)
            {
                InviteCount++;

                for (int j = 0; j < nMaxPeople; j++)
                {
                    if (j == i)
                        continue;

                    players[j].m_btnInvite.gameObject.SetActive(false);
                    players[j].SetInviteMouseOut();
                }
            }

            // 인바이트 또는 착석버튼 영역 체크
            if (InviteCount < 1 &&
                !players[i].bPlaying &&
                !players[i].bPlayWating)
            {                
                // A free seat gets the invite only if no invite has been counted yet and no
                // earlier seat shows a sit button. Example: seat 0 playing, seat 1 free without a
                // sit button: seat 1's invite turns on this frame, and on the next frame that
                // invite hides all others.
                if (SitCount < 1)
                {
                    players[i].m_btnInvite.gameObject.SetActive(true);                    
                }
                else
                {
                    players[i].m_btnInvite.gameObject.SetActive(false);
                    players[i].SetInviteMouseOut();
                }
            }
        }
	}

    /// <summary>
    /// A pause arms a deadline 15 seconds ahead, which OnApplicationFocus checks when the app comes
    /// back.
    /// </summary>
    void OnApplicationPause(bool input)
    {
        if (input == true)
        {
            focusTime = DateTime.Now.AddSeconds(15);
            _bFocusDeadline = true;
        }

        bPauseOn = true;
    }

    /// <summary>
    /// On regaining focus after a pause with the deadline armed, the deadline is disarmed and, if
    /// the current time is past focusTime (CompareTo returns -1 when focusTime is earlier), the
    /// socket is ended and the disconnect message shown. Example: paused at t and back at t+20 s
    /// disconnects; back at t+10 s does nothing.
    /// </summary>
    void OnApplicationFocus(bool input)
    {
        if (input == true)
            if (bPauseOn == true && _bFocusDeadline)
            {
                _bFocusDeadline = false;
                if ((focusTime.CompareTo(DateTime.Now) == -1))
                {
                    GameSocket.End();
                    UIManager_02.Instance.DisconnectMsgOnoff(true);
                }
            }

        bFocusOn = true;
    }

    /// <summary>
    /// True if any seat from 0 to nMaxPeople-1 is flagged as dealer.
    /// </summary>
    public bool IsDealerBeing()
    {
        for (int i = 0; i < nMaxPeople; i++)
        {
            if (players[i].bDealer)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the ID of the local seat's user, or an empty string while spectating; callers such
    /// as Send_Emo then get -1 from FindIdxByID.
    /// </summary>
    public string GetMyID()
    {
        if(nMyPos != -1)
            return players[nMyPos].stUser.szID;
        return string.Empty;
    }

    /// <summary>
    /// Maps a rotated screen position back to a seat index; returns -1 if no seat has that nPosNum.
    /// </summary>
    public int GetFindPlayerFromFixPos(int fixpos)
    {
        for (int i = 0; i < nMaxPeople; i++)
        {
            if (players[i].nPosNum == fixpos)
                return i;
        }
        return -1;
    }

    //돈 계산
    public long HiLoMoneyConverter(stINT64 stMoney)
    {
        // Joins the server's HI/LO pair as HI * 100,000,000 + LO. The L suffix makes the product
        // long, so a HI of 22 or more does not overflow int. Example: HI=12, LO=34,567,890 gives
        // 1,234,567,890. Zero parts are simply skipped.
        long retValue = 0;
        if (stMoney.nHI != 0)
        {
            retValue = stMoney.nHI * 100000000L;
        }

        if (stMoney.nLO != 0)
        {
            retValue += stMoney.nLO;
        }
        return retValue;
    }

    /// <summary>
    /// Splits a long into the server's HI/LO form. Example: 1,234,567,890 gives HI=12,
    /// LO=34,567,890. A negative amount gives a negative HI and LO.
    /// </summary>
    public stINT64 HiLoMoneyConverter(long Money)
    {
        stINT64 retValue = new stINT64();
        retValue.nHI = 0;
        // The guard only skips the division for amounts under 100,000,000 in size, where the
        // quotient would be 0 anyway.
        if (Money >= 100000000 || Money <= -100000000)
        {
            retValue.nHI = (int)(Money / 100000000);
        }

        // C#'s % keeps the sign of Money, which is why a negative amount yields a negative LO too;
        // the remainder is under 100,000,000 in size, so the int cast keeps every digit.
        retValue.nLO = (int)(Money % 100000000);

        return retValue;
    }

    /// <summary>
    /// Formats an amount in thousands with one truncated decimal and a K suffix; amounts under
    /// 1,000 in size come back as plain digits. Example: 1,234,567 gives nEnd 5 and _money 1,234,
    /// split into 1 and 234, so "1,234.5K"; -2,500 gives "-2.5K"; 999 gives "999".
    /// </summary>
    public string MoneyTostr(long money)
    {
        string retStr = string.Empty;

        string sortStr = string.Empty;
        bool bMinus = false;

        // Works on the magnitude and puts the minus sign back at the end.
        long _money = money;
        if (money < 0)
        {
            bMinus = true;
            _money = -money;
        }
        int nEnd = 0;
        if (_money >= 1000)
        {
            sortStr = "K";
            // Hundreds digit of the part below a thousand; tens and units are dropped, not
            // rounded, so 1,999 becomes "1.9K".
            nEnd = (int)(_money % 1000);
            nEnd = nEnd / 100;
            _money = _money / 1000;
        }
        else
        {
            if (bMinus)
                return "-" + _money;
            else
                return string.Empty + _money;
        }
        // mon1 holds everything above the last three digits of the thousands, so 1,234,567,890
        // prints as "1234,567.8K".
        int mon1 = 0;
        int mon2 = 0;
        if (_money >= 1000)
        {
            mon1 = (int)(_money / 1000);
        }

        mon2 = (int)(_money % 1000);

        if (mon1 > 0)
        {
            // D3 pads the lower group, so 1,005,000 prints "1,005.0K".
            retStr = mon1 + "," + mon2.ToString("D3") + "." + nEnd + sortStr;
        }
        else
        {
            retStr = mon2 + "." + nEnd + sortStr;
        }

        if (bMinus)
            retStr = "-" + retStr;

        return retStr;
    }

    /// <summary>
    /// Inserts a comma every three digits by peeling off the value modulo 1,000, padding each group
    /// to three digits, until the rest is under 1,000. Example: 1,002,050 builds ",050", then
    /// ",002,050", then "1,002,050". A negative amount skips the loop and is returned without
    /// separators.
    /// </summary>
    public string MoneyTostrComma(long money)
    {
        string retStr = string.Empty;
        long _money = money;
        for (; _money >= 1000; _money /= 1000)
        {
            string tmpStr = string.Empty;
            // These branches do the zero padding: 7 becomes "007", 42 becomes "042", 123 stays
            // "123".
            if (_money % 1000 < 10)
                tmpStr = "00" + _money % 1000;
            else if (_money % 1000 >= 10 && _money % 1000 < 100)
                tmpStr = "0" + _money % 1000;
            else if (_money % 1000 >= 100 && _money % 1000 < 1000)
                tmpStr = string.Empty + _money % 1000;

            retStr = "," + tmpStr + retStr;
        }
        retStr = _money + retStr;

        return retStr;
    }

    /// <summary>
    /// Returns the card back index chosen in IntoRoomInfoSet as text.
    /// </summary>
    public string GetCardBack()
    {
        return _nCardBack.ToString();
    }

    #region >> PING CHECK
    /// <summary>
    /// Runs every frame from Update but acts once per 4 seconds. At each check, if more than 15
    /// seconds have passed since the last pong, or actionDisconnect is set, it ends the socket and
    /// returns without pinging; otherwise it sends a ping. Because it checks only every 4 seconds,
    /// a silent server is noticed between 15 and about 19 seconds after the last pong.
    /// </summary>
    private void PingProcess()
    {
        pingTickCount += Time.deltaTime;
        pingReqCheck += Time.deltaTime;
        if (pingTickCount < 4.0f)
            return;

        // The tick counter is reset before the timeout test, and pingReqCheck is not reset on
        // timeout, so the same branch runs again at each later 4-second check.
        pingTickCount = 0.0f;

        if (pingReqCheck > 15.0f || actionDisconnect)
        {
            //소켓 끊고
            GameSocket.End();
            //끊겼다는 메시지
            if (!actionDisconnect)
            {
                UIManager_02.Instance.DisconnectMsgOnoff(true);
            }
            return;
        }

        //핑 보내기
        req_Ping();
    }
    #endregion

    //------------------------------------------------------------
    private void _proc_NetState()
    {
        // Runs every frame, so the disconnect message is requested again on each frame while
        // GameSocket.m_bdisMessage or m_bfaileMsg stays set; actionDisconnect suppresses both
        // requests.
        if (GameSocket.m_bdisMessage == true)
        {
            if (actionDisconnect == false)
            {
                UIManager_02.Instance.DisconnectMsgOnoff(true);
            }
        }

        if (GameSocket.m_bfaileMsg == true)
        {
            if (actionDisconnect == false)
            {
                UIManager_02.Instance.DisconnectMsgOnoff(true);
            }
        }
    }
    //----------------------------------------------------------------

    #region >> 패킷 처리
    private void Socket_Process()
    {
        // Adds frame time until 0.05 seconds have gone by, then reads at most one packet, so at 40
        // frames per second roughly every second frame reads one.
        GameSocket.timer += Time.deltaTime;
        if (GameSocket.timer < 0.05f)
        {
            return;
        }

        _fUseTimeCheck += GameSocket.timer;
        GameSocket.counter++;
        GameSocket.timer = 0f;

        // GetPacket fills m_iData, with the code first, and m_bytebuffer, which the chosen handler
        // then parses; when nothing is waiting the tick passes with no dispatch.
        if (!GameSocket.GetPacket(GameSocket.m_iData, GameSocket.m_bytebuffer))
            return;

        _fPingReqCheck = 0.0f;
        // The slot is the packet code minus 1001, so code 1533 lands in slot 532, _rec_GameStep.
        int mCode = GameSocket.m_iData[0] - 1001;

        // Code 990018 minus 1001 would fall far outside the 2048-slot table, so it is mapped to
        // slot 2000 instead.
        if (GameSocket.m_iData[0] == 990018)
            mCode = 2000;

        // The bounds test also rejects codes below 1001, which would give negative slots.
        if (mCode >= 0 && mCode < evtFunc.Length && evtFunc[mCode] != null)
        {
            evtFunc[mCode]();
        }
        else
        {
            Debug.Log("SOCKET PK.CODE " + GameSocket.m_iData[0] + "  have no func");
        }
    }
    #endregion

    /// <summary>
    /// Compares a packet's serial with nMySerial to recognise the local user's own events.
    /// </summary>
    public bool IsMySerial(int serial)
    {
        if (nMySerial == serial)
            return true;

        return false;
    }

    /// <summary>
    /// Creates one Player_02 per seat from playerPrefab under playerPanel, in seat order, and lays
    /// each out for its raw seat index i before any rotation. Scale is reset to one because
    /// assigning transform.parent keeps the world scale. The bet and result plates are placed by
    /// world position, and every sit and invite control starts hidden. players must already be
    /// sized to nMaxPeople.
    /// </summary>
    public void SetUserPrefabInit()
    {
        GameObject inst;
        for (int i = 0; i < nMaxPeople; i++)
        {  
			inst = Instantiate(playerPrefab) as GameObject;
            inst.transform.parent = playerPanel.transform;
            inst.gameObject.name = "Player" + i;		//이름설정
            players[i] = inst.GetComponent<Player_02>();
            players[i].transform.localScale = Vector3.one;
            players[i].transform.localPosition = PositionManager_02.Instance.GetPlayerPos(nMaxPeople, i);
            players[i].sprBetMoneyBack.transform.position = PositionManager_02.Instance.GetBetMoneyPos(nMaxPeople, i);
            players[i].sprResultMoneyBack.transform.position = PositionManager_02.Instance.GetBetMoneyPos(nMaxPeople, i);


            players[i].index = i;
            players[i].PlayerStateSetting((int)USERSTATE_02._US_INIT, players[i].bNpc);
            players[i].btnSit.gameObject.SetActive(false);
            players[i].m_sprSitBG.gameObject.SetActive(false);
            players[i].m_btnInvite.gameObject.SetActive(false);
            players[i].m_sprInviteBG.gameObject.SetActive(false);
            players[i].sprMyPad.alpha = 0f;
        }
    }

    /// <summary>
    /// Rotates the table so the viewer's seat gets position 0: nPosNum = i - my, wrapped into
    /// 0..nMaxPeople-1, with my = nMyPos when seated or nMaxPeople/2 when spectating. Example with
    /// 5 seats and nMyPos 3: seats 3, 4, 0, 1, 2 get positions 0, 1, 2, 3, 4. EnterPosTransfer then
    /// animates the seats to their new places.
    /// </summary>
    public void SetUserListFixMove()
    {		
		int i;
        int my = nMyPos;
        if (!bPlayMode)
        {
            my = nMaxPeople / 2;
        }
        for (i = 0; i < nMaxPeople; i++)
        {
            players[i].nPosNum = i - my;
            if (players[i].nPosNum < 0)    
                players[i].nPosNum += nMaxPeople;
        }		
        EnterPosTransfer();	//포지션변경		
    }

    /// <summary>
    /// Hides the dealer mark and each seat's money labels and plates, then moves every seat over 1
    /// second from its current local position to the spot for its nPosNum; "MoveEndAlphaOn" is the
    /// callback name handed to ObjCurveMove. While bPauseOn is set, the position coroutine is also
    /// registered with ActCoroutineMgr_02.
    /// </summary>
    private void EnterPosTransfer()
    {
        sprDealerMark.alpha = 0f;
        for (int i = 0; i < nMaxPeople; i++)
        {
            players[i].lbGold.alpha = 0f;
            players[i].sprGold.alpha = 0f;
            players[i].lbSilver.alpha = 0f;
            players[i].sprSilver.alpha = 0f;

            players[i].sprBetMoneyBack.alpha = 0f;
            players[i].sprResultMoneyBack.alpha = 0f;
            players[i].sprWinJokboLabelBack.alpha = 0f;

            PositionManager_02.Instance.StartCoroutine(PositionManager_02.Instance.ObjCurveMove(players[i].gameObject, 1f, players[i].transform.localPosition, PositionManager_02.Instance.GetPlayerPos(nMaxPeople, players[i].nPosNum), "MoveEndAlphaOn", true));
            if (bPauseOn)
                ActCoroutineMgr_02.Instance.UseCrtPositionMgr();

            Debug.Log("Move player - " + i + " 's posNum Move:local-->" + players[i].nPosNum);				
        }
    }


    /// <summary>
    /// First seat that is neither playing nor waiting to play, or -1 when every seat is taken.
    /// </summary>
    int GetJoinPlayerIdx()
    {
        for (int i = 0; i < nMaxPeople; i++)
        {
            if (!players[i].bPlaying && !players[i].bPlayWating)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Linear search over the seats by user ID; the first match wins, and an empty ID returns -1
    /// before the loop. It reads stUser.szID without a null test, so every seat up to the match
    /// needs stUser set.
    /// </summary>
    public int FindIdxByID(string id)
    {
        if(id.Equals(string.Empty))
            return -1;
        for (int i = 0; i < nMaxPeople; i++)
        {
            if (players[i].stUser.szID.Equals(id))
                return i;
        }
        return -1;
    }

    /// <summary>
    /// Resets seats still in the init state, then on each free seat shows either the sit button
    /// (spectating) or the invite button (seated), never both. The observer hint follows the same
    /// rule, and a spectator's three bet buttons are disabled. Update later narrows the invite
    /// buttons down to a single seat.
    /// </summary>
    public void SitBtnActive()
    {
        for (int i = 0; i < nMaxPeople; i++)
        {
            if (players[i].sitState == USERSTATE_02._US_INIT)
                players[i].PlayerStateSetting((int)USERSTATE_02._US_INIT, false);
        }

        for (int i = 0; i < players.Length; i++)
        {            
            if (!players[i].bPlaying && !players[i].bPlayWating)
            {
                players[i].btnSit.gameObject.SetActive(!bPlayMode);

                // 초대버튼 초기화
                if (players[i].btnSit.gameObject.activeSelf)
                {
                    players[i].btnSit.gameObject.SetActive(true);
                    players[i].m_sprSitBG.gameObject.SetActive(false);
                    players[i].m_btnInvite.gameObject.SetActive(false);
                    players[i].m_sprInviteBG.gameObject.SetActive(false);                    
                }
                else
                {
                    players[i].btnSit.gameObject.SetActive(false);
                    players[i].m_sprSitBG.gameObject.SetActive(false);
                    players[i].m_btnInvite.gameObject.SetActive(true);
                    players[i].m_sprInviteBG.gameObject.SetActive(false);

                }
            }
        }

        objObserverMsg.SetActive(!bPlayMode);

        if (!bPlayMode)
        {
            for (int i = 0; i < 3; i++)
            {
                BetManager_02.Instance.SetBetBtnEnable(i, false);
            }
        }        
    }

    /// <summary>
    /// Puts each free seat into the invite state: the sit button's sprite is swapped for the invite
    /// art of the current language (language 0 uses the English variant), then the sit button is
    /// hidden and the invite button shown.
    /// </summary>
    public void SitBtnOff()
    {
        for (int i = 0; i < players.Length; i++)
        {
            if (!players[i].bPlaying && !players[i].bPlayWating)
            {
                if ((int)gPTBuffer.curLanguage == 0)
                {   players[i].btnSit.spriteName = "PAD_INVITE_ENG"; }
                else
                {   players[i].btnSit.spriteName = "PAD_INVITE"; }
                players[i].btnSit.gameObject.SetActive(false);
                players[i].m_sprSitBG.gameObject.SetActive(false);
                players[i].m_btnInvite.gameObject.SetActive(true);
                players[i].m_sprInviteBG.gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// Moves each seat's front bet into the pot. Folded seats add their money without the chip
    /// animation, seats with nothing in front only have a leftover bet plate hidden, and
    /// l_frontMoney is zeroed so a second call adds nothing. NPC seats then show the running pot
    /// total on their result plate. Example: fronts of 100, 200 (folded) and 0 add 300 to
    /// l_gamePotMoney with one animation.
    /// </summary>
    private void FrontMoneyCollect(float steptime)
    {
        for (int i = 0; i < nMaxPeople; i++)
        {
            if (players[i].l_frontMoney > 0)
            {
                if (!players[i].bFold)
                {
                    players[i].ResultMoneyTakeAction(5,
                                                    players[i].l_frontMoney,
                                                    0,
                                                    steptime,
                                                    PositionManager_02.Instance.GetBetMoneyPos(nMaxPeople, players[i].nPosNum),
                                                    PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(0f, -25f, 0f)),
                                                    0f);
                }
                l_gamePotMoney += players[i].l_frontMoney;                
                players[i].l_frontMoney = 0;
            }
            else if (players[i].sprBetMoneyBack.gameObject.activeSelf)
            {
                players[i].sprBetMoneyBack.gameObject.SetActive(false);
            }

            if (players[i].bNpc)
            {
                gPTBuffer.SetGoldSilver(l_gamePotMoney, players[i].lbResultGold, players[i].sprResultGold, players[i].lbResultSilver, players[i].sprResultSilver, GOLD_SORT.CENTER);
                players[i].sprResultMoneyBack.alpha = 1f;
                players[i].sprResultMoneyBack.transform.localPosition = players[i].sprBetMoneyBack.transform.localPosition;
                players[i].sprResultMoneyBack.gameObject.SetActive(true);
            }
        }

        bPotCollect = true;
    }

    /// <summary>
    /// Applies a phase change. gStep is updated before the switch, so anything called from it
    /// already sees the new step. steptime is in seconds, converted from milliseconds by
    /// _rec_GameStep, and only paces the chip animation in FrontMoneyCollect. Steps without a case
    /// only update gStep.
    /// </summary>
    private void StepProcess(GAME_STEP_02 newStep, float steptime = -1)
    {
        GAME_STEP_02 oldStep = gStep;
        gStep = newStep;

        switch (gStep)
        {
            case GAME_STEP_02.IS_STOP:
                break;

            case GAME_STEP_02.IS_START_WAIT:

                BetManager_02.Instance.SetInitPotMoney();
                break;

            // Blinds are swept into the pot; a seated, playing local user gets chat enabled and
            // the waiting label hidden.
            case GAME_STEP_02.IS_BLIND_END:

                FrontMoneyCollect(steptime);

                if (nMyPos != -1 && players[nMyPos].bPlaying)
                {

                    UIManager_02.Instance.BtnSet(BTN_IDX_02.BTN_CHAT, BTN_STATE_02.BTN_ENABLE);



                    players[nMyPos].m_lbWaiting.gameObject.SetActive(false);
                }

                break;

            case GAME_STEP_02.IS_BASIC_SHUFFLE:

                CARD_SUFFLE_ANI.Instance.PlayCardSuffle();

                break;

            // The mix button is offered only to a seated user who is playing this hand.
            case GAME_STEP_02.IS_TURN_BET_1ST:

                if (nMyPos != -1 && players[nMyPos].bPlaying)    // 플레이중이면
                {
                    CardManager_02.Instance.m_btnMix.gameObject.SetActive(true);
                }
                

                break;

            // Ends the first betting round: timers and betting labels off, raise pad closed, then
            // the front bets collected.
            case GAME_STEP_02.IS_BET_1ST_END:

                bNotOut = true;

                for (int i = 0; i < nMaxPeople; i++)
                {
                    if (players[i].bPlaying)
                    {
                        if (players[i].turnTimer.sprTimerBG.gameObject.activeSelf)
                        {
                            players[i].SetTimerOnOff(false);
                        }
                        players[i].EnableBettingLabel(false);
                    }
                }

                RaisePadManager_02.Instance.RaisePadOnoff(false);

                for (int i = 0; i < nMaxPeople; i++)
                {
                    if (players[i].bPlaying)
                    {
                        // A seat whose bet labels read exactly these colour-tagged zero strings
                        // only has its bet plate hidden. Any other seat triggers
                        // FrontMoneyCollect, which sweeps all seats at once and zeroes them, so
                        // later calls in this loop add nothing.
                        if (players[i].lbBetGold.text.Equals("[ffffff]0") && players[i].lbBetSilver.text.Equals("[FFFFFF]0"))
                        {
                            if (players[i].sprBetMoneyBack.gameObject.activeSelf)
                            {
                                players[i].sprBetMoneyBack.gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            FrontMoneyCollect(steptime);
                        }
                    }
                }

                // Side money is taken out of the displayed pot, and a negative result has its sign
                // flipped: pot 500 with side 700 gives -200, shown as 200.
                if (BetManager_02.Instance.nSideMoney != 0)
                {
                    l_gamePotMoney -= BetManager_02.Instance.nSideMoney;
                }
                if (l_gamePotMoney < 0)
                {
                    l_gamePotMoney = -1 * l_gamePotMoney;
                }

                BetManager_02.Instance.SetBetBookOnoff(0, false);

                // The deck sprite is switched on at alpha 0 and faded in over 0.3 seconds.
                m_sprDeck.enabled = true;
                m_sprDeck.alpha = 0f;
                StartCoroutine(GarnerelCoroutines.Instance.AlphaChange(m_sprDeck, true, 0.3f));

                break;

            // Same cleanup as the first round's end, without the deck fade-in.
            case GAME_STEP_02.IS_BET_2ND_END:

                bNotOut = true;

                for (int i = 0; i < nMaxPeople; i++)
                {
                    if (players[i].bPlaying)
                    {
                        if (players[i].turnTimer.sprTimerBG.gameObject.activeSelf)
                        {
                            players[i].SetTimerOnOff(false);
                        }
                        players[i].EnableBettingLabel(false);
                    }
                }

                RaisePadManager_02.Instance.RaisePadOnoff(false);

                for (int i = 0; i < nMaxPeople; i++)
                {
                    if (players[i].bPlaying)
                    {
                        if (players[i].lbBetGold.text.Equals("[ffffff]0") && players[i].lbBetSilver.text.Equals("[FFFFFF]0"))
                        {
                            if (players[i].sprBetMoneyBack.gameObject.activeSelf)
                            {
                                players[i].sprBetMoneyBack.gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            FrontMoneyCollect(steptime);
                        }
                    }
                }                

                if (BetManager_02.Instance.nSideMoney != 0)
                {
                    l_gamePotMoney -= BetManager_02.Instance.nSideMoney;
                }

                if (l_gamePotMoney < 0)
                {
                    l_gamePotMoney = -1 * l_gamePotMoney;
                }

                BetManager_02.Instance.SetBetBookOnoff(0, false);
                
                break;

            // Card dragging, through the colliders of up to four cards, is enabled only for a
            // playing, unfolded local user whose nMyJokbo is below 1.
            case GAME_STEP_02.IS_CARD_SET:

                if (nMyPos != -1 && players[nMyPos].bPlaying)
                    CardManager_02.Instance.SetMyCount();

                if (nMyPos != -1)
                {
                    if (players[nMyPos].bPlaying && !players[nMyPos].bFold && players[nMyPos].nMyJokbo < 1)
                    {
                        if (CardManager_02.Instance.Mycard[0] != null) CardManager_02.Instance.Mycard[0].boxCollider.enabled = true;
                        if (CardManager_02.Instance.Mycard[1] != null) CardManager_02.Instance.Mycard[1].boxCollider.enabled = true;
                        if (CardManager_02.Instance.Mycard[2] != null) CardManager_02.Instance.Mycard[2].boxCollider.enabled = true;
                        if (CardManager_02.Instance.Mycard[3] != null) CardManager_02.Instance.Mycard[3].boxCollider.enabled = true;
                    }
                }                

                break;

            // Confirms the local arrangement: mix button off, cards locked, order adjusted as
            // described below, then sent to the server.
            case GAME_STEP_02.IS_CARD_SET_CONFIRM:

                if (nMyPos != -1 && players[nMyPos].bPlaying && !players[nMyPos].bFold)
                {
                   CardManager_02.Instance.m_btnMix.gameObject.SetActive(false);
                    
                   for (int i = 0; i < 4; i++)
                   {
                       if (CardManager_02.Instance.Mycard[i] != null) CardManager_02.Instance.Mycard[i].boxCollider.enabled = false;
                   }

                    // With a made hand the cards are swapped into the hand layout, except when
                    // nMyJokbo is 1. Without one, a four-tile hand's pairs are swapped unless both
                    // already count to 9.
                    if (CardManager_02.Instance._bJokbo)
                    {
                        if (players[nMyPos].nMyJokbo != 1)
                            CardManager_02.Instance.JokboSwap();
                    }
                    else
                    {
                        if (CardManager_02.Instance.Mycard[3] != null && !((CardManager_02.Instance.GetCardCount(CardManager_02.Instance.Mycard[0].nCardValue) + CardManager_02.Instance.GetCardCount(CardManager_02.Instance.Mycard[1].nCardValue)) == 9
                            && (CardManager_02.Instance.GetCardCount(CardManager_02.Instance.Mycard[2].nCardValue) + CardManager_02.Instance.GetCardCount(CardManager_02.Instance.Mycard[3].nCardValue)) == 9))
                        {
                            CardManager_02.Instance.SwapMyCard();
                        }
                    }

                    // S_BONESET carries the card values in Mycard slot order, so the swaps above
                    // must run first. Slots 0 to 2 are expected to hold cards here, and slot 3 is
                    // added only with four cards.
                    S_BONESET pBoneset = new S_BONESET();
                    pBoneset.nTYPE = 0;

                    stCARD oneBonePacket = new stCARD();
                    stCARD twoBonePacket = new stCARD();
                    stCARD threeBonePacket = new stCARD();
                    stCARD fourBonePacket = new stCARD();

                    oneBonePacket.nIDX = CardManager_02.Instance.Mycard[0].nCardValue;
                    twoBonePacket.nIDX = CardManager_02.Instance.Mycard[1].nCardValue;
                    threeBonePacket.nIDX = CardManager_02.Instance.Mycard[2].nCardValue;

                    pBoneset.lBONES.Add(oneBonePacket);
                    pBoneset.lBONES.Add(twoBonePacket);
                    pBoneset.lBONES.Add(threeBonePacket);

                    if (CardManager_02.Instance.Mycard[3] != null)
                    {
                        fourBonePacket.nIDX = CardManager_02.Instance.Mycard[3].nCardValue;
                        pBoneset.lBONES.Add(fourBonePacket);
                    }

                    pBoneset.send();
                }

                break;

            case GAME_STEP_02.IS_WIN_ANI1:

                break;

            // Resets the table for the next hand: pot, call and flags, pause tracking and its
            // coroutines, both pots in BetManager_02, card collection, and the pot pads back to
            // (0, -40). Playing seats go to state 2, with the NPC flag for nNPCPos, and a seated
            // client then sends S_GAMESYNC.
            case GAME_STEP_02.IS_GAME_END:

                bNotOut = false;
                bPauseOn = false;
                ActCoroutineMgr_02.Instance.StopCrt();
                l_gamePotMoney = 0;
                l_callMoney = 0;
                bPotCollect = false;

                m_sprDeck.enabled = false;

                BetManager_02.Instance.nPotMoney = 0;
                BetManager_02.Instance.nSideMoney = 0;
                BetManager_02.Instance.bSideMoney = false;

                CardManager_02.Instance.cardShareStart = true;
                CardManager_02.Instance.cardShareEnd = true;

                CardManager_02.Instance.CardCollectStart(0.1f);
                Sound_02.Instance.play(SOUNDIDX_02.CARD_SUFFLE, 0f);

                CardManager_02.Instance.CardMgrGameEndInit();
                BetManager_02.Instance.SetBetBookOnoff(0, false);
                BetManager_02.Instance.SetEnablePot(false);
                BetManager_02.Instance.SetEnableSidePot(false);

                BetManager_02.Instance.m_objPotPad.transform.localPosition = new Vector3(0f, -40f); 
                BetManager_02.Instance.m_objSidePotPad.transform.localPosition = new Vector3(0f, -40f); 

                if (nMyPos != -1)
                {
                    CardManager_02.Instance.m_btnMix.gameObject.SetActive(false);
                }
                for (int i = 0; i < nMaxPeople; i++)
                {
                    players[i].GameEndInit();
                    if (players[i].bPlaying)
                    {
                        players[i].PlayerStateSetting(2, (i == nNPCPos) ? true : false);
                    }
                }

                if (bPlayMode == true)
                {
                    S_GAMESYNC pPacket = new S_GAMESYNC();
                    pPacket.send();
                }

                break;
        }
    }

    //------------------------------

    private void IntoRoomInfoSet()
    {
        Debug.Log("intoRoomSet");

        // Reads the room entry info left in gPTBuffer, before any seat exists.
        nMySerial = gPTBuffer.intoRoomInfo.nSERIAL;
        szMyID = gPTBuffer.stMyInfo.szId;

        // nMyPos starts at 0 so the waiting-label text below has a seat to write into;
        // _rec_ChairState later sets the real seat or -1.
        nMyPos = 0;
        // nMaxPeople must be set before players is allocated and SetUserPrefabInit loops over it.
        nMaxPeople = gPTBuffer.intoRoomInfo.nMAXCNT;
        players = new Player_02[nMaxPeople];
        SetUserPrefabInit();

        nRoomNo = gPTBuffer.intoRoomInfo.nNO;

        nRuleCardOption = gPTBuffer.intoRoomInfo.nRULE1;
        // Bet limits are joined into a long by __INT64 and split back into HI/LO for storage.
        stBetMin = HiLoMoneyConverter(gPTBuffer.__INT64(gPTBuffer.intoRoomInfo.nMIN_LIMIT_HI, gPTBuffer.intoRoomInfo.nMIN_LIMIT_LO));
        stBetMAX = HiLoMoneyConverter(gPTBuffer.__INT64(gPTBuffer.intoRoomInfo.nMAX_LIMIT_HI, gPTBuffer.intoRoomInfo.nMAX_LIMIT_LO));

        string strRule = string.Empty;

        // Rule option 0 labels the room Normal; any other value labels it Fast.
        if (nRuleCardOption == 0)
        {
            strRule = "Normal / ";
        }
        else
        {
            strRule = "Fast / ";
        }

        lb_BGEnty.text = strRule + MoneyTostr(gPTBuffer.__INT64(gPTBuffer.intoRoomInfo.nHIPANMONEY, gPTBuffer.intoRoomInfo.nLOPANMONEY));
        // An entry amount under 100 is shown as is with " S"; otherwise it is divided by 100,
        // remainder dropped, and shown with " G". Example: 50 gives "Normal / 50 S", 250,000 gives
        // "Normal / 2,500 G", and 150 gives "Normal / 1 G".
        if (gPTBuffer.__INT64(gPTBuffer.intoRoomInfo.nHIPANMONEY, gPTBuffer.intoRoomInfo.nLOPANMONEY) < 100)
        {
            lb_BGEnty.text = strRule + MoneyTostrComma(gPTBuffer.__INT64(gPTBuffer.intoRoomInfo.nHIPANMONEY, gPTBuffer.intoRoomInfo.nLOPANMONEY)) + " S";
        }
        else
        {
            lb_BGEnty.text = strRule + MoneyTostrComma(gPTBuffer.__INT64(gPTBuffer.intoRoomInfo.nHIPANMONEY, gPTBuffer.intoRoomInfo.nLOPANMONEY)/100) + " G";
        }        

        nWacthPeopleCur = gPTBuffer.intoRoomInfo.nCURVIEWPEOPLE;
        nWacthPeopleMax = gPTBuffer.intoRoomInfo.nMAXVIEWPEOPLE;

        // Language 0 gets the English texts; any other value gets the Indonesian ones.
        if ((int)gPTBuffer.curLanguage == 0)
        {
            m_lbObserver.text = "You can participate in\nthe next game\nif you click on the seat button.";
            players[nMyPos].m_lbWaiting.text = "Please wait and\njoin the next game";
        }
        else
        {
            m_lbObserver.text = "Tekan tombol duduk\nuntuk berpartisipasi dalam\ngame berikutnya.";
            players[nMyPos].m_lbWaiting.text = "Mohon menunggu dan bergabung\ndi ronde berikutnya";
        }

        // Channel levels 1 and 2 pick their own background, deck sprite and card back; any other
        // level uses the third set.
        switch (gPTBuffer.stMyInfo.nChLevel)
        {
            // BG
            case 1 :
                m_sprBG.spriteName = "BG1";
                m_sprDeck.spriteName = "CARD_S_1";
                _nCardBack = 28;
                break;
            case 2 :
                m_sprBG.spriteName = "BG2";
                m_sprDeck.spriteName = "CARD_S_2";
                _nCardBack = 29;
                break;
            default :
                m_sprBG.spriteName = "BG3";
                m_sprDeck.spriteName = "CARD_S_3";
                _nCardBack = 30;
                break;
        }

        // A stored FirstLogin of 1 plays the entry voice once, chosen by the user's nSex, and is
        // reset to 0 so later room entries stay silent.
        if (PlayerPrefs.GetInt("FirstLogin") == 1)
        {
            PlayerPrefs.SetInt("FirstLogin", 0);
            if (gPTBuffer.stMyInfo.nSex == 0)
            {
                Sound_02.Instance.play(SOUNDIDX_02.GAME_IN_M, 0f);
            }
            else
            {
                Sound_02.Instance.play(SOUNDIDX_02.GAME_IN_F, 0f);
            }
        }
    }

    //-------------------------------------------------
    //방에 새로 들어온것과 다를바 없이 초기화
    private void _rec_OneChairChange()
    {
        // Applies a single seat change. For a next state of _US_INIT or 1 the seat is found by the
        // user's ID (a user leaving); for any other state the user's nSERIAL is used directly as
        // the seat index (a user arriving). A seat of -1 ends the handling.
        R_CHAIRMOD pModPacket = new R_CHAIRMOD(GameSocket.m_bytebuffer);
        Debug.Log("1" + pModPacket.stUSER.szID);
        int idx;
        if (pModPacket.nNEXTSTATE == (int)USERSTATE_02._US_INIT || pModPacket.nNEXTSTATE == 1)
        {
            idx = FindIdxByID(pModPacket.stUSER.szID);
        }
        else
        {
            idx = pModPacket.stUSER.nSERIAL;
        }

        if (idx == -1)
            return;

        if (pModPacket.nNEXTSTATE == (int)USERSTATE_02._US_INIT || pModPacket.nNEXTSTATE == 1)
        {
            //나간 사람
            players[idx].PlayerStandUp(idx);
            // The leaving seat is set to the packet's next state, and the dealer mark is hidden if
            // it belonged to that seat.
            players[idx].PlayerStateSetting((int)pModPacket.nNEXTSTATE, (pModPacket.stUSER.nSERIAL == nNPCPos) ? true : false);
            if (nSunPlayer == players[idx].index)
                sprDealerMark.gameObject.SetActive(false);
            // If the local user stood up: effects and cards are cleared, emoticon and stand-up are
            // disabled, spectator mode begins, the table is re-rotated after 0.8 s and the sit
            // buttons restored after 1.8 s, so the rotation is under way first.
            if (idx == nMyPos)
            {
                for (int i = 0; i < nMaxPeople; i++)
                {
                    players[i].EffEmoAllHide();
                    players[i].StandUpCard();
                }

                players[nMyPos].m_lbWaiting.gameObject.SetActive(false);
                players[nMyPos].m_btnShuffle.gameObject.SetActive(false);

                CardManager_02.Instance.m_btnMix.gameObject.SetActive(false);
                
                UIManager_02.Instance.spr_EmoticonBox.GetComponent<UIButton>().isEnabled = false;

                //모드변경, 내 포지션은 -1 보는 모드로 변경
                bPlayMode = false;
                nMyPos = -1;

                UIManager_02.Instance.spr_StandUpBox.GetComponent<UIButton>().isEnabled = false;

                // DelayMethod receives the method name as a string, so the string must stay in
                // line with SetUserListFixMove's name, as must "SitBtnActive" below.
                StartCoroutine(GarnerelCoroutines.Instance.DelayMethod(0.8f, "SetUserListFixMove", string.Empty, gameObject));

                //보기모드...
                StartCoroutine(GarnerelCoroutines.Instance.DelayMethod(1.8f, "SitBtnActive", string.Empty, gameObject));
            }
        }
        else
        {
            //새로 들어온 사람의 정보 입력해주는 곳
            players[idx].m_lbName.text = pModPacket.stUSER.szID;
            // Arriving user: name, level, money, gap money and state are filled from stAFTER.
            players[idx].m_lbLevel.text = "Lv." + pModPacket.stAFTER.stLEVELINFO.nLEVEL;
            players[idx].nSex = pModPacket.stAFTER.nCONN;
            players[idx].stUser = pModPacket.stUSER;
            players[idx].bOutWating = pModPacket.stAFTER.nEXIT == 1 ? true : false;
            players[idx].bStandUpWating = pModPacket.stAFTER.nSTANDUP == 1 ? true : false;

            players[idx].l_Money = HiLoMoneyConverter(pModPacket.stAFTER.stMONEY);
            gPTBuffer.SetGoldSilver(HiLoMoneyConverter(pModPacket.stAFTER.stMONEY), players[idx].lbGold, players[idx].sprGold, players[idx].lbSilver, players[idx].sprSilver, GOLD_SORT.CENTER);
            players[idx].SetGapMoney(HiLoMoneyConverter(pModPacket.stAFTER.stGAP_MONEY));

            players[idx].PlayerStateSetting((int)pModPacket.stAFTER.nSTATE, false);

            // Photo connection 1 or 5 shows the mobile icon, 3 shows the other platform icon, and
            // any other value hides the icon.
            if(pModPacket.stAFTER.stPHOTO.nCONN == 1 || pModPacket.stAFTER.stPHOTO.nCONN == 5)
                players[idx].m_PlatForm.spriteName = "i_flatform_mobile";
            else if (pModPacket.stAFTER.stPHOTO.nCONN == 3)
    	        players[idx].m_PlatForm.spriteName = "i_flatform_fb";
    	    else
                players[idx].m_PlatForm.gameObject.SetActive(false);


            // 착석한 사람이 나인 경우에만
            if (szMyID.Equals(pModPacket.stAFTER.stUSER.szID))
            {
                // Keeps nMySerial current when the server gives the local user a serial on sitting
                // down.
                nMySerial = pModPacket.stAFTER.stUSER.nSERIAL;
            }

            // When the arriving user is the local user: play mode on, stand-up enabled; while the
            // mix button is hidden, the waiting label shows unless the shuffle button is up.
            // Emoticons and cards are cleared, the table is rotated at once, and sit and invite
            // buttons are refreshed after 1 second.
            if (players[idx].stUser.szID.Equals(szMyID))
            {
                nMyPos = idx;
                bPlayMode = true;

                UIManager_02.Instance.spr_StandUpBox.GetComponent<UIButton>().isEnabled = true;
                if (!CardManager_02.Instance.m_btnMix.gameObject.activeSelf)
                {
                    if (players[nMyPos].m_btnShuffle.gameObject.activeSelf)
                    {
                        players[nMyPos].m_lbWaiting.gameObject.SetActive(false);
                    }
                    else
                    {
                        players[nMyPos].m_lbWaiting.gameObject.SetActive(true);
                    }
                }

                for (int i = 0; i < nMaxPeople; i++)
                {
                    players[i].EffEmoAllHide();
                    players[i].StandUpCard();
                }

                UIManager_02.Instance.spr_EmoticonBox.GetComponent<UIButton>().isEnabled = true;
                
                SetUserListFixMove();                                            

                StartCoroutine(GarnerelCoroutines.Instance.DelayMethod(1.0f, "SitBtnActive", string.Empty, gameObject));

                
            }
            // Requests the avatar; the second flag is true only when a photo path was sent.
            AvtDownloader.Instance.reqAvatar(false, pModPacket.stAFTER.stPHOTO.szPHOTO.Length > 0 ? true : false, false, pModPacket.stAFTER.stPHOTO.szPHOTO, null, players[idx].texProfile, 80f, 80f, false, false, pModPacket.stAFTER.nCONN);                         
        }

        // The disconnect sound plays for _US_DIS whichever branch ran above.
        if (pModPacket.nNEXTSTATE == (int)USERSTATE_02._US_DIS)
        {


            Sound_02.Instance.play(SOUNDIDX_02.DISCONNECT, 0f);
        }
    }

    /// <summary>
    /// Replaces the whole seat list. The first pass locates the local seat by serial and stops at
    /// the first match, leaving nMyPos at -1 otherwise; the second pass also matches by ID, and a
    /// match there switches on play mode. Every listed chair gets name, level, platform icon and
    /// avatar, but money fields only for chairs not in the init state. The list must be no longer
    /// than players.
    /// </summary>
    private void _rec_ChairState()
    {
        Debug.Log("2");
        R_CHAIRSTATE pRecPacket = new R_CHAIRSTATE(GameSocket.m_bytebuffer);
        for (int i = 0; i < pRecPacket.lCHAIRS.Count; i++)
        {
            players[i].stUser = pRecPacket.lCHAIRS[i].stUSER;
            if (IsMySerial(players[i].stUser.nSERIAL))
            {
                nMyPos = i;
                break;
            }
            else
            {
                nMyPos = -1;
            }


        }

        for (int i = 0; i < pRecPacket.lCHAIRS.Count; i++)
        {
            players[i].stUser = pRecPacket.lCHAIRS[i].stUSER;
            if (players[i].stUser.szID.Equals(szMyID))
            {

                nMyPos = i;
                bPlayMode = true;
                SitBtnActive();

                Debug.Log(i + ":myPos!!!!!!!! " + players[i].stUser.szID + "//" + szMyID);

                UIManager_02.Instance.spr_StandUpBox.GetComponent<UIButton>().isEnabled = true;
            }

            if (i != nMaxPeople)
            {
                players[i].PlayerStateSetting((int)pRecPacket.lCHAIRS[i].nSTATE, false);
                players[i].m_lbName.text = pRecPacket.lCHAIRS[i].stUSER.szID;
                players[i].m_lbLevel.text = "Lv." + pRecPacket.lCHAIRS[i].stLEVELINFO.nLEVEL;
                players[i].nSex = pRecPacket.lCHAIRS[i].nCONN;

                if (pRecPacket.lCHAIRS[i].stPHOTO.nCONN == 1 || pRecPacket.lCHAIRS[i].stPHOTO.nCONN == 5)
                    players[i].m_PlatForm.spriteName = "i_flatform_mobile";
                else if (pRecPacket.lCHAIRS[i].stPHOTO.nCONN == 3)
                    players[i].m_PlatForm.spriteName = "i_flatform_fb";
                else
                    players[i].m_PlatForm.gameObject.SetActive(false);

                AvtDownloader.Instance.reqAvatar(false, true, true, pRecPacket.lCHAIRS[i].stPHOTO.szPHOTO, null, players[i].texProfile, 80f, 80f, false, false, pRecPacket.lCHAIRS[i].nCONN, true);
            }

            // Chairs in the init state stop here, so their money labels are not updated.
            if (pRecPacket.lCHAIRS[i].nSTATE == (int)USERSTATE_02._US_INIT)
                continue;

            players[i].bOutWating = pRecPacket.lCHAIRS[i].nEXIT == 1 ? true : false;
            players[i].bStandUpWating = pRecPacket.lCHAIRS[i].nSTANDUP == 1 ? true : false;

            players[i].l_Money = HiLoMoneyConverter(pRecPacket.lCHAIRS[i].stMONEY);
            gPTBuffer.SetGoldSilver(HiLoMoneyConverter(pRecPacket.lCHAIRS[i].stMONEY), players[i].lbGold, players[i].sprGold, players[i].lbSilver, players[i].sprSilver, GOLD_SORT.CENTER);
            players[i].SetGapMoney(HiLoMoneyConverter(pRecPacket.lCHAIRS[i].stGAP_MONEY));
        }

        // With no local seat, the observer hint is shown and stand-up is disabled.
        if (nMyPos == -1)
        {
            objObserverMsg.gameObject.SetActive(true);
            UIManager_02.Instance.spr_StandUpBox.GetComponent<UIButton>().isEnabled = false;
        }

        // The rotation runs after nMyPos is final, so the table centres on the right seat.
        SetUserListFixMove();
    }

    /// <summary>
    /// Reacts to a seat's check on its newest card, the second or third: turns off the sliding
    /// dummy if it is still visible (alpha above 0.5) and, for another non-NPC seat whose cards are
    /// shaking, resets that card. GetCardNum returns a 1-based card number or -1, hence the -1 when
    /// indexing cardInfo.
    /// </summary>
    private void _rec_CheckOK()
    {
        R_CHECKOK m_Packet = new R_CHECKOK(GameSocket.m_bytebuffer);
        int idx = FindIdxByID(m_Packet.stUSER.szID);
        if (idx == -1)
            return;
        Debug.Log("_rec_CheckOK" + idx);
        if (players[idx].GetCardCnt() == 2)
        {
            if (players[idx].GetCardNum(2) != -1)
            {
                if (CardManager_02.Instance.cardInfo[players[idx].GetCardNum(2) - 1].sprDummySlide.alpha > 0.5f)
                {
                    CardManager_02.Instance.cardInfo[players[idx].GetCardNum(2) - 1].SlideDummyActionOff();
                }
            }
            if (!Instance.players[idx].bNpc && nMyPos != idx && players[idx].bCardShake)
            {
                players[idx].ReSetCard(2);
            }
        }
        else if (players[idx].GetCardCnt() == 3)
        {
            if (players[idx].GetCardNum(3) != -1)
            {
                if (CardManager_02.Instance.cardInfo[players[idx].GetCardNum(3) - 1].sprDummySlide.alpha > 0.5f)
                {
                    CardManager_02.Instance.cardInfo[players[idx].GetCardNum(3) - 1].SlideDummyActionOff();
                }
            }
            if (!players[idx].bNpc && nMyPos != idx && players[idx].bCardShake)
            {
                players[idx].ReSetCard(3);
            }

        }
    }

    /// <summary>
    /// Fills the invite panel with each listed user and their points joined from HI/LO, then lays
    /// the list out and opens the window.
    /// </summary>
    private void _rec_InviteList()
    {
        R_SESSIONINVITEREQUEST m_pRecPacket = new R_SESSIONINVITEREQUEST(GameSocket.m_bytebuffer);   //패킷설정
        for (int i = 0; i < m_pRecPacket.lUSERS.Count; i++)
        {
            stSESSIONINVITELIST temp = m_pRecPacket.lUSERS[i];
            PANEL_INVITE.Instance.AddListUser(temp.szID, gPTBuffer.__INT64(temp.nHPOINT, temp.nLPOINT));
        }
        PANEL_INVITE.Instance.Reposition();
        PANEL_INVITE.Instance.EnableWindow(true);
    }
    //------------------------------------------------------------------

    private void _rec_GameStat()
    {
        Debug.Log("3");
        // Rebuilds a game already in progress for a user entering the room. gStep is set directly
        // without StepProcess, so no phase setup runs.
        R_GAMESTATE packet = new R_GAMESTATE(GameSocket.m_bytebuffer);
        gStep = (GAME_STEP_02)packet.nSTEP;
        bInRoomSet = true;

        // A non-zero pot is shown at once, with no delay.
        l_gamePotMoney = HiLoMoneyConverter(packet.stPOTMONEY);
        if (l_gamePotMoney > 0)
        {
            BetManager_02.Instance.SetEnablePot(true);
            StartCoroutine(BetManager_02.Instance.SetPotmoney(0f, l_gamePotMoney, 0, false));
        }

        // Each listed user's open flag and front bet are restored; users without a seat are
        // skipped.
        for (int i = 0; i < packet.lUSERSTATE.Count; i++)
        {
            int idx = FindIdxByID(packet.lUSERSTATE[i].stUSER.szID);
            if (idx == -1)
                continue;
            //방에 들어오면 한번 체크
            players[idx].bCardOpen = packet.lUSERSTATE[i].nISOPEN == 1 ? true : false;

            Debug.Log(idx + "player's betmoney:" + HiLoMoneyConverter(packet.lUSERSTATE[i].stCURBET.stTOTALBETMONEY) + ":" + gStep);
            players[idx].l_frontMoney = HiLoMoneyConverter(packet.lUSERSTATE[i].stCURBET.stTOTALBETMONEY);
            gPTBuffer.SetGoldSilver(HiLoMoneyConverter(packet.lUSERSTATE[i].stCURBET.stTOTALBETMONEY), players[idx].lbBetGold, players[idx].sprBetGold, players[idx].lbBetSilver, players[idx].sprBetSilver, GOLD_SORT.CENTER);
        }

        //카드돌리기
        int turn = 1; //카드순서(pos)
        int nowNum = 1; //카드넘버

        // Deals in rounds: round i gives every listed user their i-th card, if they have one.
        // nowNum counts every card dealt, 1-based, so cardDummy and cardInfo use nowNum - 1; turn,
        // the card's slot, advances after each round once dealing has started. Example: two users
        // with two cards each get cards 1 and 2 in slot 1, cards 3 and 4 in slot 2, and
        // SetNowCardNum then receives 5.
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < packet.lUSERSTATE.Count; j++)
            {
                int idx = FindIdxByID(packet.lUSERSTATE[j].stUSER.szID);
                if (idx == -1)
                    continue;
                if (i < packet.lUSERSTATE[j].lCARDS.Count)
                {
                    if (!CardManager_02.Instance.cardShareStart)
                    {
                        CardManager_02.Instance.cardShareStart = true;
                    }
                    if (turn == 3 && !CardManager_02.Instance.thirdCardShareStart)
                    {
                        CardManager_02.Instance.thirdCardShareStart = true;
                    }

                    players[idx].SetCardNum(turn, nowNum);

                    if (packet.lUSERSTATE[j].lCARDS[i].nIDX == 28)
                    {
                        players[idx].SetCardValue(turn, 28);
                    }
                    else
                    {
                        players[idx].SetCardValue(turn, packet.lUSERSTATE[j].lCARDS[i].nIDX);
                    }

                    Vector3 cardAddPos = Vector3.zero;
                    CardPosType_02 posCenter = CardPosType_02.Center;
                    // Seats for which IsCardPosPlus is true fan their cards 30 units to the right
                    // per card; the others fan to the left.
                    if (PositionManager_02.Instance.IsCardPosPlus(nMaxPeople, players[idx].nPosNum))     //절반이상
                    {
                        cardAddPos = new Vector3(30f, 0f, 0f);
                    }
                    else
                    {
                        cardAddPos = new Vector3(-30f, 0f, 0f);
                    }

                    // Slots 1 to 4 map to the four card layout positions.
                    if (turn == 1) { posCenter = CardPosType_02.BicLeft; }
                    if (turn == 2) { posCenter = CardPosType_02.Left; }
                    if (turn == 3) { posCenter = CardPosType_02.Right; }
                    if (turn == 4) { posCenter = CardPosType_02.BicRight; }

              
                    players[idx].SetCardPosType(turn, posCenter);
                    // Depth 100 plus the round index draws later rounds above earlier ones.
                    CardManager_02.Instance.cardDummy[nowNum - 1].gameObject.GetComponent<UISprite>().depth = 100 + i;

                    CardManager_02.Instance.cardInfo[nowNum - 1].nCardOrder = i + 1;
                    // The local user's card goes to its hand slot at 1.2 scale, face up, and is
                    // stored in Mycard[turn - 1] with the tag "Card0" to "Card3"; its resting
                    // rotation alternates between +6 and -6 degrees.
                    if (packet.lUSERSTATE[j].stUSER.szID.Equals(szMyID))
                    {
                        players[idx].m_lbWaiting.gameObject.SetActive(false);

                        CardManager_02.Instance.cardDummy[nowNum - 1].transform.position = PositionManager_02.Instance.GetMyCardGlobalPos(turn - 1);
                        CardManager_02.Instance.cardDummy[nowNum - 1].transform.localScale = new Vector3(1.2f, 1.2f, 1f);
                        CardManager_02.Instance.cardInfo[nowNum - 1].nCardValue = players[idx].GetCardValue(i + 1);    
                        CardManager_02.Instance.cardInfo[nowNum - 1].CardSpriteOpen();
                      
                        CardManager_02.Instance.Mycard[turn - 1] = CardManager_02.Instance.cardInfo[nowNum - 1];
                        CardManager_02.Instance.Mycard[turn - 1].tag = "Card" + (turn - 1);

                        switch (turn)
                        {
                            case 1:
                                CardManager_02.Instance.cardInfo[nowNum - 1]._vOriPos = PositionManager_02.Instance.GetMyCardPos(0);
                                CardManager_02.Instance.cardInfo[nowNum - 1]._vOriRotate = new Vector3(0f, 0f, 6f);
                                break;
                            case 2:
                                CardManager_02.Instance.cardInfo[nowNum - 1]._vOriPos = PositionManager_02.Instance.GetMyCardPos(1);
                                CardManager_02.Instance.cardInfo[nowNum - 1]._vOriRotate = new Vector3(0f, 0f, -6f);
                                break;
                            case 3:
                                CardManager_02.Instance.cardInfo[nowNum - 1]._vOriPos = PositionManager_02.Instance.GetMyCardPos(2);
                                CardManager_02.Instance.cardInfo[nowNum - 1]._vOriRotate = new Vector3(0f, 0f, 6f);
                                break;
                            case 4:
                                CardManager_02.Instance.cardInfo[nowNum - 1]._vOriPos = PositionManager_02.Instance.GetMyCardPos(3);
                                CardManager_02.Instance.cardInfo[nowNum - 1]._vOriRotate = new Vector3(0f, 0f, -6f);
                                break;
                        }

                        posCenter = CardPosType_02.Center;
                    }
                    else
                    {
                        if (PositionManager_02.Instance.IsCardPosPlus(nMaxPeople, players[idx].nPosNum))
                        {
                            // On the right-fanning side the card of round i sits i steps of 30
                            // from the seat's base position.
                            CardManager_02.Instance.cardDummy[nowNum - 1].transform.position = PositionManager_02.Instance.GetCardPos(nMaxPeople, players[idx].nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(cardAddPos * i);

                        }
                        else
                        {
                            // On the left-fanning side the earlier cards are moved again as each
                            // card arrives, so the first card ends farthest out. Example with
                            // three cards: card 1 at two steps, card 2 at one step, card 3 at the
                            // base.
                            if (turn == 1)
                            {
                                if (packet.lUSERSTATE[j].lCARDS.Count == 2)
                                {
                                    CardManager_02.Instance.cardDummy[players[idx].GetCardNum(1) - 1].transform.position = PositionManager_02.Instance.GetCardPos(nMaxPeople, players[idx].nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(cardAddPos);
                                }
                                else if (packet.lUSERSTATE[j].lCARDS.Count == 3)
                                {
                                    CardManager_02.Instance.cardDummy[players[idx].GetCardNum(1) - 1].transform.position = PositionManager_02.Instance.GetCardPos(nMaxPeople, players[idx].nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(cardAddPos * 2f);
                                }
                                else if (packet.lUSERSTATE[j].lCARDS.Count == 4)
                                {
                                    CardManager_02.Instance.cardDummy[players[idx].GetCardNum(1) - 1].transform.position = PositionManager_02.Instance.GetCardPos(nMaxPeople, players[idx].nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(cardAddPos * 3f);
                                }
                            }
                            else if (turn == 2)
                            {
                                if (packet.lUSERSTATE[j].lCARDS.Count == 2)
                                {
                                    CardManager_02.Instance.cardDummy[players[idx].GetCardNum(2) - 1].transform.position = PositionManager_02.Instance.GetCardPos(nMaxPeople, players[idx].nPosNum);
                                }
                                else if (packet.lUSERSTATE[j].lCARDS.Count == 3)
                                {
                                    CardManager_02.Instance.cardDummy[players[idx].GetCardNum(2) - 1].transform.position = PositionManager_02.Instance.GetCardPos(nMaxPeople, players[idx].nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(cardAddPos);
                                }
                                else if (packet.lUSERSTATE[j].lCARDS.Count == 4)
                                {
                                    CardManager_02.Instance.cardDummy[players[idx].GetCardNum(2) - 1].transform.position = PositionManager_02.Instance.GetCardPos(nMaxPeople, players[idx].nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(cardAddPos * 2f);
                                }
                            }
                            else if (turn == 3)
                            {
                                if (packet.lUSERSTATE[j].lCARDS.Count == 3)
                                {
                                    CardManager_02.Instance.cardDummy[players[idx].GetCardNum(3) - 1].transform.position = PositionManager_02.Instance.GetCardPos(nMaxPeople, players[idx].nPosNum);
                                }
                                else if (packet.lUSERSTATE[j].lCARDS.Count == 4)
                                {
                                    CardManager_02.Instance.cardDummy[players[idx].GetCardNum(3) - 1].transform.position = PositionManager_02.Instance.GetCardPos(nMaxPeople, players[idx].nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(cardAddPos);
                                }
                            }
                            else if (turn == 4)
                            {
                                CardManager_02.Instance.cardDummy[players[idx].GetCardNum(4) - 1].transform.position = PositionManager_02.Instance.GetCardPos(nMaxPeople, players[idx].nPosNum);
                            }

                        } //else end
                    }
                    nowNum++;   // 다음카드 num넘버
                }//if end
            } //j for end
            // turn advances only once cardShareStart is set, so rounds before the first dealt card
            // keep slot 1.
            if (CardManager_02.Instance.cardShareStart)
            {
                turn++;
            }//if end
        }
        // The share flags are closed so CardManager_02 treats the restored deal as finished.
        if (CardManager_02.Instance.cardShareStart)
        {
            CardManager_02.Instance.cardShareEnd = true;
        }

        if (CardManager_02.Instance.thirdCardShareStart)
        {
            CardManager_02.Instance.thirdCardShareEnd = true;
        }

        // Hands CardManager_02 the number of the next card to deal.
        CardManager_02.Instance.SetNowCardNum(nowNum);

        // Third pass: hand values, fold effects, and for opened hands the face-up cards and the
        // result display.
        for (int i = 0; i < packet.lUSERSTATE.Count; i++)
        {
            int idx = FindIdxByID(packet.lUSERSTATE[i].stUSER.szID);
            if (idx == -1)
                continue;
         
            players[idx].nMyJokbo = packet.lUSERSTATE[i].nJOKBO1;
            players[idx].nTopCard = packet.lUSERSTATE[i].nTOPNO;

            if (packet.lUSERSTATE[i].nGIVEUP == 1 || packet.lUSERSTATE[i].nDIE == 1)
                players[idx].FoldEff();

            if (packet.lUSERSTATE[i].nISOPEN == 1)
            {
                if (idx != nMyPos)
                {
                    int bicLeftRight = 0;
                    int centerCardSum = 0;
                    // Another seat's opened hand is laid out face up at 0.6 scale, and the counts
                    // of cards 1-2 and of cards 3-4 are each summed, with 20 or 10 taken off.
                    // Example: counts 6 and 9 sum to 15, shown as 5.
                    for (int j = 1; j < 5; j++)
                    {
                        if (players[idx].GetCardNum(j) != -1)
                        {
                            CardManager_02.Instance.cardDummy[players[idx].GetCardNum(j) - 1].transform.localPosition = PositionManager_02.Instance.GetOpenCardPos(nMaxPeople, players[idx].nPosNum, players[idx].GetCardCnt(), j);
                            CardManager_02.Instance.cardDummy[players[idx].GetCardNum(j) - 1].transform.localEulerAngles = Vector3.zero;
                            CardManager_02.Instance.cardDummy[players[idx].GetCardNum(j) - 1].transform.localScale = new Vector3(0.6f, 0.6f, 1f);

                            CardManager_02.Instance.cardInfo[players[idx].GetCardNum(j) - 1].nCardValue = players[idx].GetCardValue(j);
                            CardManager_02.Instance.cardInfo[players[idx].GetCardNum(j) - 1].CardSpriteOpen();
                        }
						
                        if(j > 0 && j < 3)
                            bicLeftRight += CardManager_02.Instance.GetCardCount(CardManager_02.Instance.cardInfo[players[idx].GetCardNum(j) - 1].nCardValue);					
                        else
                            centerCardSum += CardManager_02.Instance.GetCardCount(CardManager_02.Instance.cardInfo[players[idx].GetCardNum(j) - 1].nCardValue);					
                    }
					
                    if (bicLeftRight >= 20)
                        bicLeftRight -= 20;
                    else if(bicLeftRight >= 10)
                        bicLeftRight -= 10;
                    if(centerCardSum >= 20)
                        centerCardSum -= 20;
                    else if (centerCardSum >= 10)
                        centerCardSum -= 10;

                    // The count pair is shown only when the server reports no hand (nJOKBO1 below
                    // 1).
                    if (packet.lUSERSTATE[i].nJOKBO1 < 1)
                    {
                        players[idx].SetCountSet(bicLeftRight, centerCardSum);
                    }
                }

                players[idx].bCardOpen = true;

                float xpos = 0;
                float ypos = 0;
                float _height = 0;
                float _width = 0;
                float adsss = 0;

                if (players[idx].GetCardNum(1) != -1)
                {
                    _height = CardManager_02.Instance.cardInfo[players[idx].GetCardNum(1) - 1].sprMySpr.height;
                    _width = CardManager_02.Instance.cardInfo[players[idx].GetCardNum(1) - 1].sprMySpr.width;

                    if (players[idx].GetCardCnt() == 2)
                    {
                        xpos = (CardManager_02.Instance.cardInfo[players[idx].GetCardNum(1) - 1].transform.position.x + CardManager_02.Instance.cardInfo[players[idx].GetCardNum(2) - 1].transform.position.x) / 2f;
                        adsss = CardManager_02.Instance.cardInfo[players[idx].GetCardNum(2) - 1].transform.localPosition.x - CardManager_02.Instance.cardInfo[players[idx].GetCardNum(1) - 1].transform.localPosition.x;
                    }
                    else if (players[idx].GetCardCnt() == 3)
                    {
                        xpos = (CardManager_02.Instance.cardInfo[players[idx].GetCardNum(1) - 1].transform.position.x + CardManager_02.Instance.cardInfo[players[idx].GetCardNum(3) - 1].transform.position.x) / 2f;
                        adsss = CardManager_02.Instance.cardInfo[players[idx].GetCardNum(3) - 1].transform.localPosition.x - CardManager_02.Instance.cardInfo[players[idx].GetCardNum(1) - 1].transform.localPosition.x;
                    }

                    ypos = CardManager_02.Instance.cardInfo[players[idx].GetCardNum(1) - 1].transform.position.y;
                }
                
                //승패표시 부분
                if (packet.lUSERSTATE[i].nRESULT_STATE == 1)
                {
                    // A winner during a win animation step has its cards moved to the centre at
                    // 0.75 scale with the hand label; an nMyJokbo of 5 or more uses the label
                    // sprite with "1" appended.
                    if ((gStep == GAME_STEP_02.IS_WIN_ANI1 || gStep == GAME_STEP_02.IS_WIN_ANI1_WAIT) ||
                        (gStep == GAME_STEP_02.IS_WIN_ANI2 || gStep == GAME_STEP_02.IS_WIN_ANI2_WAIT))    // 이겼을 경우 족보보여줌
                    {
                        players[idx].bInnerOpen = true;
                        for (int j = 1; j < 5; j++)
                        {
                            if (players[idx].GetCardNum(j) != -1)
                            {
                                CardManager_02.Instance.cardDummy[players[idx].GetCardNum(j) - 1].transform.localPosition = PositionManager_02.Instance.GetCenterOpenCardPos(players[idx].GetCardCnt(), j);
                                CardManager_02.Instance.cardDummy[players[idx].GetCardNum(j) - 1].transform.localScale = new Vector3(0.75f, 0.75f, 1f);
                            }
                        }
                        players[idx].sprWinJokboLabelBack.transform.position = PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(0f, -69f, 0f));

                        if (players[idx].nMyJokbo >= 5)
                        {
                            players[idx].sprWinJokboLabelLight.spriteName = players[idx].WinJokboLabelName() + "1";
                        }

                        players[idx].sprWinJokboLabelLight.MakePixelPerfect();

                        players[idx].sprWinJokboLabelBack.gameObject.SetActive(true);
                        players[idx].WinLabelEffShow();

                    }
                    else if ((gStep == GAME_STEP_02.IS_WIN_MONEY1 || gStep == GAME_STEP_02.IS_WIN_MONEY1_WAIT) ||
                             (gStep == GAME_STEP_02.IS_WIN_MONEY2 || gStep == GAME_STEP_02.IS_WIN_MONEY2_WAIT))  // 이겨서 시간 지남. 액수보여줌
                    {
                        // A winner during a win money step, and a draw (state 2) below, add the
                        // result to tempResSumMoney and show it on the result plate with the WIN_0
                        // sprite.
                        players[idx].tempResSumMoney += HiLoMoneyConverter(packet.lUSERSTATE[i].stRESULTMONEY);
                        gPTBuffer.SetGoldSilver(players[idx].tempResSumMoney, players[idx].lbResultGold, players[idx].sprResultGold, players[idx].lbResultSilver, players[idx].sprResultSilver, GOLD_SORT.CENTER);
                        players[idx].SetResultBackSprite();
                        players[idx].sprResultMoneyBack.transform.position = PositionManager_02.Instance.GetBetMoneyPos(nMaxPeople, players[idx].nPosNum);
                        players[idx].sprResultMoneyBack.gameObject.SetActive(true);

                        players[idx].sprWin.spriteName = "WIN_0";
                        players[idx].sprWin.gameObject.SetActive(true);
                    }

                }
                else if (packet.lUSERSTATE[i].nRESULT_STATE == 2)                    // 무승부
                {
                    players[idx].tempResSumMoney += HiLoMoneyConverter(packet.lUSERSTATE[i].stRESULTMONEY);
                    gPTBuffer.SetGoldSilver(players[idx].tempResSumMoney, players[idx].lbResultGold, players[idx].sprResultGold, players[idx].lbResultSilver, players[idx].sprResultSilver, GOLD_SORT.CENTER);
                    players[idx].SetResultBackSprite();
                    players[idx].sprResultMoneyBack.transform.position = PositionManager_02.Instance.GetBetMoneyPos(nMaxPeople, players[idx].nPosNum);
                    players[idx].sprResultMoneyBack.gameObject.SetActive(true);
                    players[idx].sprWin.spriteName = "WIN_0";
                    players[idx].sprWin.gameObject.SetActive(true);

                }
                else if (packet.lUSERSTATE[i].nRESULT_STATE == 9)                    // 패배
                {
                    // State 9 shows the losing effect.
                    Debug.Log(idx + "players Lose" + packet.lUSERSTATE[i].nRESULT_STATE);
                    players[idx].LoseEff();
                }
            }
        }
    }

    /// <summary>
    /// Applies a re-buy to the seat of the given user; unknown users are ignored.
    /// </summary>
    private void _rec_BuyIn()
    {
        R_BUYIN m_pRecPacket = new R_BUYIN(GameSocket.m_bytebuffer);
        Debug.Log("byIn:" + m_pRecPacket.stUSER.szID);

        int idx = FindIdxByID(m_pRecPacket.stUSER.szID);
        if (idx == -1)
            return;
        players[idx].ReByIn(HiLoMoneyConverter(m_pRecPacket.stBUYIN));
    }

    /// <summary>
    /// Opens the buy-in pad with the minimum, maximum, percentage step, current money and seat
    /// number from the packet.
    /// </summary>
    private void _rec_BuyInInfo()
    {
        Debug.Log("_rec_BuyInInfo");
        R_BUYININFO pPacket = new R_BUYININFO(GameSocket.m_bytebuffer);
        ByInPad_02.Instance.SetByInPad(HiLoMoneyConverter(pPacket.stMIN_BUYIN), HiLoMoneyConverter(pPacket.stMAX_BUYIN), pPacket.nBUYIN_PER, HiLoMoneyConverter(pPacket.stMONEY), pPacket.nSIT_NO);
        ByInPad_02.Instance.ByInPadOnoff(true);
    }

    private void _rec_GameStep()
    {       
        R_GAMESTEP m_pRecPacket = new R_GAMESTEP(GameSocket.m_bytebuffer);
        Debug.Log("100:" + (GAME_STEP_02)m_pRecPacket.nSTEP + ":" + (float)m_pRecPacket.nSTEPTIME);
        // Milliseconds become seconds, so a step time of 2,500 is 2.5. This is the only handler
        // here that runs StepProcess; the others that carry a step assign gStep directly.
        StepProcess((GAME_STEP_02)m_pRecPacket.nSTEP, m_pRecPacket.nSTEPTIME / 1000f);
    }

    private void _rec_CurrentSun()
    {
        Debug.Log("sun");
        R_CURRENTSUN m_pRecPacket = new R_CURRENTSUN(GameSocket.m_bytebuffer);
        int idx = FindIdxByID(m_pRecPacket.stUSER.szID);
        if (idx == -1)
            return;
        nSunPlayer = idx;

        // Places the dealer mark at an offset of (-52, -16) from the seat's rotated position.
        sprDealerMark.transform.localPosition = (PositionManager_02.Instance.GetPlayerPos(nMaxPeople, players[idx].nPosNum) + new Vector3(-52f, -16f, 0f));
        sprDealerMark.gameObject.SetActive(true);
    }

    /// <summary>
    /// Posts the blinds. The first pass updates every listed seat (user, money, gap money, state 3,
    /// own serial) and the second runs the Betting animations, so every seat is in its new state
    /// before any bet moves. Half a second later the pot is set to the first entry's total times
    /// the entry count, so three blinds of 100 show 300; the list must not be empty.
    /// </summary>
    private void _rec_BlindBet()
    {
        Debug.Log("blindbet");
        R_BLINDBET pPacket = new R_BLINDBET(GameSocket.m_bytebuffer);

        // Fresh bets are on the table, so the pot counts as not collected.
        bPotCollect = false;

        for (int i = 0; i < pPacket.lBLINDBET.Count; i++)
        {
            int idx = FindIdxByID(pPacket.lBLINDBET[i].stUSER.szID);
            if (idx == -1)
                continue;

            players[idx].stUser = pPacket.lBLINDBET[i].stUSER;
            players[idx].bOutWating = false;
            players[idx].bStandUpWating = false;
            players[idx].l_Money = HiLoMoneyConverter(pPacket.lBLINDBET[i].stMONEY);
            gPTBuffer.SetGoldSilver(HiLoMoneyConverter(pPacket.lBLINDBET[i].stMONEY), players[idx].lbGold, players[idx].sprGold, players[idx].lbSilver, players[idx].sprSilver, GOLD_SORT.CENTER);
            players[idx].SetGapMoney(HiLoMoneyConverter(pPacket.lBLINDBET[i].stGAP_MONEY));

            players[idx].PlayerStateSetting(3, false);

            if (szMyID.Equals(pPacket.lBLINDBET[i].stUSER.szID))
            {
                nMySerial = pPacket.lBLINDBET[i].stUSER.nSERIAL;
            }

        }

        for (int i = 0; i < pPacket.lBLINDBET.Count; i++)
        {
            int idx = FindIdxByID(pPacket.lBLINDBET[i].stUSER.szID);
            if (idx == -1)
                continue;
            players[idx].Betting(HiLoMoneyConverter(pPacket.lBLINDBET[i].stTOTALBETMONEY), HiLoMoneyConverter(pPacket.lBLINDBET[i].stGAP_MONEY), HiLoMoneyConverter(pPacket.lBLINDBET[i].stTOTALBETMONEY), HiLoMoneyConverter(pPacket.lBLINDBET[i].stMONEY), BTN_IDX_02.BTN_MAX, false);

        }

        // 다 돌아야 하니 0.5초 딜레이
        StartCoroutine(BetManager_02.Instance.SetPotmoney(0.5f, HiLoMoneyConverter(pPacket.lBLINDBET[0].stTOTALBETMONEY) * pPacket.lBLINDBET.Count, 0, true));
    }

    /// <summary>
    /// Starts the deal: card values and hand data are stored per seat, then CardManager_02 deals
    /// with the first user's nTIME as the per-card time.
    /// </summary>
    private void _rec_DivideCard()
    {
        Debug.Log("dividecard");
        R_DIVIDE dPacket = new R_DIVIDE(GameSocket.m_bytebuffer);
        gStep = (GAME_STEP_02)dPacket.nSTEP;
        Debug.Log("cardtime" + dPacket.lUSERS[0].nTIME + ":allTime:" + dPacket.nDIVIDETIME);
        for (int i = 0; i < dPacket.lUSERS.Count; i++)
        {
            int idx = FindIdxByID(dPacket.lUSERS[i].stUSER.szID);
            if (idx == -1)
                continue;

            for (int j = 0; j < dPacket.lUSERS[i].lCARDS.Count; j++)
            {
                players[idx].SetCardValue(j + 1, dPacket.lUSERS[i].lCARDS[j].nIDX); //넘버를 주면 그속의 값을 저장시킴.
            }
            players[idx].nMyJokbo = dPacket.lUSERS[i].nJOKBO1;
            players[idx].nTopCard = dPacket.lUSERS[i].nTOPNO;
        }

        nPlayTurn = nSunPlayer;

        CardManager_02.Instance.SetDealerPos(nNPCPos);
        CardManager_02.Instance.thisDivideSunPlayer = nSunPlayer;

        CardManager_02.Instance.CardShareStart((float)dPacket.lUSERS[0].nTIME / 1000f);   //카드분배시작
        CARD_SUFFLE_ANI.Instance.DisableDeckAni();
        // The deck sprites go after the total deal time minus twice the per-card time. Example:
        // nDIVIDETIME 3,000 and nTIME 500 give 3 - 1 = 2 seconds.
        StartCoroutine(EndDivideDeck((float)dPacket.nDIVIDETIME / 1000f - ((float)dPacket.lUSERS[0].nTIME / 1000f * 2)));
        StartCoroutine(EndDeck((float)dPacket.nDIVIDETIME / 1000f - ((float)dPacket.lUSERS[0].nTIME / 1000f * 2)));
    }
    /// <summary>
    /// Hides the deck sprite after nTime seconds.
    /// </summary>
    public IEnumerator EndDeck(float nTime = 0f)
    {
        yield return new WaitForSeconds(nTime);

        m_sprDeck.enabled = false;
    }
    /// <summary>
    /// Hides every card sprite of the shuffle-divide deck after nTime seconds.
    /// </summary>
    public IEnumerator EndDivideDeck(float nTime = 0f)
    {
        yield return new WaitForSeconds(nTime);
        for (int i = 0; i < CARD_SHUFFLE_DIVIDE.Instance.m_Card.Length; i++)
        {
            CARD_SHUFFLE_DIVIDE.Instance.m_Card[i].m_sprCard.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Starts a player's turn.
    /// </summary>
    private void _rec_CurrentTurn()
    {
        R_CURRENTTURN pPacket = new R_CURRENTTURN(GameSocket.m_bytebuffer);
        StartCoroutine(EndDeck(0f));
        
        int idx = FindIdxByID(pPacket.stUSER.szID);
        if (idx == -1)
            return;
        players[idx].EnableBettingLabel(false);
        // Only the turn seat keeps a running timer: every visible timer is stopped before that
        // seat's timer starts with nTIME in seconds.
        for (int i = 0; i < nMaxPeople; i++)
        {
            if (players[i].turnTimer.sprTimerBG.gameObject.activeSelf)
            {
                players[i].SetTimerOnOff(false);
            }
        }

        if (CardManager_02.Instance.IsCardShake())
        {
            CardManager_02.Instance.AllPlayerReSetCard();
        }

        // A turn during the deal step means the deal is over.
        if (gStep == GAME_STEP_02.IS_DIVIDE)
        {
            CardManager_02.Instance.cardShareEnd = true;
        }

        players[idx].turnTimer.m_bLast = false;
        players[idx].SetTimerOnOff(true, (float)pPacket.nTIME / 1000f);

        l_callMoney = HiLoMoneyConverter(pPacket.stCALL_MONEY);

        if (bPlayMode)  // 내 플레이?
        {
            // Bet controls are set up only when it is the local user's turn and they hold at least
            // two cards. This path indexes players[nMyPos], so bPlayMode must go with a valid
            // nMyPos.
            if (players[nMyPos].GetCardCnt() >= 2)
            {
                if (IsMySerial(pPacket.stUSER.nSERIAL))
                {
                    Sound_02.Instance.play(SOUNDIDX_02.GAME_TURN, 0f);
                    BetManager_02.Instance.SetBetBtnText(l_callMoney, true);


                    // Plain buttons first, then the raise buttons, then the raise pad values:
                    // raise and buy-in amounts, own money, call, gauge cell count and cell amount.
                    for (int i = 0; i < pPacket.lBTNS.Count; i++)
                    {
                        UIManager_02.Instance.BtnSet((BTN_IDX_02)pPacket.lBTNS[i].nINDEX, (BTN_STATE_02)pPacket.lBTNS[i].nSTATE, pPacket.lBTNS[i].szMSG, HiLoMoneyConverter(pPacket.lBTNS[i].stMONEY));
                    }

                    for (int i = 0; i < pPacket.stRAISE.lBTN.Count; i++)
                    {
                        UIManager_02.Instance.BtnSet((BTN_IDX_02)pPacket.stRAISE.lBTN[i].nINDEX, (BTN_STATE_02)pPacket.stRAISE.lBTN[i].nSTATE, pPacket.stRAISE.lBTN[i].szMSG, HiLoMoneyConverter(pPacket.stRAISE.lBTN[i].stMONEY));
                    }

                    RaisePadManager_02.Instance.RaisePadSet(HiLoMoneyConverter(pPacket.stRAISE.stRAISE_MONEY),
                        HiLoMoneyConverter(pPacket.stRAISE.stBUYIN_MONEY),
                        players[nMyPos].l_Money,
                        l_callMoney,
                        pPacket.stRAISE.nGAGE_CELL_COUNT,
                        HiLoMoneyConverter(pPacket.stRAISE.stGAGE_CELL_MONEY));

                    //버튼 활성화 떴을 때 레이즈패드 액티브 해주기
                    if (BetManager_02.Instance.spr_BetBox[2].GetComponent<BoxCollider>().enabled)
                    {
                        // The pad opens only when the third bet box was enabled by the BtnSet
                        // calls above, so their order matters.
                        RaisePadManager_02.Instance.RaisePadOnoff(true);
                    }
                }
            }
        }

        // For a playing local user: cards can be dragged while nMyJokbo is below 2, the mix button
        // shows while it is below 1 and hides after a fold, and the count display is refreshed in
        // either case.
        if (nMyPos != -1 && players[nMyPos].bPlaying)
        {
            if (!players[nMyPos].bFold)
            {
                if (players[nMyPos].nMyJokbo < 2)
                {
                    if (CardManager_02.Instance.Mycard[0] != null)
                    {
                        CardManager_02.Instance.Mycard[0].boxCollider.enabled = true;
                    }
                    if (CardManager_02.Instance.Mycard[1] != null)
                    {
                        CardManager_02.Instance.Mycard[1].boxCollider.enabled = true;
                    }
                    if (CardManager_02.Instance.Mycard[2] != null)
                    {
                        CardManager_02.Instance.Mycard[2].boxCollider.enabled = true;
                    }
                    if (CardManager_02.Instance.Mycard[3] != null)
                    {
                        CardManager_02.Instance.Mycard[3].boxCollider.enabled = true;
                    }
                }
                if (players[nMyPos].nMyJokbo < 1)
                {
                    CardManager_02.Instance.m_btnMix.gameObject.SetActive(true);
                }
            }
            else
            {
                CardManager_02.Instance.m_btnMix.gameObject.SetActive(false);
            }

            players[nMyPos].SetEnableCountSet(true);
            CardManager_02.Instance.SetMyCount();
        }
    }

    /// <summary>
    /// Applies one player's bet or fold and keeps the side pot in step from the local user's point
    /// of view.
    /// </summary>
    private void _rec_Betting()
    {
        R_BETTING BetPacket = new R_BETTING(GameSocket.m_bytebuffer);
        Debug.Log("bet:die=" + BetPacket.nISDIE + "//betact=" + (BTN_IDX_02)BetPacket.nBTNIDX);

        bPotCollect = false;

        int idx = FindIdxByID(BetPacket.stUSER.szID);
        if (idx == -1)
            return;

        players[idx].l_Money = HiLoMoneyConverter(BetPacket.stMONEY);

        // The local user's own action closes the raise pad and the booking mark; a fold also locks
        // their cards.
        if (BetPacket.stUSER.szID.Equals(szMyID))
        {
            RaisePadManager_02.Instance.RaisePadOnoff(false);

            BetManager_02.Instance.SetBetBookOnoff(0, false);

            if (BetPacket.nISDIE == 1)
            {
                for (int i = 0; i < 4; i++)
                {
                    if (CardManager_02.Instance.Mycard[i] != null)
                    {
                        CardManager_02.Instance.Mycard[i].boxCollider.enabled = false;
                    }
                }
            }
        }

        if (BetPacket.nISDIE == 1)
        {
            BetManager_02.Instance.BetSound(BTN_IDX_02.BTN_FOLD, players[idx].nSex);
            players[idx].BetFold();
        }
        else
        {
            // A bet that leaves the player with 0 plays the all-in sound instead of the button's
            // own sound.
            if (HiLoMoneyConverter(BetPacket.stMONEY) == 0)
            {
                BetManager_02.Instance.BetSound(BTN_IDX_02.BTN_RAISE_ALLIN, players[idx].nSex);
            }
            else
            {
                BetManager_02.Instance.BetSound((BTN_IDX_02)BetPacket.nBTNIDX, players[idx].nSex);
            }
            players[idx].Betting(HiLoMoneyConverter(BetPacket.stBETMONEY), HiLoMoneyConverter(BetPacket.stGAP_MONEY), HiLoMoneyConverter(BetPacket.stTOTALBETMONEY), HiLoMoneyConverter(BetPacket.stMONEY), (BTN_IDX_02)BetPacket.nBTNIDX, false);


            // Side money is recomputed only while the local user is playing. A seat's cover is its
            // remaining money plus its bet, l_Money + m_nBetMoney.
            long setSidePotValue = 0;
            if (nMyPos != -1 && players[nMyPos].bPlaying)
            {
                if (idx != nMyPos)
                {
                    if (players[nMyPos].l_Money >= 1)
                    {
                        // If the bettor's total is at or above the local cover, nSideMoney becomes
                        // the sum of each other seat's bet above that cover. Example: cover 300
                        // (100 left, 200 bet), others bet 500 and 400: side is 200 + 100 = 300.
                        if ((players[nMyPos].l_Money + players[nMyPos].m_nBetMoney - players[idx].m_nBetMoney) < 1)
                        {

                            BetManager_02.Instance.nSideMoney = 0;
                            for (int i = 0; i < nMaxPeople; i++)
                            {
                                if (i == nMyPos)
                                    continue;

                                if ((players[nMyPos].l_Money + players[nMyPos].m_nBetMoney - players[i].m_nBetMoney) < 1)
                                {
                                    BetManager_02.Instance.nSideMoney += (players[i].m_nBetMoney - (players[nMyPos].l_Money + players[nMyPos].m_nBetMoney));
                                }
                            }
                        }
                    }
                    else
                    {
                        // When the local user is already all in, the previous side amount is kept
                        // in setSidePotValue for the pot animation, and bSideMoney is raised if
                        // the new sum is non-zero.
                        if ((players[nMyPos].l_Money + players[nMyPos].m_nBetMoney - players[idx].m_nBetMoney) < 1)
                        {

                            setSidePotValue = BetManager_02.Instance.nSideMoney;
                            BetManager_02.Instance.nSideMoney = 0;
                            for (int i = 0; i < nMaxPeople; i++)
                            {
                                if (i == nMyPos)
                                    continue;

                                if ((players[nMyPos].l_Money + players[nMyPos].m_nBetMoney - players[i].m_nBetMoney) < 1)
                                {
                                    BetManager_02.Instance.nSideMoney += (players[i].m_nBetMoney - (players[nMyPos].l_Money + players[nMyPos].m_nBetMoney));
                                }
                            }

                            if (BetManager_02.Instance.nSideMoney != 0)
                            {
                                BetManager_02.Instance.bSideMoney = true;
                            }
                        }
                    }
                }
                else
                {
                    // When the local user's own bet leaves them at 0, a side amount left from
                    // earlier betting is flagged again.
                    if (players[nMyPos].l_Money < 1)
                    {
                        setSidePotValue = 0;

                        if (BetManager_02.Instance.nSideMoney != 0)
                        {
                            BetManager_02.Instance.bSideMoney = true;    //배팅에서 썼던거 다시 사용
                        }
                    }
                }
            }

            // The displayed main pot is the server's pot minus the side money, so pot 1,000 with
            // side 300 shows 700 after half a second; button index 18 skips this update.
            long potValue = HiLoMoneyConverter(BetPacket.stPOTMONEY) - (BetManager_02.Instance.nSideMoney);
            if (BetPacket.nBTNIDX != 18)
            {
                StartCoroutine(BetManager_02.Instance.SetPotmoney(0.5f, potValue, setSidePotValue, true));
            }


            Debug.Log("stBETMONEY : " + HiLoMoneyConverter(BetPacket.stBETMONEY).ToString());
            Debug.Log("nSideMoney : " + BetManager_02.Instance.nSideMoney.ToString());
            Debug.Log("stPOTMONEY : " + HiLoMoneyConverter(BetPacket.stPOTMONEY).ToString());
            Debug.Log("players[betIdx].m_nBetMoney : " + players[idx].m_nBetMoney.ToString());
        }
    }

    /// <summary>
    /// Shows or hides one of three booking marks. Button index 20 or 22 maps to mark 0, 19 or 18 to
    /// mark 1, and 21 or 10 to mark 2; any other index falls back to mark 0.
    /// </summary>
    private void _rec_BetBooking()
    {
        R_BET_BOOKING BetPacket = new R_BET_BOOKING(GameSocket.m_bytebuffer);

        int idx = 0;

        if (BetPacket.nBTNIDX == 20 || BetPacket.nBTNIDX == 22)
        {
            idx = 0;
        }
        else if (BetPacket.nBTNIDX == 19 || BetPacket.nBTNIDX == 18)
        {
            idx = 1;
        }
        else if (BetPacket.nBTNIDX == 21 || BetPacket.nBTNIDX == 10)
        {
            idx = 2;
        }

        BetManager_02.Instance.SetBetBookOnoff(idx, ((BetPacket.nISBOOKING == 0) ? false : true));
    }

    /// <summary>
    /// Deals the next card round. gStep is assigned directly and the deck is shown again.
    /// </summary>
    private void _rec_CardAdd()
    {
        Debug.Log("3card_divide");
        R_CARDADD m_pRecPacket = new R_CARDADD(GameSocket.m_bytebuffer);
        gStep = (GAME_STEP_02)m_pRecPacket.nSTEP;

        m_sprDeck.enabled = true;

        for (int i = 0; i < m_pRecPacket.lUSER.Count; i++)
        {
            int idx = FindIdxByID(m_pRecPacket.lUSER[i].stUSER.szID);
            if (idx == -1)
                continue;

            for (int j = 0; j < m_pRecPacket.lUSER[i].lCARDS.Count; j++)
            {
                players[idx].SetCardValue(j + 1, m_pRecPacket.lUSER[i].lCARDS[j].nIDX);
            }
            // For the local user with a hand (nJOKBO1 above 0) the hand is stored, and the cards
            // are locked unless the hand is 1.
            if (m_pRecPacket.lUSER[i].stUSER.szID.Equals(GetMyID()) && m_pRecPacket.lUSER[i].nJOKBO1 > 0)
            {
                players[idx].nMyJokbo = m_pRecPacket.lUSER[i].nJOKBO1;

                if (m_pRecPacket.lUSER[i].nJOKBO1 != 1)
                {
                    if (CardManager_02.Instance.Mycard[0] != null)
                    {
                        CardManager_02.Instance.Mycard[0].boxCollider.enabled = false;
                    }
                    if (CardManager_02.Instance.Mycard[1] != null)
                    {
                        CardManager_02.Instance.Mycard[1].boxCollider.enabled = false;
                    }
                    if (CardManager_02.Instance.Mycard[2] != null)
                    {
                        CardManager_02.Instance.Mycard[2].boxCollider.enabled = false;
                    }
                    if (CardManager_02.Instance.Mycard[3] != null)
                    {
                        CardManager_02.Instance.Mycard[3].boxCollider.enabled = false;
                    }
                }
            }
        }
        nPlayTurn = nSunPlayer;
        CardManager_02.Instance.SetDealerPos(nNPCPos);
        CardManager_02.Instance.thisDivideSunPlayer = nSunPlayer;

        // cardNum is saved before ThirdCardInfoSet and restored after it, so that call leaves
        // cardNum unchanged; nCardOrder 4 is set for the deal that follows.
        int cardnum = CardManager_02.Instance.cardNum;
        CardManager_02.Instance.ThirdCardInfoSet();
        CardManager_02.Instance.nCardOrder = 4;
        CardManager_02.Instance.cardNum = cardnum; //원래 카드수.

        // The deal runs as a coroutine on CardManager_02 with the first user's nTIME per card;
        // while paused it is also registered with ActCoroutineMgr_02.
        CardManager_02.Instance.StartCoroutine(CardManager_02.Instance.ThirdCardShare((float)m_pRecPacket.lUSER[0].nTIME / 1000f));

        if (bPauseOn)
            ActCoroutineMgr_02.Instance.UseCrtCardMgr();

        Debug.Log("USER COUNT : " + m_pRecPacket.lUSER.Count);

        // The deck goes after the total deal time minus one per-card time, so 2,000 and 500 ms
        // give 1.5 seconds.
        StartCoroutine(EndDeck((float)m_pRecPacket.nDIVIDETIME / 1000f - ((float)m_pRecPacket.lUSER[0].nTIME / 1000f)));
    }

    /// <summary>
    /// Reveals hands. For the local user only the Mycard values are updated; other seats get their
    /// card values and the matching cardInfo entries.
    /// </summary>
    private void _rec_CardOpen()
    {
        Debug.Log("CardOpen");
        R_CARDOPEN pPacket = new R_CARDOPEN(GameSocket.m_bytebuffer);
        gStep = (GAME_STEP_02)pPacket.nSTEP;

        for (int i = 0; i < pPacket.lUSER.Count; i++)
        {
            int idx = FindIdxByID(pPacket.lUSER[i].stUSER.szID);
            if (idx == -1)
                continue;

            for (int j = 0; j < pPacket.lUSER[i].lCARDS.Count; j++)
            {
                if (pPacket.lUSER[i].stUSER.szID.Equals(szMyID))
                {
                    CardManager_02.Instance.Mycard[j].nCardValue = pPacket.lUSER[i].lCARDS[j].nIDX;
                    continue;
                }
                players[idx].SetCardValue(j + 1, pPacket.lUSER[i].lCARDS[j].nIDX);

                if (players[idx].GetCardNum(j + 1) != -1)
                {
                    CardManager_02.Instance.cardInfo[players[idx].GetCardNum(j + 1) - 1].nCardValue = players[idx].GetCardValue(j + 1);
                }
            }

            players[idx].nMyJokbo = pPacket.lUSER[i].nJOKBO1;
            // Any hand above 0 opens the inner cards after 0.5 seconds.
            if (players[idx].nMyJokbo > 0)
            {
                players[idx].WinInnerOpen(0.5f);
            }

            Debug.Log("otherOpen::" + idx + ":jokbo=" + pPacket.lUSER[i].nJOKBO1);
            if (pPacket.lUSER[i].stUSER.szID.Equals(szMyID))
            {
                // The local user's hand code 1 to 5 picks a voice clip by nSex; 0 plays nothing.
                switch (players[idx].nMyJokbo)
                {
                    case 2:
                        if (players[idx].nSex == 0)
                        {
                            Sound_02.Instance.play(SOUNDIDX_02.JOKBO_BIG_M, 0f);
                        }
                        else
                        {
                            Sound_02.Instance.play(SOUNDIDX_02.JOKBO_BIG_W, 0f);
                        }
                        break;
                    case 1:
                        if (players[idx].nSex == 0)
                        {
                            Sound_02.Instance.play(SOUNDIDX_02.JOKBO_DOUBLE_M, 0f);
                        }
                        else
                        {
                            Sound_02.Instance.play(SOUNDIDX_02.JOKBO_DOUBLE_W, 0f);
                        }
                        break;
                    case 5:
                        if (players[idx].nSex == 0)
                        {
                            Sound_02.Instance.play(SOUNDIDX_02.JOKBO_SIXDEVIL_M, 0f);
                        }
                        else
                        {
                            Sound_02.Instance.play(SOUNDIDX_02.JOKBO_SIXDEVIL_W, 0f);
                        }
                        break;
                    case 3:
                        if (players[idx].nSex == 0)
                        {
                            Sound_02.Instance.play(SOUNDIDX_02.JOKBO_SMALL_M, 0f);
                        }
                        else
                        {
                            Sound_02.Instance.play(SOUNDIDX_02.JOKBO_SMALL_W, 0f);
                        }
                        break;
                    case 4:
                        if (players[idx].nSex == 0)
                        {
                            Sound_02.Instance.play(SOUNDIDX_02.JOKBO_TWIN_M, 0f);
                        }
                        else
                        {
                            Sound_02.Instance.play(SOUNDIDX_02.JOKBO_TWIN_W, 0f);
                        }
                        break;
                    case 0:
                        break;
                }              
            }

            // If the third round's deal is not yet marked finished, it is marked now and the local
            // cards are forced face up and visible before the result cards open.
            if (CardManager_02.Instance.thirdCardShareEnd)
            {
                players[idx].ResultCardOpen();
            }
            else
            {
                CardManager_02.Instance.thirdCardShareEnd = true;

                if (nMyPos != -1)
                {
                    players[nMyPos].MyCardSprOpen();
                    PositionManager_02.Instance.MoveEndAlphaOn(players[nMyPos].gameObject);
                }
                players[idx].ResultCardOpen();
            }

        }
    }

    /// <summary>
    /// Clears the deck sprite when the result animation starts.
    /// </summary>
    private void _rec_ResultAni()
    {
        R_RESULTANI pPacket = new R_RESULTANI(GameSocket.m_bytebuffer);
        StartCoroutine(EndDeck(0f));
    }

    /// <summary>
    /// Settles a hand: payouts, win and lose effects, and the main and side pot amounts shown on
    /// the table.
    /// </summary>
    private void _rec_ResultInfo()
    {
        R_RESULTINFO pPacket = new R_RESULTINFO(GameSocket.m_bytebuffer);
        gStep = (GAME_STEP_02)pPacket.nSTEP;

        StartCoroutine(EndDeck(0f));
        StartCoroutine(EndDivideDeck(0f));
        Debug.Log("rResult" + (GAME_STEP_02)pPacket.nSTEP);

        CardManager_02.Instance.m_btnMix.gameObject.SetActive(false);

        // Steps 34 and 38 pay out from the main and side pots; step 40 runs the second payout
        // further down.
        if (pPacket.nSTEP == 34 || pPacket.nSTEP == 38)
        {
            for (int i = 0; i < pPacket.lRESULT.Count; i++)
            {
                int idx = FindIdxByID(pPacket.lRESULT[i].stUSER.szID);
                if (idx == -1)
                    continue;

                players[idx].SetGapMoney(HiLoMoneyConverter(pPacket.lRESULT[i].stGAP_MONEY));

                // Win code 2 and lose code 3 play their effects; the collection sound plays only
                // for the first entry, so one packet gives one sound.
                if (pPacket.lRESULT[i].nWINLOSE == 2)
                {
                    players[idx].WinComeBackOpen((float)pPacket.lRESULT[i].nMOVETIME / 1000f);
                    if (i == 0)
                        Sound_02.Instance.play(SOUNDIDX_02.RESULT_GET, 0f);
                    players[idx].WinEff();
                }
                else if (pPacket.lRESULT[i].nWINLOSE == 3)
                {
                    if (i == 0)
                        Sound_02.Instance.play(SOUNDIDX_02.RESULT_GET, 0f);
                    players[idx].LoseEff();
                }

                if (HiLoMoneyConverter(pPacket.lRESULT[i].stRESULTMONEY) > 0)
                {
                    // Chip animation start: with a side pot, 140 units left of centre if the main
                    // pot still holds money and 140 right if not; without a side pot, the centre.
                    if (BetManager_02.Instance.nSideMoney > 0)
                    {

                        if (BetManager_02.Instance.nPotMoney > 0)
                        {
                            players[idx].ResultMoneyTakeAction(pPacket.lRESULT[i].nWINLOSE, HiLoMoneyConverter(pPacket.lRESULT[i].stRESULTMONEY), 0, (float)pPacket.lRESULT[i].nMOVETIME / 1000f,
                                PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(-140f, 0f, 0f)), PositionManager_02.Instance.GetBetMoneyPos(nMaxPeople, players[idx].nPosNum), 0f);
                        }
                        else
                        {
                            players[idx].ResultMoneyTakeAction(pPacket.lRESULT[i].nWINLOSE, HiLoMoneyConverter(pPacket.lRESULT[i].stRESULTMONEY), 0, (float)pPacket.lRESULT[i].nMOVETIME / 1000f,
                            PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(140f, 0f, 0f)), PositionManager_02.Instance.GetBetMoneyPos(nMaxPeople, players[idx].nPosNum), 0f);
                        }
                    }
                    else
                    {
                        players[idx].ResultMoneyTakeAction(pPacket.lRESULT[i].nWINLOSE, HiLoMoneyConverter(pPacket.lRESULT[i].stRESULTMONEY), 0, (float)pPacket.lRESULT[i].nMOVETIME / 1000f,
                        PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(0f, 0f, 0f)), PositionManager_02.Instance.GetBetMoneyPos(nMaxPeople, players[idx].nPosNum), 0f);
                    }

                    if (HiLoMoneyConverter(pPacket.lRESULT[i].stRESULTMONEY) != 0)
                    {
                        // The pot amounts follow each payout. If the result covers both pots, both
                        // are emptied.
                        if (BetManager_02.Instance.nPotMoney + BetManager_02.Instance.nSideMoney <= HiLoMoneyConverter(pPacket.lRESULT[i].stRESULTMONEY))
                        {
                            BetManager_02.Instance.MoneyEff(BetManager_02.Instance.nPotMoney,
                                                            0, (float)pPacket.lRESULT[i].nMOVETIME / 1000f,
                                                            BetManager_02.Instance.m_lbPotGold,
                                                            BetManager_02.Instance.m_sprPotGold,
                                                            BetManager_02.Instance.m_lbPotSilver,
                                                            BetManager_02.Instance.m_sprPotSilver);

                            BetManager_02.Instance.MoneyEff(BetManager_02.Instance.nSideMoney,
                                                            0,
                                                            (float)pPacket.lRESULT[i].nMOVETIME / 1000f,
                                                            BetManager_02.Instance.m_lbSidePotGold,
                                                            BetManager_02.Instance.m_sprSidePotGold,
                                                            BetManager_02.Instance.m_lbSidePotSilver,
                                                            BetManager_02.Instance.m_sprSidePotSilver);

                            BetManager_02.Instance.m_objPotGold.Clear();
                            BetManager_02.Instance.m_objSidePotGold.Clear();

                            BetManager_02.Instance.SetEnablePot(false);
                            BetManager_02.Instance.SetEnableSidePot(false);

                            BetManager_02.Instance.nPotMoney = 0;
                            BetManager_02.Instance.nSideMoney = 0;
                        }
                        else
                        {
                            //본팟이 0이고 사이드팟에서 돈을 가져가야할 경우
                            if (BetManager_02.Instance.nPotMoney < 1)
                            {
                                // With the main pot empty, the side pot shrinks by the result:
                                // side 500 and result 200 leave 300.
                                if (BetManager_02.Instance.nSideMoney + BetManager_02.Instance.nPotMoney - HiLoMoneyConverter(pPacket.lRESULT[i].stRESULTMONEY) > 0)
                                {

                                    BetManager_02.Instance.MoneyEff(BetManager_02.Instance.nPotMoney,
                                                            0,
                                                            (float)pPacket.lRESULT[i].nMOVETIME / 1000f,
                                                            BetManager_02.Instance.m_lbPotGold,
                                                            BetManager_02.Instance.m_sprPotGold,
                                                            BetManager_02.Instance.m_lbPotSilver,
                                                            BetManager_02.Instance.m_sprPotSilver);

                                    BetManager_02.Instance.MoneyEff(BetManager_02.Instance.nSideMoney,
                                                            BetManager_02.Instance.nPotMoney + BetManager_02.Instance.nSideMoney - HiLoMoneyConverter(pPacket.lRESULT[i].stRESULTMONEY),
                                                            (float)pPacket.lRESULT[i].nMOVETIME / 1000f,
                                                            BetManager_02.Instance.m_lbSidePotGold,
                                                            BetManager_02.Instance.m_sprSidePotGold,
                                                            BetManager_02.Instance.m_lbSidePotSilver,
                                                            BetManager_02.Instance.m_sprSidePotSilver);

                                    BetManager_02.Instance.m_objSidePotGold.SetBettingGold(BetManager_02.Instance.nSideMoney + BetManager_02.Instance.nPotMoney - HiLoMoneyConverter(pPacket.lRESULT[i].stRESULTMONEY));
                                    BetManager_02.Instance.m_objPotGold.Clear();
                                    BetManager_02.Instance.SetEnablePot(false);

                                    BetManager_02.Instance.nSideMoney = BetManager_02.Instance.nSideMoney + BetManager_02.Instance.nPotMoney - HiLoMoneyConverter(pPacket.lRESULT[i].stRESULTMONEY);
                                    BetManager_02.Instance.nPotMoney = 0;
                                }
                                else
                                {
                                    BetManager_02.Instance.MoneyEff(BetManager_02.Instance.nPotMoney,
                                                            0,
                                                            (float)pPacket.lRESULT[i].nMOVETIME / 1000f,
                                                            BetManager_02.Instance.m_lbPotGold,
                                                            BetManager_02.Instance.m_sprPotGold,
                                                            BetManager_02.Instance.m_lbPotSilver,
                                                            BetManager_02.Instance.m_sprPotSilver);

                                    BetManager_02.Instance.MoneyEff(BetManager_02.Instance.nSideMoney,
                                                                0,
                                                                (float)pPacket.lRESULT[i].nMOVETIME / 1000f,
                                                                BetManager_02.Instance.m_lbSidePotGold,
                                                                BetManager_02.Instance.m_sprSidePotGold,
                                                                BetManager_02.Instance.m_lbSidePotSilver,
                                                                BetManager_02.Instance.m_sprSidePotSilver);

                                    BetManager_02.Instance.m_objPotGold.Clear();
                                    BetManager_02.Instance.m_objSidePotGold.Clear();
                                    BetManager_02.Instance.SetEnablePot(false);
                                    BetManager_02.Instance.SetEnableSidePot(false);

                                    BetManager_02.Instance.nSideMoney = 0;
                                    BetManager_02.Instance.nPotMoney = 0;
                                }
                            }
                            else if (BetManager_02.Instance.nPotMoney > 0)
                            {
                                // With a main pot bigger than the result, only the main pot
                                // shrinks: 1,000 minus 300 leaves 700.
                                if ((BetManager_02.Instance.nPotMoney - HiLoMoneyConverter(pPacket.lRESULT[i].stRESULTMONEY)) > 0)
                                {
                                    BetManager_02.Instance.MoneyEff(BetManager_02.Instance.nPotMoney,
                                                                    BetManager_02.Instance.nPotMoney - HiLoMoneyConverter(pPacket.lRESULT[i].stRESULTMONEY),
                                                                    (float)pPacket.lRESULT[i].nMOVETIME / 1000f,
                                                                    BetManager_02.Instance.m_lbPotGold,
                                                                    BetManager_02.Instance.m_sprPotGold,
                                                                    BetManager_02.Instance.m_lbPotSilver,
                                                                    BetManager_02.Instance.m_sprPotSilver);

                                    BetManager_02.Instance.m_objPotGold.SetBettingGold(BetManager_02.Instance.nPotMoney - HiLoMoneyConverter(pPacket.lRESULT[i].stRESULTMONEY));
                                    BetManager_02.Instance.nPotMoney = BetManager_02.Instance.nPotMoney - HiLoMoneyConverter(pPacket.lRESULT[i].stRESULTMONEY);
                                }
                                else if ((BetManager_02.Instance.nPotMoney - HiLoMoneyConverter(pPacket.lRESULT[i].stRESULTMONEY)) < 1)
                                {
                                    // Otherwise the main pot is emptied and the rest comes from
                                    // the side pot: pot 300, side 500 and result 400 leave a side
                                    // pot of 400.
                                    if ((BetManager_02.Instance.nPotMoney + BetManager_02.Instance.nSideMoney - HiLoMoneyConverter(pPacket.lRESULT[i].stRESULTMONEY)) < 1)
                                    {
                                        Debug.Log("Side!!!!");
                                    }

                                    BetManager_02.Instance.MoneyEff(BetManager_02.Instance.nPotMoney,
                                                            0,
                                                            (float)pPacket.lRESULT[i].nMOVETIME / 1000f,
                                                            BetManager_02.Instance.m_lbPotGold,
                                                            BetManager_02.Instance.m_sprPotGold,
                                                            BetManager_02.Instance.m_lbPotSilver,
                                                            BetManager_02.Instance.m_sprPotSilver);

                                    BetManager_02.Instance.MoneyEff(BetManager_02.Instance.nSideMoney,
                                                            BetManager_02.Instance.nPotMoney + BetManager_02.Instance.nSideMoney - HiLoMoneyConverter(pPacket.lRESULT[i].stRESULTMONEY),
                                                            (float)pPacket.lRESULT[i].nMOVETIME / 1000f,
                                                            BetManager_02.Instance.m_lbSidePotGold,
                                                            BetManager_02.Instance.m_sprSidePotGold,
                                                            BetManager_02.Instance.m_lbSidePotSilver,
                                                            BetManager_02.Instance.m_sprSidePotSilver);

                                    BetManager_02.Instance.m_objSidePotGold.SetBettingGold(BetManager_02.Instance.nSideMoney + BetManager_02.Instance.nPotMoney - HiLoMoneyConverter(pPacket.lRESULT[i].stRESULTMONEY));
                                    BetManager_02.Instance.m_objPotGold.Clear();
                                    BetManager_02.Instance.SetEnablePot(false);

                                    BetManager_02.Instance.nSideMoney = BetManager_02.Instance.nSideMoney + BetManager_02.Instance.nPotMoney - HiLoMoneyConverter(pPacket.lRESULT[i].stRESULTMONEY);
                                    BetManager_02.Instance.nPotMoney = 0;
                                }
                            }
                        }
                    }
                }
            }
        }
        else if (pPacket.nSTEP == 40)
        {
            for (int i = 0; i < pPacket.lRESULT.Count; i++)
            {
                int idx = FindIdxByID(pPacket.lRESULT[i].stUSER.szID);
                if (idx == -1)
                    continue;

                Debug.Log(idx + ":IS_LAST_ANI:WL=" + pPacket.lRESULT[i].nWINLOSE);
                // Second payout: winners, and losers with a positive result, get
                // ResultMoneySumSecond with the result, new money and move time; the sound plays
                // only for the first entry.
                if (pPacket.lRESULT[i].nWINLOSE == 2)
                {
                    if (i == 0)
                        Sound_02.Instance.play(SOUNDIDX_02.RESULT_GET, 0f);
                    players[idx].ResultMoneySumSecond(HiLoMoneyConverter(pPacket.lRESULT[i].stRESULTMONEY), HiLoMoneyConverter(pPacket.lRESULT[i].stMONEY), (float)pPacket.lRESULT[i].nMOVETIME / 1000f);
                }
                else if (pPacket.lRESULT[i].nWINLOSE == 3 && HiLoMoneyConverter(pPacket.lRESULT[i].stRESULTMONEY) > 0)
                {
                    if (i == 0)
                        Sound_02.Instance.play(SOUNDIDX_02.RESULT_GET, 0f);
                    players[idx].ResultMoneySumSecond(HiLoMoneyConverter(pPacket.lRESULT[i].stRESULTMONEY), HiLoMoneyConverter(pPacket.lRESULT[i].stMONEY), (float)pPacket.lRESULT[i].nMOVETIME / 1000f);
                }

                // Gap money is refreshed only for the local seat.
                if (idx == nMyPos)
                {
                    players[idx].SetGapMoney(HiLoMoneyConverter(pPacket.lRESULT[i].stGAP_MONEY));
                }
            }
        }
    }

    /// <summary>
    /// Hides the main pot a tenth of a second later.
    /// </summary>
    private IEnumerator SetPotEnable()
    {
        yield return new WaitForSeconds(0.1f);
        BetManager_02.Instance.SetEnablePot(false);
    }

    /// <summary>
    /// Hides the side pot a tenth of a second later.
    /// </summary>
    private IEnumerator SetSidePotEnable()
    {
        yield return new WaitForSeconds(0.1f);
        BetManager_02.Instance.SetEnableSidePot(false);
    }

    /// <summary>
    /// Plays the level-up effect on the seat of the user named in the packet.
    /// </summary>
    private void _rec_LevelUp()
    {
        Debug.Log("lvUp");
        R_LEVELUP levelupPacket = new R_LEVELUP(GameSocket.m_bytebuffer);
        int idx = -1;

        idx = FindIdxByID(levelupPacket.stUSER.szID);

        players[idx].SetLevelUp();
    }

    #region [Ping - Pong]
    /// <summary>
    /// Sends a ping; the pong arrives in slot 6, _rec_Ping.
    /// </summary>
    private void req_Ping()
    {
        S_PING pPacket = new S_PING();
        pPacket.send();
    }

    /// <summary>
    /// Grades the time since the last reset: 3 s or more gives 0, 2.5 s or more gives 1, 1.5 s or
    /// more gives 2, anything less gives 3; 2.0 s gives 2. Resetting pingReqCheck is what keeps
    /// PingProcess from timing out.
    /// </summary>
    private void _rec_Ping()
    {
        int pingState = 0;
        if (pingReqCheck >= 3.0f)
        {
            pingState = 0;
        }
        else if (pingReqCheck >= 2.5f)
        {
            pingState = 1;
        }
        else if (pingReqCheck >= 1.5f)
        {
            pingState = 2;
        }
        else
        {
            pingState = 3;
        }

        pingReqCheck = 0.0f;
    }
    #endregion

    /// <summary>
    /// Blocks socket processing first, so no packet is handled while the lobby scene loads, then
    /// records the scene name in gPTBuffer and loads it with an argument of 1.0.
    /// </summary>
    public void DisConnectGotoLobby()
    {
        _bBlockSocket = true;

        gPTBuffer.SetCurrentSceneName("SCGameLobby");
        cSceneManager.LoadLevel("SCGameLobby", 1.0f);
    }

    public void Send_Emo(int nNum)
    {
        S_EMOTICONSEND pSendPacket = new S_EMOTICONSEND();
        // While spectating GetMyID is empty, so nIDX becomes -1.
        pSendPacket.nIDX = FindIdxByID(GetMyID());
        pSendPacket.szID = GetMyID();
        pSendPacket.nEINDEX = nNum;
        pSendPacket.send();
    }

    private void _rec_Emoticon()
    {
        R_EMOTICONSEND pPacket = new R_EMOTICONSEND(GameSocket.m_bytebuffer);

        int idx = FindIdxByID(pPacket.szID);

        // The seat index is passed on as found, -1 included.
        Panel_Chat_02.Instance.EnableMsgEmoticon(idx, pPacket.nEINDEX);
    }

    private void _rec_SendEmoticon()
    {
        R_EMO_TOSEND pPacket = new R_EMO_TOSEND(GameSocket.m_bytebuffer);

        int sendIdx = FindIdxByID(pPacket.szFROMID);
        int receiveIdx = FindIdxByID(pPacket.szTOID);

        // Both the sender and the receiver must be seated for the effect to play.
        if (sendIdx == -1 || receiveIdx == -1)
            return;

        Panel_Chat_02.Instance.EnableEffEmoticon(sendIdx, receiveIdx, pPacket.nEMOINDEX);
    }
    //------------------

    public void Send_Chat(string msg)
    {
        S_SESSIONCHATMSG pPacket = new S_SESSIONCHATMSG();
        // While spectating the seat index sent is -1.
        pPacket.nIDX = FindIdxByID(GetMyID());
        pPacket.szCHATMSG = msg;
        pPacket.send();
    }

    private void _rec_ChatMsg()
    {
        R_SESSIONCHATMSG pRecPacket = new R_SESSIONCHATMSG(GameSocket.m_bytebuffer);
        int idx = FindIdxByID(pRecPacket.szID);

        // The text is run through the slang filter before it is listed; the speech bubble goes to
        // the sender's seat.
        Panel_Chat_02.Instance.AddListMsg(pRecPacket.szID, CSlangFilter.Instance.filterSlang(pRecPacket.szCHATMSG), false);
        Panel_Chat_02.Instance.EnableMsgBox(idx);
    }

    //유지
    private void _rec_OtherPlayerOut()
    {
        // Handles a user leaving the room.
        R_OTHERPLAYERLEFT outPacket = new R_OTHERPLAYERLEFT(GameSocket.m_bytebuffer);
        int idx = FindIdxByID(outPacket.stOUT.szID);
        Debug.Log("OtherOut" + outPacket.stOUT.szID + ":" + idx);

        // For an unseated user, only the local user, and only while spectating, is sent to the
        // lobby.
        if (idx == -1)
        {
            if (outPacket.stOUT.szID.Equals(szMyID))
            {
                if (!bPlayMode)
                {
                    DisConnectGotoLobby();
                }
            }

            return;
        }

        players[idx].PlayerOut();

        // For the local user, SitBtnActive runs in spectator mode before nMyPos is cleared, then
        // the lobby loads.
        if (outPacket.stOUT.szID.Equals(szMyID))
        {
            bPlayMode = false;
            SitBtnActive();
            nMyPos = -1;
            DisConnectGotoLobby();
        }
    }

    /// <summary>
    /// Handles a user's exit from the room.
    /// </summary>
    private void _rec_Exit()
    {
        R_EXIT outPacket = new R_EXIT(GameSocket.m_bytebuffer);
        int idx = FindIdxByID(outPacket.stUSER.szID);
        Debug.Log("Out" + outPacket.stUSER.szID + ":" + idx);

        // A user with no seat here triggers a room-out request.
        if (idx == -1)
        {
            gPTBuffer.req_RoomOut();
            return;
        }

        players[idx].PlayerOut();

        // The local user is reset to spectator before the room-out request.
        if (outPacket.stUSER.szID.Equals(szMyID))
        {
            bPlayMode = false;
            SitBtnActive();
            nMyPos = -1;
            gPTBuffer.req_RoomOut();
        }
    }

    //약속하기
    private void _rec_ExitBooking()
    {
        R_EXITBOOKING m_pRecPacket = new R_EXITBOOKING(GameSocket.m_bytebuffer);
        int idx = FindIdxByID(m_pRecPacket.stUSER.szID);
        // Exit booking uses BookingOnOff kind 0 and stand-up booking below uses kind 1; a flag of
        // 0 clears the mark and any other value sets it.
        if (m_pRecPacket.nEXIT == 0)
        {            
            players[idx].BookingOnOff(false, 0);
        }
        else
        {
            players[idx].BookingOnOff(true, 0);
        }
    }

    private void _rec_StandUpBooking()
    {
        R_STANDUPBOOKING m_pRecPacket = new R_STANDUPBOOKING(GameSocket.m_bytebuffer);        
        int idx = FindIdxByID(m_pRecPacket.stUSER.szID);
        // Same as the exit booking, with kind 1 for stand-up.
        if (m_pRecPacket.nSTANDUP == 0)
        {
            players[idx].BookingOnOff(false, 1);
        }
        else
        {
            players[idx].BookingOnOff(true, 1);
        }
    }

    private void _rec_GiveUp()
    {
        R_GIVEUP pRecPacket = new R_GIVEUP(GameSocket.m_bytebuffer);
        Debug.Log("giveup:" + pRecPacket.stUSER.szID);
        int idx = FindIdxByID(pRecPacket.stUSER.szID);
        if (idx == -1)
            return;
        // When the local user gives up, the raise pad and the three bet buttons are disabled.
        if (pRecPacket.stUSER.szID.Equals(szMyID))
        {
            RaisePadManager_02.Instance.RaisePadOnoff(false);
            for (int i = 0; i < 3; i++)
            {
                BetManager_02.Instance.SetBetBtnEnable(i, false);
            }
        }

        // The fold flag is set for any seat that gives up.
        players[idx].bFold = true;

    }

    private void _rec_Msg()
    {
        R_REQ_SENDMESSAGE pRecPacket = new R_REQ_SENDMESSAGE(GameSocket.m_bytebuffer);       //패킷노드

        PANEL_ScrollMessage.Instance.ShowMessage(pRecPacket.szRESULTMSG);
    }

    private void _rec_SendLike()
    {
        R_REQ_SENDLIKE pRecPacket = new R_REQ_SENDLIKE(GameSocket.m_bytebuffer);       //패킷노드

        PANEL_ScrollMessage.Instance.ShowMessage(pRecPacket.szRESULTMSG);

        // A successful like also increments the like count in the profile panel.
        if (pRecPacket.nISSUCCESS == 1)
        {
            PANEL_UserProfile_DOMINO99.Instance.LikeCountIncInGame();
        }
    }

    private void _rec_PushMessageSend()
    {
        R_PUSHMESSAGESEND pRecPacket = new R_PUSHMESSAGESEND(GameSocket.m_bytebuffer);       //패킷노드

        PANEL_ScrollMessage.Instance.ShowMessage(pRecPacket.szMSG);
    }


    private void _rec_AllMessage()
    {
        R_ALLDLGUSERMESSAGESEND pRecPacket = new R_ALLDLGUSERMESSAGESEND(GameSocket.m_bytebuffer);   //패킷노드

        PANEL_ScrollMessage.Instance.ShowMessage(pRecPacket.szMSG);

    }

    private void _rec_UserMessage()
    {
        R_ONEUSERMESSAGESEND pRecPacket = new R_ONEUSERMESSAGESEND(GameSocket.m_bytebuffer);       //패킷노드

        PANEL_ScrollMessage.Instance.ShowMessage(pRecPacket.szMSG);
        
    }

    //------------------------------------------------------------------

    private void _rec_GameMsg()
    {
        R_GAMEMESSAGE m_pRecPacket = new R_GAMEMESSAGE(GameSocket.m_bytebuffer);
        Debug.Log("Msg : Dis=" + m_pRecPacket.nDISCONNECT + " : goShop=" + m_pRecPacket.nREQ_GOSHAP);

        // A shop request takes precedence: no message is shown and the disconnect flag is not
        // checked.
        if (m_pRecPacket.nREQ_GOSHAP == 1)
        {
            UIManager_02.Instance.GoShopRegMsgOnoff(true);
        }
        else
        {
            MsgViewer(m_pRecPacket.nTYPE, m_pRecPacket.szMSG, string.Empty);
            
            // The disconnect flag sends the user back to spectator state and then to the lobby.
            if (m_pRecPacket.nDISCONNECT == 1)
            {
                bPlayMode = false;
                SitBtnActive();
                nMyPos = -1;                
                DisConnectGotoLobby();
            }
        }
    }

    /// <summary>
    /// Type 1 goes to the scrolling ticker; any other type opens a popup with the title.
    /// </summary>
    public void MsgViewer(int pTtpe, string msg, string title)
    {
        if (pTtpe == 1)
        {
            PANEL_ScrollMessage.Instance.ShowMessage(msg);
        }
        else
        {
            UIManager_02.Instance.PublicMsgOnoff(true, title, msg);
        }
    }

    private void _rec_TipToNPC()
    {
    }

    /// <summary>
    /// Opens the user profile window and fills it from the packet and the room info.
    /// </summary>
    private void _rec_UserInfo()
    {
        R_LOBBYUSERINFOREQUEST pPacket = new R_LOBBYUSERINFOREQUEST(GameSocket.m_bytebuffer);
        
        PANEL_UserProfile_DOMINO99.Instance.EnableWindow(true);
        
        PANEL_UserProfile_DOMINO99.Instance.UpdateUserInfoInGame(pPacket, gPTBuffer.intoRoomInfo, true);
    }

    private void _rec_BetBtn()
    {
        R_BETBUTTON m_pRecPacket = new R_BETBUTTON(GameSocket.m_bytebuffer);
        // Ignored for a seated user who is not in the hand; spectators, with nMyPos -1, still
        // apply it.
        if (nMyPos != -1 && !players[nMyPos].bPlaying)
        {
            return;
        }

        RaisePadManager_02.Instance.RaisePadOnoff(false);
        for (int i = 0; i < m_pRecPacket.lBTNS.Count; i++)
        {
            UIManager_02.Instance.BtnSet((BTN_IDX_02)m_pRecPacket.lBTNS[i].nINDEX, (BTN_STATE_02)m_pRecPacket.lBTNS[i].nSTATE, m_pRecPacket.lBTNS[i].szMSG, HiLoMoneyConverter(m_pRecPacket.lBTNS[i].stMONEY));
            // Button 18 or 19 carries the call amount; if both appear, the later entry wins.
            if (m_pRecPacket.lBTNS[i].nINDEX == 18 || m_pRecPacket.lBTNS[i].nINDEX == 19)
            {
                l_callMoney = HiLoMoneyConverter(m_pRecPacket.lBTNS[i].stMONEY);
            }
        }

        BetManager_02.Instance.SetBetBtnText(l_callMoney,false);

    }

    /// <summary>
    /// Same as _rec_BetBtn, without the seat test and without closing the raise pad.
    /// </summary>
    private void _rec_BtnSet()
    {
        Debug.Log("btnSet");
        R_BUTTONSET bPacket = new R_BUTTONSET(GameSocket.m_bytebuffer);
        for (int i = 0; i < bPacket.lBTNS.Count; i++)
        {
            UIManager_02.Instance.BtnSet((BTN_IDX_02)bPacket.lBTNS[i].nINDEX, (BTN_STATE_02)bPacket.lBTNS[i].nSTATE, bPacket.lBTNS[i].szMSG, HiLoMoneyConverter(bPacket.lBTNS[i].stMONEY));
            if (bPacket.lBTNS[i].nINDEX == 18 || bPacket.lBTNS[i].nINDEX == 19)
            {
                l_callMoney = HiLoMoneyConverter(bPacket.lBTNS[i].stMONEY);
            }
        }

        BetManager_02.Instance.SetBetBtnText(l_callMoney, false);
    }

    /// <summary>
    /// Adds each history line to the history panel in packet order.
    /// </summary>
    private void _rec_History()
    {
        R_HISTORYMSG m_pHistoryRecPacket = new R_HISTORYMSG(GameSocket.m_bytebuffer);

        for (int i = 0; i < m_pHistoryRecPacket.lMSGLIST.Count; i++)
        {
            PANEL_HISTORY.Instance.SetHistory(m_pHistoryRecPacket.lMSGLIST[i].szVALUE);
        }
    }

    /// <summary>
    /// Brings the local cards into the server's order: for each server position i, the first slot j
    /// holding that value is found, and when j differs from i both cards go to SwapCard. The cards
    /// then animate and the count display updates.
    /// </summary>
    private void _rec_BoneSet()
    {
        R_BONESET pPacket = new R_BONESET(GameSocket.m_bytebuffer);

        Card_02 changeCard = new Card_02();

        for (int i = 0; i < pPacket.lBONES.Count; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                if (CardManager_02.Instance.Mycard[j].nCardValue == pPacket.lBONES[i].nIDX) //들어온패랑 내가갖고있는패랑 맞교체
                {
                    if (i == j)
                    {
                        break;
                    }
                    else
                    {
                        CardManager_02.Instance.SwapCard(CardManager_02.Instance.Mycard[i], CardManager_02.Instance.Mycard[j]);
                    }
                    break;
                }
            }
        }
        StartCoroutine(CardManager_02.Instance.AniSet());
        CardManager_02.Instance.SetMyCount();
    }

    //---------------------------------
    private void _rec_BoneSetTurn()
    {
        R_BONESETTURN pPacket = new R_BONESETTURN(GameSocket.m_bytebuffer);

        int idx = -1;
        for (int i = 0; i < pPacket.lUSERS.Count; i++)
        {
            // nSERIAL is used directly as a seat index; each listed seat's timer is marked last
            // and started with the setting time in seconds.
            idx = pPacket.lUSERS[i].nSERIAL;
            players[idx].turnTimer.m_bLast = true;
            players[idx].SetTimerOnOff(true, (float)pPacket.nSETTINGTIME / 1000f);
        }
    }

    private void _rec_EnableShuffleBtn()
    {
        R_SHUFFLEBTN pPacket = new R_SHUFFLEBTN(GameSocket.m_bytebuffer);
        if (nMyPos != -1)
        {
            // Only for a seated user: 0 hides the shuffle button, and 1 shows it when the named
            // user is the local user, hiding the waiting label.
            if (pPacket.nVISIBLE == 0)
            {
                if (nMyPos != -1)
                {
                    players[nMyPos].SetShuffleBtn(false);
                }
            }
            else if (pPacket.nVISIBLE == 1)
            {
                int idx = FindIdxByID(pPacket.stVISIBLEUSER.szID);



                if (idx == nMyPos && idx != -1)
                {
                    players[nMyPos].SetShuffleBtn(true);
                    players[nMyPos].m_lbWaiting.gameObject.SetActive(false);
                }
            }
        }
    }

    private void _rec_ShuffleTurn()   //카드셔플이 왔을때
    {
        R_SHUFFLETURN pPacket = new R_SHUFFLETURN(GameSocket.m_bytebuffer);
        // Shuffle phase: step set, shuffle animation and deck hidden, then the card spread starts.
        gStep = (GAME_STEP_02)pPacket.nSTEP;

        CARD_SUFFLE_ANI.Instance.m_aniShuffle.Stop();

        CARD_SUFFLE_ANI.Instance.DisableDeckAni();

        m_sprDeck.enabled = false;


        int idx = FindIdxByID(pPacket.stSHUFFLEUSER.szID);
        CARD_SHUFFLE_DIVIDE.Instance.PlayCardDivide((float)pPacket.nSPREADTIME / 1000f);
        // Three cases: another user shuffles (drag off), the local user shuffles (drag on), or the
        // shuffler is unknown while spectating, with idx and nMyPos both -1. StartDrag gets the
        // spread time and the rest of the step, so 10,000 and 2,000 ms give 2 s and then 8 s.
        if (idx != nMyPos) //왔는데. myPos가 아닐때, 혹은 -1
        {
            for (int i = 0; i < CARD_SHUFFLE_DIVIDE.Instance.m_Card.Length; i++)
            {
                CARD_SHUFFLE_DIVIDE.Instance.m_Card[i].m_sprCard.collider.enabled = false;
            }

            CARD_SHUFFLE_DIVIDE.Instance.m_lbShuffle.enabled = true;

            if ((int)gPTBuffer.curLanguage == 0)
                CARD_SHUFFLE_DIVIDE.Instance.m_lbShuffle.text = "Another players shuffling the card";
            else
                CARD_SHUFFLE_DIVIDE.Instance.m_lbShuffle.text = "Pemain lain sedang mengacak kartu";
            
            StartCoroutine(CARD_SHUFFLE_DIVIDE.Instance.StartDrag((float)pPacket.nSPREADTIME / 1000f, ((float)pPacket.nSTEPTIME - (float)pPacket.nSPREADTIME) / 1000f, false, idx));
        }
        else if (nMyPos != -1)
        {
            CARD_SHUFFLE_DIVIDE.Instance.m_lbShuffle.enabled = true;

            if ((int)gPTBuffer.curLanguage == 0)
                CARD_SHUFFLE_DIVIDE.Instance.m_lbShuffle.text = "Change the card position by dragging the pointer";
            else
                CARD_SHUFFLE_DIVIDE.Instance.m_lbShuffle.text = "Ubah posisi kartu dengan menarik\nkartu menggunakan kursor";

            StartCoroutine(CARD_SHUFFLE_DIVIDE.Instance.StartDrag((float)pPacket.nSPREADTIME / 1000f, ((float)pPacket.nSTEPTIME - (float)pPacket.nSPREADTIME) / 1000f, true, idx));
        }
        else
        {
            for (int i = 0; i < CARD_SHUFFLE_DIVIDE.Instance.m_Card.Length; i++)
            {
                CARD_SHUFFLE_DIVIDE.Instance.m_Card[i].m_sprCard.collider.enabled = false;
            }

            CARD_SHUFFLE_DIVIDE.Instance.m_lbShuffle.enabled = true;

            if ((int)gPTBuffer.curLanguage == 0)
                CARD_SHUFFLE_DIVIDE.Instance.m_lbShuffle.text = "Another players shuffling the card";
            else
                CARD_SHUFFLE_DIVIDE.Instance.m_lbShuffle.text = "Pemain lain sedang mengacak kartu";

            StartCoroutine(CARD_SHUFFLE_DIVIDE.Instance.StartDrag((float)pPacket.nSPREADTIME / 1000f, ((float)pPacket.nSTEPTIME - (float)pPacket.nSPREADTIME) / 1000f, false, idx));
        }
    }

    /// <summary>
    /// Replays one shuffle move, with the animation time converted from milliseconds to seconds.
    /// </summary>
    private void _rec_ShuffleAni()
    {
        R_SHUFFLEANI pPacket = new R_SHUFFLEANI(GameSocket.m_bytebuffer);
        CARD_SHUFFLE_DIVIDE.Instance.MoveCard((pPacket.nANITIME / 1000f), pPacket.nSTARTPOINT, pPacket.nENDPOINT, pPacket.nSELECTSTART, pPacket.nSELECTEND);
    }

    /// 착석 오류
    private void _rec_SitError()
    {
        // The error text goes to the scrolling ticker.
        R_SITERR pPacket = new R_SITERR(GameSocket.m_bytebuffer);
        MsgViewer(1, pPacket.szERRMSG, string.Empty);
    }
    /// 기립 예약 오류
    private void _rec_StandUpError()
    {
        R_STANDUPERR pPacket = new R_STANDUPERR(GameSocket.m_bytebuffer);
        MsgViewer(1, pPacket.szERRMSG, string.Empty);
    }

    /// 방 접속에러
    private void _rec_ConnetError()
    {
        // A refused connection resets the user to spectator and returns to the lobby.
        Debug.Log("ConnetError");
        R_CONNECTREQUESTERROR pPacket = new R_CONNECTREQUESTERROR(GameSocket.m_bytebuffer);
        
        bPlayMode = false;
        SitBtnActive();
        nMyPos = -1;
        DisConnectGotoLobby();
    }

    /// <summary>
    /// Each slot is the packet code minus 1001, matching Socket_Process: slot 6 is code 1007,
    /// _rec_Ping, and slot 532 is code 1533, _rec_GameStep.
    /// </summary>
    private void InitializeDelegate()
    {
        for (int i = 0; i < 2048; i++)
        {
            evtFunc[i] = null;
        }

        evtFunc[3] = _rec_ConnetError;

        evtFunc[6] = _rec_Ping;

        evtFunc[30] = _rec_Msg;

        evtFunc[17] = _rec_UserInfo;

        evtFunc[28] = _rec_SendLike;

        evtFunc[515] = _rec_ChatMsg;

        evtFunc[521] = _rec_Emoticon;

        evtFunc[559] = _rec_SendEmoticon;

        evtFunc[561] = _rec_LevelUp;

        evtFunc[505] = _rec_OtherPlayerOut;

        evtFunc[516] = _rec_Exit;

        evtFunc[517] = _rec_ExitBooking;

        evtFunc[522] = _rec_ChairState;

        evtFunc[523] = _rec_OneChairChange;

        evtFunc[525] = _rec_SitError;

        evtFunc[527] = _rec_StandUpBooking;

        evtFunc[528] = _rec_StandUpError;

        evtFunc[531] = _rec_GameMsg;

        evtFunc[532] = _rec_GameStep;

        evtFunc[535] = _rec_BuyInInfo;

        evtFunc[537] = _rec_BuyIn;

        evtFunc[538] = _rec_BetBtn;

        evtFunc[539] = _rec_BlindBet;

        evtFunc[540] = _rec_DivideCard;

        evtFunc[541] = _rec_CurrentTurn;

        evtFunc[542] = _rec_CurrentSun;

        evtFunc[545] = _rec_BetBooking;

        evtFunc[546] = _rec_Betting;

        evtFunc[547] = _rec_CardOpen;

        evtFunc[548] = _rec_ResultAni;

        evtFunc[549] = _rec_ResultInfo;

        evtFunc[550] = _rec_GameStat;

        evtFunc[551] = _rec_BtnSet;

        evtFunc[552] = _rec_CardAdd;

        evtFunc[553] = _rec_GiveUp;

        evtFunc[554] = _rec_CheckOK;

        evtFunc[509] = _rec_InviteList;

        evtFunc[557] = _rec_History;

        evtFunc[556] = _rec_BoneSet;

        // The slots above 2000 serve codes 3004, 3006 and 3008.
        evtFunc[2005] = _rec_PushMessageSend;

        evtFunc[2007] = _rec_AllMessage;

        evtFunc[2003] = _rec_UserMessage;

        evtFunc[560] = _rec_BoneSetTurn;

        evtFunc[562] = _rec_EnableShuffleBtn;

        evtFunc[564] = _rec_ShuffleTurn;

        evtFunc[566] = _rec_ShuffleAni;
    }//InitDelegate
}
