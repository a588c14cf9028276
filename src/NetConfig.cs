/// <summary>
/// Holds the client's network settings and the command codes of its request protocol. The static
/// fields give the endpoint that NetHttp and NetHttpHeartbeat post to on every request, and the
/// HTTP method they use. The byte constants fill the two command bytes that NetProtocol.writeHeader
/// puts in each header. A MODULE_ value goes in cmdMain and a sub-command from the matching block
/// goes in cmdSub. Listeners such as NetTestDis switch on both to decide how to read the reply
/// body.
/// </summary>
public class NetConfig
{
	public static string URL_PROXY = "http://203.0.113.10:7080/Tank/sh.logic1"; 
 
	public static string URL_LOGIC = "http://203.0.113.10:7080/Tank/sh.logic1";
	/// <summary>
	/// Static initializers run in textual order, so this must stay below URL_LOGIC or it would take
	/// null. The value is copied once, when the class is initialized, so later assigning URL_LOGIC
	/// does not move URL_NOW. To redirect traffic, assign URL_NOW itself, which WebRequest.Create
	/// reads on each request.
	/// </summary>
	public static string URL_NOW = URL_LOGIC;
 
	public static int HTTPTIMEOUT = 20000;

	public static int POST = 1101;

	public static int LINE = 0;
	
	public static string NAME = "0线";

	public static string LOGONIP = "127.0.0.1";

	public static int LOGONPOST = 1100;

	/// <summary>
	/// Both senders write a body through GetRequestStream, which the WebRequest classes refuse for
	/// GET, so this must stay a method that carries a body.
	/// </summary>
	public const string METHOD_HTTP = "POST";
	
	/// <summary>
	/// Module codes declared below run from 0 to 39 and sub-command codes from 0 to 18. Both stay
	/// within these limits and within the single byte each takes in the header.
	/// </summary>
	public const byte MAX_MODULE_NUM = (byte)100;

	public const byte MAX_MODULE_INNERNUM = (byte)100;
 
	/// <summary>
	/// These are const so that NetTestDis can use them as switch case labels. Constants are copied
	/// into callers at compile time, so code using them must be rebuilt after a change.
	/// </summary>
	public const byte MODULE_SERVER =  (byte)0;

	public const byte MODULE_SYSTEM =  (byte)1;

	/// <summary>
	/// NetHttp treats this module specially. When a request with cmdMain 2 fails and its cmdSub is
	/// LOGON_GETPATH, USER_LOGON or LOGON_GETALLLINE, it resets NetManager at once instead of
	/// retrying.
	/// </summary>
	public const byte MODULE_USER =  (byte)2;

	public const byte MODULE_LOCK =  (byte)3;

	public const byte MODULE_GAME =  (byte)4;

	public const byte MODULE_CHANNEL =  (byte)5;

	public const byte MODULE_NATIONALITY =  (byte)6;

	public const byte MODULE_RANKC =  (byte)7;

	public const byte MODULE_RANKU =  (byte)8;

	public const byte MODULE_TANK =  (byte)9;

	public const byte MODULE_SKILL =  (byte)10;

	public const byte MODULE_COLIVE =  (byte)11;

	public const byte MODULE_COL =  (byte)12;

	public const byte MODULE_SIGN =  (byte)13;

	public const byte MODULE_COLTRS =  (byte)14;

	public const byte MODULE_COLTIME =  (byte)15;

	public const byte MODULE_PROP =  (byte)16;

	public const byte MODULE_SHOP =  (byte)17;

	public const byte MODULE_ROOM =  (byte)18;

	public const byte MODULE_DMAP =  (byte)19;

	public const byte MODULE_USER_TANK =  (byte)20;

	public const byte MODULE_USER_SUPPORT =  (byte)21;

	public const byte MODULE_USER_COLIVE =  (byte)22;

	public const byte MODULE_USER_GROUP =  (byte)23;

