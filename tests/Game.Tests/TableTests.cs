using System;
using System.Collections.Generic;
using System.Linq;
using Server;
using UnityEngine;
using Xunit;
using static LoginRun;

// The table (scene Game) against the game server's stand-in: each test enters a room from the lobby
// (LobbyTests' harness) and plays through the table's own code; other users are second connections.
[Collection("GameSocket")]
public class TableTests : IDisposable
{
	public void Dispose() { new LobbyTests().Dispose(); }

	static GameServer Server { get { return LobbyTests.Server; } }
	static GameMain_02 Main { get { return GameMain_02.Instance; } }

	/// <summary>The player makes a room of the lowest stake (10 gold) through the dialog and is at its table, watching.</summary>
	static Room MakeTable(string id, long gold = 5000000)
	{
		Server.CloseRooms();
		LobbyTests.EnterLobby(id, gold);
		ITEM_ANTI[] stakes = REC_DLG_MAKEROOM.Instance.ugRoot.GetComponentsInChildren<ITEM_ANTI>(true);
		LobbyTests.Do("send GameLobbyMenu OnMakeRoom");
		stakes = REC_DLG_MAKEROOM.Instance.ugRoot.GetComponentsInChildren<ITEM_ANTI>();
		REC_DLG_MAKEROOM.Instance.SendMessage("OnSELECTANTI", stakes[stakes.Length - 1].gameObject);
		LobbyTests.Do("send REC_DLG_MAKEROOM OnOK");
		Assert.StartsWith("[Game]", LobbyTests.WaitFor("[Game]", 5));
		Player.Wait(0.5f);
		return Server.Rooms.Find(r => r.Users.Exists(u => u.Id == id));
	}

	/// <summary>Sits at the seat through its sit button and the buy-in pad (the pad's least, or most).</summary>
	static void Sit(int seat, bool most = false)
	{
		LobbyTests.Do("click " + Player.Path(Main.players[seat].btnSit.transform), "wait 0.5");
		LobbyTests.Do(most ? "send ByInPad_02 OnByInMax" : "send ByInPad_02 OnByInMin", "send ByInPad_02 OnByInOk", "wait 1");
	}

	static bool MyTurn() { return BetManager_02.Instance.lb_BetLabel[2].text == "Raise" && BetManager_02.Instance.spr_BetBox[1].GetComponent<UIButton>().isEnabled; }

	[Fact]
	public void The_seats_show_names_levels_and_money()
	{
		Server.CloseRooms();
		using Peer host = Peer.Login("seathost", 5000000);
		Accounts.Find("seathost").Level = 4;
		host.MakeRoom(50000);
		host.Sit(3, 1234500);
		LobbyTests.EnterLobby("seatwatcher");
		LobbyTests.Do("send GameLobbyRoomItemC OnRoom");
		string shown = LobbyTests.WaitFor("Player3/lbGold", 5);		// the seats move into place, then show their money
		Assert.Contains("Player3/m_lbName: seathost", shown);
		Assert.Contains("Player3/m_lbLevel: Lv.4", shown);
		long stack = Server.Rooms[0].Seats[3].Stack;		// 12,345 gold less the ante of a running hand
		Assert.Contains("Player3/lbGold: [fe9a2f]" + (stack / 100).ToString("N0", System.Globalization.CultureInfo.InvariantCulture), shown);
		Assert.Contains("Player0/m_lbName: NPC1", shown);
		Assert.Equal(-1, Main.nMyPos);
		Assert.False(Main.bPlayMode);
		Assert.True(Main.players[1].btnSit.gameObject.activeSelf);		// a watcher may sit at a free seat
	}

