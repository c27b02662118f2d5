/// <summary>
/// Ids of the messages exchanged with the game server, as strings that also serve as notification
/// names; SignInCommand, for one, picks its sign-in reply by comparing the notification name with
/// S2C_MONTHSIGNINLIST or S2C_MONTHSIGNIN. C2S marks a request the client sends and S2C a message
/// from the server. Where a request and its reply are both listed, the request has an odd id and
/// the reply the next one up, as with C2S_USER_LOGIN 1001 and S2C_LOGIN_TIME 1002. As the comments
/// show, the first digit groups ids by area: 1 the player's account, levels and roles, 2 mostly
/// cards, 3 items and shop, 4 ranks, 5 tasks, 6 mail, 7 friends, 8 athletics and 9 sign-in.
/// </summary>
public class ProtocolID
{
    /** 错误信息 */
    public const string S2C_ERROR = "900";

    /** 帐号在线 */
    public const string S2C_NOT_LOGIN = "2900";// 程序内部使用的

    /** 用户登录 */
    public const string C2S_USER_LOGIN = "1001";
    /** 用户数据 */
    public const string S2C_LOGIN_TIME = "1002";
    /** 程序运行完毕 */
    public const string S2C_PLAYER_PROS = "1004";
    /** 程序运行状态 */
    public const string C2S_USER_PROC = "1003";
    /** 用户体力时间 */
    public const string C2S_USER_POWERTIME = "1011";
    /** 用户体力时间 */
    public const string S2C_POWERTIME = "1012";
    /** 转数兑金币 */
    public const string C2S_USER_ZS2GLOD = "1023";
    /** 转数兑金币 */
    public const string S2C_BUYGOLD = "1024";
    /** 经纪人游戏获取体力 */
    public const string C2S_USERES = "1045";
    /** 升级新手引导步骤 */
    public const string C2S_UPDATEGUID = "1035";
    public const string S2C_UPDATEGUID = "1036";
    /** 获取体验的新手引导信息 */
    public const string C2S_GETSTARTRAWINFO = "1037";
    public const string S2C_GETSTARS_RAW_INFO = "1038";
    /** 领取新手奖励 */
    public const string C2S_GETSTARSRAW = "1039";
    public const string S2C_GET_STARTS_RAW = "1040";
    /** 获取是否显示 */
    public const string C2S_GETTIPSHOW = "1041";
    public const string S2C_REGISTER_TIP = "1042";
    /** 修改昵称 */
    public const string C2S_UPDATENAME = "1043";
    public const string S2C_UPDATE_NAME = "1044";
    /** 购买体力 */
    public const string C2S_BUYPOWER = "1047";
    public const string S2C_BUYPOWER = "1048";
    /** 修改首次登陆状态 */
    public const string C2S_SETFRISTLOGIN = "1049";
    /** 通知购买礼包成功 */
    public const string C2S_BUYGIF = "1051";
    public const string S2C_BUYGIF = "1052";
    /** 获取公告信息 */
    public const string C2S_GETANALIST = "1053";
    public const string S2C_GETANALIST = "1054";

    //新加
    /** 修改好友挑战次数 */
    public const string C2S_UPDATEFHCOUNT = "1055";
    /** 修改好友挑战次数 */
    public const string S2C_UPDATEFHCOUNT = "1056";

    /** 获取卡牌列表 */
    public const string C2S_CARD_GETCARDLIST = "2001";
    public const string S2C_CARDLIST_BYTYOE = "2002";
    /** 抽卡 */
    public const string C2S_CARD_LOTTERYCARD = "2003";
    public const string S2C_CARD_LOTTERY = "2004";
    /** 装备卡牌 */
    public const string C2S_CARD_PUTON = "2005";
    public const string S2C_CARDON = "2006";
    /** 钻石兑换卡牌 */
    public const string C2S_CARD_UNLOCKBYZS = "2009";
    public const string S2C_CARDUNLOCK = "2010";
    /** 卡牌合成 */
    public const string C2S_CARD_COMPOUND = "2011";
    public const string S2C_CARDCOMBINE = "2012";
    /** 卡牌升级 */
    public const string C2S_CARD_UPLV = "2013";
    public const string S2C_CARDLEVELUP = "2014";
    /** 兑换补丁解锁 */
    public const string C2S_CARD_BDUNLOCK = "2015";
    public const string S2C_BDLOCK_CARD = "2016";
    /** 增加卡牌 */
    public const string S2C_ADDCARD = "2800";
    /** 礼包获得新卡牌 */
    public const string C2S_CARD_GETNEWCARDBYGIFT = "2017";
    public const string S2C_GET_NEW_CARD = "2018";

