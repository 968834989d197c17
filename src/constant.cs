/*
 * Holds shared constants and two small data structs: enums that number web requests, screen
 * messages, localized UI text slots, network packets, sounds and UI modes, plus two parameterless
 * delegates. Most enums count up from 0 in declaration order, so inserting a member shifts every
 * later value. The packet enum instead writes out every value by hand. Several enums end with a
 * sentinel such as T_MAX, END, NS_MAX, End or PACKET_MAX that sits one past the last real entry.
 * Nothing here holds state or runs code.
 */
using UnityEngine;

/// <summary>
/// Members take implicit values 0 to 38 in declaration order, from REQ_LOGIN at 0 through
/// REQ_FB_CHECKKEY at 38. Inserting a member anywhere but the end renumbers every member after it.
/// </summary>
public enum WEBURL
{
    REQ_LOGIN = 0,
    REQ_REGISTER,
    REQ_USER_ONCASH,
    REQ_GOLDITEM_BUY,
    REQ_CHANGE_PASS,
    REQ_CHARGING_ONCASH,
    REQ_CHECK_VERSION,
    REQ_DOWNLOAD_PHOTO,
    REQ_DOWNLOAD_AVATAR,
    REQ_UPLOAD_PHOTO,
    REQ_FACEBOOK_LOGIN,
    REQ_SUPPORT_URL,
    REQ_INVITE_MSG,
    REQ_SUPPORT_PHONENUMBER,
    REQ_APP_INFOS,
    REQ_SMS_SIGNUP,
    REQ_CI_URL,
    REQ_CHANGE_EMAIL,
    REQ_FIND_PASSWORD,
    REQ_GET_CONTRYCODE,
    REQ_CONFIRM_IAP,
    REQ_AUTH_PHONE_SMS,
    REQ_PPCARD_MULTI,
    REQ_PPCARD_PUBLIC,
    REQ_IAB_CONFIRM,
    REQ_PARTNERID,
    REQ_ACCOUNT_CHECK,
    REQ_FBWEB_SCREENSHOTUPLOAD,
    REQ_FBINVITE_REWARD_MOBILE,
    REQ_GAMELINK_ON_PLATFORM,
    REQ_FB_SCREENSHOT_SHAREMSG,
    REQ_FB_POSTING_GAMELINK_MSG,
    REQ_FINDBOXPASS,
    REQ_CHANGEBOXPASS,
    REQ_SETBOXPASS,
    REQ_LOGINBOX,
    REQ_FB_PCKEY,
    REQ_FB_PC_OPENURL,
    REQ_FB_CHECKKEY,    
}

/// <summary>
/// 메인 메세지코드,
/// </summary>
public enum MSG_TYPE
{
    /// <summary>
    /// NULL through STORE take 0 to 5 implicitly, so the later explicit ADDREQ = 1 and GIFTREQ = 5
    /// share the values of QUIT and STORE. A switch cannot list both names of such a pair as cases,
    /// and ToString on 1 or 5 may print either name.
    /// </summary>
    NULL,
    QUIT,
    LOGIN,
    MAIN_HOME,
    SETBOX,
    STORE,
    // Friend-message types of stINFO_MESSAGE.nMSGTYPE: 1 asks to be friends (FriendsInfoMessageItem),
    // 5 asks for a gift (PANEL_UserProfile.OnReqGift).
    ADDREQ = 1,
    GIFTREQ = 5
}

/// <summary>
/// As a value type, a default instance has null szID, szPWD and szAVB and zero in every int.
/// Assignment copies all fields at once, so changing a copy's own fields leaves the original as it
/// was.
/// </summary>
public struct stINVITEMSG
{
    public string szID;
    public int nSEX;
    public stLEVEL stLV;
    public stPHOTO_INFO stPHOTO;
    public int nGAME;
    public int nWIN;
    public int nLOSE;
    public int nHPOINT;
    public int nLPOINT;
    public int nNO;
    public string szPWD;
    public int nHIPANMONEY;
    public int nLOPANMONEY;
    public int nRULE1;
    public int nRULE2;
    public int nRULE3;
    public int nRULE4;
    public int nRULE5;
    public int nPlatinum;
    public int nAVTIDX;
    public string szAVB;
}

/// <summary>
/// Pairs a name with a Texture. Texture is a Unity reference type, so copying this struct copies
/// only the reference, and both copies point at the same texture object.
/// </summary>
public struct stDownloadedEventArg
{
    public string name;
    public Texture tex;
}

/// <summary>
/// LOGOUT is 0, so a default or unset OUT_TYPE reads as LOGOUT.
/// </summary>
public enum OUT_TYPE
{
    LOGOUT,             //로그인창으로
    QUIT                //게임종료
}