	[Fact]
	public void Sitting_down_buys_in_within_the_pads_limits_and_standing_up_and_leaving_give_it_back()
	{
		Account a = LobbyTests.NewAccount("sitter");
		MakeTable("sitter", 50000);		// 500 gold: less than the most a seat takes (1,000)
		LobbyTests.Do("click " + Player.Path(Main.players[1].btnSit.transform), "wait 0.5");
		ByInPad_02 pad = ByInPad_02.Instance;
		Assert.Equal(200, pad.p_ByInPad.depth);
		Assert.Equal("[fe9a2f]100", pad.lb_MinGold.text);
		Assert.Equal("[fe9a2f]1,000", pad.lb_MaxGold.text);
		Assert.Equal("[fe9a2f]500", pad.lb_MyGold.text);
		LobbyTests.Do("drag ByInPad_02/sld_ByIn ByInPad_02/lb_MinGold");
		Assert.Equal("[fe9a2f]100", pad.lb_ByInGold.text);		// the slider's left end: the least buy-in
		LobbyTests.Do("send ByInPad_02 OnByInMax");
		Assert.Equal("[fe9a2f]500", pad.lb_ByInGold.text);		// no more than the player holds
		LobbyTests.Do("send ByInPad_02 OnByInDown");
		Assert.Equal("[fe9a2f]490", pad.lb_ByInGold.text);		// a tenth of the least buy-in a step
		LobbyTests.Do("send ByInPad_02 OnByInOk", "wait 1");
		Assert.Equal(1, Main.nMyPos);
		Assert.True(Main.bPlayMode);
		Assert.Equal(1000, a.Gold);		// 10 gold left
		Assert.Equal("sitter", Main.players[1].m_lbName.text);
		Assert.Contains(Main.players, p => p.m_lbName.text == "NPC1");

		Assert.DoesNotContain("m_lbStandUp", LobbyTests.Shown());		// the stand-up question's, hidden with it
		LobbyTests.Do("send UIManager_02 StandUpBtnClick");
		Assert.Contains("p_FoldStandUpReqMsg/m_lbStandUp: ", LobbyTests.Shown());
		LobbyTests.Do("send UIManager_02 FoldStandUpRegYes");
		Until(() => Main.nMyPos == -1);
		Until(() => a.Gold > 1000);		// the seat's money, whatever the hand did to it, is back
		long back = a.Gold;
		Assert.False(Main.bPlayMode);

		LobbyTests.Do("send UIManager_02 OutBtnClick", "send UIManager_02 FoldOutRegYes");
		Until(() => Application.loadedLevelName == "SCGameLobby", 5);
		Player.Wait(1f);
		Assert.Equal(back, a.Gold);
		Assert.Contains("GameLobbyInterface/ulGoldVar: [fe9a2f]" + (back / 100).ToString("N0", System.Globalization.CultureInfo.InvariantCulture), LobbyTests.Shown());
		Assert.Empty(Server.Rooms);
	}

	static string Gold(long silver) { return "[fe9a2f]" + (silver / 100).ToString("N0", System.Globalization.CultureInfo.InvariantCulture); }

	[Fact]
	public void A_hand_raised_through_the_pad_and_checked_pays_the_better_hand()
	{
		Server.Seed = 11;
		Account a = LobbyTests.NewAccount("handplayer");
		Room room = MakeTable("handplayer");
		Sit(1);		// the stand-in's own player takes seat 0 and deals first: the player bets first
		Until(MyTurn);
		RaisePadManager_02 pad = RaisePadManager_02.Instance;
		Assert.Equal(100, pad.p_RaisePad.depth);		// the pad opens with the turn
		Assert.Equal("[fe9a2f]10", pad.lb_RaiseGold.text);	// the least raise: the stake
		LobbyTests.Do("send RaisePadManager_02 OnGageUp", "send RaisePadManager_02 OnRaiseOK");
		Until(() => room.Seats[1].Bet == 1800, 2);		// 10 gold and one step of the gauge (8 gold)
		Until(() => room.Seats[0].Bet == 1800);		// the stand-in's player calls
		Until(() => BetManager_02.Instance.m_lbPotGold.text == Gold(5600), 5);
		Until(MyTurn);		// the fourth tile and the second round
		Assert.Equal(4, Main.players[1].GetCardCnt());
		Assert.Equal("Check", BetManager_02.Instance.lb_BetLabel[1].text);
		LobbyTests.Do("send BetManager_02 BetBtnClick 1");
		Until(() => room.Step == Room.LAST_ANI || room.Step == Room.GAME_END);
		Seat me = room.Seats[1], npc = room.Seats[0];
		long mine = 9000 - 1800, its = 100000 - 1000 - 1800;		// the stand-in's player brings the most
		int rankMe = Room.Rank(me.Cards), rankNpc = Room.Rank(npc.Cards);
		if (rankMe > rankNpc) mine += 5600; else if (rankNpc > rankMe) its += 5600; else { mine += 2800; its += 2800; }
		Assert.Equal(mine, me.Stack);
		Assert.Equal(its, npc.Stack);
		// The payout runs up the seats' money (until the next hand's antes).
		Until(() => Main.players[1].lbGold.text == Gold(mine) && Main.players[0].lbGold.text == Gold(its), 3);
		// The client's own arrangement was what the server ranked.
		Assert.Equal(CardManager_02.Instance.Mycard.Select(c => c.nCardValue).ToList(), me.Cards);
		// Leaving during a hand is booked till its end (the next one may have begun meanwhile).
		LobbyTests.Do("send UIManager_02 OutBtnClick", "send UIManager_02 FoldOutRegYes");
		Until(() => Application.loadedLevelName == "SCGameLobby", 20);
		Assert.Equal(5000000 - 10000 + me.Stack, a.Gold);
		Server.Seed = -1;
	}

