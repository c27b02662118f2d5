/*
 * Holds the game's shared configuration as public static members of one class: numeric tuning
 * values, byte codes for character states, animation label strings, Unity tag, layer and
 * sorting-layer names, character node names, numeric tip and parameter IDs, string keys and a
 * semicolon-separated word list. All members are const except REWARD_DURATION_TIME and uId, which
 * are mutable static fields shared by every reader. Const values are copied into calling code when
 * it compiles, so changing one means rebuilding everything that uses it. No member runs logic, so
 * nothing here depends on call order.
 */
using UnityEngine;
using DG.Tweening;

//常量定义表
public class GlobalConsts
{
    /// <summary>
    /// Static instead of const, so code can change it while the game runs and every reader sees the
    /// new value; it starts at 10.
    /// </summary>
    public static float REWARD_DURATION_TIME = 10;

	//相机默认拉伸
	public const int DEFAULT_CAMERA_SIZE = 320;
	public const int MAGNET_DISTANCE = 300;
	public const byte SHOW_BLOCK_COUNT = 3;
	public const int BASE_CAMERA_SPRING = 900;
	/// <summary>
	/// A factor of 64: dividing DEFAULT_CAMERA_SIZE by it gives 320 / 64 = 5, and multiplying 5 by
	/// it gives 320 back.
	/// </summary>
	public const int PIXLE_TO_METER = 64;
	public const int ENEMY_POS_SPACE = 300;
	public const int SCORE_TO_REWARD = 100;
	public const int POWER_MAX_LIMIT = 275;
    public const int MAX_FOLLOW_DIS = 2000;
	public const int USE_OPEN_ITEM_DIS = 5;
	public const float REWARD_FLY_DISTANCE = 3000;
	/// <summary>
	/// GUIDE_DEAD_CAMERA_BACK_DIS on the next line is 150 larger (950 against 800); the gap only
	/// stays 150 if both values are edited together.
	/// </summary>
	public const float GUIDE_DEAD_BACK_DIS = 800;
	public const float GUIDE_DEAD_CAMERA_BACK_DIS = 950;
	public const int GUIDE_LEVEL_ID = 38101;
	public const int SCREEN_REGION = 1000;

	//----------------方舟坐标-------------------------
	public const int WebWidth  = 150;
	public const int WebHeight = 180;


	public const int START_USE_ITEM_DIS = 40;

	//站立
	public const byte STATE_STAND = 0;
	//行走
	public const byte STATE_MOVE = 1;
	//跳跃
	public const byte STATE_JUMP = 2;
	//下坠
	public const byte STATE_FALL = 3;
	//飞行
	public const byte STATE_FLY = 4;
	//游泳
	public const byte STATE_SWIM = 5;
	//眩晕
	public const byte STATE_STUN = 6;
	//受击
	public const byte STATE_INJURED = 7;
	//死亡
	public const byte STATE_DEAD = 8;
	//胜利
	public const byte STATE_VECTORY = 9;
    //滑翔
    public const byte STATE_DASH = 10;
    //搭乘
    public const byte STATE_RIDING = 11;
    //召唤
    public const byte STATE_ATTACK = 12;
    //弹射
    public const byte STATE_EJECTION = 13;



	/// <summary>
	/// Animation labels are plain strings checked only at run time, so each must match the label
	/// name in the character's animation data exactly, including suffixes such as _01 and _02.
	/// </summary>
	public const string LABEL_STAND = "stand";
	public const string LABEL_RUN = "run";
	public const string LABEL_JUMP = "jump_01";
	public const string LABEL_AIRJUMP = "jump_03";
	public const string LABEL_FALL = "jump_02";
	public const string LABEL_DASH = "glide";
	public const string LABEL_DEAD_1 = "dead_01";
	public const string LABEL_DEAD_2 = "dead_02";
    /// <summary>
    /// Same string as LABEL_RIDING_01 below; both select the same label today, but editing one
    /// constant leaves the other unchanged.
    /// </summary>
    public const string LABEL_RIDING = "riding_01";

