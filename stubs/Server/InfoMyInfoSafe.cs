// Stand-in for the info server's my-info and safe answers (not rebuilt): my page, my photo's state,
// the address-book sync (the option change 4018 is InfoNewsOption.cs's), and the safe: its gold,
// the moves left today and the last deposits and withdrawals, moving gold between pocket and safe.
using System;
using System.Collections.Generic;

namespace Server
{
	public partial class Account
	{
		/// <summary>A photo uploaded and waiting for approval (its name), or "" for none.</summary>
		public string PendingPhoto = "";
		/// <summary>The phone numbers of the address book last synced.</summary>
		public List<string> AddressBook = new List<string>();
		/// <summary>The day SafeMovesLeft counts for.</summary>
		public DateTime SafeDay = DateTime.Today;
	}

	public partial class InfoServer
	{
		/// <summary>Safe moves a day; the last moves of each kind (IN, OUT) the safe's history keeps.</summary>
		public int SafeMovesADay = 10, SafeHistoryKept = 6;

		partial void AddMyInfoSafeHandlers()
		{
			// 4016 -> 4017: my page: profile, level, options, photo.
			handlers[4016] = (s, buf) =>
			{
				Account a = Caller(s, buf);
				if (a == null) return;
				s.Send(4017, b =>
				{
					ProfileRecord(a).get(b);
					MyLevelRecord(a).get(b);
					MyOptionRecord(a).get(b);
					MyPhotoRecord(a).get(b);
				});
			};
			// 4020 -> 4021: my photo's state.
			handlers[4020] = (s, buf) =>
			{
				Account a = Caller(s, buf);
				if (a != null) s.Send(4021, b => MyPhotoRecord(a).get(b));
			};
			// 4024 -> 4025: ready for the address book; 4026 -> 4027: its numbers.
			handlers[4024] = (s, buf) =>
			{
				if (Caller(s, buf) != null) s.Send(4025, b => { PKMAKER.make_Long(b, 1); PKMAKER.make_String(b, ""); });
			};
			handlers[4026] = (s, buf) =>
			{
				Account a = Caller(s, buf);
				if (a == null) return;
				List<string> numbers = new List<string>();
				for (int i = PKMAKER.get_Long(buf); i > 0; i--) numbers.Add(PKMAKER.get_String(buf));
				a.AddressBook = numbers;
				s.Send(4027, b => { PKMAKER.make_Long(b, 1); PKMAKER.make_String(b, numbers.Count + " phone numbers synced."); });
			};
			// 4111 -> 4112: the safe.
			handlers[4111] = (s, buf) =>
			{
				Account a = Caller(s, buf);
				if (a == null) return;
				NewSafeDay(a);
				s.Send(4112, b =>
				{
					PKMAKER.make_Long(b, a.SafeMovesLeft);
					PKMAKER.make_Long(b, Accounts.Hi(a.Gold));
					PKMAKER.make_Long(b, Accounts.Lo(a.Gold));
					PKMAKER.make_Long(b, Accounts.Hi(a.SafeGold));
					PKMAKER.make_Long(b, Accounts.Lo(a.SafeGold));
					WriteList(b, a.SafeHistory, r => r.get(b));
				});
			};
			// 4113 -> 4114: gold into the safe (IN) or out of it (OUT; all of it with nALLOUT 1).
			handlers[4113] = (s, buf) =>
			{
				Account a = Caller(s, buf);
				if (a == null) return;
				string type = PKMAKER.get_String(buf);
				long gold = (long)PKMAKER.get_Long(buf) * 100000000 + PKMAKER.get_Long(buf);
				if (PKMAKER.get_Long(buf) == 1 && type == "OUT") gold = a.SafeGold;
				NewSafeDay(a);
				bool ok = SafeMove(a, type, gold, out string msg);
				s.Send(4114, b => { PKMAKER.make_Long(b, ok ? 1 : 0); PKMAKER.make_String(b, msg); });
			};
		}

		/// <summary>My photo: the one in use, or the one waiting for approval (state 2).</summary>
		public static stINFO_MYPHOTO MyPhotoRecord(Account a)
		{
			bool waiting = a.PendingPhoto.Length > 0;
			return new stINFO_MYPHOTO
			{
				nUSE = a.Photo.Length > 0 ? 1 : 0,
				szPHOTO = waiting ? a.PendingPhoto : a.Photo,
				nWAITSTATE = waiting ? 2 : 0,
			};
		}

		// A new day gives the safe its moves again.
		void NewSafeDay(Account a)
		{
			if (a.SafeDay == DateTime.Today) return;
			a.SafeDay = DateTime.Today;
			a.SafeMovesLeft = SafeMovesADay;
		}

		/// <summary>Moves gold between pocket and safe; msg tells what was done, or why not.</summary>
		bool SafeMove(Account a, string type, long gold, out string msg)
		{
			msg = type != "IN" && type != "OUT" ? "Unknown safe request."
				: a.SafeMovesLeft <= 0 ? "No more safe moves today."
				: gold <= 0 ? "Choose an amount first."
				: type == "IN" && gold > a.Gold ? "You do not have that much gold."
				: type == "OUT" && gold > a.SafeGold ? "The safe does not hold that much gold." : null;
			if (msg != null) return false;
			a.Gold += type == "IN" ? -gold : gold;
			a.SafeGold += type == "IN" ? gold : -gold;
			a.SafeMovesLeft--;
			// The newest move first; the oldest of its kind goes past the kept number.
			a.SafeHistory.Insert(0, new stINFO_SAFEGOLDINFO { szTYPE = type, nTRANSGOLD_H = Accounts.Hi(gold), nTRANSGOLD_L = Accounts.Lo(gold) });
			if (a.SafeHistory.FindAll(h => h.szTYPE == type).Count > SafeHistoryKept)
				a.SafeHistory.RemoveAt(a.SafeHistory.FindLastIndex(h => h.szTYPE == type));
			msg = Accounts.GoldText(gold) + (type == "IN" ? " put into the safe." : " taken out of the safe.");
			return true;
		}
	}
}
