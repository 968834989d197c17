/// <summary>
/// Table buttons, numbered as the game server sends them (stBUTTONSET.nINDEX, R_BETTING.nBTNIDX) and
/// as S_BETTING / S_BET_BOOKING send them back. GameMain_02 reads 18 and 19 (check, call) as the
/// buttons that carry the call amount, and books 20/22 (fold, check-fold) on bet slot 0, 19/18 on
/// slot 1 and 21/10 (any-call, raise) on slot 2. 0 is no button; BTN_MAX is "unknown button".
/// </summary>
public enum BTN_IDX_02
{
	BTN_MENU = 1,
	BTN_EXIT,
	BTN_JOKBO,
	BTN_SOUND_ON,
	BTN_SOUND_OFF,
	BTN_STANDUP,
	BTN_EMO,
	BTN_CHAT,
	BTN_MACRO,

	BTN_RAISE = 10,
	BTN_RAISE_OK,
	BTN_RAISE_ALLIN,
	BTN_RAISE_POT,
	BTN_RAISE_34,
	BTN_RAISE_12,
	BTN_RAISE_X3,
	BTN_RAISE_X5,

	BTN_CHECK = 18,
	BTN_CALL = 19,
	BTN_FOLD = 20,
	BTN_ANYCALL = 21,
	BTN_CHECKFOLD = 22,

	BTN_MACRO_W1,
	BTN_MACRO_W2,
	BTN_MACRO_W3,
	BTN_MACRO_W4,
	BTN_MACRO_W5,
	BTN_MACRO_L1,
	BTN_MACRO_L2,
	BTN_MACRO_L3,
	BTN_MACRO_L4,
	BTN_MACRO_L5,
	BTN_MACRO_T1,
	BTN_MACRO_T2,
	BTN_MACRO_T3,
	BTN_MACRO_T4,
	BTN_MACRO_T5,
	BTN_MACRO_E1,
	BTN_MACRO_E2,
	BTN_MACRO_E3,
	BTN_MACRO_E4,
	BTN_MACRO_E5,

	BTN_MAX
}