	[Fact]
	public void An_any_call_booked_before_the_turn_calls_a_raise_is_called_and_a_fold_gives_up_the_hand()
	{
		Server.Seed = 12;
		Room room = MakeTable("booker");
		using Peer other = new Peer(Server.Port);
		other.Join("bookpeer", room.No);
		// The player sits (the stand-in's own player takes seat 0, and deals), then the other user, before the
		// hand starts: the order is seat 1, 2, 0.
		LobbyTests.Do("click " + Player.Path(Main.players[2].btnSit.transform), "wait 0.5", "send ByInPad_02 OnByInMin", "send ByInPad_02 OnByInOk");
		other.Sit(1, 10000);
		Until(() => Main.gStep == GAME_STEP_02.IS_TURN_BET_1ST);
		Until(() => BetManager_02.Instance.lb_BetLabel[2].text == "Any Call");
		LobbyTests.Do("send BetManager_02 BetBtnClick 2");
		Until(() => BetManager_02.Instance.spr_BetBook[2].gameObject.activeSelf, 5);
		other.Bet(Room.RAISE, 2000);
		Until(() => room.Seats[2].Bet == 2000, 5);		// called at once when the turn came
		Assert.False(BetManager_02.Instance.spr_BetBook[2].gameObject.activeSelf);

		Until(() => room.Step == Room.TURN_BET_2ND);
		other.Bet(Room.RAISE, 1000);
		Until(() => MyTurn() && BetManager_02.Instance.lb_BetLabel[1].text.StartsWith("Call"));
		Assert.Equal(Gold(1000), BetManager_02.Instance.lb_Gold.text);		// the amount to call, on the button
		LobbyTests.Do("send BetManager_02 BetBtnClick 1");
		Until(() => room.Seats[2].Bet == 1000, 5);
		Until(() => room.Step == Room.GAME_END);
		long stack = room.Seats[2].Stack;

		// The next hand: the player bets first, and folds.
		Until(MyTurn);
		LobbyTests.Do("send BetManager_02 BetBtnClick 0");
		Until(() => room.Seats[2].Folded, 5);
		Until(() => Main.players[2].bFold, 5);
		Until(() => room.Step == Room.GAME_END);
		Assert.Equal(stack - 1000, room.Seats[2].Stack);		// the ante is lost, nothing is won
	}

	[Fact]
	public void Dragging_and_the_mix_button_pair_the_tiles_the_values_show_and_a_9_9_locks_itself()
	{
		// A deal where the player's tiles (the 1st, 3rd, 5th and 7th off the deck: the stand-in's
		// player deals) make 9/9 only when paired otherwise than dealt.
		int seed = 0;
		List<int> tiles = null;
		for (; ; seed++)
		{
			List<int> deck = Room.Shuffled(new System.Random(seed));
			tiles = new List<int> { deck[0], deck[2], deck[4], deck[6] };
			if (Room.Pairs(Room.Best(tiles)).Equals(Tuple.Create(9, 9)) && !Room.Pairs(tiles).Equals(Tuple.Create(9, 9))) break;
		}
		Server.Seed = seed;
		Room room = MakeTable("mixer");
		Sit(1);
		Until(MyTurn);
		LobbyTests.Do("send BetManager_02 BetBtnClick 1");		// check
		Until(() => MyTurn() && Main.players[1].GetCardCnt() == 4);
		Player_02 me = Main.players[1];
		CardManager_02 cards = CardManager_02.Instance;
		Func<int, int, int> pair = (x, y) => (Room.Pips(cards.Mycard[x].nCardValue) + Room.Pips(cards.Mycard[y].nCardValue)) % 10;
		Until(() => me.m_sprLeftCount.spriteName == "NUM_SET_" + pair(0, 1) && me.m_sprRightCount.spriteName == "NUM_SET_" + pair(2, 3), 2);
		// The first tile dragged onto the third: the two change places, and the values follow.
		Card_02 first = cards.Mycard[0], third = cards.Mycard[2];
		LobbyTests.Do("drag CardManager_02.Mycard#1 CardManager_02.Mycard#3", "wait 0.5");
		Assert.Same(third, cards.Mycard[0]);
		Assert.Same(first, cards.Mycard[2]);
		Assert.Equal("NUM_SET_" + pair(0, 1), me.m_sprLeftCount.spriteName);
		Assert.Equal("NUM_SET_" + pair(2, 3), me.m_sprRightCount.spriteName);
		for (int i = 0; i < 3 && !cards._bJokbo; i++) { LobbyTests.Do("send CardManager_02 MixCard", "wait 0.8"); }
		Assert.True(cards._bJokbo);		// 9/9: the hand locks itself
		Assert.Equal(1, me.nMyJokbo);
		Assert.All(cards.Mycard, c => Assert.False(c.boxCollider.enabled));
		Assert.Contains("takes no drag", LoginRun.Printed("drag CardManager_02.Mycard#1 CardManager_02.Mycard#2"));
		LobbyTests.Do("send CardManager_02 MixCard");
		Assert.False(cards.m_btnMix.gameObject.activeSelf);
		LobbyTests.Do("send BetManager_02 BetBtnClick 1");
		Until(() => room.Step >= Room.OPEN);
		Assert.Equal(Tuple.Create(9, 9), Room.Pairs(room.Seats[1].Cards));		// the arrangement the client sent
		Server.Seed = -1;
	}