public enum WEB_MSG
{
    SMS = 0x01,
    /// <summary>
    /// These are bit-style values: SMS is 1, and EMAIL is SMS shifted left once, which gives 2.
    /// </summary>
    EMAIL = SMS << 1,
    /// <summary>
    /// FACEBOOK's 3 is the same bit pattern as SMS | EMAIL, so a test such as (value &amp;
    /// WEB_MSG.SMS) != 0 is also true for FACEBOOK. Compare whole values when FACEBOOK must stay
    /// distinct.
    /// </summary>
    FACEBOOK = 3
}

/// <summary>
/// Numbers these channels differently from WEB_MSG: SMS is 0 here but 1 there, and FACEBOOK is 1
/// here but 3 there. A value of one enum therefore cannot be cast straight to the other; only EMAIL
/// is 2 in both.
/// </summary>
public enum RecommendListType
{
    SMS = 0,
    FACEBOOK,
    EMAIL
}

/// <summary>
/// Implicit values run from 0 with no gaps. COMMON_B_OK through COMMOM_T_N_COTUONG fill 0 to 52,
/// and COMMON_B_EXIT through COMMON_B_PAYMENT_INAPP fill 53 to 57.
/// </summary>
public enum LTEXTUIIDX
{
    COMMON_B_OK		= 0,
    COMMON_B_CANCEL,
    COMMON_B_CLOSE,
    COMMON_B_RESET,
    COMMON_B_REFUSE,
    COMMON_T_ON,
    COMMON_T_OFF,
    COMMON_T_FRIEND,
    COMMON_T_EMAIL_COLON,
    COMMON_T_ID,
    COMMON_T_PWD,
    COMMON_T_PWDCONFIRM,
    COMMON_T_CMND,
    COMMON_T_EMAIL,
    COMMON_T_PHONE,
    COMMON_T_NICKNAME,
    COMMON_T_SEX,
    COMMON_T_MALE,
    COMMON_T_FEMALE,
    COMMON_T_LEVEL,
    COMMON_T_WIN,
    COMMON_T_LOSE,
    COMMON_T_GOLD,
    COMMON_T_MISSION,
    COMMON_T_TRADITION,
    COMMON_T_MISSION_BIXA,
    COMMON_T_TRADITION_BIXA,
    COMMON_T_HEART_PHOM,            //타캄셈 하트포츔 게임명(필옴)
    COMMON_T_CLASSIC_PHOM,          //타캄셈 클래식포츔 게임명(필옴)
    COMMON_T_ATTACHALL_PHOM,        //타캄셈 어태치올포츔 게임명(피트즈)
    COMMON_T_ATTACHMINE_PHOM,       //타캄셈 어태치마인포츔 게임명(필옴)
    COMMON_T_ONCASH,
    COMMON_T_RULE,
    COMMON_T_RULE_2,
    COMMON_T_ALLANTI,
    COMMON_T_ALLUSER,
    COMMON_T_ALLUSER_2,
    COMMON_T_5POKER,
    COMMON_T_7POKER,
    COMMON_T_5_TAY,
    COMMON_T_0ANTE,
    COMMON_T_BUY_GOLD,
    COMMON_T_CUTTIME,
    COMMON_T_REPLY,
    COMMON_T_LOBBY,
    COMMON_T_ROOM,
    COMMON_T_VERSION,
    COMMOM_T_N_HOLLA,
    COMMOM_T_N_SAMCO,
    COMMOM_T_N_TULOKHO,
    COMMOM_T_N_MAUBINH,
    COMMOM_T_N_COVUA,
    COMMOM_T_N_COTUONG,

    /// <summary>
    /// The blank line does not restart numbering. COMMON_B_EXIT is 53, right after
    /// COMMOM_T_N_COTUONG at 52.
    /// </summary>
    COMMON_B_EXIT,
    COMMON_B_SHARE,
    COMMON_B_GIFT,
    COMMON_B_PAYMENT_LOCAL,
    COMMON_B_PAYMENT_INAPP,

    /// <summary>
    /// The explicit 58 equals the running count, because COMMON_B_PAYMENT_INAPP is 57, so the
    /// numbering stays gapless. Adding a member anywhere above makes COMMON_B_PAYMENT_INAPP collide
    /// with 58. Removing one leaves 57 unused.
    /// </summary>
    LOGIN_B_LOGIN = 58,
    LOGIN_B_FINDPWD,
    LOGIN_B_FACEBOOK,
    LOGIN_B_JOIN,

    LOGIN_T_RULE_INFO,
    LOGIN_T_TITLE,
    LOGIN_T_ID,
    LOGIN_T_PW,
    LOGIN_T_FORGOT_INFO,
    LOGIN_T_OTHER_GAMES,

    EXIT_T_EXITCONFIRM,
    EXIT_T_LOGOUTCONFIRM,

    FINDPWD_T_TITLE,
    FINDPWD_T_MSG,

    CHECKPWD_T_TITLE,
    CHECKPWD_T_WRONG,

    REGISTER_T_TITLE,
    REGISTER_T_BTN,
    REGISTER_T_SMS,
    REGISTER_T_EMAIL_INFO,
    REGISTER_T_SMS_INFO,