    /** 获取道具列表 */
    public const string C2S_ITEM_LIST = "3001";
    public const string S2C_ITEM_LIST = "3002";
    /** 使用道具 */
    public const string C2S_ITEM_USE = "3003";
    public const string S2C_USEITEM = "3004";
    /** 道具购买 */
    public const string C2S_ITEM_BUY = "3005";
    public const string S2C_BUYITEM = "3006";
    /** 获得/打开时尚宝箱 */
    public const string C2S_FITEM_BUY = "3011";
    public const string S2C_BUYFITEM = "3012";
    /** 获取玩家时尚值 */
    public const string C2S_USERFITEM = "3013";
    public const string S2C_USERFITEM = "3014";

    /** 用户通关列表 */
    public const string C2S_USER_PASSLIST = "1005";
    public const string S2C_PASS_LIST = "1006";
    /** 检测用户过关 */
    public const string C2S_USER_CHECKPASS = "1007";
    public const string S2C_CHECK_PASS = "1008";
    /** 开始闯关 */
    public const string C2S_USER_STARTPASS = "1009";
    public const string S2C_UPDATE_PASS = "1010";
    /** 通行证查看每日和赛季领取的礼包 */
    public const string C2S_PASSDATA_GETRAW = "1025";
    public const string S2C_GETPASS_RAW = "1026";
    /** 购买vip */
    public const string C2S_BUYVIP = "1027";
    public const string S2C_BUY_VIPGIFT = "1028";
    /** 领取vip3权限 */
    public const string C2S_GETVIPREW = "1029";
    public const string S2C_BUY_VIPITEM = "1030";
    /** 获取vip信息 */
    public const string C2S_VIPINFO = "1031";
    public const string S2C_BUY_VIPGIFT_INFO = "1032";
    /// <summary>
    /// C2S_GETFRIENDPASSINFO 1033 and its reply 1034 follow the same odd and even rule, though they
    /// have no comment of their own.
    /// </summary>
    public const string C2S_GETFRIENDPASSINFO = "1033";
    public const string S2C_FREINDPASS_INFO = "1034";

    /** 经纪人列表 */
    public const string C2S_USER_JOBLIST = "1013";
    public const string S2C_JOBLIST = "1014";
    /** 经纪人升级 */
    public const string C2S_USER_JOBUPLV = "1015";
    /// <summary>
    /// By number this is the reply to C2S_USER_JOBUPLV 1015; the names of a pair need not match, so
    /// pair requests and replies by id.
    /// </summary>
    public const string S2C_BLEDDROLE_UP = "1016";
    /** 解锁经纪人 */
    public const string C2S_USER_JOBUNLOCK = "1017";
    public const string S2C_ROLE_UNLOCK = "1018";

    /** 选择角色 */
    public const string C2S_USER_SELECTROLE = "1019";
    public const string S2C_SELECT_ROLE = "1020";

    /** 兑换补丁解锁角色 */
    public const string C2S_USER_BDUNLOCK = "1021";
    public const string S2C_BDUNLOCK_ROLE = "1022";

    /** 商城列表 */
    public const string C2S_SHOP_ITEMLIST = "3007";
    public const string S2C_SHOPLIST = "3008";
    /** 商城购买 */
    public const string C2S_SHOP_BUYITEM = "3009";
    public const string S2C_BUYSHOP = "3010";
    /** 商城砸蛋 */
    public const string C2S_BUYSHOPGIFT = "3015";
    public const string S2C_SHOP_BUYRMB = "3016";

    /** 排行榜 */
    public const string C2S_RANK_INFO = "4001";
    public const string S2C_RANKLIST = "4002";
    /** 领奖王积分兑换 */
    public const string C2S_RANK_WJPOINTS = "4003";
    public const string S2C_RANK_WJ_POINTS = "4004";
    /** 领奖王信息 */
    public const string C2S_RANK_WJINFO = "4005";
    public const string S2C_WJRAN_INFO = "4006";
    //GM
    public const string C2S_GM_CODE = "2700";
    /** 获取邮件列表 */
    public const string C2S_EMAIL_INFO = "6001";
    public const string S2C_MAILLIST = "6002";
    /** 领取 */
    public const string C2S_GETEMAILRAW = "6003";
    public const string S2C_GET_EMAILRAW = "6004";

    /** 邮件上线推送 */
    public const string C2S_EMAILTIP = "6005";
    public const string S2C_MAIL_TIP = "6006";