	[Fact]
	public void Table_chat_quick_chat_and_emoticons_reach_the_table()
	{
		Room room = MakeTable("talker");
		using Peer other = new Peer(Server.Port);
		other.Join("listener", room.No);
		Sit(1);
		LobbyTests.Do("send UIManager_02 ChatBtnClick", "type Panel_Chat_02.mInput good luck", "send Panel_Chat_02 OnSend", "wait 0.5");
		Assert.EndsWith("<talker> good luck", Panel_Chat_02.Instance.lb_ChatList.text);
		Assert.Equal("<talker> good luck", UIManager_02.Instance.lb_chat2.text);
		ByteBuffer[] heard = other.Wait(1516);
		Assert.Equal("talker", PKMAKER.get_String(heard));

		Assert.Equal("Good luck!", UIManager_02.Instance.lb_MacroLabels[1].text);
		LobbyTests.Do("send UIManager_02 MacroChatBtnClick 1", "send UIManager_02 MacroChatBtnClick 1", "wait 0.5");		// opens the list, then sends
		Assert.EndsWith("<talker> Good luck!", Panel_Chat_02.Instance.lb_ChatList.text);

		LobbyTests.Do("send UIManager_02 EmoticonWinTogle", "send Panel_Chat_02 OnEmoticon 3", "wait 0.5");
		Assert.True(Main.players[1].sprEmoticon.gameObject.activeSelf);
		ByteBuffer[] emo = other.Wait(1522);
		Assert.Equal("talker", PKMAKER.get_String(emo));
		Assert.Equal(3, PKMAKER.get_Byte(emo));

		int npc = Array.FindIndex(Main.players, p => p.m_lbName.text == "NPC1");
		LobbyTests.Do("send UIManager_02 EmoticonBtnClick", "send Panel_EmoChat OnSelectTarget " + npc, "send Panel_EmoChat OnSendEmo 2", "wait 0.5");
		ByteBuffer[] thrown = other.Wait(1560);
		Assert.Equal("talker", PKMAKER.get_String(thrown));
		Assert.Equal("NPC1", PKMAKER.get_String(thrown));
		Assert.Equal(2, PKMAKER.get_Byte(thrown));
	}

	[Fact]
	public void A_players_profile_at_the_table_takes_a_like_and_a_message()
	{
		Room room = MakeTable("admirer");
		using Peer other = new Peer(Server.Port);
		other.Join("admired", room.No);
		other.Sit(3, 10000);
		Account a = Accounts.Find("admired");
		int likes = a.Likes, messages = a.Messages.Count;
		Player.Wait(1f);
		LobbyTests.Do("click " + Player.Path(Main.players[3].texProfile.transform));
		Player.Wait(0.5f);
		PANEL_UserProfile_DOMINO99 profile = PANEL_UserProfile_DOMINO99.Instance;
		Assert.Equal("admired", profile.ulID.text);
		Assert.False(profile.ubGift.isEnabled);		// no gifts at the table
		LobbyTests.Do("send PANEL_UserProfile_DOMINO99 OnLike", "wait 0.5");
		Assert.Equal(likes + 1, a.Likes);
		Assert.Equal((likes + 1).ToString(), profile.ulLikeCount.text);
		LobbyTests.Do("send PANEL_UserProfile_DOMINO99 OnMessage", "type PANEL_MessageReply.uiMessage nice play", "send PANEL_MessageReply OnSend", "wait 0.5");
		Assert.Equal("nice play", a.Messages[messages].Text);
		Assert.Contains("Your message was sent to admired.", LobbyTests.WaitFor("Your message was sent to admired."));
		// The stand-in's own player's profile opens too.
		LobbyTests.Do("click " + Player.Path(Array.Find(Main.players, p => p.m_lbName.text == "NPC1").texProfile.transform), "wait 0.5");
		Assert.Equal("NPC1", profile.ulID.text);
	}