	public const string LABEL_FLY = "fly";
	public const string LABEL_UP = "up";

    public const string LABEL_ATTACK = "attack";

    public const string LABEL_RIDING_01 = "riding_01";
    public const string LABEL_RIDING_02 = "riding_02";
    public const string LABEL_RIDING_03 = "riding_03";

    /// <summary>
    /// Shares its value with LABEL_DEAD_1, so both play the same label until one of them is changed
    /// on its own.
    /// </summary>
    public const string LABEL_DEAD_EJECTION = "dead_01";

	public const string SKIN_DEFAULT = "default";

	/// <summary>
	/// Skin scale factors: INVINCES_SKIN_SIZE of 1 is about 1.67 times this default (1 / 0.6).
	/// </summary>
	public const float DEFAULT_SKIN_SIZE = 0.6f;
	public const float INVINCES_SKIN_SIZE = 1;
	
	/// <summary>
	/// Tag names; Unity compares tags by exact, case-sensitive string, so each value must equal a
	/// tag defined in the project's Tags and Layers settings.
	/// </summary>
	public const string TAG_ITEM = "Item";
    public const string TAG_PLATFORM = "Platform";
	public const string TAG_AIR_PLATFORM = "AirPlatform";

    public const string TAG_PLAYER = "Player";
    
    public const string TAG_DESTORYZONE = "DestoryZone";
    public const string TAG_ENEMY = "Enemy";
    public const string TAG_DEAD_LINE = "DeadLine";

    public const string TAG_ITEM_CLIP = "ItemClip";
    public const string TAG_BULLET = "Bullet";
    public const string TAG_BRIDGE = "Bridge";
    public const string TAG_BUILDING = "Building";
    public const string TAG_SCENECHECKER = "SceneChecker";
    public const string TAG_TORNADO = "Tornado";
    public const string TAG_MAGNET_REGION = "MagnetRegion";
    public const string TAG_COMPANION = "Companion";
    public const string TAG_BandEChecker = "BandEChecker";



	/// <summary>
	/// Layer names, 20 in all, within Unity's limit of 32 layers; Unity turns a name into a layer
	/// index with LayerMask.NameToLayer, which returns -1 when the project defines no layer with
	/// that name.
	/// </summary>
	public const string LAYER_DEFAULT = "Default";
	public const string LAYER_UI = "UI";
	public const string LAYER_FRIEND = "Friend";
	public const string LAYER_ENEMY = "Enemy";
	public const string LAYER_FLYUNIT = "FlyUnit";
	public const string LAYER_RIDINGCHECKER = "RidingChecker";
	public const string LAYER_FLYUNIT_ENEMY = "FlyUnit_Enemy";
	public const string LAYER_JUMP = "Jump";
	public const string LAYER_DASH = "Dash";
	public const string LAYER_COMPAIGNJUMP = "CompaignJump";
	public const string LAYER_DEAD = "Dead";
	public const string LAYER_HIT_GROUND = "HitGround";
	public const string LAYER_HIT_TORNADO ="HitTornado";
	/// <summary>
	/// Same text as TAG_ITEM, but tags and layers are separate name sets in Unity, so the two never
	/// clash.
	/// </summary>
	public const string LAYER_ITEM = "Item";
	public const string LAYER_BUILDING = "Building";
	public const string LAYER_BRIDGE = "Bridge";
	public const string LAYER_SCENE_CHECKER = "SceneChecker";
	public const string LAYER_AIR_PLATFORM = "AirPlatform";
    public const string LAYER_ONLY_ENEMY = "OnlyEnemy";
	public const string LAYER_NOTHING = "Nothing";

