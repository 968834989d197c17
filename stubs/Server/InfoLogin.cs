// Stand-in for the info server's login (not rebuilt): 4002 S_INFO_CONNECTREQ -> 4003 R_INFO_CONNECTREQ,
// filled from the account that the web login's session id stands for, and the records that the main
// home's answers share (my info, level, options, notices, channels, ranking).
using System;
using System.Collections.Generic;

namespace Server
{
	public partial class InfoServer
	{
		/// <summary>The gold gift settings sent with the notices: limit per gift, gifts a day, fee per mille, preset amounts.</summary>
		public int GiftAmountLimit = 10000000, GiftTimeLimit = 10, GiftFeePerMille = 0;
		public string GiftItems = "10000,100000,1000000";

		partial void AddLoginHandlers()
		{
			handlers[4002] = (s, buf) =>
			{
				string id = PKMAKER.get_String(buf), sid = PKMAKER.get_String(buf);
				PKMAKER.get_Long(buf);		// nLANG
				PKMAKER.get_String(buf);	// szGAMECODE
				PKMAKER.get_Long(buf);		// nDEVICETYPE
				PKMAKER.get_String(buf);	// szVERSION
				PKMAKER.get_String(buf);	// szPROVIDEID
				Account a = Accounts.Check(id, sid);
				if (a == null) { SendRequestError(s, 2, "The login has expired. Log in again."); return; }
				s.Account = a;
				s.Send(4003, b =>
				{
					WriteList(b, ChannelRecords(), r => r.get(b));
					WriteList(b, RankRecords(a), r => r.get(b));
					MyInfoRecord(a).get(b);
					MyLevelRecord(a).get(b);
					MyOptionRecord(a).get(b);
					NoticeRecord(s, a).get(b);
				});
			};
		}

		/// <summary>4012 R_INFO_REQERR: code 2 sends the client back to the login screen.</summary>
		public static void SendRequestError(Session s, int code, string message)
		{
			s.Send(4012, b => { PKMAKER.make_Long(b, code); PKMAKER.make_String(b, message); });
		}

		/// <summary>A list on the wire: its count, then each record.</summary>
		public static void WriteList<T>(ByteBuffer b, List<T> list, Action<T> write)
		{
			PKMAKER.make_Long(b, list.Count);
			foreach (T item in list) write(item);
		}

		public static stINFO_MYINFO MyInfoRecord(Account a)
		{
			return new stINFO_MYINFO { szNICK = a.Nick, nSEX = a.Sex, szPHOTO = a.Photo, nCARDLV = a.Level, nGRADE = 0 };
		}

		/// <summary>My points, where my level starts and where the next one does.</summary>
		public static stINFO_MYLEVEL MyLevelRecord(Account a)
		{
			long start = (a.Level - 1) * Accounts.LevelPoints, next = a.Level * Accounts.LevelPoints, cur = start + a.Exp;
			return new stINFO_MYLEVEL
			{
				nCURLVPOINT_H = Accounts.Hi(cur), nCURLVPOINT_L = Accounts.Lo(cur),
				nCURLVSTARTPOINT_H = Accounts.Hi(start), nCURLVSTARTPOINT_L = Accounts.Lo(start),
				nNEXTLVPOINT_H = Accounts.Hi(next), nNEXTLVPOINT_L = Accounts.Lo(next),
			};
		}

		/// <summary>My options; the address book counts as synced, so the ranking shows.</summary>
		public static stINFO_MYOPTION MyOptionRecord(Account a)
		{
			return new stINFO_MYOPTION
			{
				nRECMSG = a.RecMsg, nRECINVITEFRIEND = a.RecInvite, szSTATUSMSG = a.StatusMsg,
				nISCONFIRMPHONNUM = a.PhoneConfirmed ? 1 : 0, nISSYNCADDRESS = 1, nAUTOSYNCADDRESS = 1,
			};
		}

		public stINFO_NOTICEINFO NoticeRecord(Session s, Account a)
		{
			stINFO_NOTICEINFO n = new stINFO_NOTICEINFO
			{
				szUSERIP = ((System.Net.IPEndPoint)s.client.Client.RemoteEndPoint).Address.ToString(),
				nACCOUNTTYPE = a.IsFacebook ? 1 : 0,
				szFACEBOOKID = a.FacebookId,
				nGOLDINSAFE = a.SafeGold > 0 ? 1 : 0,
				nNEWMSGCNT = NewMessages(a),
				nGOLDGIFTPEEPER = GiftFeePerMille,
			};
			n.stSELFGOLDGIFTINFO.nAMOUNTLIMIT = GiftAmountLimit;
			n.stSELFGOLDGIFTINFO.nTIMELIMIT = GiftTimeLimit;
			n.stSELFGOLDGIFTINFO.szITEMARRAY = GiftItems;
			return n;
		}
	}
}