	public const byte MODULE_USER_PROP =  (byte)24;

	public const byte MODULE_EQUIPMENT =  (byte)25;

	public const byte MODULE_USER_EQUIPMENT =  (byte)26;

	public const byte MODULE_ENCOUNTER =  (byte)27;

	public const byte MODULE_USER_COL =  (byte)28;

	public const byte MODULE_USER_COLTRS =  (byte)29;

	public const byte MODULE_USER_PACKAGE =  (byte)30;

	public const byte MODULE_USER_CHIP =  (byte)31;

	public const byte MODULE_CHIP =  (byte)32;

	public const byte MODULE_VIP =  (byte)33;

	public const byte MODULE_PVP =  (byte)34;

	public const byte MODULE_BLOOD =  (byte)35;

	public const byte MODULE_LOTTERY =  (byte)36;

	public const byte MODULE_NOTICE =  (byte)37;

    public const byte MODULE_USERSKILL = (byte)38;
    public const byte MODULE_USERSKILLGRADE = (byte)39;


	// ///////determin module//////////
	public const byte SERVER_MESSAGE =  (byte)0;
	public const byte SERVER_NOWTIME =  (byte)1;

	/** 系统模块1.*/
	public const byte SYSTEM_HEART =  (byte)0;

	public const byte SYSTEM_ERROR =  (byte)1;

	public const byte SYSTEM_TEST =  (byte)2;

	/** 用户模块2.*/
	 
	public const byte USER_LOGIN =  (byte)0;

	/// <summary>
	/// NetTestDis reads a USER_LOGIN reply as a result byte, followed by an int user id only when
	/// that byte is 1. It reads a USER_LOGON reply as two bytes, result then state.
	/// </summary>
	public const byte USER_LOGON =  (byte)1;

	public const byte USER_LOGINQUICK =  (byte)2;

	public const byte USER_SETRESUME =  (byte)3;

	public const byte USER_REFRESHSTATE =  (byte)4;

	public const byte HEARTBEAT =  (byte)5;

	public const byte USER_GETALL =  (byte)6;

	public const byte BILLING_START =  (byte)0;

	public const byte BILLING_END =  (byte)1;

	/** 锁模块3.*/
	 
	public const byte LOCK_GETALL =  (byte)0;

	/// <summary>
	/// Sub-command codes restart at 0 in each module block, so LOCK_UNLOCK and SYSTEM_ERROR are
	/// both 1. A command is identified only by the pair, e.g. cmdMain 3 with cmdSub 1 for an
	/// unlock.
	/// </summary>
	public const byte LOCK_UNLOCK =  (byte)1;

	public const byte LOCK_BUY =  (byte)2;

	/** 游戏模块4.*/
	 
	public const byte GAME_GETALL =  (byte)0;

	/** 频道模块5.*/
	 
	public const byte CHANNEL_GETALL =  (byte)0;

	/** 国籍模块6.*/
	 
	public const byte NATIONALITY_GETALL =  (byte)0;

	/** 军衔模块7.*/
	 
	public const byte RANKC_GETALL =  (byte)0;

	/** 用户军衔模块8.*/
	 
	public const byte RANKU_GETALL =  (byte)0;

	/** 坦克模块9.*/
	 
	public const byte TANK_GETONES =  (byte)0;

	/** 技能模块10.*/
	 
	public const byte SKILL_GETONES =  (byte)0;

	/** 指挥官模块.*/
	 
	public const byte COMMANDER_GETONES =  (byte)0;

	public const byte COMMANDER_UPGRADE =  (byte)1;

	/** 战役模块12.*/
	 
	public const byte COL_WARSTART =  (byte)1;

	public const byte COL_WAREND =  (byte)2;

	/** 签到模块13.*/
	 
	public const byte SIGN_SIGN =  (byte)0;

	/** 墙模块.*/
	 
	public const byte WALL_GETALL =  (byte)0;

	/** 天气模块.*/
	 