    USERINFO_T_GAMECOUNT,

    LOBBY_B_MAKEROOM,
    LOBBY_B_QUICKJOIN,

    LOBBY_T_ROOMA_NO,
    LOBBY_T_ROOMA_OPTION,
    LOBBY_T_ROOMA_USERS,
    LOBBY_T_ROOMA_INFO_N,
    LOBBY_T_ROOMA_INFO_T,

    LOBBY_T_ROOMB_STATE,
    LOBBY_T_ROOMB_USERS,
    LOBBY_T_ROOMB_I_TIME,
    LOBBY_T_ROOMB_I_TIME2,
    LOBBY_T_ROOMB_I_RETU,

    INVITEMSG_T_TITLE,
    INVITEMSG_T_MSG,
    INVITEMSG_T_PROFILE,
    INVITEMSG_T_GAMERECORD,
    INVITEMSG_T_RULE,
    INVITEMSG_T_RULE_2,

    LOADING_T_ISLOADING,
    LOADING_T_ISLOGIN,

    MAKEROOM_T_TITLE,
    MAKEROOM_T_ANTE,
    MAKEROOM_T_RULE,
    MAKEROOM_T_MAXUSER,
    MAKEROOM_T_PW,
    MAKEROOM_T_5POKERHIDDENRULE,
    MAKEROOM_B_5POKERHIDDEN,
    MAKEROOM_B_5POKEROPEN,
    MAKEROOM_L_5POKERHIDDEN,
    MAKEROOM_L_5POKEROPEN,

    AVATAR_T_TITLE,
    AVATAR_T_MINITITLE_PHOTOUPLOAD,
    AVATAR_T_MINITITLE_DEFAULT_AVT,
    AVATAR_B_SELECT_PHOTO,
    AVATAR_B_UPLOAD_PHOTO,
    AVATAR_WARNING_T_TITLE,
    AVATAR_WARNING_T_INFO,
    AVATAR_WARNING_B_TAKEPHOTO,
    AVATAR_WARNING_B_TAKEALBUM,
    AVATAR_T_WAIT_UPLOAD,
    AVATAR_T_APPROVED,
    AVATAR_T_REJECTED,
    AVATAR_T_WAIT_APPROVED,
    AVATAR_B_CHANGE_PW,
    AVATAR_B_CHANGE_EMAIL,
    AVATAR_T_CHGEM_TITLE,
    AVATAR_T_CHGEM_EMAIL,
    AVATAR_T_CHGEM_E_INFO,
    AVATAR_T_CHGPW_TITLE,
    AVATAR_T_CHGPW_CUR,
    AVATAR_T_CHGPW_NEW,
    AVATAR_T_CHGPW_NEWC,
    AVATAR_T_CHGPW_INFO,

    CHANNEL_T_TITLE,
    CHANNEL_T_MINITITLE_CHANNEL,
    CHANNEL_T_MINITITLE_USER,

    OPTION_T_TITLE,
    OPTION_T_BAR_VERSION,
    OPTION_T_VERSION,
    OPTION_B_UPDATEVERSION,
    OPTION_T_BAR_LANGUAGE,
    OPTION_T_BAR_CONFIG,
    OPTION_T_VOLUME,
    OPTION_T_VIBE,
    OPTION_T_BAR_INVITE,
    OPTION_T_INVITE_EMAIL,
    OPTION_T_INVITE_SMS,
    OPTION_T_INVTTE_FACEBOOK,
    OPTION_T_BAR_SUPPORT,
    OPTION_T_TEL,
    OPTION_T_WEBSITE,
    OPTION_T_BAR_ACCOUNT,
    OPTION_T_FACEBOOK_LOGOUT,
    OPTION_T_JANG_ANTE,
    OPTION_T_JANG_TIME,
    OPTION_T_JANG_CHANCE,
    OPTION_T_BAR_PUSH,
    OPTION_T_BAR_HIGHRES,
    OPTION_T_BAR_3GPHOTODOWN,

    STORE_T_TITLE,
    STORE_T_SMS_TITLE,
    STORE_B_CHARGE_SMS,
    STORE_B_CHARGE_ONCASH,
    STORE_T_FREEMONEY,
    STORE_T_PPCARD,
    STORE_T_PPCARD_KIND,
    STORE_T_PPCARD_NUM,
    STORE_T_PPCARD_CODE,
    STORE_B_SMSPAY,
    STORE_B_PPCARD,
    STORE_T_VND_ONCASHCARD,     // 일판 충전안내 1                                  注意事項1
    STORE_T_VND_MULTICARD,      // 일반 충전안내 2                                  注意事項2
    STORE_T_ONCASH_ONCASHCARD,  // ONCASH 카드 충전안내                             ONCASHカードで充電の際は
    STORE_T_ONCASH_MULTICARD,   // ONCASH 카드 외 카드 충전안내                     ONCASHカード以外での充電の際
    STORE_SMS_CHG_INFO,         // 휴대전화결제 안내