    /** 金ALL任务 */
    public const string C2S_TASK_INFO = "5001";
    public const string S2C_RECIEVE_TASK = "5002";
    /** 领取奖励 */
    public const string C2S_TASK_COMPLETEGET = "5003";
    public const string S2C_TASK_GET = "5004";
    /** 刷新任务 */
    public const string C2S_TASK_RCREF = "5005";
    public const string S2C_RE_TASK = "5006";

    /** 获取活动任务的信息 */
    public const string C2S_TASK_ZXINFO = "5007";
    public const string S2C_GETZX_TASKINFO = "5008";

    /** 好友列表 */
    public const string C2S_GETFRIENDLIST = "7001";
    public const string S2C_GETFRIEND_LIST = "7002";
    /** 推荐好友列表 */
    public const string C2S_GETTJFRIEND = "7003";
    public const string S2C_TZ_FRINED = "7004";
    /** 添加好友 */
    public const string C2S_ADDFRIEND = "7005";
    public const string S2C_ADD_FRIEND = "7006";
    /** 赠送友情点 */
    public const string C2S_SENDFAPP = "7007";
    public const string S2C_ADD_SENDAPP = "7008";
    /** 好友信息 */
    public const string C2S_GETAPPFRI = "7009";
    public const string S2C_GET_SENDAPP = "7010";
    /** 删除好友 */
    public const string C2S_REMOVEFRIEND = "7011";
    public const string S2C_REMOVE_FRIEND = "7012";
    /** 领取赠送点 */
    public const string C2S_GETORGIVEP = "7013";
    public const string S2C_GETORGIVE_POWER = "7014";
    /** 领取赠送点信息 */
    public const string C2S_GETRWAINFO = "7015";
    public const string S2C_GETRAW_INFO = "7016";
    /** 领取赠送点信息 */
    public const string C2S_GETRWA = "7017";
    public const string S2C_GETRAW = "7018";
    /// <summary>
    ///获取某位好友的信息 
    /// </summary>
    public const string C2S_GETFRIINFO = "7019";
    public const string S2C_GETFRI_INFO = "7020";

    /** 比赛匹配 */
    public const string C2S_ATHLETICS_MATCH = "8001";
    public const string S2C_ATHLETICS_OPENPK = "8002";
    /** 上传比赛结果 */
    public const string C2S_ATHLETICS_MATCHRESULT = "8003";
    /// <summary>
    /// 8004 answers C2S_ATHLETICS_MATCHRESULT 8003, not C2S_ATHLETICS_MATCH 8001, whose reply is
    /// S2C_ATHLETICS_OPENPK 8002; the number marks the pair, not the shared part of the name.
    /// </summary>
    public const string S2C_ATHLETICS_MATCH = "8004";
    /** 竞技结束，领取奖励 */
    public const string C2S_ATHLETICS_OVER = "8005";
    public const string S2C_ATHLETICS_RESULT = "8006";
    /** 战报 */
    public const string C2S_ATHLETICS_LOG = "8007";
    public const string S2C_ATHLETICS_LOG = "8008";
    /** 点击领取 */
    public const string C2S_ATHLETICS_GETREWARDS = "8009";
    public const string S2C_ATHLETICS_UPDATEPRO = "8010";
    /** 积分兑换信息 */
    public const string C2S_ATHLETICS_LOTTERYINFO = "8011";
    public const string S2C_ATHLETICS_LOTTERY_INFO = "8012";
    /** 积分兑换 */
    public const string C2S_ATHLETICS_LOTTERY = "8013";
    /// <summary>
    /// 8014 is a different string from NotiConst.ATHLETICS_LOTTERY, so this reply and that
    /// notification reach different handlers.
    /// </summary>
    public const string S2C_ATHLETICS_LOTTERY = "8014";

    /** 签到信息 */
    public const string C2S_SIGNIN_INFO = "9001";
    /// <summary>
    /// SignInCommand gives this reply's ByteArray body to SignInProxy.S2cSingnInInfo. It does
    /// nothing when the body isn't a ByteArray or no SignInProxy is found.
    /// </summary>
    public const string S2C_MONTHSIGNINLIST = "9002";
    /** 签到 */
    public const string C2S_SIGNIN = "9003";
    /// <summary>
    /// SignInCommand gives this reply's ByteArray body to SignInProxy.S2cSingnIn, under the same
    /// checks as 9002.
    /// </summary>
    public const string S2C_MONTHSIGNIN = "9004";

}