	/// <summary>
	/// Sorting-layer names; draw order comes from the order of sorting layers in the project
	/// settings, not from these strings or their order here.
	/// </summary>
	public const string SORT_LAYER_BACKGROUND = "Background";
	public const string SORT_LAYER_FOREGROUND = "Foreground";
	public const string SORT_LAYER_PLATFORM = "Platform";
	public const string SORT_LAYER_CHARACTOR = "Character";
	public const string SORT_LAYER_NGUI = "NGUI";
	public const string SORT_LAYER_SHADOW = "Shadow";

	//人物节点名称
	public const string BONE_RIGHT_HAND = "E_Rhand";
	/// <summary>
	/// Names of child nodes in the character rig; a lookup by name finds nothing if the model's
	/// node is spelled differently.
	/// </summary>
	public const string BONE_LEFT_HAND = "E_Lhand";
	public const string BONE_CHEST = "E_Chest";
	public const string BONE_SHOOT = "E_Shoot";
	public const string BONE_BACK = "E_Back";
	public const string BONE_HEAD = "E_Head";
    public const string BONE_RIDING = "E_Riding";
    public const string BONE_EFFECT = "E_Effect";
	/// <summary>
	/// Ends with a slash, so a file name can be appended directly: "cardbord/" + "a" gives
	/// "cardbord/a".
	/// </summary>
	public const string CARD_FRAME_PATH = "cardbord/";
    //解锁英雄60级
    public const int SCJL_ROLEUNLOCK = 1000;
    //提示对应名称
    public const int POWER_ERROR = 7003;
    /// <summary>
    /// Values in this tip group run from 7001 to 7059 but are not in listed order (7003 comes
    /// before 7001) and leave gaps such as 7004, 7005, 7028, 7038 and 7050, so search the whole
    /// list before picking a new number.
    /// </summary>
    public const int GOLD_LACK = 7001;
    public const int ZS_LACK = 7002;
    public const int BUY_ITEM_ERROR = 7006;
    public const int USER_LOGINOUT     = 7009;
    public const int SIGN_TIP = 7026;
    public const int SIGN_TIP2 = 7027;
    public const int SCHY_TIP = 7029;
    public const int BUYLEADER_TIP=7030;
    public const int ROLEUPLV_TIP=7031;
    public const int ACCUPLV_TIP = 7032;
    public const int RANK_TIP = 7033;
    public const int ACTIVITY_TIP = 7034;
    public const int KEYWORD_TIP = 7035;
    public const int LOTTERY_TIP = 7036;
    public const int SIGN_TIP3 = 7037;
    public const int VIP_TIP = 7039;
    public const int ACH_TIP1 = 7040;
    public const int ACH_TIP2 = 7041;
    public const int ACH_TIP3 = 7042;
    public const int ACH_TIP4 = 7043;
    public const int ACH_TIP5 = 7044;
    public const int ACH_TIP6 = 7045;
    public const int NOWAN_TIP = 7046;
    public const int NOWAN_TIP2 = 7047;
    public const int MONEYTOZS_TIP = 7048;
    public const int SIGN_TIP4 = 7049;
    public const int VIP_BUTTONTIP = 7051;
    public const int VIP_BUTTONTIP2 = 7052;
    public const int SIGNINDAY_TIP3 = 7053;
    public const int SIGNINDAY_TIP7 = 7054;
    public const int BUYLEADER_TIP2 = 7055;
    //任务运镖提示
    public const int SKILL_TIP = 7056;
    public const int VER_TIP =7057;
	//路线资源提示
	public const int SM_TIP = 7058;//90%
	public const int NOTE_TIP = 7059;//10%
    //竞技场关卡参数
    public const int Athletics_GoldTimes=61;
    /// <summary>
    /// Together with Athletics_GoldTimes above, the eight Athletics_ parameters take the
    /// consecutive values 61 to 68.
    /// </summary>
    public const int Athletics_DiamondTimes=62;
    public const int Athletics_GoldConsume=63;
    public const int Athletics_DiamondConsume=64;
    public const int Athletics_GoldVictory = 65;
    public const int Athletics_GoldFail = 66;
    public const int Athletics_DiamondVictory = 67;
    public const int Athletics_DiamondFail = 68;
    public const int ZS_UNLOCKROLE = 32;