	[Fact]
	public void A_lobby_user_invited_during_a_hand_comes_in_the_hand_plays_on_and_a_seated_player_invites()
	{
		Server.CloseRooms();
		using Peer dealer = Peer.Login("dealer"), guest = Peer.Login("guest");
		dealer.MakeRoom(1000);
		LobbyTests.EnterLobby("newcomer");
		dealer.Send(1511, b => { PKMAKER.make_Long(b, 0); PKMAKER.make_String(b, "newcomer"); });
		LobbyTests.WaitFor("PANInviteMsg/_scId");
		dealer.Sit(0, 10000);		// it deals the first hand: the stand-in's player sits at seat 1
		Room room = Server.Rooms[0];
		Until(() => room.Shuffler == 0);		// the antes are in, the deal is to come
		LobbyTests.Do("send PANInviteMsg OnOK");
		Assert.StartsWith("[Game]", LobbyTests.WaitFor("[Game]", 5));
		Until(() => CardManager_02.Instance.cardShareEnd, 5);		// this hand's deal runs to its end at the newcomer's table
		dealer.Bet(Room.CHECK, 0);
		dealer.Bet(Room.CHECK, 0);
		Until(() => Main.gStep == GAME_STEP_02.IS_GAME_END);
		Sit(2);
		Player.Wait(1f);		// the seats' buttons are set a second after sitting: one free seat shows the invite button
		LobbyTests.Do("click " + Player.Path(Array.Find(Main.players, p => p.m_btnInvite.gameObject.activeInHierarchy).m_btnInvite.transform), "wait 0.5");
		Assert.Equal(200, PANEL_INVITE.Instance.p_Invite.depth);
		lvGameUserItem row = Array.Find(PANEL_INVITE.Instance.GetComponentsInChildren<lvGameUserItem>(), r => r.m_lbId.text == "guest");
		Assert.NotNull(row);
		LobbyTests.Do("send PANEL_INVITE OnSelectUser " + row.gameObject.name, "send PANEL_INVITE OnInvite");
		ByteBuffer[] invite = guest.Wait(1016);
		Assert.Equal("newcomer", PKMAKER.get_String(invite));
	}

	[Fact]
	public void The_hand_ranking_table_the_history_the_menu_and_mute()
	{
		Room room = MakeTable("looker");
		LobbyTests.Do("send UIManager_02 OnJokbo");
		Assert.Equal(200, Panel_Jokbo.Instance.p_Jokbo.depth);
		LobbyTests.Do("send Panel_Jokbo OnClose");
		Assert.Equal(-100, Panel_Jokbo.Instance.p_Jokbo.depth);

		float y = UIManager_02.Instance.spr_OutBox.transform.localPosition.y;
		LobbyTests.Do("send UIManager_02 MenuBtnClick", "wait 0.5");
		Assert.NotEqual(y, UIManager_02.Instance.spr_OutBox.transform.localPosition.y);		// the boxes slide out
		LobbyTests.Do("send UIManager_02 MenuBtnClick", "wait 0.5");
		Assert.Equal(y, UIManager_02.Instance.spr_OutBox.transform.localPosition.y);
		float volume = NGUITools.soundVolume;
		LobbyTests.Do("send UIManager_02 MuteBtnClick");
		Assert.NotEqual(volume, NGUITools.soundVolume);
		LobbyTests.Do("send UIManager_02 MuteBtnClick");
		Assert.Equal(volume, NGUITools.soundVolume);
		// The macro id maps no button of its own: the one set before it keeps its state.
		UIManager_02.Instance.BtnSet(BTN_IDX_02.BTN_EXIT, BTN_STATE_02.BTN_ENABLE);
		UIManager_02.Instance.BtnSet(BTN_IDX_02.BTN_MACRO, BTN_STATE_02.BTN_DISABLE);
		Assert.True(UIManager_02.Instance.spr_OutBox.transform.parent.GetComponentInChildren<BoxCollider>().enabled);
		// The effects kept for a stop are all reset and let go.
		ActCoroutineMgr_02.Instance.AddCrtObj(new GameObject("effect1"));
		ActCoroutineMgr_02.Instance.AddCrtObj(new GameObject("effect2"));
		ActCoroutineMgr_02.Instance.AllStopDelObj();
		Assert.Empty(ActCoroutineMgr_02.Instance.objList);

		Sit(1);
		Until(MyTurn);
		LobbyTests.Do("send BetManager_02 BetBtnClick 1");
		Until(() => PANEL_HISTORY.Instance.lb_History.text.Contains("looker: Check"), 30);
	}

