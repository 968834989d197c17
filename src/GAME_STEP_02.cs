/// <summary>
/// The step of a hand, as the game server numbers it: packets carry it in nSTEP and GameMain_02 casts
/// it straight to this enum. The values run in the order of a hand, so comparisons such as
/// "gStep >= GODORA" (card_02) mean "from this step on". R_RESULTINFO pays out at IS_WIN_MONEY1 (34,
/// main pot) and IS_WIN_MONEY2 (38, side pot), and adds the second payout at IS_LAST_ANI (40)
/// (GameMain_02._rec_ResultInfo). Numbers left out are steps the client never names.
/// </summary>
public enum GAME_STEP_02
{
	IS_STOP = 0,
	IS_STOP_WAIT = 1,
	IS_START_WAIT = 3,
	IS_BLIND_END = 5,
	IS_BASIC_SHUFFLE = 7,
	IS_DIVIDE = 10,
	IS_TURN_BET_1ST = 12,
	IS_BET_1ST_END = 14,
	IS_BET_2ND_END = 20,
	IS_CARD_SET = 24,
	IS_CARD_SET_CONFIRM = 26,
	/// <summary>
	/// The hands are opened (R_CARDOPEN); from here on a card can no longer be dragged.
	/// </summary>
	GODORA = 28,
	IS_WIN_ANI1 = 32,
	IS_WIN_ANI1_WAIT = 33,
	IS_WIN_MONEY1 = 34,
	IS_WIN_MONEY1_WAIT = 35,
	IS_WIN_ANI2 = 36,
	IS_WIN_ANI2_WAIT = 37,
	IS_WIN_MONEY2 = 38,
	IS_WIN_MONEY2_WAIT = 39,
	/// <summary>
	/// The name GameMain_02 logs for step 40.
	/// </summary>
	IS_LAST_ANI = 40,
	IS_GAME_END = 42
}