    //角色最大等级
    public const int MAX_ROLELV = 31;
    


    /// <summary>
    /// Holds 72, the same value as VIP_GETRAW further down, so code comparing against either
    /// constant gets identical results.
    /// </summary>
    public const int VIP_PERDAYRAW = 72;
    public const int VIP_BUYRAW = 73;
    public const int VIP_MFFH = 76;

    public const string RECORDSTR = "RoleRecord";
    public const string SYSYTEM_RE = "System_re";
    //角色引导
    public const string ROLEGUIDE = "RoleGuide";
    /// <summary>
    /// Ends in an underscore, so it serves as a prefix: ROLECARD + 3 gives "RoleCard_3".
    /// </summary>
    public const string ROLECARD = "RoleCard_";
	
    //账号信息
    public const string ACCOUNT_STR = "game_acc_str";

    /// <summary>
    /// Mutable and public static, so every part of the program reads and writes one shared value;
    /// until code assigns it, it holds 0, the default for long.
    /// </summary>
    public static long uId;

    public const int WJPASS = 39101;
    public const int ATHLETIC_LEVELID=39501;
    /// <summary>
    /// A separate constant from POWER_MAX_LIMIT (275); the two hold different values, so changing
    /// one does not affect the other.
    /// </summary>
    public const int MAXPOWER = 10;

    public const float RESPONDTIME = 5;

    public const string NoticeUrl = "http://203.0.113.1/tsj/index.html";
    /// <summary>
    /// Format string with a {0} placeholder for string.Format; an argument of 3 yields a path
    /// ending in PhotoTemplate_3.jpg.
    /// </summary>
    public const string SharePicUrl = "http://203.0.113.1/tsj/photo/PhotoTemplate_{0}.jpg";

    public const int RevivePayId = 10300;
    public const int VipPayId = 10301;
    /// <summary>
    /// The PassLeval IDs are not listed in numeric order (20 before 15, 7 near the end); in each
    /// one the last two digits equal the number in the constant's name, for example PassLeval7 =
    /// 30107.
    /// </summary>
    public const int PassLeval5 = 30105;
    public const int PassLeval20 = 30120;
    public const int PassLeval15 = 30115;
    public const int PassLeval25 = 30125;
    public const int PassLeval30 = 30130;
    public const int PassLeval7 = 30107;
    public const int PassLeval10 = 30110;
    public const int UNLOCK_CARD_MONEY = 21;
    public const int DIAMOND_EXCHANGE_RATIO = 33;
    public const int BUYVIP_NEED = 71;
    public const int VIP_GETRAW = 72;
	//主场景
	public const string MAIN_SCENE_NAME = "S_Zhuchangjing_01";

    /// <summary>
    /// Four KEY=VALUE lines joined with CRLF; the last has no trailing CRLF, so splitting on line
    /// breaks gives exactly four entries, and splitting each at its first '=' separates key and
    /// value. Concatenating const strings still yields a compile-time constant.
    /// </summary>
    public const string ResVersion = "GAME_VERSION=1.0\r\n" +
                                       "PROGRAM_VERSION=1.0\r\n" +
                                       "RES_VERSION=1.0\r\n"+
                                       "RES_DOWNLOAD_URL=http://192.168.0.218/";

    public const string RECORDVERSION = "RECORDVERSION";