	public const byte WEATHER_GETALL =  (byte)0;

	/** 道具模块.*/
	 
	public const byte PROP_GETNONES =  (byte)0;

	/** 商城模块.*/
	 
	public const byte SHOP_GETALL =  (byte)0;

	public const byte SHOP_BUY =  (byte)1;

	public const byte SHOP_RECHARGE =  (byte)2;

	/** 房间模块.*/
	 
	public const byte ROOM_GETALL =  (byte)0;

	public const byte ROOM_CREATE =  (byte)1;

	public const byte ROOM_IN =  (byte)2;

	public const byte ROOM_OUT =  (byte)3;

	public const byte ROOM_MOVE =  (byte)4;

	public const byte ROOM_REFRESH =  (byte)5;

	public const byte ROOM_READYDEPLOY =  (byte)6;

	public const byte ROOM_DEPLOY =  (byte)7;

	public const byte ROOM_DEPLOY_MESSAGE =  (byte)8;

	public const byte ROOM_DEPLOY_RE =  (byte)9;

	public const byte ROOM_BATTLE_RUN =  (byte)10;

	public const byte ROOM_BATTLE_OPERATE =  (byte)11;

	public const byte ROOM_BATTLE_RADIATE =  (byte)12;

	public const byte ROOM_BATTLE_END =  (byte)13;

	public const byte ROOM_BATTLE_MATCH =  (byte)14;

	public const byte ROOM_DEPLOY_END =  (byte)15;
	
	/// <summary>
	/// These three follow ROOM_DEPLOY_END at 16 to 18 rather than sitting next to
	/// ROOM_BATTLE_OPERATE at 11. Only the values go on the wire, so their place in the file does
	/// not matter.
	/// </summary>
	public const byte ROOM_BATTLE_OPERATE_ADD = (byte)16;
	
	public const byte ROOM_BATTLE_OPERATE_MOVE = (byte)17;
	
	public const byte ROOM_BATTLE_OPERATE_CONCENTRATION = (byte)18;

	/** 地图模块.*/
	 
	public const byte DMAP_GETALL =  (byte)0;

	/** 战役地图模块.*/
	 
	public const byte COLTRS_GETALL =  (byte)0;

	public const byte COLTRS_OPEN =  (byte)1;

	/** 用户坦克模块.*/
	 
	public const byte USER_TANK_GETALL =  (byte)0;

	public const byte USER_TANK_UPGRADE =  (byte)1;

	public const byte USER_TANK_ADDPROP =  (byte)2;

	public const byte USER_TANK_GRADE =  (byte)3;

	public const byte USER_TANK_GETBAR =  (byte)4;

	/** 用户后勤装备模块.*/
	 
	public const byte USER_SUPPORT_GETALL =  (byte)0;
	
	
	/** 用户指挥官模块.*/
	 
	public const byte USER_COMMANDER_GETALL =  (byte)0;
	
	public const byte USER_COMMANDER_GETSOME = (byte)1;
	
	public const byte USER_COMMANDER_GRADE = (byte)2;

	/** 用户集群组模块.*/
	 
	public const byte USER_GROUP_GETALL =  (byte)0;

	public const byte USER_GROUP_CREATE =  (byte)1;

	public const byte USER_GROUP_RE =  (byte)2;

	/** 用户道具模块.*/
	 
	public const byte USER_PROP_GETALL =  (byte)0;

	public const byte USER_PROP_USE =  (byte)1;

	/** 装备模块.*/
	 
	public const byte EQUIPMENT_GETNONES =  (byte)0;

	/** 用户装备模块.*/
	 
	public const byte USER_EQUIPMENT_GETALL =  (byte)0;

	public const byte USER_EQUIPMENT_WEAR =  (byte)1;

	public const byte USER_EQUIPMENT_DISMOUNT =  (byte)2;

	public const byte USER_EQUIPMENT_MERGE =  (byte)3;

	/** 战斗模块.*/
	 
