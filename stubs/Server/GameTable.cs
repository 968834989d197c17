// Stand-in for the game server's table (not rebuilt): a room's seats and buy-ins, the stand-in's own
// player who sits with a user who would sit alone, and the hand in the order the client's
// GameMain_02.StepProcess expects: antes, the shuffle, three tiles, a betting round, the fourth tile,
// a second round, the arrangement into two pairs (the client's S_BONESET), the open and the payout
// of the pot to the better hands. Each answer is computed from the request and the room's state.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Server
{
	/// <summary>A seat's occupant: a user, or the stand-in's own player (User null).</summary>
	public class Seat
	{
		public int No;
		public GameUser User;
		public string Id, Photo = "";
		public int Sex, Level = 1, Os = 4;
		public long Stack, BuyIn;
		/// <summary>USERSTATE_02: 2 seated (waits for the next hand), 3 playing.</summary>
		public int State = 2;
		public bool ExitBooked, StandBooked;
		/// <summary>The user left during a hand: the seat goes when the hand ends.</summary>
		public bool Left;
		// The hand
		public bool InHand, Folded, Acted;
		public readonly List<int> Cards = new List<int>();
		/// <summary>Put in this betting round, and in the whole hand (antes included).</summary>
		public long Bet, Total;
		/// <summary>The bet button booked before the player's turn (0 none).</summary>
		public int Booked;
		public long Won;
		public bool Npc { get { return User == null && !Left; } }
		public bool Active { get { return InHand && !Folded; } }
		public bool CanAct { get { return Active && Stack > 0; } }
	}

	/// <summary>A room: its rules, stake and seats, the users in it (seated or watching), and the hand.</summary>
	public class Room
	{
		// GAME_STEP_02 values
		public const int START_WAIT = 3, BLIND_END = 5, SHUFFLE = 7, DIVIDE = 10, TURN_BET_1ST = 12, BET_1ST_END = 14,
			CARD_ADD = 16, TURN_BET_2ND = 18, BET_2ND_END = 20, CARD_SET = 24, CARD_SET_CONFIRM = 26, OPEN = 28,
			WIN_MONEY1 = 34, WIN_MONEY2 = 38, LAST_ANI = 40, GAME_END = 42;
		// BTN_IDX_02 values
		public const int RAISE = 10, RAISE_OK = 11, RAISE_ALLIN = 12, RAISE_POT = 13, RAISE_34 = 14, RAISE_12 = 15,
			CHECK = 18, CALL = 19, FOLD = 20, ANYCALL = 21, CHECKFOLD = 22;
		const int ENABLE = 2, DISABLE = 3;
		public const int MaxWatchers = 10;
		/// <summary>A tile dealt to someone else shows its back.</summary>
		const int Back = 28;

		readonly GameServer server;
		public readonly int Channel, No, Max;
		public readonly string Name, Password;
		public readonly int[] Rule;
		public readonly long Stake;
		public readonly Seat[] Seats;
		public readonly List<GameUser> Users = new List<GameUser>();

		/// <summary>The step of the hand (0 none running).</summary>
		public int Step;
		public long Pot;
		int dealer = -1, turn = -1, shuffler = -1;
		/// <summary>The seat the shuffle is offered to (-1 none).</summary>
		public int Shuffler { get { return shuffler; } }
		long currentBet, minRaise;
		List<int> deck;
		Timer timer;
		int timerGeneration;
		readonly List<string> history = new List<string>();

		public static readonly string[] Macros = { "Hello!", "Good luck!", "Nice hand!", "Thank you!", "Bye!" };

		public static long MinBuyIn(long stake) { return stake * 10; }
		public static long MaxBuyIn(long stake) { return stake * 100; }

		public Room(GameServer server, int channel, int no, string name, string password, int max, int[] rule, long stake)
		{
			this.server = server;
			Channel = channel; No = no; Name = name; Password = password; Max = max; Rule = rule; Stake = stake;
			Seats = new Seat[max];
		}

		public List<Seat> Seated() { List<Seat> l = new List<Seat>(); foreach (Seat s in Seats) if (s != null) l.Add(s); return l; }
		public int Watchers() { return Users.FindAll(u => SeatOf(u) == null).Count; }
		Seat SeatOf(GameUser u) { foreach (Seat s in Seats) if (s != null && s.User == u) return s; return null; }
		public long StackOf(GameUser u) { Seat s = SeatOf(u); return s == null ? 0 : s.Stack; }
		bool Running { get { return Step != 0 && Step != GAME_END; } }

		void ToAll(int code, Action<ByteBuffer> fill) { foreach (GameUser u in Users) u.S.Send(code, fill); }

		// ---- records ----

		stCHAIR Chair(int i)
		{
			Seat s = Seats[i];
			// An empty seat (USERSTATE_02 0): a watcher's table shows its sit button there.
			if (s == null) return new stCHAIR { stUSER = GameServer.User(i, ""), nSTATE = 0 };
			return new stCHAIR
			{
				stUSER = GameServer.User(i, s.Id), stPHOTO = new stPHOTO_INFO { nCONN = s.Os, szPHOTO = s.Photo },
				stMONEY = GameServer.Money(s.Stack), stGAP_MONEY = GameServer.Money(s.Stack + s.Total - s.BuyIn),
				nSTATE = s.State, nEXIT = s.ExitBooked ? 1 : 0, nSTANDUP = s.StandBooked ? 1 : 0,
				stLEVELINFO = s.User != null ? GameServer.Level(s.User.A) : new stLEVEL { nLEVEL = s.Level }, nCONN = s.Sex,
			};
		}

		stUSER_BASE U(Seat s) { return GameServer.User(s.No, s.Id); }

		/// <summary>What a user who comes in is sent: every seat, and the hand if one runs.</summary>
		public void SendState(GameUser u)
		{
			u.S.Send(1523, b => { PKMAKER.make_Long(b, Max); for (int i = 0; i < Max; i++) Chair(i).get(b); });
			// The quick-chat phrases of the macro buttons (BTN_MACRO_W1..W5).
			u.S.Send(1552, b => GameServer.List(b, new List<string>(Macros), m => Button(23 + Array.IndexOf(Macros, m), ENABLE, 0, m).get(b)));
			if (!Running) return;
			u.S.Send(1551, b =>
			{
				PKMAKER.make_Byte(b, Step);
				PKMAKER.make_Long(b, 0);
				GameServer.Money(Pot).get(b);
				(dealer >= 0 && Seats[dealer] != null ? U(Seats[dealer]) : GameServer.User(0, "")).get(b);
				(turn >= 0 && Seats[turn] != null ? U(Seats[turn]) : GameServer.User(0, "")).get(b);
				List<Seat> hand = Seated().FindAll(s => s.InHand);
				GameServer.List(b, hand, s =>
				{
					stSTATE_PLAYER p = new stSTATE_PLAYER { stUSER = U(s), nISPLAYER = 1, nDIE = s.Folded ? 1 : 0, nISOPEN = Step >= OPEN && !s.Folded ? 1 : 0 };
					foreach (int c in s.Cards) p.lCARDS.Add(new stCARD { nIDX = p.nISOPEN == 1 || s.User == u ? c : Back });
					p.stCURBET = new stBET_DATA { stUSER = U(s), stMONEY = GameServer.Money(s.Stack), stTOTALBETMONEY = GameServer.Money(s.Bet) };
					p.get(b);
				});
			});
			// The hand's dealer (R_CURRENTSUN), as the antes told everyone who was in.
			if (dealer >= 0 && Seats[dealer] != null) u.S.Send(1543, b => { U(Seats[dealer]).get(b); PKMAKER.make_Long(b, T(1000)); });
		}

		void ChairChanged(int i, int next)
		{
			Seat s = Seats[i];
			string id = s != null ? s.Id : "";
			stCHAIR c = Chair(i);
			if (next == 5) c = new stCHAIR { stUSER = GameServer.User(i, id), nSTATE = 5 };
			ToAll(1524, b => { GameServer.User(i, id).get(b); PKMAKER.make_Long(b, next); c.get(b); });
		}

		public void GameMessage(GameUser u, string msg, int type, bool disconnect, bool goShop)
		{
			u.S.Send(1532, b =>
			{
				PKMAKER.make_String(b, msg);
				PKMAKER.make_Byte(b, type);
				PKMAKER.make_Byte(b, disconnect ? 1 : 0);
				PKMAKER.make_Byte(b, 0);
				PKMAKER.make_Byte(b, goShop ? 1 : 0);
			});
		}

		// ---- seats ----

		// 1535 S_REQ_BUYIN_INFO: the seat -> the buy-in limits and the user's gold, or the shop prompt for too little gold.
		public void BuyInInfo(GameUser u, int no)
		{
			if (SeatOf(u) != null || no < 0 || no >= Max) return;
			if (Seats[no] != null) { u.S.Send(1526, b => PKMAKER.make_String(b, "The seat is taken.")); return; }
			if (u.A.Gold < MinBuyIn(Stake)) { GameMessage(u, "You do not have enough gold to sit at this table.", 2, false, true); return; }
			u.S.Send(1536, b =>
			{
				PKMAKER.make_Long(b, no);
				GameServer.Money(u.A.Gold).get(b);
				GameServer.Money(MinBuyIn(Stake)).get(b);
				GameServer.Money(MaxBuyIn(Stake)).get(b);
				PKMAKER.make_Long(b, 50);
			});
		}

		// 1537 S_REQ_BUYINSET: the seat and the amount brought from the user's gold.
		public void BuyIn(GameUser u, int no, long money)
		{
			string error = null;
			if (SeatOf(u) != null) error = "You are seated already.";
			else if (no < 0 || no >= Max || Seats[no] != null) error = "The seat is taken.";
			else if (money < MinBuyIn(Stake) || money > MaxBuyIn(Stake)) error = "Bring between " + Accounts.GoldText(MinBuyIn(Stake)) + " and " + Accounts.GoldText(MaxBuyIn(Stake)) + ".";
			else if (money > u.A.Gold) error = "You do not have that much gold.";
			if (error != null) { u.S.Send(1526, b => PKMAKER.make_String(b, error)); return; }

			u.A.Gold -= money;
			Seats[no] = new Seat { No = no, User = u, Id = u.Id, Sex = u.A.Sex, Level = u.A.Level, Os = u.OsType, Photo = u.A.Photo, Stack = money, BuyIn = money };
			ChairChanged(no, 2);
			ToAll(1538, b => { U(Seats[no]).get(b); GameServer.Money(money).get(b); });
			// A user who would sit alone gets the stand-in's own player at the table.
			if (Seated().Count == 1) SeatNpc();
			server.RoomUpdated(this);
			// The next hand waits a little for whoever else is sitting down.
			if (!Running) Later(2000, StartHand);
		}

		void SeatNpc()
		{
			int no = Array.FindIndex(Seats, s => s == null);
			if (no < 0) return;
			Seats[no] = new Seat { No = no, Id = "NPC" + (No + 1), Sex = 1, Level = 1, Stack = MaxBuyIn(Stake), BuyIn = MaxBuyIn(Stake) };
			ChairChanged(no, 2);
			foreach (GameUser u in Users) GameMessage(u, Seats[no].Id + " sits down to play with you.", 1, false, false);
		}

		// 1527 S_REQ_STANDUP: now, or booked until the hand ends.
		public void StandUp(GameUser u)
		{
			Seat s = SeatOf(u);
			if (s == null) { u.S.Send(1529, b => PKMAKER.make_String(b, "You are not seated.")); return; }
			if (Running && s.InHand)
			{
				s.StandBooked = !s.StandBooked;
				ToAll(1528, b => { U(s).get(b); PKMAKER.make_Byte(b, s.StandBooked ? 1 : 0); });
				return;
			}
			Vacate(s);
		}

		/// <summary>The seat's money goes back to its user's gold and the seat empties; the stand-in's player leaves with the last user.</summary>
		void Vacate(Seat s)
		{
			if (s.User != null) s.User.A.Gold += s.Stack;
			ChairChanged(s.No, 5);
			Seats[s.No] = null;
			if (!Running && !Seated().Exists(x => !x.Npc)) foreach (Seat n in Seated()) { ChairChanged(n.No, 5); Seats[n.No] = null; }
			server.RoomUpdated(this);
		}

		/// <summary>A seated player in a hand books the exit (true); it takes effect when the hand ends.</summary>
		public bool Book(GameUser u)
		{
			Seat s = SeatOf(u);
			if (s == null || !Running || !s.InHand) return false;
			s.ExitBooked = !s.ExitBooked;
			ToAll(1518, b => { U(s).get(b); PKMAKER.make_Byte(b, s.ExitBooked ? 1 : 0); });
			return true;
		}

		/// <summary>
		/// The user leaves: a seat is vacated (in a running hand the player folds, the seat stays till
		/// the hand ends and its money goes back now), and the room's users (the leaver too) hear of it.
		/// </summary>
		public void Remove(GameUser u)
		{
			Seat s = SeatOf(u);
			if (s != null && s.InHand && Running)
			{
				if (turn == s.No) Act(s, FOLD, 0); else s.Folded = true;
				u.A.Gold += s.Stack;
				s.Stack = 0;
				s.User = null;
				s.Left = true;
			}
			else if (s != null) Vacate(s);
			ToAll(1506, b => GameServer.User(-1, u.Id).get(b));
			Users.Remove(u);
		}

		public void Close()
		{
			timerGeneration++;
			timer?.Dispose();
			// The seats' money goes back, with what a hand cut short had taken.
			foreach (Seat s in Seated()) if (s.User != null) s.User.A.Gold += s.Stack + (Running && s.InHand ? s.Total : 0);
		}

		// ---- timing ----

		/// <summary>Runs the action after ms milliseconds (scaled by the server's pace), in place of any action still waiting.</summary>
		void Later(int ms, Action action)
		{
			int generation = ++timerGeneration;
			timer?.Dispose();
			timer = new Timer(_ =>
			{
				lock (server.Lock)
				{
					try { if (generation == timerGeneration) action(); }
					catch (Exception e) { UnityEngine.Debug.Log("game stand-in, room " + No + ": " + e); }
				}
			}, null, (int)(ms * server.Pace), Timeout.Infinite);
		}

		void StepTo(int step, int ms)
		{
			Step = step;
			ToAll(1533, b => { PKMAKER.make_Byte(b, step); PKMAKER.make_Long(b, T(ms)); });
		}

		/// <summary>A time the client is told (milliseconds), at the server's pace.</summary>
		int T(int ms) { return (int)(ms * server.Pace); }

		// ---- the hand ----

		void StartHand()
		{
			if (Running) return;
			// A seat that cannot pay the ante stands up (the stand-in's own player buys in again).
			foreach (Seat s in Seated())
			{
				if (s.Stack >= Stake) continue;
				if (s.Npc) { s.Stack = s.BuyIn = MaxBuyIn(Stake); continue; }
				GameUser u = s.User;
				Vacate(s);
				if (u.A.Gold < MinBuyIn(Stake)) GameMessage(u, "You do not have enough gold to play on.", 2, false, true);
			}
			List<Seat> players = Seated();
			if (players.Count < 2) { Step = 0; return; }

			history.Clear();
			Pot = 0;
			foreach (Seat s in players)
			{
				s.InHand = true; s.Folded = false; s.Acted = false; s.Cards.Clear(); s.Bet = s.Total = 0; s.Booked = 0; s.Won = 0;
				s.State = 3;
			}
			dealer = NextSeat(dealer, s => s.InHand);
			StepTo(START_WAIT, 1000);
			Later(1000, Antes);
		}

		int NextSeat(int from, Predicate<Seat> ok)
		{
			for (int k = 1; k <= Max; k++)
			{
				int i = ((from < 0 ? -1 : from) + k) % Max;
				if (Seats[i] != null && ok(Seats[i])) return i;
			}
			return -1;
		}

		void Antes()
		{
			Seat d = Seats[dealer];
			ToAll(1543, b => { U(d).get(b); PKMAKER.make_Long(b, T(1000)); });
			List<Seat> hand = Seated().FindAll(s => s.InHand);
			foreach (Seat s in hand) { s.Stack -= Stake; s.Total = Stake; Pot += Stake; }
			ToAll(1540, b =>
			{
				PKMAKER.make_Byte(b, START_WAIT);
				PKMAKER.make_Long(b, T(1000));
				PKMAKER.make_Long(b, T(500));
				GameServer.List(b, hand, s => new stBET_DATA { stUSER = U(s), stMONEY = GameServer.Money(s.Stack), stGAP_MONEY = GameServer.Money(s.Stack + s.Total - s.BuyIn), stTOTALBETMONEY = GameServer.Money(Stake) }.get(b));
			});
			Later(1500, () => { StepTo(BLIND_END, 500); Later(1000, OfferShuffle); });
		}

		/// <summary>The deck is shuffled (by the server's seed setting when one is set), then offered to the dealer's user to cut.</summary>
		void OfferShuffle()
		{
			deck = Shuffled(server.Seed >= 0 ? new Random(server.Seed) : new Random());

			Seat d = Seats[dealer];
			if (d == null || d.Npc) { BasicShuffle(); return; }
			shuffler = dealer;
			d.User.S.Send(1563, b => { PKMAKER.make_Byte(b, 1); U(d).get(b); });
			Later(4000, () => { shuffler = -1; d.User?.S.Send(1563, b => { PKMAKER.make_Byte(b, 0); U(d).get(b); }); BasicShuffle(); });
		}

		/// <summary>The 28 tiles in the order a shuffle with that generator leaves them (dealt from the front).</summary>
		public static List<int> Shuffled(Random rng)
		{
			List<int> deck = new List<int>();
			for (int i = 0; i < 28; i++) deck.Add(i);
			for (int i = deck.Count - 1; i > 0; i--) { int j = rng.Next(i + 1); (deck[i], deck[j]) = (deck[j], deck[i]); }
			return deck;
		}

		void BasicShuffle()
		{
			StepTo(SHUFFLE, 2000);
			Later(2000, Deal);
		}

		// 1564 S_REQ_DOSHUFFLE: the offered user shuffles: the deck spreads and the user may move a block of it.
		public void DoShuffle(GameUser u)
		{
			Seat s = SeatOf(u);
			if (s == null || s.No != shuffler) return;
			Step = SHUFFLE;
			ToAll(1565, b => { PKMAKER.make_Byte(b, SHUFFLE); U(s).get(b); PKMAKER.make_Long(b, T(10000)); PKMAKER.make_Long(b, T(1000)); });
			Later(10000, () => { shuffler = -1; Deal(); });
		}

		// 1566 S_REQ_SHUFFLEDONE: the block selectStart..selectEnd moves by end - start places; everyone sees the move.
		public void ShuffleDone(GameUser u, int start, int end, int selectStart, int selectEnd)
		{
			Seat s = SeatOf(u);
			if (s == null || s.No != shuffler || selectStart < 0 || selectEnd < selectStart || selectEnd >= deck.Count) return;
			shuffler = -1;
			int count = selectEnd - selectStart + 1;
			int first = Math.Clamp(selectStart + (end - start), 0, deck.Count - count);
			List<int> block = deck.GetRange(selectStart, count);
			deck.RemoveRange(selectStart, count);
			deck.InsertRange(first, block);
			ToAll(1567, b => { PKMAKER.make_Long(b, T(1000)); PKMAKER.make_Byte(b, start); PKMAKER.make_Byte(b, end); PKMAKER.make_Byte(b, selectStart); PKMAKER.make_Byte(b, selectEnd); });
			Later(1500, Deal);
		}

		/// <summary>Deals tiles from the top of the deck, one round at a time from the dealer's left, until each player holds count.</summary>
		void DealTo(int count)
		{
			for (int n = 0; n < count; n++)
				for (int k = 1; k <= Max; k++)
				{
					Seat s = Seats[(dealer + k) % Max];
					if (s == null || !s.Active || s.Cards.Count >= count) continue;
					s.Cards.Add(deck[0]);
					deck.RemoveAt(0);
				}
		}

		/// <summary>R_DIVIDE or R_CARDADD: each user sees its own tiles, the others' backs.</summary>
		void SendCards(int code, int step, int perCard)
		{
			List<Seat> hand = Seated().FindAll(s => s.Active);
			int cards = hand.Count == 0 ? 0 : hand[0].Cards.Count;
			int total = T(perCard) * hand.Count * (code == 1541 ? cards : 1);
			foreach (GameUser u in Users)
				u.S.Send(code, b =>
				{
					PKMAKER.make_Byte(b, step);
					PKMAKER.make_Long(b, total);
					PKMAKER.make_Long(b, T(1000));
					GameServer.List(b, hand, s =>
					{
						U(s).get(b);
						PKMAKER.make_Long(b, T(perCard));
						PKMAKER.make_Byte(b, 0);	// the client finds a 9/9 itself (CardManager_02.SetMyCount)
						PKMAKER.make_Byte(b, 0);
						GameServer.List(b, s.Cards, c => PKMAKER.make_Byte(b, s.User == u ? c : Back));
					});
				});
		}

		void Deal()
		{
			shuffler = -1;
			DealTo(3);
			Step = DIVIDE;
			int n = Seated().FindAll(s => s.Active).Count;
			SendCards(1541, DIVIDE, 300);
			Later(300 * 3 * n + 2000, () => { StepTo(TURN_BET_1ST, 0); StartRound(); });
		}

		void StartRound()
		{
			currentBet = 0;
			minRaise = Stake;
			foreach (Seat s in Seated()) { s.Bet = 0; s.Acted = false; s.Booked = 0; }
			turn = dealer;
			NextTurn();
		}

		int RoundTurnStep { get { return Step < BET_1ST_END ? TURN_BET_1ST : TURN_BET_2ND; } }

		static stBUTTONSET Button(int index, int state, long money = 0, string msg = "")
		{
			return new stBUTTONSET { nINDEX = index, nSTATE = state, szMSG = msg, stMONEY = GameServer.Money(money) };
		}

		/// <summary>The turn passes to the next player who can still bet, or the round (or the hand) ends.</summary>
		void NextTurn()
		{
			List<Seat> active = Seated().FindAll(s => s.Active);
			List<Seat> able = active.FindAll(s => s.CanAct);
			// Over when one player is left, when everyone who can still bet has acted and matched the
			// bet, or when at most one can bet and has nobody to bet against.
			if (active.Count <= 1 || able.TrueForAll(s => s.Acted && s.Bet == currentBet) || (able.Count <= 1 && able.TrueForAll(s => s.Bet >= currentBet)))
			{
				EndRound();
				return;
			}
			int next = NextSeat(turn, s => s.CanAct && !(s.Acted && s.Bet == currentBet));
			if (next < 0) { EndRound(); return; }
			turn = next;
			Seat p = Seats[turn];
			long toCall = Math.Min(currentBet - p.Bet, p.Stack);
			long minRaiseTotal = Math.Min(currentBet - p.Bet + minRaise, p.Stack);
			int step = RoundTurnStep;

			// A booked button is played at once, if it still fits.
			if (p.Booked != 0)
			{
				int booked = p.Booked;
				p.Booked = 0;
				p.User?.S.Send(1546, b => { PKMAKER.make_Byte(b, booked); PKMAKER.make_Byte(b, 0); });
				if (booked == FOLD || booked == CHECKFOLD) { Act(p, toCall > 0 ? FOLD : CHECK, 0); return; }
				if (booked == ANYCALL || booked == CALL || (booked == CHECK && toCall == 0)) { Act(p, toCall > 0 ? CALL : CHECK, toCall); return; }
			}

			foreach (GameUser u in Users)
			{
				Seat us = SeatOf(u);
				u.S.Send(1542, b =>
				{
					PKMAKER.make_Byte(b, step);
					U(p).get(b);
					PKMAKER.make_Long(b, T(server.TurnTime));
					List<stBUTTONSET> buttons = new List<stBUTTONSET>();
					stRAISE_BTN raise = new stRAISE_BTN();
					if (us == p)
					{
						buttons.Add(Button(FOLD, ENABLE));
						buttons.Add(toCall > 0 ? Button(CALL, ENABLE, toCall) : Button(CHECK, ENABLE));
						bool canRaise = p.Stack > toCall;
						buttons.Add(Button(RAISE, canRaise ? ENABLE : DISABLE));
						long pot = Pot + toCall;
						raise.lBTN.Add(Button(RAISE_ALLIN, canRaise ? ENABLE : DISABLE, p.Stack));
						raise.lBTN.Add(Button(RAISE_POT, canRaise && toCall + pot <= p.Stack ? ENABLE : DISABLE, toCall + pot));
						raise.lBTN.Add(Button(RAISE_34, canRaise && toCall + pot * 3 / 4 <= p.Stack && pot * 3 / 4 >= minRaise ? ENABLE : DISABLE, toCall + pot * 3 / 4));
						raise.lBTN.Add(Button(RAISE_12, canRaise && toCall + pot / 2 <= p.Stack && pot / 2 >= minRaise ? ENABLE : DISABLE, toCall + pot / 2));
						raise.stBUYIN_MONEY = GameServer.Money(p.BuyIn);
						raise.stRAISE_MONEY = GameServer.Money(minRaiseTotal);
						raise.nGAGE_CELL_COUNT = 10;
						raise.stGAGE_CELL_MONEY = GameServer.Money(Math.Max(1, (p.Stack - minRaiseTotal) / 10));
					}
					GameServer.List(b, buttons, x => x.get(b));
					raise.get(b);
					GameServer.Money(toCall).get(b);
				});
				// The others may book a button before their turn (Any Call in the third slot).
				if (us != null && us != p && us.CanAct)
				{
					long theirs = Math.Min(currentBet - us.Bet, us.Stack);
					u.S.Send(1539, b => GameServer.List(b, new List<stBUTTONSET>
					{
						Button(FOLD, ENABLE), theirs > 0 ? Button(CALL, ENABLE, theirs) : Button(CHECK, ENABLE), Button(ANYCALL, ENABLE),
					}, x => x.get(b)));
				}
			}
			// The stand-in's own player calls or checks; a user's turn runs out into a check or a fold.
			if (p.Npc) Later(1000, () => Act(p, toCall > 0 ? CALL : CHECK, toCall));
			else Later(server.TurnTime, () => Act(p, toCall > 0 ? FOLD : CHECK, 0));
		}

		// 1544 S_BETTING: the button and, for a call or a raise, the amount.
		public void Bet(GameUser u, int button, long money)
		{
			Seat s = SeatOf(u);
			// Once per turn: a second bet before the next turn is passed over.
			if (s == null || turn < 0 || Seats[turn] != s || !s.CanAct || (s.Acted && s.Bet == currentBet) || (Step != TURN_BET_1ST && Step != TURN_BET_2ND)) return;
			Act(s, button, money);
		}

		// 1545 S_BET_BOOKING: a button booked before the player's turn; the same again cancels it.
		public void BookBet(GameUser u, int button)
		{
			Seat s = SeatOf(u);
			if (s == null || !s.CanAct || (turn >= 0 && Seats[turn] == s)) return;
			s.Booked = s.Booked == button ? 0 : button;
			u.S.Send(1546, b => { PKMAKER.make_Byte(b, button); PKMAKER.make_Byte(b, s.Booked == button ? 1 : 0); });
		}

		void Act(Seat s, int button, long money)
		{
			long toCall = Math.Min(currentBet - s.Bet, s.Stack);
			long put = 0;
			bool fold = false;
			switch (button)
			{
				case FOLD:
					fold = true;
					break;
				case CHECKFOLD:
					fold = toCall > 0;
					button = fold ? FOLD : CHECK;
					break;
				case CHECK:
					if (toCall > 0) return;
					break;
				case CALL:
				case ANYCALL:
					put = toCall;
					button = toCall > 0 ? CALL : CHECK;
					break;
				case RAISE:
				case RAISE_OK:
				case RAISE_ALLIN:
				case RAISE_POT:
				case RAISE_34:
				case RAISE_12:
					// The amount put in now: at least the call and the smallest raise, at most all the player has.
					put = Math.Min(Math.Max(money, toCall + minRaise), s.Stack);
					if (put <= toCall) { put = toCall; button = toCall > 0 ? CALL : CHECK; }
					break;
				default:
					return;
			}
			if (fold) s.Folded = true;
			s.Stack -= put;
			s.Bet += put;
			s.Total += put;
			Pot += put;
			s.Acted = true;
			if (s.Bet > currentBet)
			{
				minRaise = Math.Max(minRaise, s.Bet - currentBet);
				currentBet = s.Bet;
			}
			history.Add(s.Id + ": " + (fold ? "Fold" : button == CHECK ? "Check" : button == CALL ? "Call " + Accounts.GoldText(put) : "Raise " + Accounts.GoldText(put)));
			ToAll(1547, b =>
			{
				U(s).get(b);
				PKMAKER.make_Byte(b, button);
				PKMAKER.make_Byte(b, fold ? 1 : 0);
				GameServer.Money(s.Stack).get(b);
				GameServer.Money(s.Stack + s.Total - s.BuyIn).get(b);
				PKMAKER.make_Long(b, T(500));
				GameServer.Money(put).get(b);
				GameServer.Money(s.Bet).get(b);
				GameServer.Money(Pot).get(b);
			});
			Later(600, NextTurn);
		}

		void EndRound()
		{
			turn = -1;
			// The bet buttons wait for the next turn.
			ToAll(1552, b => GameServer.List(b, new List<stBUTTONSET> { Button(FOLD, DISABLE), Button(CHECK, DISABLE), Button(RAISE, DISABLE) }, x => x.get(b)));
			List<Seat> active = Seated().FindAll(s => s.Active);
			bool first = Step < BET_1ST_END;
			StepTo(first ? BET_1ST_END : BET_2ND_END, 1000);
			if (active.Count == 1) { Later(1000, Result); return; }
			if (first)
				Later(1000, () =>
				{
					DealTo(4);
					Step = CARD_ADD;
					SendCards(1553, CARD_ADD, 300);
					Later(300 * active.Count + 2000, () => { Step = TURN_BET_2ND; StartRound(); });
				});
			else
				Later(1000, () =>
				{
					StepTo(CARD_SET, server.SetTime);
					ToAll(1561, b => { GameServer.List(b, active, s => U(s).get(b)); PKMAKER.make_Long(b, T(server.SetTime)); PKMAKER.make_Long(b, 0); });
					// The stand-in's own player (and anyone who sends no arrangement) plays the best split.
					foreach (Seat s in active) Arrange(s, Best(s.Cards));
					Later(server.SetTime, () => { StepTo(CARD_SET_CONFIRM, 1000); Later(1500, Open); });
				});
		}

		// 1556 S_BONESET: the order the user set the tiles in (two pairs: 1-2 and 3-4) -> R_BONESET, that order.
		public void BoneSet(GameUser u, List<int> cards)
		{
			Seat s = SeatOf(u);
			if (s == null || !s.Active || Step < CARD_SET || Step > CARD_SET_CONFIRM) return;
			List<int> mine = new List<int>(s.Cards), given = new List<int>(cards);
			mine.Sort(); given.Sort();
			if (mine.Count != given.Count || !mine.TrueForAll(c => given[mine.IndexOf(c)] == c)) cards = s.Cards;
			Arrange(s, cards);
			u.S.Send(1557, b => { PKMAKER.make_Byte(b, s.No); PKMAKER.make_String(b, s.Id); GameServer.List(b, s.Cards, c => PKMAKER.make_Byte(b, c)); });
		}

		void Arrange(Seat s, List<int> cards) { List<int> c = new List<int>(cards); s.Cards.Clear(); s.Cards.AddRange(c); }

		/// <summary>A tile's pips as CardManager_02.GetCardCount counts them.</summary>
		public static int Pips(int card)
		{
			int[] pips = { 0, 1, 2, 3, 4, 5, 6, 2, 3, 4, 5, 6, 7, 4, 5, 6, 7, 8, 6, 7, 8, 9, 8, 9, 10, 10, 11, 12 };
			return card >= 0 && card < pips.Length ? pips[card] : 0;
		}

		/// <summary>The two pairs' values (tiles 1-2 and 3-4, pip sum mod 10), higher first.</summary>
		public static Tuple<int, int> Pairs(List<int> cards)
		{
			if (cards.Count < 4) return Tuple.Create(0, 0);
			int a = (Pips(cards[0]) + Pips(cards[1])) % 10, b = (Pips(cards[2]) + Pips(cards[3])) % 10;
			return a >= b ? Tuple.Create(a, b) : Tuple.Create(b, a);
		}

		/// <summary>A hand's rank: the higher pair counts first, then the lower (9/9 ranks highest).</summary>
		public static int Rank(List<int> cards) { Tuple<int, int> p = Pairs(cards); return p.Item1 * 10 + p.Item2; }

		/// <summary>The split of four tiles into two pairs that ranks highest.</summary>
		public static List<int> Best(List<int> c)
		{
			if (c.Count < 4) return new List<int>(c);
			List<int>[] splits = { new List<int> { c[0], c[1], c[2], c[3] }, new List<int> { c[0], c[2], c[1], c[3] }, new List<int> { c[0], c[3], c[1], c[2] } };
			List<int> best = splits[0];
			foreach (List<int> s in splits) if (Rank(s) > Rank(best)) best = s;
			return best;
		}

		void Open()
		{
			List<Seat> active = Seated().FindAll(s => s.Active);
			int top = 0;
			foreach (Seat s in active) top = Math.Max(top, Rank(s.Cards));
			Step = OPEN;
			ToAll(1548, b =>
			{
				PKMAKER.make_Byte(b, OPEN);
				PKMAKER.make_Long(b, T(1000));
				GameServer.List(b, active, s =>
				{
					Tuple<int, int> p = Pairs(s.Cards);
					U(s).get(b);
					PKMAKER.make_Long(b, T(500));
					PKMAKER.make_Byte(b, p.Item1 == 9 && p.Item2 == 9 ? 1 : 0);
					PKMAKER.make_Byte(b, (Pips(s.Cards[0]) + Pips(s.Cards[1])) % 10);
					PKMAKER.make_Byte(b, (Pips(s.Cards[2]) + Pips(s.Cards[3])) % 10);
					PKMAKER.make_Byte(b, Rank(s.Cards) == top ? 1 : 0);
					GameServer.List(b, s.Cards, c => PKMAKER.make_Byte(b, c));
				});
			});
			Later(2500, Result);
		}

		/// <summary>
		/// Pays the pot: split at each all-in player's total into a main pot (R_RESULTINFO 34) and
		/// side pots (38), each to the best hands among the players who put that much in; then the
		/// totals (40), the history, and the hand's end.
		/// </summary>
		void Result()
		{
			List<Seat> hand = Seated().FindAll(s => s.InHand);
			List<Seat> active = hand.FindAll(s => s.Active);
			List<long> levels = new List<long>();
			foreach (Seat s in active) if (!levels.Contains(s.Total)) levels.Add(s.Total);
			levels.Sort();
			long below = 0;
			List<List<Seat>> potWinners = new List<List<Seat>>();
			List<long> potSizes = new List<long>();
			foreach (long level in levels)
			{
				long size = 0;
				foreach (Seat s in hand) size += Math.Max(0, Math.Min(s.Total, level) - below);
				List<Seat> eligible = active.FindAll(s => s.Total >= level);
				int best = -1;
				foreach (Seat s in eligible) best = Math.Max(best, active.Count == 1 ? 0 : Rank(s.Cards));
				List<Seat> winners = eligible.FindAll(s => active.Count == 1 || Rank(s.Cards) == best);
				for (int k = 0; k < winners.Count; k++) winners[k].Won += size / winners.Count + (k == 0 ? size % winners.Count : 0);
				potWinners.Add(winners);
				potSizes.Add(size);
				below = level;
			}
			foreach (Seat s in hand) s.Stack += s.Won;
			Pot = 0;
			foreach (Seat s in hand)
			{
				if (s.User == null) continue;
				if (s.Won > s.Total) s.User.A.Wins++; else s.User.A.Losses++;
			}
			foreach (Seat s in hand) history.Add(s.Id + (s.Won > 0 ? " wins " + Accounts.GoldText(s.Won) : " loses " + Accounts.GoldText(s.Total)));
			PayPot(0, hand, potWinners, potSizes);
		}

		/// <summary>One pot's payout after the other, then the totals, the history and the hand's end.</summary>
		void PayPot(int p, List<Seat> hand, List<List<Seat>> potWinners, List<long> potSizes)
		{
			if (p < potWinners.Count)
			{
				List<Seat> winners = potWinners[p];
				long size = potSizes[p];
				SendResult(p == 0 ? WIN_MONEY1 : WIN_MONEY2, hand, s => winners.Contains(s) ? size / winners.Count : 0, winners);
				Later(1500, () => PayPot(p + 1, hand, potWinners, potSizes));
				return;
			}
			SendResult(LAST_ANI, hand, s => s.Won, hand.FindAll(s => s.Won > 0));
			ToAll(1558, b => GameServer.List(b, history, h => new stSTRING { szVALUE = h }.get(b)));
			Later(2000, EndHand);
		}

		void SendResult(int step, List<Seat> hand, Func<Seat, long> money, List<Seat> winners)
		{
			Step = step;
			ToAll(1550, b =>
			{
				PKMAKER.make_Byte(b, step);
				PKMAKER.make_Long(b, T(1000));
				GameServer.Money(Pot).get(b);
				GameServer.List(b, hand, s => new stRESULTDATA
				{
					stUSER = U(s), stMONEY = GameServer.Money(s.Stack), stGAP_MONEY = GameServer.Money(s.Stack - s.BuyIn),
					nWINLOSE = winners.Contains(s) ? 2 : 3, nMOVETIME = T(1000), nJOKBO1 = 0, nTOPNO = 0, stRESULTMONEY = GameServer.Money(money(s)),
				}.get(b));
			});
		}

		void EndHand()
		{
			StepTo(GAME_END, 2000);
			foreach (Seat s in Seated())
			{
				s.InHand = false; s.State = 2; s.Bet = 0; s.Total = 0; s.BuyIn = s.Stack;
				if (s.Left) { ChairChanged(s.No, 5); Seats[s.No] = null; }
			}
			foreach (Seat s in Seated())
			{
				if (s.User == null) continue;
				GameUser u = s.User;
				if (s.ExitBooked) { s.ExitBooked = false; server.LeaveRoom(u); continue; }
				if (s.StandBooked || s.Stack == 0) { s.StandBooked = false; Vacate(s); if (u.A.Gold < MinBuyIn(Stake)) GameMessage(u, "You do not have enough gold to play on.", 2, false, true); }
			}
			if (!Seated().Exists(s => !s.Npc)) foreach (Seat n in Seated()) { ChairChanged(n.No, 5); Seats[n.No] = null; }
			server.RoomUpdated(this);
			if (Users.Count == 0) return;
			Later(3000, () => { Step = 0; StartHand(); });
		}
	}

	public partial class GameServer
	{
		/// <summary>The state lock, for the rooms' timers.</summary>
		internal object Lock { get { return state; } }
		/// <summary>How long each wait of the hand takes, as a part of its normal time (tests run faster).</summary>
		public double Pace = 1.0;
		/// <summary>A player's time for a turn and for setting the tiles (milliseconds).</summary>
		public int TurnTime = 15000, SetTime = 8000;
		/// <summary>The shuffle's seed (negative: a new random deck each hand), so a test can deal a known hand.</summary>
		public int Seed = -1;

		/// <summary>The lobby hears of the room's seats.</summary>
		internal void RoomUpdated(Room r) { if (Rooms.Contains(r)) RoomChanged(r.Channel, r, false); }

		partial void AddTableHandlers()
		{
			handlers[1535] = (s, buf) => { PKMAKER.get_Long(buf); int no = PKMAKER.get_Long(buf); Table(s)?.BuyInInfo(UserOf(s), no); };
			handlers[1537] = (s, buf) =>
			{
				PKMAKER.get_Long(buf);
				int no = PKMAKER.get_Long(buf);
				long money = Money(buf);
				Table(s)?.BuyIn(UserOf(s), no, money);
			};
			handlers[1527] = (s, buf) => Table(s)?.StandUp(UserOf(s));
			handlers[1544] = (s, buf) =>
			{
				PKMAKER.get_Long(buf);
				int button = PKMAKER.get_Byte(buf);
				long money = Money(buf);
				Table(s)?.Bet(UserOf(s), button, money);
			};
			handlers[1545] = (s, buf) => { PKMAKER.get_Long(buf); int button = PKMAKER.get_Byte(buf); Table(s)?.BookBet(UserOf(s), button); };
			handlers[1556] = (s, buf) =>
			{
				PKMAKER.get_Long(buf);
				PKMAKER.get_Byte(buf);
				int n = PKMAKER.get_Long(buf);
				List<int> cards = new List<int>();
				for (int i = 0; i < n; i++) cards.Add(PKMAKER.get_Byte(buf));
				Table(s)?.BoneSet(UserOf(s), cards);
			};
			handlers[1564] = (s, buf) => Table(s)?.DoShuffle(UserOf(s));
			handlers[1566] = (s, buf) =>
			{
				PKMAKER.get_Long(buf);
				int start = PKMAKER.get_Byte(buf), end = PKMAKER.get_Byte(buf), selectStart = PKMAKER.get_Byte(buf), selectEnd = PKMAKER.get_Byte(buf);
				Table(s)?.ShuffleDone(UserOf(s), start, end, selectStart, selectEnd);
			};
			handlers[1534] = (s, buf) => { };
			handlers[1515] = (s, buf) => { PKMAKER.get_Long(buf); string msg = PKMAKER.get_String(buf); GameUser u = UserOf(s); if (u?.Room != null) TableChat(u.Room, u.Id, msg); };
			handlers[1521] = (s, buf) =>
			{
				PKMAKER.get_Long(buf);
				PKMAKER.get_String(buf);
				int emo = PKMAKER.get_Byte(buf);
				GameUser u = UserOf(s);
				if (u?.Room != null) foreach (GameUser o in u.Room.Users) o.S.Send(1522, b => { PKMAKER.make_String(b, u.Id); PKMAKER.make_Byte(b, emo); });
			};
			handlers[1559] = (s, buf) =>
			{
				PKMAKER.get_Long(buf);
				string to = PKMAKER.get_String(buf);
				int emo = PKMAKER.get_Byte(buf);
				GameUser u = UserOf(s);
				if (u?.Room != null) foreach (GameUser o in u.Room.Users) o.S.Send(1560, b => { PKMAKER.make_String(b, u.Id); PKMAKER.make_String(b, to); PKMAKER.make_Byte(b, emo); });
			};
		}

		Room Table(Session s) { GameUser u = UserOf(s); return u?.Room; }

		/// <summary>R_SESSIONCHATMSG to the room's users.</summary>
		void TableChat(Room r, string id, string msg)
		{
			foreach (GameUser o in r.Users) o.S.Send(1516, b => { PKMAKER.make_String(b, id); PKMAKER.make_String(b, msg); });
		}
	}
}