    //敏感词汇
    public const string KeyWord = "习近平;李源潮;李克强;攻击党政;攻击共党;共匪;獨立臺灣;台独;疆独;新疆独立;反共;分裂国家;反政府;反动;反革命;反华;反右题材;反中游行;藏独;藏獨;西藏獨立;西藏流亡政府;1夜情;AV出售;AV电影;AV女;AV女优;A级;A片;a片网;bt成人;b好痒;b穴;b痒;H电影;H片;H图;H站;j巴;j吧;sex;SF网站定做;SM虐待;x伴侣;yindi;yinshui;yin部;yin道;yin毛;y蒂;y户;y茎;爱液;爆乳;被人干;屄儿;屄裏;屄友;逼好痒;逼毛;逼穴;逼痒;博彩;彩票机;插爆;插逼;插的好舒服;插肛;插进来;插进你下面;插进穴;插妹妹;插弄;插女;插肉;插入穴;插穴;潮吹;成人;激情;赤裸;抽插;出售AV;出售处男;出售处女;出售假币;出售美女;出售妹妹;出售枪支;出售手枪;处男出售;处女;处女出售;处女穴;處女;處女膜;吹箫;春宫图;春宵;春药;肏屄;肏干;肏她;肏妹妹;肏妳;肏娘;肏破;肏入;肏死;肏我;肏穴;肏这;操逼;操比;操小逼;操穴;打飞机;打炮;等你插;第一次破处;点对点裸聊;电车之狼;电影色情;赌博;赌场;赌城;赌钱;赌球;赌骰子;发浪;发情;发骚;粉红小b;粉红小逼;丰满坚挺;丰乳肥臀;丰韵少妇;风尘劫;风骚;风骚侍女;肤白胸大;肛插;肛交;肛恋;高潮;睪丸;搞个处女;jj;合采开奖;合彩;合彩开奖;和采开奖;和彩开奖;黃色小電影;黄片;黄色;黄小说;黄站;鸡巴;鸡吧;雞八;雞巴;雞雞;妓女;奸淫;茎精;精液;老虎机;菊花洞;菊花蕾;菊花穴;菊穴;巨乳;抠b;抠逼;口活;口技;口交;狂插;狂穴;两乳之间;淫乱;露逼;露穴;卵蛋;乱伦;乱伦熟女;乱淫;亂倫;伦理片;轮奸;裸聊;裸陪;裸体;裸體;裸照;卖逼;卖骚;卖淫;毛片;美屄;美女出售;美女会所;美女兼职;美女裸体;美女全套;美女上门;美女脱衣;美少妇的哀羞;美少女;美穴;妹的服务;妹开苞;妹妹出售;妹妹的屄;妹妹穴;猛操;猛插;猛料;蒙汗;蒙汗药;迷幻喷雾;迷幻香烟;迷昏药;迷魂;迷魂药;迷奸;迷奸药;迷歼药;迷情;迷药;秘部;秘處;秘唇;秘肉;密穴;蜜唇;蜜洞;蜜壶;蜜穴;免费a片;摸奶;摸胸;内射;奶子;公关;嫩b;嫩屄;嫩逼;嫩穴;你敢上吗;弄穴;女孩上门;女模招聘;女人穴;女上门;女死囚;女体;女优;虐恋;欧美色图;歐美bt;牌九;炮片;炮图;陪护私人;陪裸;喷潮;喷尿;喷雾型迷药;屁穴;屁眼;嫖娼;破处;枪淫少妇;强j;强奸;强姦;亲蛋蛋;亲吻蛋蛋;情色;情色网;情欲;全套美女;群奸;群交;人妻小说;肉棒;肉屄;肉洞;肉缝;肉根;肉棍;肉壶;肉击;肉茎;肉具;肉门;肉丘;肉圈;肉体交融;肉臀;肉穴;肉芽;乳fan;乳房;乳交;乳球;乳首;乳晕;色情;三级片;搔穴;骚屄;骚逼;骚比;骚婊;骚货;骚姐姐;骚浪;骚妹;骚水;骚穴;骚痒;骚姊姊;騷逼;騷穴;色电影;色图;色淫;色友;色诱;色欲;少妇穴;少女高潮;舌头添;舌头舔;射出来;射精;射乳;涉毒;涉黄;涉枪;绳虐;湿穴;手淫;兽交;熟女俱乐部;双腿叉开;双腿间的禁地;爽电影;爽片;私密处;添逼;添你下面;添阴;舔xue;舔逼;舔便;舔遍;舔肛;舔花苞;舔奶;舔弄;舔批;舔舐;舔吮;舔下面;舔穴;舔阴;偷窥;偷拍;透视;臀洞;臀沟;臀孔;臀丘;无码片;小屄;小电影;小洞;小姐;坐台;小穴;小姨子穴;性爱;性吧;性伴侣;性电影;性服务;性服务工作者;性感;性高潮;性虎;性交;性教官;性开放的;性开放俱乐部;性奴;性虐待;性启蒙老师;性器;性色;性色社区;性事;性学教授;性游戏;性友谊;性欲;穴洞;穴口;穴里;穴前庭;穴肉;穴穴;穴淫;亚洲色图;亞洲bt;亞洲圖區;阳具;阳物;摇头丸;夜场兼职;夜场女模特;夜场招聘;夜场直招;夜情;夜总会公关;夜总会模特;夜总会招聘;一夜情;阴chun;阴dao;阴di;阴壁;阴部;阴纯;阴唇;阴道;阴蒂;阴阜;阴核;阴户;阴护;阴茎;阴毛;阴丘;阴水;阴穴;陰部;陰唇;陰道;陰蒂;陰核;陰戶;陰户;陰茎;陰莖;陰毛;陰穴;婬水;淫b;淫暴;淫屄;淫逼;淫传;淫唇;淫荡;淫蕩少婦;淫蕩丗家;淫蕩孕婦;淫道;淫电影;淫洞;淫妇;淫棍;淫秽词语;淫奸;淫间道;淫叫;淫浪;淫乱电影;淫亂;淫美贴图;淫妹;淫靡;淫民;淫魔舞会;淫男;淫娘;淫女;淫虐;淫片;淫妻;淫情女教师;淫情贴图;淫色;淫色网站;淫声;淫兽;淫兽学园;淫术炼金士;淫水;淫贴图;淫图;淫臀;淫穴;淫液;淫阴;淫影;淫影片;淫影院;淫欲;淫汁;有码片;有碼;幼b;幼逼;幼交;幼女;幼穴;诱惑电影;诱惑视频;诱奸;诱人双峰;玉女吹箫;玉蒲团;玉穴;欲生欲死;援交;自慰;最新黄站;最淫官员;作爱;做ai;做爱;做愛;做鸡;日逼;G点高潮;H动漫;H漫画;P眼;SM;屄;獸交;包皮;避孕套;操屄;操蛋;操;超级性虐;成人交友;成人书库;成人图;成人用品;臭逼;处女膜;处女终结者;床上猛男;吹气娃娃;激情陪聊;鸡八;鸡把;鸡奸;奸尸;奸幼;性交易;性经验;性;性骚扰;淫;K粉;本拉登;冰毒;病毒营销;催情药;盗窃;盗取;东突;动乱;動乱;毒品;發票;法lun功;法轮;法轮大法;法轮功;法輪功;仿54;仿64;仿六四;仿五四;仿真假钞;仿真枪;高薪日结;假币;假钞;假钱;买卖枪支;买枪;卖枪;枪支弹药;窃听;窃听器;窃听器材;售枪;双管立式猎枪;双管猎枪;小口径步枪;证件办理;自制枪;自制手枪;枪;海洛因;骰宝;FaLunGong;Fa Lun Gong;FLG;操;操你妈;操你奶奶;干你娘;他妈的;我操;日你妈;fuck;操尼妈;幹你娘;逼样;草逼;草你妈;草你吗;草死;草他;草她;荡妇;狗b;狗操;狗卵子;贱逼;贱比;贱货;贱人;你妈;靠;傻B;傻逼;";

}