    INPUT_NICKNAME_INFO,

    CHECK_WIFI_3G_NET,

    SET_PHOTO_INFO_WEB,
    SET_PHOTO_INFO_FBWEB,
    SET_PHOTO_INFO_PC,

    PHONE_CHECK_TITLE,
    PHONE_GIFT_INFO,
    PHONE_CHECK_IN_MSG,
    PHONE_CHECK_REQ,
    PHONE_CHECK_IN_CODE,
    PHONE_CHECK_AUTH,
    PHONE_CHECK_NOT_REC_1,
    PHONE_CHECK_NOT_REC_2,
    PHONE_CHECK_NOT_REC_3,
    PHONE_CHECK_RE_REQ,

    MAINHOME_BTN_MYINFO,
    MAINHOME_BTN_FRIENDS,
    MAINHOME_BTN_SHOP,
    MAINHOME_BTN_NOTICE,
    MAINHOME_BTN_OPTION,
    MAINHOME_BTN_OTHER,

    MAINHOME_INFO_PHOTO,
    MAINHOME_INFO_GB_MSG1,
    MAINHOME_INFO_GB_MSG2,
    MAINHOME_INFO_GB_EMPTY,
    MAINHOME_INFO_LINKREQ,
    MAINHOME_RANKING_TITLE,
    MAINHOME_GOLDBOX_TITLE,

    MAINHOME_RANK_BTN_AUTH,
    MAINHOME_RANK_BTN_PB,
    MAINHOME_RANK_BTN_FB,
    MAINHOME_RANK_BTN_ON,
    MAINHOME_RANK_BTN_IF,

    MAINHOME_T_RANKCHANGE,

    MAINHOME_T_FREEGOLD_INFO,
    MAINHOME_T_FREEGOLD,

    MAINHOME_SEL_CH,

    MYINFO_ENTER_INFO,
    MYINFO_IN_MAX_40,
    MYINFO_SW_MESSAGE,
    MYINFO_SW_ADDFRIENDS,
    MYINFO_BTN_LINKAGE,
    MYINFO_BTN_LOGOUT,

    LINKAGE_COMPLETE,
    LINKAGE_PHONEBOOK_TITLE,

    LINKAGE_BTN_PHONE,
    LINKAGE_BTN_AB,
    LINKAGE_BTN_OG,
    LINKAGE_BTN_FB,

    LINKAGE_PHONEBOOK_MSG,
    LINKAGE_PHONE_INFO,
    LINKAGE_PHONEBOOK_INFO,
    LINKAGE_CYDAZO_INFO,
    LINKAGE_FACEBOOK_INFO,
    LINKAGE_CYDAZO_IDPW_ERR,

    LINKAGE_FB_TO_CYDAZO_1,
    LINKAGE_FB_TO_CYDAZO_2,
    LINKAGE_FB_TO_CYDAZO_INFO,
    LINKAGE_FB_TO_CYDAZO_OK,

    FRIENDS_BLOCK_QA,
    FRIENDS_BLOCK_QA_INFO,

    FRIENDS_T_FRIENDS,
    FRIENDS_T_MESSAGE,
    FRIENDS_T_BLOCKLIST,
    FRIENDS_B_UNBLOCK,
    FRIENDS_M_MESSAGE_INFO,

    FRIENDS_T_FIND,
    FRIENDS_B_FIND,
    FRIENDS_I_FIND_INPUT,

    OTHER_T_PLAY,
    OTHER_T_CURRENT,
    OTHER_T_INSTALL,

    NEWS_T_NOTICE,
    NEWS_T_EVENT,

    RECOMMEND_T_TITLE,
    RECOMMEND_T_SMS,
    RECOMMEND_T_FB,
    RECOMMEND_T_EMAIL,
    RECOMMEND_T_SEND,
    RECOMMEND_I_SMS,
    RECOMMEND_I_FB,
    RECOMMEND_I_EMAIL,
    RECOMMEND_T_GOLDINFO,
    RECOMMEND_T_INVITETEXT,
    RECOMMEND_T_COUNTTEXT,
    RECOMMEND_T_GOLDTEXT,
    RECOMMEND_T_EVENTOFFTEXT,

    REPLY_INPUT_INFO,
    REPLY_WEB_INFO,

    PPCARD_T_VALUE,
    PPCARD_RESULT_ERR_1,
    PPCARD_RESULT_ERR_2,

    COMMON_T_N_DOMINO,          //타캄셈 도미노99 게임명

    COMMON_T_RULE_DRAW,			//타캄셈 도미노99 드로우모드 룰
    COMMON_T_RULE_MUGGINS,		//타캄셈 도미노99 머그윈모드 룰
    COMMON_T_RULE_BLOCK,		//타캄셈 도미노99 블록모드 룰

    COMMON_T_SINGLEROUND,		//타캄셈 도미노99 1판승부 라운드명
    COMMON_T_EXPLANATION1,		//타캄셈 도미노99 밴팟 설명1
    COMMON_T_EXPLANATION2,		//타캄셈 도미노99 밴팟 설명2