	[Fact]
	public void The_dealer_shuffles_when_the_server_offers_it_and_the_deal_follows_the_cut()
	{
		Server.Seed = 21;
		Room room = MakeTable("shuffler");
		Sit(0);		// the first seat deals the first hand: the stand-in's player sits at seat 1
		Until(() => room.Shuffler == 0);
		Player.Wait(0.1f);
		Assert.True(Main.players[0].m_btnShuffle.gameObject.activeSelf);
		LobbyTests.Do("click GameMain_02/playerPanel/Player0/m_btnShuffle");
		CARD_SHUFFLE_DIVIDE spread = CARD_SHUFFLE_DIVIDE.Instance;
		Until(() => spread.m_lbShuffle.enabled && (spread.m_lbShuffle.text.StartsWith("Change the card position") || spread.m_lbShuffle.text.StartsWith("Ubah posisi")), 5);
		SHUFFLE_CARD first = spread.m_Card[0];
		Player.Wait(0.5f);
		// The block of the first three cards goes to place 10.
		LobbyTests.Do("click CARD_SHUFFLE_DIVIDE.m_Card#1", "click CARD_SHUFFLE_DIVIDE.m_Card#3", "click CARD_SHUFFLE_DIVIDE.m_Card#11", "wait 0.5");
		Assert.Same(first, spread.m_Card[10]);		// the move the server sent back
		List<int> deck = Room.Shuffled(new System.Random(21));
		List<int> block = deck.GetRange(0, 3);
		deck.RemoveRange(0, 3);
		deck.InsertRange(10, block);
		Until(() => CardManager_02.Instance.Mycard[2] != null && Main.gStep >= GAME_STEP_02.IS_TURN_BET_1ST);
		// The stand-in's player is dealt first (it sits after the dealer), so the player holds the 2nd, 4th and 6th tiles.
		Assert.Equal(new List<int> { deck[1], deck[3], deck[5] }, room.Seats[0].Cards);
		Assert.Equal(room.Seats[0].Cards, CardManager_02.Instance.Mycard.Take(3).Select(c => c.nCardValue).ToList());
		Server.Seed = -1;
	}

	static void Operator(int code, Action<ByteBuffer> fill)
	{
		using Peer tool = new Peer(Server.Port);
		tool.Send(code, fill);
		Player.Wait(0.3f);
	}

	[Fact]
	public void The_servers_notices_show_and_a_deleted_room_sends_the_player_back_to_the_lobby()
	{
		Room room = MakeTable("noticed");
		Sit(1);
		Assert.Contains("PANEL_ScrollMessage/ulMessage: NPC1 sits down to play with you.", LobbyTests.WaitFor("NPC1 sits down"));
		Operator(3003, b => { PKMAKER.make_String(b, "noticed"); PKMAKER.make_String(b, "A word for you"); });
		Assert.Contains("PANEL_ScrollMessage/ulMessage: A word for you", LobbyTests.WaitFor("A word for you"));
		Operator(3005, b => { PKMAKER.make_Byte(b, 0); PKMAKER.make_Byte(b, 0); PKMAKER.make_String(b, "noticed"); PKMAKER.make_String(b, "A push for you"); });
		Assert.Contains("PANEL_ScrollMessage/ulMessage: A push for you", LobbyTests.WaitFor("A push for you"));
		Operator(3007, b => { PKMAKER.make_Byte(b, 1); PKMAKER.make_Byte(b, 0); PKMAKER.make_Long(b, 10); PKMAKER.make_String(b, "For everyone"); });
		Assert.Contains("PANEL_ScrollMessage/ulMessage: For everyone", LobbyTests.WaitFor("For everyone"));
		Account a = Accounts.Find("noticed");
		Operator(3010, b => { PKMAKER.make_Long(b, 1); PKMAKER.make_Long(b, room.No); PKMAKER.make_String(b, "This table is closed"); });
		Assert.Contains("L_Message: This table is closed", LobbyTests.WaitFor("This table is closed"));
		Until(() => Application.loadedLevelName == "SCGameLobby", 5);
		Seat seat = room.Seats[1];
		Assert.Equal(5000000 - 10000 + seat.Stack + seat.Total, a.Gold);		// the seat's money, and a hand cut short given back
		Assert.Empty(Server.Rooms);
	}