	public const byte ENCOUNTER_AWARD =  (byte)0;

	public const byte ENCOUNTER_WAR =  (byte)1;

	public const byte ENCOUNTER_END =  (byte)2;

	/** 用户战役模块.*/
	 
	public const byte USER_COL_GETALL =  (byte)0;

	/** 用户战役地图模块.*/
	 
	public const byte USER_COLTRS_GETALL =  (byte)0;

	/** 战役活动模块.*/
	 
	public const byte COLIVE_GETALL =  (byte)0;

	public const byte COLIVE_WARSTART =  (byte)1;

	public const byte COLIVE_WAREND =  (byte)2;

	/** 战役活动时间模块.*/
	 
	public const byte COLTIMEGETALL =  (byte)0;

	public const byte COLTIMEWARSTART =  (byte)1;

	public const byte COLTIMEWAREND =  (byte)2;

	/** 用户战役活动模块.*/
	 
	public const byte USER_COLIVE_GETALL =  (byte)0;

	/** 用户体力模块.*/
	 
	public const byte USER_WEARINESS_GET =  (byte)0;

	public const byte USER_WEARINESS_CHANGE =  (byte)1;

	public const byte USER_WEARINESS_EXPEND =  (byte)2;

	public const byte USER_WEARINESS_BUY =  (byte)3;

	/** 用户背包模块.*/
	 
	public const byte USER_PACKAGE_GETALL =  (byte)0;

	public const byte USER_PACKAGE_OPEN =  (byte)1;

	/** 用户指挥官碎片模块.*/
	 
	public const byte USER_CHIP_GETALL =  (byte)0;

	public const byte USER_CHIP_GETSOME = (byte)1;
	
	public const byte USER_CHIP_UPSTAR = (byte)2;

	/** 指挥官碎片模块.*/
	 
	public const byte CHIP_GETALL =  (byte)0;

	/** VIP模块.*/
	 
	public const byte VIP_GETALL =  (byte)0;

	public const byte VIP_GETGT =  (byte)0;

	/** Pvp模块.*/
	 
	public const byte PVP_GETSOME =  (byte)0;

	/** 熔血模块.*/
	 
	public const byte BLOOD_WAR =  (byte)0;

	public const byte BLOOD_WAREND =  (byte)1;

	public const byte BLOOD_RESET =  (byte)2;

	public const byte BLOOD_GROUP =  (byte)3;

	/** 抽奖模块.*/
	 
	public const byte LOTTERY_LOTTERY =  (byte)0;

	/** 公告模块.*/
	 
	public const byte NOTICE_GETNONES =  (byte)0;

	/** 用户技能模块.*/

	public const byte USERSKILL_GETALL = (byte)0;

    /// <summary>
    /// Used with MODULE_USERSKILLGRADE, 39, the highest module code declared.
    /// </summary>
    public const byte USERSKILLGRADE_GETALL = (byte)0;
    public const byte USERSKILLGRADE_UP = (byte)1;
    public const byte USERSKILLGRADE_RESKILL = (byte)2;


    /// <summary>
    /// The LOGON_ codes below are what NetHttp compares with cmdSub when cmdMain is MODULE_USER, to
    /// choose timeouts and failure handling.
    /// </summary>
    public const byte MODULE_LOGON = (byte)0;

    public const byte LOGON_GETALLLINE = (byte)0;
    public const byte LOGON_LINE = (byte)1;
    /// <summary>
    /// With cmdMain set to MODULE_USER, NetHttp gives this sub-command a 20000 ms request timeout
    /// instead of the usual 4000 ms.
    /// </summary>
    public const byte LOGON_GETPATH = (byte)2;
    public const byte LOGON_SYNSTATE = (byte)3;
    public const byte LOGON_LOGIN = (byte)4;
    public const byte LOGON_LOGON = (byte)5;
    public const byte LOGON_LOGINQUICK = (byte)6;
	
}