    SETGIFTGOLD_TOIDTEXT, 

    SETGIFTGOLD_GOLDTEXT,
    GIFTGOLDCON_TOIDTEXT,
    GIFTGOLDCON_CONFIRM,
    
    USERMESSAGE_GIFTREQ_MSG,

    SCREENSHOTSHARE_TITLE,
    CASESHARE_TITLE,
    CASESHARE_INFO, 

    GOLDGIFT_GUIDETEXT,

	USERPROFILE_LEVEL,
    USERPROFILE_WINPLAYED,
	USERPROFILE_BIGGESTGOLD,
	USERPROFILE_BESTHAND,

    MAKEROOM99_FAST,
    MAKEROOM99_NORMAL,

    LOBBY_DOMINO99_NO,
    LOBBY_DOMINO99_SPEED,
    LOBBY_DOMINO99_ANTY,
    LOBBY_DOMINO99_USER,

    MAKEROOM99_TITLE,
    MAKEROOM99_BUYIN,
    MAKEROOM99_STAKES,
    MAKEROOM99_GAMESPEED,
    MAKEROOM99_USER,

    SETGIFTGOLD_GIFTTEXT,

    GOLDGIFT_GUIDETEXTLIMIT,
    GOLDGIFT_GUIDETEXTNOFEE,
    GOLDGIFT_GUIDETEXTNO,

    OPTION_T_BAR_TEL,

    SAFE_MYMONEY,
    SAFE_SAFEMONEY,
    SAFE_ALLOUTMONEY,
    SAFE_OUTMONEY,
    SAFE_INMONEY,
    SAFE_OUTMSG,
    SAFE_INMSG,

    INVITEFACEBOOK,
    FREEGOLD,

    SHOP_TITLE1,
    SHOP_TITLE2,

    SETBOXPASS_PASS,
    SETBOXPASS_REPASS,
    SETBOXPASS_MSG1,
    SETBOXPASS_MSG2,
    SETBOXPASS_TITLE,

    LOGINBOX_TITLE,
    SAFE_COUNT,

    SAFE_ALLINMONEY,
    SAFE_POPUPIN,
    SAFE_POPUPOUT,

    AVATAR_B_CHANGE_PW_SAFE, //avatar ui에 clear_pw, reset_pwsafe 를 모두 표시하기 위해 아래 중 하나가 변경되었을 때 새로은 텍스트와 바꾼다.
    FIND_PWD_TITLE,
    AVATAR_T_CHGPW_TITLE_SAFE,
    MAKEROOM_DLLRUNRULL,

    //게임 이름 text
    GAME_NAME1,
    GAME_NAME2,
    GAME_NAME6,
    GAME_NAME13,
    GAME_NAME14,
    GAME_NAME15,
    GAME_NAME32,

    SETNICK_SEX1, 
    SETNICK_SEX2,

    USERINFO_TITLE,
    USERINFO_TITLE3,
    USERINFO_TITLE4,

    LOBBY_HELPNAME,

    FRIENDQUESTION_TITLE, 
    FRIENDQUESTION_MSG, 

    USERPROFILE_ADDFRIEND, 
    USERPROFILE_GIFT, 
    USERPROFILE_MESSAGE, 
    USERPROFILE_REQGIFT, 

    FRINED_FINDFRIEND,

    LOBBY_ALLUSER,
    LOBBY_WHERE,
    LOBBY_ALLUSER_TITLE,
    LOBBY_ALLUSERITEMLOBBY,

    MAINHOME_PHOTOMESG,
    LOGIN_AUTOSAVE,

    MAKEROOM_5STREETMSG,
    MAKEROOM_7STREETMSG,
    MAKEROOM_5FREEMSG,
    MAKEROOM_7FREEMSG,
    OPTION_KEYBOARDCHANGE,

    CAPCHA_TITLE,
    CAPCHA_ERR,
    CAPCHA_TEXT,
    OPTION_LANGUAGE_INDO,
    OPTION_LANGUAGE_ENG,
    SAFE_TITLE,
    SAFE_CONFIRM,
    ERR_TEXT_1,
    OPTION_POLICY,
    OPTION_SHORTCUT,

    /// <summary>
    /// Sits one past OPTION_SHORTCUT. Because the values run from 0 upward without gaps, T_MAX
    /// equals the number of text entries declared above it and works as an array length or loop
    /// bound.
    /// </summary>
    T_MAX,
}

