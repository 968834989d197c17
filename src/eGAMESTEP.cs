/// <summary>
/// The betting phases that Player_02 shows the bet back in, named after the steps of a three-round
/// hand; a domino hand has two betting rounds, so the third round is empty.
/// </summary>
public static class eGAMESTEP
{
	public const GAME_STEP_02 BETTING_FIRST = GAME_STEP_02.IS_TURN_BET_1ST;
	public const GAME_STEP_02 LAST_PRE_ROUND_END = GAME_STEP_02.IS_BET_1ST_END;
	public const GAME_STEP_02 RESHARE_CARD_END = GAME_STEP_02.IS_BET_1ST_END;
	public const GAME_STEP_02 CARD_THIRD_SETTING_WAIT = GAME_STEP_02.IS_BET_2ND_END;
	public const GAME_STEP_02 CARD_THIRD_SLIDE_END = GAME_STEP_02.IS_CARD_SET;
	public const GAME_STEP_02 BETTING_THIRD = GAME_STEP_02.IS_CARD_SET;
}
