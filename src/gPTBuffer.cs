/*
 * Holds the client's shared static state (login fields, server endpoints, game code, language,
 * player info) and the helpers that scenes, login and money labels share. Navigation goes through
 * SetCurrentSceneName, which keeps a two-slot previous/current scene history; Initialize must
 * allocate that history first, and each Scene method then loads the level it names. The
 * validation, money-splitting and formatting helpers feed two kinds of caller. The request
 * builders fill packet objects and call send. SetGold and SetGoldSilver share lGoldLabelList,
 * which keeps each label's original position so that repeated calls lay out from the same origin.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every field and method is static, so the class works as one process-wide store that any scene
/// can read and change.
/// </summary>
public class gPTBuffer
{
	public static R_INTOSESSIONROOMOK intoRoomInfo;
	public static string[] QueueSceneName;
	public static R_INFO_CONNECTREQ INFO_CONNECT;
	public static R_INFO_SAFEBOXINFOREQ stSafeInfo;
	
	/// <summary>
	/// GAMECODE selects the logo sprite, the display name, isGameCovua's result and the two-digit
	/// prefix of the login version string.
	/// </summary>
	public static int GAMECODE = 34;
	public static string GameSceneName = "Game";
	public static string FacebookAppId = "YOUR_FACEBOOK_APP_ID";
	public static string NATIONAL_CODE = "ID";
	public static string ConnectionTarget = "22";
	public static string thisVer = "1.3.5";
	public static bool bIsFacebookWebClient = true;
	public static string partnerID = "iplay@id";
	
	public static float connectionTimeout = 30f;
	public static int MAX_USER = 7;
	public static bool bFixConnectGameServer = false;
	public static string szFixIP = "203.0.113.10";
	public static int nFixPort = 34101;
	public static int nFixChNo = 101;
	
	public static bool bFixConnectInfoServer = false;
	public static string szInfoFixIP = "203.0.113.10";
	public static int nInfoFixPort = 12339;
	
	public static string szLoginID = string.Empty;
	public static string szLoginPW = string.Empty;
	public static string szNickName = string.Empty;
	public static string szRealPW = string.Empty;
	
	public static string serverIP = "203.0.113.20";  
	public static int serverPort = 2003;
	
	public static int loginChannel = 11;
	
	public static bool bInfoLogin = false;  
	public static bool bGameServerLogin = false; 
	public static bool bGetOncashFailed = false;
	public static bool bKickOutByInput = false;
	
	public static long myCashMoney = 0;
	
	public static string FACEBOOKmsg = string.Empty;
	public static string countryCode = string.Empty;
	public static string szFacebookIdNoOnAsset = string.Empty; 
	public static bool bFacebookLogin = false;
	
	public static bool bUserGiftGoldUsing = false;
	public static bool bPaymentSelectUsing = false;
	public static bool bUseFBPosting = false;
	

	public static string szPushDeviceId = string.Empty;
	public static string szEventWebUrl = string.Empty;

	public static R_ANTE lastAnte = null;
	public static R_ANTE_99 lastAnte99 = null;
	
	/// <summary>
	/// req_Login writes saved config flags into this and reads nChannel from it, so it must be set
	/// up before login.
	/// </summary>
	public static stMYINFO stMyInfo;
	
	/// <summary>
	/// While this is true, both make-room requests return without sending anything.
	/// </summary>
	public static bool _bIsJoinRoom = false;
	public static string SMSmsg = string.Empty;
	public static string EMAILmsg = string.Empty;
	public static string EMAILtitle = string.Empty;
	public static string SMS_for_Signup = string.Empty;
	
	/// <summary>
	/// Sent as its integer value in the login request; GetNextLanguage reads it but never changes
	/// it.
	/// </summary>
	public static LANGUAGE curLanguage = LANGUAGE.INDONESIA;

	public static bool freeAllinFlag = false;

	public static long nCommonRefUserGold = 0;

	private static bool gPTInitializeState = false;

	/// <summary>
	/// Each label's position when first laid out, searched linearly by SetGold and SetGoldSilver
	/// and cleared all at once at 10000 entries.
	/// </summary>
	private static List<stGOLDLABEL> lGoldLabelList = new List<stGOLDLABEL>();

	/// <summary>
	/// Pairs a label with the local x and y it had on its first layout, so centring moves do not
	/// build up over repeated calls.
	/// </summary>
	public class stGOLDLABEL
	{
		public UILabel Lb;
				
		public float fx;	
		public float fy;	
		
		public stGOLDLABEL()
		{
			Lb = null;			
			fx = 0f;			
			fy = 0f;			
		}
	}
	
	/// <summary>
	/// Allocates the history with index 0 as the previous scene and index 1 as the current one,
	/// starting at the login scene. CurrentSceneName, LastSceneName or SetCurrentSceneName called
	/// before this would hit a null array.
	/// </summary>
	public static void Initialize()
	{
		if(gPTInitializeState) return;
		
		
		QueueSceneName = new string[2];
		QueueSceneName[0] = string.Empty;
		QueueSceneName[1] = "SCLogin";
	}

	public static string CurrentSceneName()
	{
		return QueueSceneName[1];
	}
	
	public static string LastSceneName()
	{
		return QueueSceneName[0];
	}

	/// <summary>
	/// Clears chat, then copies current into previous before storing the new name; in the other
	/// order both slots would hold the new name. Example: history ("", "SCLogin") and "SCMainHome"
	/// leave ("SCLogin", "SCMainHome") and return "SCMainHome", which the Scene methods pass
	/// straight to the loader.
	/// </summary>
	public static string SetCurrentSceneName(string sceneName)
	{
		cVietnam.Instance.ChatClear();
		
		QueueSceneName[0] = QueueSceneName[1];
		QueueSceneName[1] = sceneName;
		
		return QueueSceneName[1];
	}
	
	public static void SceneScreenSet()
	{
		Application.LoadLevel(SetCurrentSceneName("SCScreenSet"));
	}
	
	/// <summary>
	/// This is the only scene method that makes sure Initialize has run, so it can be the first
	/// navigation call.
	/// </summary>
	public static void SceneLogin()
	{
		if(!gPTInitializeState) 
			Initialize();

		Application.LoadLevel(SetCurrentSceneName("SCLogin"));
	}
	
	public static void SceneMainHome()
	{
		Application.LoadLevel(SetCurrentSceneName("SCMainHome"));
	}
	
	public static void SceneMyInfo()
	{
		Application.LoadLevel(SetCurrentSceneName("SCMyInfo"));
	}

	public static void SceneFriends()
	{
		Application.LoadLevel(SetCurrentSceneName("SCFriends"));
	}
	
	public static void SceneStore()
	{
		Application.LoadLevel(SetCurrentSceneName("SCStore"));
	}
	
	public static void SceneNews()
	{
		Application.LoadLevel(SetCurrentSceneName("SCNews"));
	}
	
	public static void SceneHelp()
	{
		Application.LoadLevel(SetCurrentSceneName("SCHelp"));
	}	
	
	public static void SceneOption()
	{
		Application.LoadLevel(SetCurrentSceneName("SCOption"));
	}
	
	public static void SceneSafe()
	{
		Application.LoadLevel(SetCurrentSceneName("SCSafe"));
	}
	
	public static void SceneOtherGames()
	{
		Application.LoadLevel(SetCurrentSceneName("SCOtherGames"));
	}
	
	public static void SceneLobby()
	{
		Application.LoadLevel(SetCurrentSceneName("SCGameLobby"));
	}
	
	public static void SceneSmsEmail()
	{
		Application.LoadLevel(SetCurrentSceneName("SCSms"));		
	}
	
	public static void SceneGame()
	{
		// Unlike the other scene methods this loads asynchronously, and the history names
		// GameSceneName before loading finishes.
		Application.LoadLevelAsync(SetCurrentSceneName(GameSceneName));
	}
	
	/// <summary>
	/// Ends the socket before the application quits.
	/// </summary>
	public static void GameExit()
	{
		GameSocket.End();
		Application.Quit();		
	}

	/// <summary>
	/// Pads codes below 10 with a leading zero: 5 gives "05" and 34 gives "34".
	/// </summary>
	public static string GetGameCode() 
	{
		string strGAMECODE = GAMECODE.ToString();
		if (GAMECODE < 10)
			strGAMECODE = "0" + GAMECODE.ToString();

		return strGAMECODE;
	}

	/// <summary>
	/// Maps GAMECODE to a logo sprite name; a code without a case gives an empty string.
	/// </summary>
	public static string GetLogoSprName()
	{
		string logoName = string.Empty;

		switch (GAMECODE)
		{
		case 1:
			logoName = "TITLE_HOLLA";
			break;
		case 2:
			logoName = "TITLE_BANTING";
			break;
		case 14:
			logoName = "TITLE_CHINESECHESS";
			break;
		case 6:
			logoName = "TITLE_CHESS";
			break;
		case 13:
			logoName = "TITLE_SUSUN";
			break;
		case 15:
			logoName = "TITLE_POKER";
			break;
		case 32:
			logoName = "TITLE_DOMINO";
			break;
		case 34:
			logoName = "TITLE_DOMINO99";
			break;
		case 35:
			logoName = "TITLE_HOLDEM";
			break;
		}
		return logoName;
	}

	/// <summary>
	/// Maps the given code rather than GAMECODE to a display name; unknown codes give an empty
	/// string.
	/// </summary>
	public static string GetUIGameName(int gameCode)
	{
		string returnValue = string.Empty;

		switch (gameCode)
		{
		case 1:
			returnValue = "Mango Capsa Holla";
			break;
		case 2:
			returnValue = "Mango Capsa Banting";
			break;
		case 14:
			returnValue = "Mango Chinese Chess";
			break;
		case 6:
			returnValue = "Mango Chess";
			break;
		case 13:
			returnValue = "Mango Capsa Susun";
			break;
		case 15:
			returnValue = "Mango Poker";
			break;
		case 32:
			returnValue = "Mango Domino";
			break;
		case 34:
			returnValue = "Mango Domino99";
			break;
		case 35:
			returnValue = "Mango Holdem";
			break;
		}
		return returnValue;
	}

	/// <summary>
	/// Gives the name of the language to switch to: INDONESIA when the current one is ENGLISH,
	/// otherwise ENGLISH.
	/// </summary>
	public static string GetNextLanguage()
	{
		LANGUAGE nextLanguage = LANGUAGE.ENGLISH;

		if (curLanguage == LANGUAGE.ENGLISH)
			nextLanguage = LANGUAGE.INDONESIA;

		return nextLanguage.ToString();
	}

	/// <summary>
	/// True only for codes 14 and 6.
	/// </summary>
	public static bool isGameCovua()
	{
		if (GAMECODE == 14 || GAMECODE == 6)
			return true;
		
		return false;
	}

	/// <summary>
	/// Checks input against ASCII ranges only, so accented and other non-ASCII letters fail. A null
	/// value throws at ToCharArray, and an INFOCHECK value without a case returns true.
	/// </summary>
	public static bool InfoCheck(INFOCHECK eInfoType, string szValue)
	{
		char[] chName = szValue.ToCharArray();
		switch(eInfoType)
		{		
		case INFOCHECK.ID:
		case INFOCHECK.PWD:
			// IDs and passwords need at least six characters, all ASCII letters or digits: "abc12"
			// fails on length and "abc_123" on the underscore.
			if(chName.Length < 6)
			{
				return false;
			}
			for(int i = 0; i < chName.Length; ++i)
			{
				// These compare character codes.
				int ibyte = (int)chName[i];
				if(!(( ibyte >= 'a' && ibyte <= 'z' ) || ( ibyte >= '0' && ibyte <= '9' ) || ( ibyte >= 'A' && ibyte <= 'Z' )))
				{
					return false;
				}	
			}
			break;
		case INFOCHECK.NICKNAME:
			// Nicknames follow the same character rule but only need to be non-empty.
			if(chName.Length == 0)
			{
				return false;
			}
			for(int i = 0; i < chName.Length; ++i)
			{
				int ibyte = (int)chName[i];
				if(!(( ibyte >= 'a' && ibyte <= 'z' ) || ( ibyte >= '0' && ibyte <= '9' ) || ( ibyte >= 'A' && ibyte <= 'Z' )))
				{
					return false;
				}	
			}	
			break;
		case INFOCHECK.PHONE:
			if(chName.Length == 0)
			{
				return false;
			}
			for(int i = 0; i < chName.Length; ++i)
			{
				int ibyte = (int)chName[i];
				// 48~57 => 0~9 
				if(!(( ibyte >= 48 && ibyte <= 57 )))
				{
					return false;
				}	
			}
			break;
		case INFOCHECK.EMAIL:
			if(chName.Length == 0)
			{
				return false;
			}
			// Counts '@' and '.' while rejecting any character outside letters, digits and those
			// two marks.
			int iAcount = 0;
			int iPoint = 0;
			for(int i = 0; i < chName.Length; ++i)
			{
				int ibyte = (int)chName[i];
				if(((ibyte >= 'a' && ibyte <= 'z') || (ibyte >= '0' && ibyte <= '9') || (ibyte == '@' || ibyte == '.' || (ibyte >= 'A' && ibyte <= 'Z'))))
				{
					if(ibyte == '@') 
						++iAcount;
					if(ibyte == '.') 
						++iPoint;
				}
				else
				{
					return false;
				}
			}
			
			if((iAcount != 1 || iPoint < 1))
			{
				return false;
			}
			break;
		}
		return true;
	}

	/// <summary>
	/// Joins a value split in base 100,000,000: high 12345 and low 67890123 give 1,234,567,890,123.
	/// __HI and __LOW split it back.
	/// </summary>
	public static long __INT64(long nHiMoney, long nLoMoney)
	{
		return nHiMoney*((long)100000000L)+nLoMoney;
	}
	
	public static int __HI(long nMoney)
	{
		// Integer division truncates toward zero, so a negative value gives two negative parts:
		// -150000000 splits into -1 and -50000000.
		return (int)(nMoney/((long)100000000L));
	}
	
	public static int __LOW(long nMoney)
	{
		return (int)(nMoney%((long)100000000L));
	}

	/// <summary>
	/// Folds steps 1 to 27 into 0 to 10: three steps per level up to 18, then two per level, with
	/// 27 alone giving 10. Step 20 gives 6, and any value outside 1 to 27 falls through to 0.
	/// </summary>
	public static int Convert24LvTo11Lv(int Lv24Step)
	{
		switch (Lv24Step)
		{
		case 1:
		case 2:
		case 3:
			return 0;
		case 4:
		case 5:
		case 6:
			return 1;
		case 7:
		case 8:
		case 9:
			return 2;
		case 10:
		case 11:
		case 12:
			return 3;
		case 13:
		case 14:
		case 15:
			return 4;
		case 16:
		case 17:
		case 18:
			return 5;
		case 19:
		case 20:
			return 6;
		case 21:
		case 22:
			return 7;
		case 23:
		case 24:
			return 8;
		case 25:
		case 26:
			return 9;
		case 27:
			return 10;
		}
		return 0;
	}

	/// <summary>
	/// One level per ten points, starting at 1 and capped at 12: 57 gives 6, and 130 gives 14,
	/// which is capped to 12.
	/// </summary>
	public static int GetLevel(int nLevel)
	{
		int lv = (nLevel/10) + 1;
		if(lv > 12) 
		{
			lv = 12;
		}
		return lv;
	}

	/// <summary>
	/// Formats a non-negative amount with a comma every three digits by writing the digits least
	/// significant first and then reversing them. With bConvertK, amounts of 100 or more are
	/// divided by 100 first, and 1 to 99 stay as they are.
	/// </summary>
	public static string GetMoneyString(long money, bool bConvertK = true, bool bLabel = true)
	{
		long tmpMoney = money;
		if(bConvertK)
		{
			if(tmpMoney >= 100)
			{
				tmpMoney /= 100;
			}
		}
		string tmp = string.Empty;
		int tmpComma = 0;
		if(tmpMoney == 0)
		{
			tmp = "0";
		}
		// For 12345 the digits build up as "543,21"; a comma goes in after every third digit only
		// while digits remain. A negative amount skips both the zero case and this loop, so the
		// result is an empty string.
		while(tmpMoney > 0)
		{
			int digit = (int)(tmpMoney%10);
			tmp += digit.ToString();
			
			tmpMoney /= 10;
			if(tmpMoney > 0)
			{
				tmpComma++;
				if(tmpComma == 3)
				{
					tmp += ",";
					tmpComma = 0;
				}
			}
		}
		// A single character is already in order, so only longer strings are reversed: "543,21"
		// becomes "12,345".
		if(tmp.Length > 1)
		{
			string tmpppp = string.Empty;
			tmpComma = tmp.Length-1;
			for(int i=0; i<tmp.Length; i++)
				tmpppp += tmp[tmpComma-i];
			tmp = tmpppp;	
		}
		return tmp;
	}
	
	/// <summary>
	/// For amounts under 1,000,000 this gives the part below 100: 12345 gives "45" and 0 gives "0".
	/// At 1,000,000 or more it gives an empty string.
	/// </summary>
	public static string GetSilverMoneyString(long money)
	{
		long tmpMoney = money;
		string tmp = string.Empty;
		if(tmpMoney == 0) return tmp = tmpMoney.ToString();
		if(tmpMoney < 1000000)
		{
			tmpMoney %= 100;
			tmp = tmpMoney.ToString();
		}
		if(tmpMoney >= 10000) return string.Empty;
		return tmp;
	}

	public static bool isPlatformMobile()
	{
		if(Application.platform == RuntimePlatform.Android ||
		   Application.platform == RuntimePlatform.IPhonePlayer
		)
			return true;
		
		return false;
	}
	
	public static bool isPlatformAndroid()
	{
		if(Application.platform == RuntimePlatform.Android)
			return true;
		
		return false;
	}
	
	public static bool isPlatformIOS()
	{
		if(Application.platform == RuntimePlatform.IPhonePlayer)
			return true;
		
		return false;
	}

	public static bool isPlatformWeb()
	{
		if(Application.platform == RuntimePlatform.WindowsWebPlayer ||
		   Application.platform == RuntimePlatform.OSXWebPlayer)
			return true;
		
		return false;
	}
	
	/// <summary>
	/// True only in a web player when bIsFacebookWebClient is set.
	/// </summary>
	public static bool isPlatformFBWeb()
	{
		if(Application.platform == RuntimePlatform.WindowsWebPlayer ||
		   Application.platform == RuntimePlatform.OSXWebPlayer)
		{
			if (bIsFacebookWebClient)
				return true;

			return false;
		}
		
		return false;
	}

	/// <summary>
	/// Counts how often ch occurs in str; an empty string gives 0.
	/// </summary>
	public static int GetEntryCmpCharOnString(char ch, string str)
	{
		int rt = 0;

		for (int i = 0; i < str.Length; ++i)
		{
			if (str[i] == ch)
			{
				rt++;
			}
		}

		return rt;
	}

	/// <summary>
	/// Writes a signed value with commas backwards into tmpChar, then copies it out in reverse
	/// after an optional sign. -1234567 gives "-1,234,567"; 0 gives "0" because the do-while writes
	/// at least one digit. bPlus adds '+' only to non-negative values.
	/// </summary>
	public static string int_2_char(long nNumber, bool bWon, bool bPlus)
	{
		bool nMinus = false;
		int nComma  = 0;
		int nPos = 0, nCnt = 0, idx = 0;
		char[] outChar = new char[25];
		char[] tmpChar = new char[25];
		
		for(int i=0;i<25;i++)
		{
			tmpChar[i] = '\0';
			outChar[i] = '\0';
		}
		
		if(nNumber < 0)
		{
			nMinus = true;
			nNumber *= -1;
		}
		do{
			string nTmpNum = (nNumber % 10).ToString();
			tmpChar[nPos++] = nTmpNum[0];
			nNumber /= 10;
			if(nNumber != 0)
			{
				if(((++nComma) % 3) == 0)
				{
					tmpChar[nPos++] = ',' ;
				}
			}
		}while(nNumber != 0);
		
		// nCnt counts digits, commas and the sign, so the string takes only the filled prefix and
		// leaves out the trailing '\0' padding.
		nCnt = nPos;
		idx = 0;
		
		if(nMinus)
		{
			outChar[idx++] = '-';
			nCnt++;
		}
		else if(bPlus)
		{
			outChar[idx++] = '+';
			nCnt++;
		}
		
		while(true)
		{
			nPos--;
			if(nPos < 0)break;	
			outChar[idx++] = tmpChar[nPos];
		}
		
		string Out = new string(outChar, 0, nCnt);
		return Out;
	}
	
	/// <summary>
	/// Copies and casts the first length entries; buf must hold at least that many, or indexing
	/// throws.
	/// </summary>
	public static int[] uint_2_int_Array(uint[] buf, int length)
	{
		int[] tmpInt = new int[length];
		
		for(int i = 0; i < length; i++ )
		{
			tmpInt[i] = (int)buf[i];
		}
		return tmpInt;
	}
	
	/// <summary>
	/// Copies field by field into a new instance, so changing the result leaves src as it was.
	/// </summary>
	public static stLEVEL CloneStructLevel(stLEVEL src)
	{
		stLEVEL dest = new stLEVEL();
		
		dest.nLEVEL = src.nLEVEL;
		dest.nPOINT_H = src.nPOINT_H;
		dest.nPOINT_L = src.nPOINT_L;
		dest.nMIN_POINT_H = src.nMIN_POINT_H;
		dest.nMIN_POINT_L = src.nMIN_POINT_L;
		dest.nMAX_POINT_H = src.nMAX_POINT_H;
		dest.nMAX_POINT_L = src.nMAX_POINT_L;
		dest.nISLEVELUP = src.nISLEVELUP;
		
		return dest;
	}
	
	/// <summary>
	/// The same field-by-field copy for photo info.
	/// </summary>
	public static stPHOTO_INFO CloneStructPhoto(stPHOTO_INFO src)
	{
		stPHOTO_INFO dest = new stPHOTO_INFO();
		dest.nCONN = src.nCONN;
		dest.szPHOTO = src.szPHOTO;
		dest.nPHOTOVER = src.nPHOTOVER;
		
		return dest;
	}
 
	#region Sending Packet Functions
	public static void req_Ping()
	{
		S_PING sPING = new S_PING();
		
		sPING.send();
	}
	
	/// <summary>
	/// Does nothing while a room join is in progress. Money is sent split in base 100,000,000, as
	/// with __HI and __LOW, and the booleans are sent as 1 or 0.
	/// </summary>
	public static void req_MakeRoom(stMAKEROOM pR_Info)
	{
		if(_bIsJoinRoom)
			return;

		S_GAMEROOMCREATE a = new S_GAMEROOMCREATE();
		a.szNAME = pR_Info.szName;
		a.szPWD = pR_Info.szPrivateNo;
		a.nMAX = pR_Info.nMaxUser;
		a.nOPEN = (pR_Info.bOpen)? 1:0;
		a.nRULE1 = pR_Info.nRule1;
		a.nRULE2 = pR_Info.nRule2;
		a.nRULE3 = pR_Info.nRule3;
		a.nRULE4 = pR_Info.nRule4;
		a.nRULE5 = pR_Info.nRule5;
		a.nIPBLOCK = (pR_Info.bIpblock)? 1:0;
		a.nHIPANMONEY = (int)(pR_Info.nMoney/100000000L);
		a.nLOPANMONEY = (int)(pR_Info.nMoney%100000000L);
		a.send();
	}
	
	/// <summary>
	/// Same as req_MakeRoom but uses the extended packet, which also carries nValue1 and nValue2.
	/// </summary>
	public static void req_MakeRoom99(stMAKEROOM pR_Info)
	{
		if(_bIsJoinRoom)
			return;

		S_GAMEROOMCREATEEXT a = new S_GAMEROOMCREATEEXT();
		a.szNAME = pR_Info.szName;
		a.szPWD = pR_Info.szPrivateNo;
		a.nMAX = pR_Info.nMaxUser;
		a.nOPEN = (pR_Info.bOpen)? 1:0;
		a.nRULE1 = pR_Info.nRule1;
		a.nRULE2 = pR_Info.nRule2;
		a.nRULE3 = pR_Info.nRule3;
		a.nRULE4 = pR_Info.nRule4;
		a.nRULE5 = pR_Info.nRule5;
		a.nEXT_VALUE1 = pR_Info.nValue1;
		a.nEXT_VALUE2 = pR_Info.nValue2;
		a.nIPBLOCK = (pR_Info.bIpblock)? 1:0;
		a.nHIPANMONEY = (int)(pR_Info.nMoney/100000000L);
		a.nLOPANMONEY = (int)(pR_Info.nMoney%100000000L);
		a.send();
	}

	public static void req_JoinRoom(int nNo, string pPass)
	{
	}
	
	public static void req_RoomOut()
	{
		S_OUTTOSESSIONROOM  sOUTTOSESSIONROOM = new S_OUTTOSESSIONROOM();
	
		sOUTTOSESSIONROOM.send();
	}
	
	public static void req_UserInfo(string pID)
	{
		S_LOBBYUSERINFOREQUEST a = new S_LOBBYUSERINFOREQUEST();
		a.szID = pID;
		a.send();
	}
	
	public static void req_InviteOpen()
	{
		S_SESSIONINVITEREQUEST a = new S_SESSIONINVITEREQUEST();
		a.send();
	}

	public static void req_ChatMsg(string str)
	{
		S_SESSIONCHATMSG a = new S_SESSIONCHATMSG();
		a.szCHATMSG = str;
		a.send();
	}
	
	/// <summary>
	/// Loads saved config into stMyInfo before building the packet, so the request carries the
	/// current settings. The invite flag is inverted (disabled sends 0), while the two message
	/// flags are sent as they are.
	/// </summary>
	public static void req_Login(string szID,string szPwd)
	{
		stMyInfo.bFullScreen = (Config.getInt(CONFIGIDX.FULLSCREEN) == 1)?true:false;	
		stMyInfo.bDisInvite = (Config.getInt(CONFIGIDX.DIS_INVITE) == 1)?true:false;	
		stMyInfo.bDisAllMsg = (Config.getInt(CONFIGIDX.DIS_ALLMSG) == 1)?true:false;	
		stMyInfo.bDisGameMsg = (Config.getInt(CONFIGIDX.DIS_GAMEMSG) == 1)?true:false;	
		stMyInfo.bSound = (Config.getInt(CONFIGIDX.SOUND) == 1)?true:false;
		stMyInfo.bVoice = (Config.getInt(CONFIGIDX.VOICE) == 1)?true:false;
		stMyInfo.nCharacterNum = Config.getInt(CONFIGIDX.CHARACTERNUM);
		stMyInfo.bAutoShow = (Config.getInt(CONFIGIDX.AUTOSHOW) == 1)?true:false;

		S_CONNECTREQUEST a = new S_CONNECTREQUEST();
		a.szID = szID;
		a.szPWD = szPwd;

		a.nCHANNELNO = stMyInfo.nChannel;
		a.nINVITESETUP = (stMyInfo.bDisInvite) ? 0 : 1;
		a.nALLMESSAGE = (stMyInfo.bDisAllMsg) ? 1:0; 
		a.nGAMEMESSAGE = (stMyInfo.bDisGameMsg) ? 1:0;
		a.nVOICENUM = (int)curLanguage;
		a.nOSTYPE = GET_DEVICETYPE_CODE();
		
		// On mobile the Facebook ID comes from the stored asset value and on the web from
		// FBPhotoUploader; other platforms leave the field unset.
		if(isPlatformMobile())
		{
			a.szFACEBOOKIDNO = gPTBuffer.szFacebookIdNoOnAsset;
		}
		else if(isPlatformWeb())
		{
			a.szFACEBOOKIDNO = FBPhotoUploader.szFACEBOOKID;
		}
		
		a.szPROVIDEID = gPTBuffer.partnerID;

		// The version string is "S", the two-digit game code, a dot and thisVer, such as "S34."
		// followed by thisVer.
		a.szVERSION = "S" + GetGameCode() + "." + thisVer;
		a.send();
	}

	/// <summary>
	/// Names GAMECODE like GetUIGameName does, but any code without a case, 1 included, gives
	/// "Unnamed".
	/// </summary>
	public static string GET_GAMENAME()
	{
		string gName = string.Empty;
		switch(GAMECODE)
		{
			case 2:
				gName = "Mango Capsa Banting";
				break;
			case 6:
				gName = "Mango Chess";
				break;
			case 13:
				gName = "Mango Capsa Susun";
				break;
			case 14:
				gName = "Mango Chinese Chess";
				break;
			case 15:
				gName = "Mango Poker";
				break;
			case 32:
				gName = "Mango Domino";
				break;
			case 34:
				gName = "Mango Domino99";
				break;
			case 35:
				gName = "Mango Holdem";
				break;
			default:
				gName = "Unnamed";
				break;
		}
		return gName;
	}
	
	/// <summary>
	/// The first matching check wins, so the Facebook web test must come before the plain web test:
	/// both accept web players, and swapping them would give a Facebook web client 2 instead of 3.
	/// </summary>
	public static int GET_DEVICETYPE_CODE()
	{
		int devCode = 0;
		
		if(isPlatformAndroid())
		{
			devCode = 5;
		}
		else if(isPlatformIOS())
		{
			devCode = 1;
		}
		else if(isPlatformFBWeb())
		{
			devCode = 3;
		}
		else if(isPlatformWeb())
		{
			devCode = 2;
		}
		else if(Application.platform == RuntimePlatform.WindowsPlayer)
		{
			devCode = 4;
		}
		else
		{
			devCode = 6;
		}	 
		
		return devCode;
	}

	/// <summary>
	/// At or above 1,000,000 (100,000 when bAnty is set) this shows money/100 with the K sprite, or
	/// with a two-digit fraction when bAllViewMoney is set. GetMoneyString divides by 100 again for
	/// values of 100 or more.
	/// </summary>
	public static void SetMoneyColor(long money, UILabel lbText, UISprite sprGoldMark, bool bAllViewMoney = false, bool bAnty = false, GOLD_SORT eSort = GOLD_SORT.CENTER)
	{
		int nAntyStandard = 1000000;

		if (bAnty == true) // case of anty
			nAntyStandard = 100000;

		if (money >= nAntyStandard)
		{
			if (bAllViewMoney)
			{
				sprGoldMark.spriteName = "i_gold";
				lbText.text = "[fe9a2f]" + GetMoneyString(money / 100, true, true) + "[-][7f7f7f]." + System.Convert.ToInt32(GetMoneyString(money % 100, true, true)).ToString("00") + "[-]";
			}
			else
			{
				sprGoldMark.spriteName = "i_goldK";
				lbText.text = "[fe9a2f]" + GetMoneyString(money / 100, true, true) + "[-]";
			}
		}
		else
		{
			sprGoldMark.spriteName = "i_gold";
			lbText.text = "[fe9a2f]" + GetMoneyString(money, true, true) + "[-]";
		}

		// SetGold then sets the text, sprite and layout again from money. Because bDelPos is true,
		// it drops the cached origin and records the label's current position as the new one.
		SetGold(money, lbText, sprGoldMark, eSort, false, true, false);
	}

	/// <summary>
	/// Writes an amount into a label and places the coin sprite just to its right, or centres the
	/// pair on the label's original x when eSort is CENTER. The original position comes from
	/// lGoldLabelList, so a label already moved by centring is laid out from where it started.
	/// </summary>
	public static void SetGold(long money, UILabel lText, UISprite sprGoldMark, GOLD_SORT eSort = GOLD_SORT.LEFT, bool bAllViewMoney = false, bool bDelPos = false, bool bGoldMark = false)
	{
		// Keeps the cache bounded by dropping every entry at 10000; labels are then recorded again
		// from their current positions.
		if (lGoldLabelList.Count >= 10000)
		{
			lGoldLabelList.Clear();
		}
		
		stGOLDLABEL glb = null;
		for(int i = 0; i < lGoldLabelList.Count; i++)
		{
			if(lGoldLabelList[i].Lb.Equals(lText))
			{
				// With bDelPos the entry is removed and glb stays null, so the label's present
				// position becomes its new origin below.
				if (bDelPos)
				{
					lGoldLabelList.RemoveAt(i);
				}
				else
				{
					glb = lGoldLabelList[i];
				}
				break;
			}
		}
		
		lText.enabled = true;
		lText.color = Color.white;
		lText.overflowMethod = UILabel.Overflow.ResizeFreely;
		if (eSort == GOLD_SORT.LEFT)
		{
			lText.pivot = UIWidget.Pivot.Left;
		}
		else
		{
			lText.pivot = UIWidget.Pivot.Center;
		}
		
		if(glb==null)
		{						
			glb = new stGOLDLABEL();
			glb.Lb = lText;
			glb.fx = lText.transform.localPosition.x;
			glb.fy = lText.transform.localPosition.y;
			
			lGoldLabelList.Add(glb);
		}
		
		if (lText == null) return;
		
		// Amounts under 100 get the silver icon and white text, and larger ones the gold icon and
		// the [fe9a2f] tag; bGoldMark forces the gold icon either way.
		if (money < 100)
		{
			sprGoldMark.spriteName = "ICON_SILVER";
		}
		else
		{
			sprGoldMark.spriteName = "ICON_GOLD";
		}

		if (bGoldMark == true)
		{
			sprGoldMark.spriteName = "ICON_GOLD";
		}

		lText.color = new Color(1.0f, 1.0f, 1.0f);
		if (!bAllViewMoney)
		{
			if (money < 100)
			{
				lText.text = "[ffffff]" + GetMoneyString(money);
			}
			else
			{
				lText.text = "[fe9a2f]" + GetMoneyString(money);
			}
		}
		else
		{
			lText.text = "[fe9a2f]" + GetMoneyString(money);
			sprGoldMark.spriteName = "ICON_GOLD";
		}

		// AssumeNaturalSize, and UpdateNGUIText below, refresh the widget size so that width
		// measures the new text before layout.
		lText.AssumeNaturalSize();
		
		if (lText == null) return;
		
		sprGoldMark.enabled = true;
		sprGoldMark.pivot = UIWidget.Pivot.Center;
			
		float orgX = glb.fx;
		float orgY = glb.fy;
		
		lText.UpdateNGUIText();
		float gap = 2f;
		float labelX = lText.width * lText.transform.localScale.x;
		float spriteX = sprGoldMark.width * sprGoldMark.transform.localScale.x;
		
		// The sprite's pivot is centred, so its x adds half its width: with origin 0, label width
		// 40, sprite width 20 and gap 2, the sprite lands at 52.
		sprGoldMark.transform.localPosition = new Vector3(orgX + spriteX / 2 + labelX + gap, orgY + 1, lText.transform.localPosition.z);

		if (eSort == GOLD_SORT.CENTER)
		{
			// CENTER shifts both widgets left by half their combined width: with the numbers
			// above, startPos is 31, the label's centre goes to -9 and the sprite's to 23.
			float startPos = (labelX + spriteX + gap) / 2;
			lText.transform.localPosition = new Vector3((orgX - startPos) + gap + labelX / 2, orgY);
			sprGoldMark.transform.localPosition = new Vector3(lText.transform.localPosition.x + labelX / 2 + spriteX / 2 + gap, orgY + 1);
		}
	}
	
	/// <summary>
	/// Shows an amount as a gold part (the value divided by 100, with commas) and a silver part
	/// (the remainder below 100), each with its icon, laid out from the label's cached origin.
	/// ulSilver and sprSilverMark are used without null checks, so callers must pass them. A
	/// negative amount is shown by its size with a leading minus.
	/// </summary>
	public static void SetGoldSilver(long money, UILabel ulGold, UISprite sprGoldMark, UILabel ulSilver = null, UISprite sprSilverMark = null, GOLD_SORT eSort = GOLD_SORT.LEFT, bool bDelPos = false, bool bAllViewMoney = false)
	{
		long tempMoney = money;
		bool isMinus = false;
		if(tempMoney < 0)
		{
			tempMoney *= -1;
			isMinus = true;
		}

		if (lGoldLabelList.Count >= 10000)
		{
			lGoldLabelList.Clear();
		}
		
		stGOLDLABEL glb = null;
		for(int i = 0; i < lGoldLabelList.Count; i++)
		{
			if(lGoldLabelList[i].Lb.Equals(ulGold))
			{
				if (bDelPos)
				{
					lGoldLabelList.RemoveAt(i);
				}
				else
				{
					glb = lGoldLabelList[i];
				}
				break;
			}
		}
		
		sprGoldMark.enabled = true;
		sprGoldMark.pivot = UIWidget.Pivot.Center;

		sprSilverMark.enabled = true;
		sprSilverMark.pivot = UIWidget.Pivot.Center;

		ulSilver.enabled = true;
		ulSilver.pivot = UIWidget.Pivot.Center;
		
		ulGold.enabled = true;
		ulGold.color = Color.white;
		ulGold.overflowMethod = UILabel.Overflow.ResizeFreely;

		if (eSort == GOLD_SORT.LEFT)
		{
			ulGold.pivot = UIWidget.Pivot.Left;
		}
		else
		{
			ulGold.pivot = UIWidget.Pivot.Center;
		}
		
		//리스트에 라벨 추가
		if(glb==null)
		{						
			glb = new stGOLDLABEL();
			glb.Lb = ulGold;
			glb.fx = ulGold.transform.localPosition.x;
			glb.fy = ulGold.transform.localPosition.y;
			
			lGoldLabelList.Add(glb);
		}
		
		if (ulGold == null) return;

		// With bAllViewMoney the texts stay as they were; otherwise 12345 gives gold "123" and
		// silver "45".
		if (!bAllViewMoney)
		{
			ulGold.color = new Color(1.0f, 1.0f, 1.0f);
			ulSilver.color = new Color(1.0f, 1.0f, 1.0f);
			ulGold.text = "[fe9a2f]" + GetMoneyString(tempMoney);
			ulSilver.text = "[FFFFFF]" + GetSilverMoneyString(tempMoney);
			if(isMinus)
			{
				ulGold.text = "[fe9a2f]-" + GetMoneyString(tempMoney);
				ulSilver.text = "[FFFFFF]-" + GetSilverMoneyString(tempMoney);				
			}
		}
		
		ulGold.AssumeNaturalSize();
		ulSilver.AssumeNaturalSize();


		if (sprGoldMark == null) return;
			
		float orgX = glb.fx;
		float orgY = glb.fy;

		ulGold.UpdateNGUIText();

		float gap = 2f;
		float labelX = ulGold.width * ulGold.transform.localScale.x;
		float spriteX = sprGoldMark.width * sprGoldMark.transform.localScale.x;

		float labelX2 = ulSilver.width * ulSilver.transform.localScale.x;
		float spriteX2 = sprSilverMark.width * sprSilverMark.transform.localScale.x;

		// The default row runs left to right: gold label, gold icon, silver label, silver icon,
		// with one gap between each.
		sprGoldMark.transform.localPosition = new Vector3(orgX + spriteX / 2 + labelX + gap, orgY + 1, ulGold.transform.localPosition.z);
		ulSilver.transform.localPosition = new Vector3(orgX + labelX + spriteX + labelX2 / 2 + gap * 2, orgY, ulSilver.transform.localPosition.z);
		sprSilverMark.transform.localPosition = new Vector3(orgX + labelX + spriteX + labelX2 + spriteX2 / 2 + gap * 3, orgY + 1, sprSilverMark.transform.localPosition.z);

		if (eSort == GOLD_SORT.LEFT)
		{
			sprGoldMark.spriteName = "ICON_GOLD";
			sprSilverMark.spriteName = "ICON_SILVER";

			// At 100 or less only the silver slot shows, moved to the origin; exactly 100 shows as
			// one gold unit with the gold icon.
			if (tempMoney <= 100)
			{
				sprGoldMark.enabled = false;
				ulGold.enabled = false;
				ulSilver.pivot = UIWidget.Pivot.Left;
				ulSilver.transform.localPosition = new Vector3(orgX, orgY);
				sprSilverMark.transform.localPosition = new Vector3(orgX + spriteX / 2 + labelX + gap, orgY + 1);

				if (tempMoney == 100)
				{
					sprSilverMark.spriteName = "ICON_GOLD";
					ulSilver.text = "[fe9a2f]" + GetMoneyString(tempMoney);
					if(isMinus)
					{
						ulSilver.text = "[fe9a2f]-" + GetSilverMoneyString(tempMoney);
					}
				}
				else
				{
					sprSilverMark.spriteName = "ICON_SILVER";
					ulSilver.text = "[ffffff]" + GetMoneyString(tempMoney);
					if(isMinus)
					{
						ulSilver.text = "[FFFFFF]-" + GetSilverMoneyString(tempMoney);
					}
				}
			}
		}
		else if (eSort == GOLD_SORT.CENTER)
		{
			float startPos = (labelX + spriteX + gap) / 2;
			float startPos2 = (labelX + spriteX + labelX2 + spriteX2 + gap * 3) / 2;

			// The centred layout takes one of four shapes. At 1,000,000 or more only gold shows;
			// at 100 or less a single label shows with the silver-mark sprite. Below 1,000,000
			// only gold shows when there is no remainder, and otherwise all four widgets are
			// centred using startPos2.
			if (tempMoney >= 1000000)
			{
				ulGold.transform.localPosition = new Vector3((orgX - startPos) + gap + labelX / 2, orgY);
				sprGoldMark.transform.localPosition = new Vector3(ulGold.transform.localPosition.x + labelX / 2 + spriteX / 2 + gap, orgY + 1);
			}
			else if (tempMoney <= 100)
			{
				sprGoldMark.enabled = false;
				ulSilver.enabled = false;
				if (tempMoney == 100)
				{
					sprSilverMark.spriteName = "ICON_GOLD";
					ulGold.text = "[fe9a2f]" + GetMoneyString(tempMoney);
					if(isMinus)
					{
						ulGold.text = "[fe9a2f]-" + GetSilverMoneyString(tempMoney);
					}
				}
				else
				{
					sprSilverMark.spriteName = "ICON_SILVER";
					ulGold.text = "[ffffff]" + GetMoneyString(tempMoney);
					if(isMinus)
					{
						ulGold.text = "[ffffff]-" + GetSilverMoneyString(tempMoney);
					}
				}

				ulGold.transform.localPosition = new Vector3((orgX - startPos) + gap + labelX / 2, orgY);
				sprSilverMark.transform.localPosition = new Vector3(ulGold.transform.localPosition.x + labelX / 2 + spriteX / 2 + gap, orgY + 1);
			}
			else if (tempMoney < 1000000)
			{
				if (tempMoney % 100 == 0)
				{
					sprGoldMark.enabled = false;
					ulSilver.enabled = false;
					sprSilverMark.spriteName = "ICON_GOLD";
					ulGold.text = "[fe9a2f]" + GetMoneyString(tempMoney);
					if(isMinus)
					{
						ulGold.text = "[fe9a2f]-" + GetMoneyString(tempMoney);
					}
					ulGold.transform.localPosition = new Vector3((orgX - startPos) + gap + labelX / 2, orgY);
					sprSilverMark.transform.localPosition = new Vector3(ulGold.transform.localPosition.x + labelX / 2 + spriteX / 2 + gap, orgY + 1);
				}
				else
				{
					sprGoldMark.spriteName = "ICON_GOLD";
					sprSilverMark.spriteName = "ICON_SILVER";

					ulGold.transform.localPosition = new Vector3((orgX - startPos2) + gap + labelX / 2, orgY);
					sprGoldMark.transform.localPosition = new Vector3(ulGold.transform.localPosition.x + labelX / 2 + gap + spriteX / 2, orgY + 1);
					ulSilver.transform.localPosition = new Vector3(sprGoldMark.transform.localPosition.x + spriteX / 2 + gap + labelX2 / 2, orgY);
					sprSilverMark.transform.localPosition = new Vector3(ulSilver.transform.localPosition.x + labelX2 / 2 + gap + spriteX2 / 2, orgY + 1);
				}
			}
		}

		// The silver part is hidden for large amounts in every layout, since GetSilverMoneyString
		// gives an empty string there.
		if (tempMoney >= 1000000)
		{
			sprSilverMark.enabled = false;
			ulSilver.enabled = false;
		}

		isMinus = false;
	}
	#endregion
}