	[Fact]
	public void Too_little_gold_to_sit_prompts_the_shop_whose_yes_leaves_the_table()
	{
		Room room = MakeTable("pauper");
		Accounts.Find("pauper").Gold = 500;		// 5 gold: less than the table's least buy-in
		LobbyTests.Do("click " + Player.Path(Main.players[2].btnSit.transform));
		Until(() => UIManager_02.Instance.p_GoShopReqMsg.depth == 200, 5);
		LobbyTests.Do("send UIManager_02 GoShopRegYes");
		Until(() => Application.loadedLevelName == "SCGameLobby", 5);
	}

	[Fact]
	public void An_operator_ends_a_connection_with_a_statement_and_OK_goes_to_the_main_home()
	{
		LobbyTests.EnterLobby("dropped");
		Operator(3001, b => { PKMAKER.make_String(b, "dropped"); PKMAKER.make_String(b, "Your session was ended"); });
		Assert.Contains("PANMsgBox/_scMsg: Your session was ended", LobbyTests.WaitFor("Your session was ended"));
		LobbyTests.Do("send PANMsgBox OnOk", "wait 1");
		Assert.Equal("SCMainHome", Application.loadedLevelName);
	}

	[Fact]
	public void No_ping_answer_for_15_seconds_shows_the_disconnect_message_whose_OK_goes_to_the_main_home()
	{
		Room room = MakeTable("lonely");
		Server.AnswerPing = false;
		try
		{
			Until(() => UIManager_02.Instance.p_DisconnectMsg.depth == 200, 25);
		}
		finally { Server.AnswerPing = true; }
		LobbyTests.Do("send UIManager_02 DisconnectMsgYes", "wait 1.5");
		Assert.Equal("SCMainHome", Application.loadedLevelName);
		Assert.False(GameSocket.isActive && Server.FindUser("lonely") != null);
	}

	[Fact]
	public void A_watcher_who_comes_in_mid_hand_sees_the_tiles_laid_out_from_the_last()
	{
		Server.CloseRooms();
		using Peer host = Peer.Login("midhost");
		host.MakeRoom(1000);
		host.Sit(3, 10000);		// the stand-in's player takes seat 0
		Until(() => Server.Rooms[0].Step == Room.TURN_BET_1ST);		// three tiles each are dealt
		LobbyTests.EnterLobby("midwatcher");
		LobbyTests.Do("send GameLobbyRoomItemC OnRoom");
		LobbyTests.WaitFor("[Game]", 5);
		Until(() => CardManager_02.Instance.cardShareEnd, 5);		// the snapshot is in; the seats move for a second more
		// On the minus side (every anchor here is at x 0) a seat's tiles end at its anchor, 30 apart.
		foreach (Player_02 seat in new[] { Main.players[0], Main.players[3] })
			for (int k = 1; k <= 3; k++)
				Assert.Equal(PositionManager_02.Instance.GetCardPos(Main.nMaxPeople, seat.nPosNum) + PositionManager_02.Instance.LocalToGlobalTransVector(new Vector3(-30f * (3 - k), 0f, 0f)),
					CardManager_02.Instance.cardDummy[seat.GetCardNum(k) - 1].transform.position);
	}

