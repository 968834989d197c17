// Stand-in for the info server's Facebook answers (not rebuilt): the invitation count and its rewards,
// and the hands to share (message type 6) with their reward, each paid once a day. The invitation
// rewards' list (4101 -> 4102) is InfoMainHome.cs's.
using System;
using System.Collections.Generic;

namespace Server
{
	public partial class Account
	{
		/// <summary>The day the Facebook counts below are for.</summary>
		public DateTime FacebookDay = DateTime.Today;
		/// <summary>Friends invited today, the invitation rewards paid today (by their place in InviteRewards), a share paid today.</summary>
		public int InvitesToday;
		public readonly HashSet<int> InviteRewardsPaid = new HashSet<int>();
		public bool ShareRewarded;
	}

	public partial class InfoServer
	{
		/// <summary>A Facebook message: the kind of a hand to share (stINFO_MESSAGE.nMSGTYPE).</summary>
		public const int MsgFacebook = 6;
		/// <summary>The gold a shared hand pays, once a day.</summary>
		public long ShareReward = 500000;

		/// <summary>The hand (case code) of each Facebook message, by message index.</summary>
		static readonly Dictionary<int, string> shareCases = new Dictionary<int, string>();

		/// <summary>
		/// A hand worth sharing (case code, e.g. "C01" for DOUBLE), kept as a Facebook message of the
		/// player: the game server adds it when the hand ends (its index is R_FBCASE_SHARE's szMSGIDX).
		/// </summary>
		public static Message AddShareMessage(Account to, string caseCd, string text)
		{
			Message m = Accounts.AddMessage(to, "", MsgFacebook, text);
			lock (shareCases) shareCases[m.Index] = caseCd;
			return m;
		}

		/// <summary>Whether the invitation reward at that place of InviteRewards was paid today (4102's nISGET).</summary>
		public static bool InviteRewardPaid(Account a, int reward)
		{
			FacebookDay(a);
			return a.InviteRewardsPaid.Contains(reward);
		}

		static void FacebookDay(Account a)
		{
			if (a.FacebookDay == DateTime.Today) return;
			a.FacebookDay = DateTime.Today;
			a.InvitesToday = 0;
			a.InviteRewardsPaid.Clear();
			a.ShareRewarded = false;
		}

		// The Facebook message of that index (its hand), or null.
		static Message ShareMessage(Account a, ByteBuffer[] buf, out string caseCd)
		{
			int index = (int)(PKMAKER.get_Long(buf) * 100000000L + PKMAKER.get_Long(buf));
			Message m = a.Messages.Find(x => x.Index == index && x.Type == MsgFacebook);
			caseCd = "";
			lock (shareCases) if (m != null) shareCases.TryGetValue(index, out caseCd);
			return m;
		}

		partial void AddFacebookHandlers()
		{
			// 4103 (no answer): friends invited; each reward their count reaches today is paid once.
			handlers[4103] = (s, buf) =>
			{
				Account a = Caller(s, buf);
				if (a == null) return;
				FacebookDay(a);
				a.InvitesToday += PKMAKER.get_Long(buf);
				for (int i = 0; i < InviteRewards.Length; i++)
					if (a.InvitesToday >= InviteRewards[i][0] && a.InviteRewardsPaid.Add(i)) a.Gold += InviteRewards[i][1];
			};
			// 4106 -> 4107: the hand of a Facebook message and the text to post with it.
			handlers[4106] = (s, buf) =>
			{
				Account a = Caller(s, buf);
				if (a == null) return;
				Message m = ShareMessage(a, buf, out string caseCd);
				s.Send(4107, b => { PKMAKER.make_String(b, caseCd); PKMAKER.make_String(b, m == null ? "" : m.Text); });
			};
			// 4108 -> 4109: the hand was posted: the message is used up, and the first share of the day pays.
			handlers[4108] = (s, buf) =>
			{
				Account a = Caller(s, buf);
				if (a == null) return;
				PKMAKER.get_String(buf);
				Message m = ShareMessage(a, buf, out string caseCd);
				FacebookDay(a);
				string msg;
				if (m == null || caseCd != PKMAKER.get_String(buf)) msg = "There is no such hand to share.";
				else
				{
					a.Messages.Remove(m);
					if (a.ShareRewarded) msg = "Shared. The share reward is paid once a day.";
					else { a.ShareRewarded = true; a.Gold += ShareReward; msg = "Shared. You received " + Accounts.GoldText(ShareReward) + "."; }
				}
				s.Send(4109, b => PKMAKER.make_String(b, msg));
			};
		}
	}
}