/// <summary>
/// Every identifier is written out, so declaration order does not change any value, but a new
/// member needs an unused number. The values fall in three bands, 1001 to 1069, 1501 to 1567 and
/// 3001 to 3010, with unused numbers such as 1021 and 1056 to 1060 in between.
/// </summary>
public enum PK
{
    R_CONNECTED = 1001,
    S_CONNECTREQUEST = 1002,
    R_CONNECTREQUEST = 1003,
    R_CONNECTREQUESTERROR = 1004,
    S_DISCONNECTED = 1005,
    S_PING = 1006,
    R_PING = 1007,
    R_LOBBYROOMLIST = 1008,
    R_ADDROOMLIST = 1009,
    S_GAMEROOMCREATE = 1010,
    R_GAMEROOMCREATE = 1011,
    R_GAMEROOMCREATEERROR = 1012,
    R_GAMEROOMONEINSERT = 1013,
    R_GAMEROOMONEDELETE = 1014,
    R_LOBBYROOMMOD = 1015,
    R_GAMEROOMINVITE = 1016,
    S_LOBBYUSERINFOREQUEST = 1017,
    R_LOBBYUSERINFOREQUEST = 1018,
    R_LOBBYUSERINFOREQUESTERROR = 1019,
    R_ANTE = 1020,
    S_USERINFOREFRESH = 1023,
    /// <summary>
    /// 1019 is also R_LOBBYUSERINFOREQUESTERROR, so both names are one value. A packet carrying
    /// 1019 matches either name, a switch may use only one of them as a case label, and ToString
    /// can return either.
    /// </summary>
    R_LOBBYUSERINFO = 1019,
    S_REQ_LISTINFO = 1026,
    R_REQ_SENDLIKE = 1029, // 요청 보내기
    /// <summary>
    /// As in several other pairs, the S_ value is one below its R_ partner, here 1028 and 1029,
    /// even though the R_ name is declared first. Source order is not numeric order.
    /// </summary>
    S_REQ_SENDLIKE = 1028,
    R_REQ_SENDMESSAGE = 1031,
    S_REQ_SENDMESSAGE = 1030,
    S_ITEMLISTREQUEST = 1032,
    R_ITEMLIST = 1033,
    S_ITEMUSE = 1034,
    R_ITEMUSE = 1035,
    R_ITEMUSEERROR = 1036,
    R_RETURNUSEDTIME = 1037,
    R_REQCLOSECLIENT = 1038,
    S_REQ_FBSHARE = 1039,
    R_REQ_FBSHARE = 1040,
    R_FBCASE_SHARE = 1041,
    R_LOBBYUSERLIST = 1043,
    S_REQ_CHAT = 1044,
    R_CHAT = 1045,
    R_INSERT_USER = 1046,
    R_DELETE_USER = 1047,
    S_REQ_USERGOLDGIFT = 1048,
    R_REQ_USERGOLDGIFT = 1049,
    R_ANTE_99 = 1050,
    R_LOBBYROOMLISTEXT = 1051,
    R_ADDROOMLISTEXT = 1052,
    R_GAMEROOMONEINSERTEXT = 1053,
    R_LOBBYROOMMODEXT = 1054,
    S_GAMEROOMCREATEEXT = 1055,
    S_LOBBYEMOTICONSEND = 1061,
    R_LOBBYEMOTICONSEND = 1062,
    S_REQ_USERTRAIL = 1063,
    R_REQ_USERTRAIL = 1064,
    R_ROOMDETAIL_LIST = 1065,
    R_ROOMDETAIL_ADD = 1066,
    R_ROOMDETAIL_DEL = 1067,
    R_ROOMDETAIL_MOD = 1068,
    R_ROOMDETAIL_LIST_ADD = 1069,
    /// <summary>
    /// R_WEBSESSION is 1022 although it is declared after 1069. Enum.GetValues still returns
    /// members sorted by value, so it comes out between 1020 and 1023.
    /// </summary>
    R_WEBSESSION = 1022,
    R_INTOSESSIONROOMOK = 1502,
    R_GAMEUSERLIST = 1503,
    R_INTOSESSIONROOMERROR = 1504,
    R_OTHERPLAYERJOINED = 1505,
    R_OTHERPLAYERLEFT = 1506,
    S_INTOSESSIONROOM = 1501,
    S_OUTTOSESSIONROOM = 1507,
    R_OUTTOSESSIONROOMERROR = 1508,
    S_SESSIONINVITEREQUEST = 1509,
    R_SESSIONINVITEREQUEST = 1510,
    S_SESSIONINVITE = 1511,
    R_SESSIONINVITEERROR = 1512,
    R_PLAYERINFOMOD = 1513,
    R_CURRENTJACKPOTPOINT = 1514,
    S_SESSIONCHATMSG = 1515,
    R_SESSIONCHATMSG = 1516,
    R_EXIT = 1517,
    R_EXITBOOKING = 1518,
    S_KICKOUT = 1519,
    R_KICKOUT = 1520,
    S_EMOTICONSEND = 1521,
    R_EMOTICONSEND = 1522,
    R_CHAIRSTATE = 1523,
    R_CHAIRMOD = 1524,
    S_REQ_SITDOWN = 1525,
    R_SITERR = 1526,
    S_REQ_STANDUP = 1527,
    R_STANDUPBOOKING = 1528,
    R_STANDUPERR = 1529,
    S_REQ_SENDTO_TIP = 1530,
    R_SENDTO_TIP = 1531,
    R_GAMEMESSAGE = 1532,
    R_GAMESTEP = 1533,
    S_GAMESYNC = 1534,
    S_REQ_BUYIN_INFO = 1535,
    R_BUYININFO = 1536,
    S_REQ_BUYINSET = 1537,
    R_BUYIN = 1538,
    R_BETBUTTON = 1539,
    R_BLINDBET = 1540,
    R_DIVIDE = 1541,
    R_CURRENTTURN = 1542,
    R_CURRENTSUN = 1543,
    S_BETTING = 1544,   
    S_BET_BOOKING = 1545,
    R_BET_BOOKING = 1546,
    R_BETTING = 1547,
    R_CARDOPEN = 1548,
    R_RESULTANI = 1549,
    R_RESULTINFO = 1550,
    R_GAMESTATE = 1551,
    R_BUTTONSET = 1552,
    R_CARDADD = 1553,
    R_GIVEUP = 1554,
    R_CHECKOK = 1555,
    S_BONESET = 1556,
    R_BONESET = 1557,
    R_HISTORYMSG = 1558,
    S_EMO_TOSEND = 1559,
    R_EMO_TOSEND = 1560,
    R_BONESETTURN = 1561,
    R_LEVELUP = 1562,
    /// <summary>
    /// Here the step flips: S_REQ_DOSHUFFLE at 1564 is one above R_SHUFFLEBTN at 1563, and
    /// S_REQ_SHUFFLEDONE at 1566 is one above R_SHUFFLETURN at 1565. S_ and R_ values cannot be
    /// assumed to differ by a fixed offset.
    /// </summary>
    S_REQ_DOSHUFFLE = 1564,
    R_SHUFFLEBTN = 1563,
    S_REQ_SHUFFLEDONE = 1566,
    R_SHUFFLETURN = 1565,
    R_SHUFFLEANI = 1567,
    S_ONEUSERDISCONNECT = 3001,
    R_ONEUSERDISCONNECT = 3002,
    S_ONEUSERMESSAGESEND = 3003,
    R_ONEUSERMESSAGESEND = 3004,
    S_PUSHMESSAGESEND = 3005,
    R_PUSHMESSAGESEND = 3006,
    S_ALLDLGUSERMESSAGESEND = 3007,
    R_ALLDLGUSERMESSAGESEND = 3008,
    S_USERSERVICESTOP = 3009,
    S_DELETEROOM = 3010,
    /// <summary>
    /// PACKET_MAX is 3011, one above the largest identifier, S_DELETEROOM at 3010, so value &lt;
    /// PACKET_MAX holds for every other member. It is not a member count, because the numbering has
    /// gaps.
    /// </summary>
    PACKET_MAX = 3011
}