	[Fact]
	public void Money_text_bet_button_layouts_and_the_booking_marks()
	{
		MakeTable("ruler");
		// GameMain_02.MoneyTostr: thousands with one decimal cut off, "K".
		Assert.Equal("999", Main.MoneyTostr(999));
		Assert.Equal("-999", Main.MoneyTostr(-999));
		Assert.Equal("1.0K", Main.MoneyTostr(1000));
		Assert.Equal("-1.5K", Main.MoneyTostr(-1599));
		Assert.Equal("1,234.5K", Main.MoneyTostr(1234567));
		Assert.Equal("1,050.0K", Main.MoneyTostr(1050000));
		Assert.Equal("1234,567.8K", Main.MoneyTostr(1234567890));

		// BetManager_02.SetBetBtnText: a call or a check in the middle, a raise on one's turn, else any call.
		BetManager_02 bets = BetManager_02.Instance;
		Func<string> labels = () => string.Join("|", bets.lb_BetLabel.Select(l => l.text.Trim()));
		bets.SetBetBtnText(500, true);
		Assert.Equal("Fold|Call|Raise", labels());
		Assert.True(bets.lb_Gold.gameObject.activeSelf);
		bets.SetBetBtnText(500, false);
		Assert.Equal("Fold|Call|Any Call", labels());
		bets.SetBetBtnText(0, true);
		Assert.Equal("Fold|Check|Raise", labels());
		Assert.False(bets.lb_Gold.gameObject.activeSelf);
		bets.SetBetBtnText(0, false);
		Assert.Equal("Fold|Check|Any Call", labels());

		// GetBTNIdx: the label's text names the action ("Call" with any padding, never "Any Call").
		System.Reflection.MethodInfo index = typeof(BetManager_02).GetMethod("GetBTNIdx", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
		Func<string, BTN_IDX_02> of = text => (BTN_IDX_02)index.Invoke(bets, new object[] { text });
		Assert.Equal(BTN_IDX_02.BTN_FOLD, of("Fold"));
		Assert.Equal(BTN_IDX_02.BTN_CHECKFOLD, of("Check/Fold"));
		Assert.Equal(BTN_IDX_02.BTN_CALL, of("Call                 "));
		Assert.Equal(BTN_IDX_02.BTN_CHECK, of("Check"));
		Assert.Equal(BTN_IDX_02.BTN_RAISE, of("Raise"));
		Assert.Equal(BTN_IDX_02.BTN_RAISE_OK, of("OK"));
		Assert.Equal(BTN_IDX_02.BTN_ANYCALL, of("Any Call"));
		Assert.Equal(BTN_IDX_02.BTN_MAX, of("Bet"));

		// R_BET_BOOKING: fold and check/fold mark box 0, call and check box 1, any call and raise box 2, anything else box 0.
		GameUser me = Server.FindUser("ruler");
		foreach (int[] c in new[] { new[] { 20, 0 }, new[] { 22, 0 }, new[] { 19, 1 }, new[] { 18, 1 }, new[] { 21, 2 }, new[] { 10, 2 }, new[] { 5, 0 } })
		{
			me.S.Send(1546, b => { PKMAKER.make_Byte(b, c[0]); PKMAKER.make_Byte(b, 1); });
			Player.Wait(0.2f);
			for (int box = 0; box < 3; box++) Assert.Equal(box == c[1], bets.spr_BetBook[box].gameObject.activeSelf);
		}
		me.S.Send(1546, b => { PKMAKER.make_Byte(b, 21); PKMAKER.make_Byte(b, 0); });
		Player.Wait(0.2f);
		Assert.DoesNotContain(bets.spr_BetBook, m => m.gameObject.activeSelf);
	}

	[Fact]
	public void An_all_in_for_less_gets_a_side_pot_that_goes_to_the_others()
	{
		Server.Seed = 31;
		Room room = MakeTable("shortstack");
		using Peer other = new Peer(Server.Port);
		other.Join("deepstack", room.No, 5000000);
		LobbyTests.Do("click " + Player.Path(Main.players[2].btnSit.transform), "wait 0.5", "send ByInPad_02 OnByInMin", "send ByInPad_02 OnByInOk");		// 100 gold
		other.Sit(1, 100000);		// 1,000 gold; the order is seat 1, 2 (the player), 0
		other.Bet(Room.CHECK, 0);
		Until(MyTurn);
		LobbyTests.Do("send RaisePadManager_02 OnRaiseAllin");
		Until(() => room.Seats[2].Stack == 0, 5);
		other.Bet(Room.CALL, 9000);		// the stand-in's player has called: 3 x (10 + 90) gold in the main pot
		Until(() => room.Step == Room.TURN_BET_2ND);
		other.Bet(Room.RAISE, 5000);		// the stand-in's player calls: 100 gold beside the player's all-in
		Seat me = room.Seats[2], deep = room.Seats[1], npc = room.Seats[0];
		Until(() => BetManager_02.Instance.nSideMoney == 10000, 10);		// the player's table shows what it cannot win
		Until(() => room.Step == Room.LAST_ANI);
		// The main pot (300 gold) to the best of the three hands, the side pot (100 gold) to the better of the other two.
		Seat[] three = { me, deep, npc }, two = { deep, npc };
		int best3 = three.Max(x => Room.Rank(x.Cards)), best2 = two.Max(x => Room.Rank(x.Cards));
		Func<Seat, long> won = x => (Room.Rank(x.Cards) == best3 ? 30000 / three.Count(y => Room.Rank(y.Cards) == best3) : 0)
			+ (x != me && Room.Rank(x.Cards) == best2 ? 10000 / two.Count(y => Room.Rank(y.Cards) == best2) : 0);
		Assert.Equal(won(me), me.Won);
		Assert.Equal(won(deep), deep.Won);
		Assert.Equal(won(npc), npc.Won);
		Assert.Equal(won(me), me.Stack);
	}
}