/// <summary>
/// NORMAL is 0 and END is 6, one past JOKBO, so END equals the number of popup kinds declared
/// before it.
/// </summary>
public enum SIDEPOPUP
{
	NORMAL,	// 일반 Popup UI
    MENU,
    MACRO,
    EMOTICON,
    CHAT,
    JOKBO,			// 신고기능도 포함된 족보
    END
}

/// <summary>
/// Type_First is 0, which is also the value of an unset Type_Pad field; the rest follow as 1 to 4.
/// </summary>
public enum Type_Pad
{
	Type_First,
	Type_Insert,
	Type_Delete,
	Type_Chat,
	Type_TimeOut
}

/// <summary>
/// Values run 0 to 5 in declaration order. _US_NONE is the default of an unset field, and _US_INIT
/// is last at 5.
/// </summary>
public enum USERSTATE_02
{
    _US_NONE,
    _US_OBSERVER,
    _US_SIT,
    _US_PLAY,
    _US_DIS,
    _US_INIT
}

/// <summary>
/// NS_RANKING_CHANGE to NS_GAGE take 0 to 2. NS_MAX is 3, the count of those sounds, and S_CNT
/// follows at 4.
/// </summary>
public enum MAIN_SOUNDIDX
{
    NS_RANKING_CHANGE = 0,
    NS_RECEIVE_GOLD,
    NS_GAGE,
    NS_MAX,
    S_CNT
}

/// <summary>
/// Values run 0 to 44 with no gaps. The first twenty come in male/female pairs, M at even values
/// and W at odd ones, so for these the female variant is the male value plus 1: BET_CALL_M is 2 and
/// BET_CALL_W is 3.
/// </summary>
public enum SOUNDIDX_02
{
	BET_ALLIN_M,                //남자 배팅 - 올인 - 사운드
	BET_ALLIN_W,                //여자 배팅 - 올인 - 사운드
	BET_CALL_M,                 //남자 배팅 - 콜  - 사운드
	BET_CALL_W,                 //여자 배팅 - 콜 - 사운드
	BET_CHECK_M,                //남자 배팅 - 체크 - 사운드
	BET_CHECK_W,                //여자 배팅 - 체크 - 사운드
	BET_FOLD_M,                 //남자 배팅 - 다이 - 사운드
	BET_FOLD_W,                 //여자 배팅 - 다이 - 사운드
	BET_RAISE_M,                //남자 배팅 - 레이즈 - 사운드
	BET_RAISE_W,                //여자 배팅 - 레이즈 - 사운드
	JOKBO_BIG_M,                //남자 조커보 빅메이드 - 사운드
	JOKBO_BIG_W,                //여자 조커보 빅메이드 - 사운드
	JOKBO_SMALL_M,              //남자 족보 완성 - 사운드
	JOKBO_SMALL_W,              //여자 족보 완성 - 사운드
	JOKBO_SIXDEVIL_M,           //남자 조커보 십육원정 - 사운드
	JOKBO_SIXDEVIL_W,           //녀자 조커보 십육원정 - 사운드
	JOKBO_TWIN_M,               //남자 조커보 암행어사1 - 사운드
	JOKBO_TWIN_W,               //여자 조커보 암행어사1 - 사운드
	JOKBO_DOUBLE_M,             //남자 조커보 암행어사2 - 사운드
	JOKBO_DOUBLE_W,             //여자 조커보 암행어사2 - 사운드
	CARD_SUFFLE,                //카드 섞기 - 사운드
	CARD_SPREAD,                //카드 배분 - 사운드
	CARD_TURN,                  //카드 오픈 - 사운드
	GAME_BET,                   //배팅 - 사운드
	GAME_IN,                    //유저 입장 - 사운드	    
	GAME_OUT,                   //유저 퇴장 - 사운드
	GAME_START,                 //게임 시작 - 사운드
	GAME_TIMER,                 //시간 촉박 - 사운드
	GAME_TURN,                  //내 차례 체크 - 사운드
	RESULT_GET,                 //족보 정보 - 사운드
	RESULT_LOSE,                //게임 승패 - 졌을시 사운드
	RESULT_WIN,                 //게임 승패 - 이겼을시 사운드
	EMO_MOVE,                   //비행기 - 이모티콘 사운드
	EMO_BEER,                   //맥주 - 이모티콘 사운드
	EMO_BUCKET,                 //물양동이 - 이모티콘 사운드
	EMO_CLAP,                   //박수 - 이모티콘 사운드
	EMO_HAMMER,                 //망치 - 이모티콘 사운드
	EMO_HEART,                  //마음이모티콘 - 이모티콘 사운드
	EMO_SPRAY,                  //폭탄 - 이모티콘 사운드
	LEVELUP,                    //레벨업 - 사운드
	SHUFFLE_CARD,               //카드 셔플버튼 - 사운드
	SHUFFLE_CARD_END,           //카드 셔플 처리 - 사운드
	DISCONNECT,					//상대방 접속 끊김 - 사운드
	/// <summary>
	/// GAME_IN_M at 43 and GAME_IN_F at 44 repeat the male-then-female step, and both are separate
	/// values from GAME_IN at 24.
	/// </summary>
	GAME_IN_M,                  //남자 유저 입장 - 사운드 
	GAME_IN_F,                  //여자 유저 입장 - 사운드 
	/// <summary>
	/// NS_MAX is 45, the count of the sounds above it. S_CNT is 46, one more than NS_MAX.
	/// </summary>
	NS_MAX,
    S_CNT
}

/// <summary>
/// ReqLinkMessage 0 through GoldBox 2; End follows at 3, the number of modes before it.
/// </summary>
public enum RankingBarMode
{
    ReqLinkMessage = 0,
    RankingInfo,
    GoldBox,
    End
}

/// <summary>
/// NONE is 0, the default of an unset field. END at 5 is one past FACEBOOK and counts the five
/// members before it, NONE included.
/// </summary>
public enum LinkageType
{
    NONE = 0,
    PHONE,
    ADDRESS,
    CYDAZO,
    FACEBOOK,
    END
}

/// <summary>
/// Both delegates take no arguments and return nothing; ProtocolEventCall is public, while
/// PTEvent_02 is visible only inside its own assembly.
/// </summary>
public delegate void ProtocolEventCall();
/// <summary>
/// A method with this empty signature converts to either delegate type, but an instance of one type
/// cannot be assigned to the other without wrapping it.
/// </summary>
internal delegate void PTEvent_02();

#region Enum

/// <summary>
/// _R_NONE is 0, so an unset result reads as none rather than as a tie, win or loss. The others
/// follow as 1 to 3.
/// </summary>
public enum _emRESULT_02	//결과
{
    _R_NONE,
    _R_TIE,
    _R_WIN,
    _R_LOSE
}

/// <summary>
/// YES is 0, so default(QA_ACK) and any unset field read as YES. END at 3 sits after OK and counts
/// the three answers.
/// </summary>
public enum QA_ACK
{
    YES,
    NO,
    OK,
    END
}
#endregion
