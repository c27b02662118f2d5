/*
 * Holds the player's role state in one PureMVC proxy: the leader, leader-level and hero-box config
 * tables, the owned-leader list inside RoleData, tip flags and bought gift ids. Server messages
 * reach the S2c* handlers. Each handler decodes its ByteArray in a fixed field order, updates
 * RoleData or the lists, then raises notifications or messages. The role record is loaded from and
 * saved to the scene's StateStorage under a key built from the login name. Config lookups return
 * null for ids they lack, so LoadData's parse callbacks must have run before lookups can succeed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PureMVC.Patterns;
using UnitySocket;
using UnityEngine;

public class RoleProxy : Proxy,IConfigProxy
{
	/// <summary>
	/// `new` hides the base Proxy_Name. The constructor passes this value to the Proxy base
	/// constructor.
	/// </summary>
	public static new string Proxy_Name = "RoleProxy";

	private const string LEADER_CONFIG = "Leader";
	/// <summary>
	/// Replaced as a whole by ParseData. GetData looks ids up here, including the roleId and
	/// configId values that come from the server.
	/// </summary>
	private Dictionary<int,LeaderData> m_LeaderDic = new Dictionary<int, LeaderData>();

	private const string LEADERLV_CONFIG = "Leaderlvl";
	/// <summary>
	/// Its Count doubles as MaxLeaderLv.
	/// </summary>
	private Dictionary<int,LeaderLvData> m_LeaderLvDic = new Dictionary<int, LeaderLvData>();

	private const string HEROBOX_CONFIG = "HeroBox";
	private Dictionary<int,HeroBoxData> m_HeroBoxDic = new Dictionary<int, HeroBoxData>();

	/// <summary>
	/// Blocked terms split from the constructor's semicolon list and scanned by IsContainKeyWord.
	/// </summary>
	private string[] keyStrs;
	/// <summary>
	/// Created empty in the constructor, so the getters work before InitRecordRole swaps in the
	/// stored record.
	/// </summary>
	private RoleData roledata = null;

	/// <summary>
	/// Maps a tip id to its show flag. GetTipState reads any id that was never set as false.
	/// </summary>
	private Dictionary<int,bool> tipDic = new Dictionary<int, bool>();//角色提示状态

	/// <summary>
	/// One level-1 leader row per jobType, filled by ParseData and read by GetLeaderAllJob and
	/// GetLeadRId.
	/// </summary>
	private Dictionary<int,LeaderData> LeaderTypeDic = new Dictionary<int, LeaderData>();

	/// <summary>
	/// Gift ids the player owns. AddGiftId keeps them unique.
	/// </summary>
	private List<int> m_Giftlist = new List<int>();

	/// <summary>
	/// Looked up lazily and cached by GetStateObj.
	/// </summary>
	StateStorage sobj = null;
	public enum JobType
	{
		NONE = 0,
		DS,             //大师
		TK,             //特快
		HY,
		HD,             //豪帝
		RZ,             //任者
	}

	public enum TipType
	{
		NONE = 0,
		QD,             //签到
		CK,             //抽卡
		YJ,             //邮件
		HY,             //活跃
		ZHSJ,
		JSSJ,
		KPZB,
		HDXT,
		VIP,
		PK,             //PK
		YL,
		MAX,
	}

	/// <summary>
	/// Starts with an empty RoleData and the blocked-term array. The config tables stay empty until
	/// LoadData's callbacks run.
	/// </summary>
	public RoleProxy():base(Proxy_Name)
	{
		roledata = new RoleData();

		// Semicolon-separated terms that IsContainKeyWord matches as substrings. An empty entry
		// from the trailing ';' would be skipped by that scan.
		string strkey ="习近平;李源潮;李克强;攻击党政;攻击共党;共匪;獨立臺灣;台独;疆独;" +
			"新疆独立;反共;分裂国家;反政府;反动;反革命;反华;反右题材;反中游行;藏独;藏獨;" +
			"西藏獨立;西藏流亡政府;1夜情;AV出售;AV电影;AV女;AV女优;A级;A片;a片网;bt成人;" +
			"b好痒;b穴;b痒;H电影;H片;H图;H站;j巴;j吧;sex;SF网站定做;SM虐待;x伴侣;yindi;" +
			"yinshui;yin部;yin道;yin毛;y蒂;y户;y茎;爱液;爆乳;被人干;屄儿;屄裏;屄友;逼好痒;" +
			"逼毛;逼穴;逼痒;博彩;彩票机;插爆;插逼;插的好舒服;插肛;插进来;插进你下面;插进穴;" +
			"插妹妹;插弄;插女;插肉;插入穴;插穴;潮吹;成人;激情;赤裸;抽插;出售AV;出售处男;出售处女;" +
			"出售假币;出售美女;出售妹妹;出售枪支;出售手枪;处男出售;处女;处女出售;处女穴;處女;處女膜;" +
			"吹箫;春宫图;春宵;春药;肏屄;肏干;肏她;肏妹妹;肏妳;肏娘;肏破;肏入;肏死;肏我;肏穴;肏这;" +
			"操逼;操比;操小逼;操穴;打飞机;打炮;等你插;第一次破处;点对点裸聊;电车之狼;电影色情;" +
			"赌博;赌场;赌城;赌钱;赌球;赌骰子;发浪;发情;发骚;粉红小b;粉红小逼;丰满坚挺;丰乳肥臀;丰韵少妇;" +
			"风尘劫;风骚;风骚侍女;肤白胸大;肛插;肛交;肛恋;高潮;睪丸;搞个处女;jj;合采开奖;合彩;合彩开奖;" +
			"和采开奖;和彩开奖;黃色小電影;黄片;黄色;黄小说;黄站;鸡巴;鸡吧;雞八;雞巴;雞雞;妓女;奸淫;" +
			"茎精;精液;老虎机;菊花洞;菊花蕾;菊花穴;菊穴;巨乳;抠b;抠逼;口活;口技;口交;狂插;狂穴;两乳之间;" +
			"淫乱;露逼;露穴;卵蛋;乱伦;乱伦熟女;乱淫;亂倫;伦理片;轮奸;裸聊;裸陪;裸体;裸體;裸照;卖逼;卖骚;" +
			"卖淫;毛片;美屄;美女出售;美女会所;美女兼职;美女裸体;美女全套;美女上门;美女脱衣;美少妇的哀羞;美少女;" +
			"美穴;妹的服务;妹开苞;妹妹出售;妹妹的屄;妹妹穴;猛操;猛插;猛料;蒙汗;蒙汗药;迷幻喷雾;迷幻香烟;迷昏药;" +
			"迷魂;迷魂药;迷奸;迷奸药;迷歼药;迷情;迷药;秘部;秘處;秘唇;秘肉;密穴;蜜唇;蜜洞;蜜壶;蜜穴;免费a片;摸奶;" +
			"摸胸;内射;奶子;公关;嫩b;嫩屄;嫩逼;嫩穴;你敢上吗;弄穴;女孩上门;女模招聘;女人穴;女上门;女死囚;女体;女优;" +
			"虐恋;欧美色图;歐美bt;牌九;炮片;炮图;陪护私人;陪裸;喷潮;喷尿;喷雾型迷药;屁穴;屁眼;嫖娼;破处;枪淫少妇;强j;" +
			"强奸;强姦;亲蛋蛋;亲吻蛋蛋;情色;情色网;情欲;全套美女;群奸;群交;人妻小说;肉棒;肉屄;肉洞;肉缝;肉根;肉棍;肉壶;肉击;" +
			"肉茎;肉具;肉门;肉丘;肉圈;肉体交融;肉臀;肉穴;肉芽;乳fan;乳房;乳交;乳球;乳首;乳晕;色情;三级片;搔穴;骚屄;骚逼;骚比;骚婊;" +
			"骚货;骚姐姐;骚浪;骚妹;骚水;骚穴;骚痒;骚姊姊;騷逼;騷穴;色电影;色图;色淫;色友;色诱;色欲;少妇穴;少女高潮;舌头添;舌头舔;射出来;" +
			"射精;射乳;涉毒;涉黄;涉枪;绳虐;湿穴;手淫;兽交;熟女俱乐部;双腿叉开;双腿间的禁地;爽电影;爽片;私密处;添逼;添你下面;添阴;舔xue;舔逼;舔便;" +
			"舔遍;舔肛;舔花苞;舔奶;舔弄;舔批;舔舐;舔吮;舔下面;舔穴;舔阴;偷窥;偷拍;透视;臀洞;臀沟;臀孔;臀丘;无码片;小屄;小电影;小洞;小姐;" +
			"坐台;小穴;小姨子穴;性爱;性吧;性伴侣;性电影;性服务;性服务工作者;性感;性高潮;性虎;性交;性教官;性开放的;性开放俱乐部;性奴;性虐待;" +
			"性启蒙老师;性器;性色;性色社区;性事;性学教授;性游戏;性友谊;性欲;穴洞;穴口;穴里;穴前庭;穴肉;穴穴;穴淫;亚洲色图;亞洲bt;亞洲圖區;阳具;" +
			"阳物;摇头丸;夜场兼职;夜场女模特;夜场招聘;夜场直招;夜情;夜总会公关;夜总会模特;夜总会招聘;一夜情;阴chun;阴dao;阴di;阴壁;阴部;阴纯;阴唇;" +
			"阴道;阴蒂;阴阜;阴核;阴户;阴护;阴茎;阴毛;阴丘;阴水;阴穴;陰部;陰唇;陰道;陰蒂;陰核;陰戶;陰户;陰茎;陰莖;陰毛;陰穴;婬水;淫b;淫暴;淫屄;" +
			"淫逼;淫传;淫唇;淫荡;淫蕩少婦;淫蕩丗家;淫蕩孕婦;淫道;淫电影;淫洞;淫妇;淫棍;淫秽词语;淫奸;淫间道;淫叫;淫浪;淫乱电影;淫亂;淫美贴图;" +
			"淫妹;淫靡;淫民;淫魔舞会;淫男;淫娘;淫女;淫虐;淫片;淫妻;淫情女教师;淫情贴图;淫色;淫色网站;淫声;淫兽;淫兽学园;淫术炼金士;淫水;淫贴图;淫图;淫臀;淫穴;淫液;" +
			"淫阴;淫影;淫影片;淫影院;淫欲;淫汁;有码片;有碼;幼b;幼逼;幼交;幼女;幼穴;诱惑电影;诱惑视频;诱奸;诱人双峰;玉女吹箫;玉蒲团;玉穴;欲生欲死;援交;自慰;最新黄站;" +
			"最淫官员;作爱;做ai;做爱;做愛;做鸡;日逼;G点高潮;H动漫;H漫画;P眼;SM;屄;獸交;包皮;避孕套;操屄;操蛋;操;超级性虐;成人交友;成人书库;成人图;成人用品;" +
			"臭逼;处女膜;处女终结者;床上猛男;吹气娃娃;激情陪聊;鸡八;鸡把;鸡奸;奸尸;奸幼;性交易;性经验;性;性骚扰;淫;K粉;本拉登;冰毒;病毒营销;催情药;盗窃;" +
			"盗取;东突;动乱;動乱;毒品;發票;法lun功;法轮;法轮大法;法轮功;法輪功;仿54;仿64;仿六四;仿五四;仿真假钞;仿真枪;高薪日结;假币;假钞;假钱;买卖枪支;买枪;卖枪;枪支弹药;" +
			"窃听;窃听器;窃听器材;售枪;双管立式猎枪;双管猎枪;小口径步枪;证件办理;自制枪;自制手枪;枪;海洛因;骰宝;FaLunGong;Fa Lun Gong;FLG;操;操你妈;操你奶奶;干你娘;他妈的;我操;日你妈;fuck;" +
			"操尼妈;幹你娘;逼样;草逼;草你妈;草你吗;草死;草他;草她;荡妇;狗b;狗操;狗卵子;贱逼;贱比;贱货;贱人;你妈;靠;傻B;傻逼;";

		keyStrs = GlobalTools.strToStringArray(strkey,';');
	}

	public void LoadData(Action<bool> LoadComplete)
	{
		// Queues the three config texts on the shared QueueLoader, each paired with the parser
		// that fills its table.
		Singleton<QueueLoader>.instance.PushLoader(QueueLoadData.Create(LEADER_CONFIG, ResType.TEXT_HTTP, ParseData));
		Singleton<QueueLoader>.instance.PushLoader(QueueLoadData.Create(LEADERLV_CONFIG, ResType.TEXT_HTTP, ParseData1));
		Singleton<QueueLoader>.instance.PushLoader(QueueLoadData.Create(HEROBOX_CONFIG, ResType.TEXT_HTTP, ParseData2));
	}

	public void ParseData(HResource resource)
	{
		// The resource has to be an HText. Any other type makes the cast null, and reading m_Text
		// then throws.
		m_LeaderDic = ConfigTools.ParseConfig<LeaderData>((resource as HText).m_Text);

		// Indexes jobs. Only level-1 rows qualify, and the first one met for a jobType wins. For
		// example, of two Lv 1 rows with jobType 2, whichever the dictionary enumerates first is
		// kept.
		foreach (LeaderData item in m_LeaderDic.Values) 
		{
			if (item.Lv == 1 && !LeaderTypeDic.ContainsKey (item.jobType)) 
			{
				LeaderTypeDic.Add (item.jobType, item);
			}
		}
	}

	public void ParseData1(HResource resource)
	{
		m_LeaderLvDic = ConfigTools.ParseConfig<LeaderLvData>((resource as HText).m_Text);
	}

	public void ParseData2(HResource resource)
	{
		m_HeroBoxDic = ConfigTools.ParseConfig<HeroBoxData>((resource as HText).m_Text);
	}

	public bool IsContainKeyWord(string name)
	{
		// Every term is tested as a substring, so a term hidden inside a longer name also matches.
		// A null name throws at Contains once a non-empty term is reached.
		if (keyStrs == null) return false;
		foreach(string key in keyStrs)
		{
			if (string.IsNullOrEmpty(key)) continue;
			if(name.Contains(key))
				return true;
		}
		return false;
	}

	/// <summary>
	/// Gets the tip state.
	/// </summary>
	/// <returns><c>true</c>, if tip state was gotten, <c>false</c> otherwise.</returns>
	/// <param name="type">Type.</param>
	public bool GetTipState(int type)
	{
		// An unknown id returns false instead of throwing.
		if (tipDic.ContainsKey(type))
		{
			return tipDic[type];
		}
		return false;
	}

	/// <summary>
	/// Sets the tip state.
	/// </summary>
	/// <param name="type">Type.</param>
	public void SetTipState(int type,bool isShow)
	{
		// Inserts or overwrites, so repeated updates for one id keep only the latest flag.
		if (tipDic.ContainsKey(type))
		{
			tipDic[type] = isShow;
		}
		else
		{
			tipDic.Add(type, isShow);
		}
	}

	/// <summary>
	/// Gets the HeroBoxData with the specified v.
	/// </summary>
	/// <param name="v">V.</param>
	public HeroBoxData getHeroBoxData(int v){
		// Returns null for an unknown id. Unlike GetData, it logs no warning.
		HeroBoxData data = null;
		m_HeroBoxDic.TryGetValue(v, out data);
		return data;
	}
	/// <summary>
	/// Gets the data.
	/// </summary>
	/// <returns>The data.</returns>
	/// <param name="id">Identifier.</param>
	public LeaderData GetData(int id)
	{
		LeaderData data = null;
		// A missing id logs a warning and returns null, so callers such as GetUseLeaderConfig get
		// null back.
		m_LeaderDic.TryGetValue(id,out data);
		if (data == null)
		{
			Debug.LogWarning("不存在的角色配置:"+id);
		}

		return data;
	}

	/// <summary>
	/// 角色最高等级
	/// </summary>
	/// <value>The max leader lv.</value>
	public int MaxLeaderLv
	{
		get
		{ 
			// Counts rows, so it equals the top level only when the rows cover levels 1 to N. For
			// example, 60 rows gives 60.
			return m_LeaderLvDic.Count;
		}
	}

	/// <summary>
	/// 角色配置等级
	/// </summary>
	/// <returns>The leader level config.</returns>
	/// <param name="id">Identifier.</param>
	public LeaderLvData GetLeaderLvData(int id)
	{
		LeaderLvData data = null;
		// Returns null when the level id is absent.
		m_LeaderLvDic.TryGetValue(id,out data);
		return data;
	}

	/// <summary>
	/// 获得角色列表
	/// </summary>
	/// <returns>The leader list.</returns>
	public List<LeaderS2cData> GetLeaderList()
	{
		// AddLeader appends to the list this returns.
		return roledata.leaderList;
	}

	public List<int> GetGiftList()
	{
		// Returns the field itself, so a caller that adds to it skips AddGiftId's duplicate check.
		return m_Giftlist;
	}

	/// <summary>
	/// Determines whether this instance is contain gift the specified Id.
	/// </summary>
	/// <returns><c>true</c> if this instance is contain gift the specified Id; otherwise, <c>false</c>.</returns>
	/// <param name="Id">Identifier.</param>
	public bool IsContainGift(int Id)
	{
		return m_Giftlist.Contains(Id);
	}

	/// <summary>
	/// 获得使用中的角色信息
	/// </summary>
	/// <returns>The use leader config.</returns>
	public LeaderData GetUseLeaderConfig()
	{ 
		// Resolves the current roleId through GetData, including its warning and null result when
		// that id is missing.
		return GetData(roledata.roleId);
	}

	public void SetFashionSlotId(ITEM_EFFECT_TYPE part,int configId)
	{
		// Only the four pendant slots are stored. Any other part type is ignored.
		switch (part) 
		{
		case ITEM_EFFECT_TYPE.CLOTHES_PENDANT:
			GetRoleData.clothes = configId;
			break;
		case ITEM_EFFECT_TYPE.HEAD_PENDANT:
			GetRoleData.head = configId;
			break;
		case ITEM_EFFECT_TYPE.HAND_PENDANT:
			GetRoleData.hand = configId;
			break;
		case ITEM_EFFECT_TYPE.FOOT_PENDANT:
			GetRoleData.foot = configId;
			break;
		}
	}

	public int GetFashionSlotId(ITEM_EFFECT_TYPE type)
	{
		// Returns 0 for any type outside the four pendant slots.
		int id = 0;
		switch (type) 
		{
		case ITEM_EFFECT_TYPE.CLOTHES_PENDANT:
			id = GetRoleData.clothes;
			break;
		case ITEM_EFFECT_TYPE.HEAD_PENDANT:
			id = GetRoleData.head;
			break;
		case ITEM_EFFECT_TYPE.HAND_PENDANT:
			id = GetRoleData.hand;
			break;
		case ITEM_EFFECT_TYPE.FOOT_PENDANT:
			id = GetRoleData.foot;
			break;
		}
		return id;
	}

	/// <summary>
	/// Gets the fashion slot string.通过角色id换物品
	/// </summary>
	/// <returns>The fashion slot string.</returns>
	/// <param name="type">Type.</param>
	public string GetItemStrByRoleId(ITEM_EFFECT_TYPE type,int roleId,int fid,int skillId)
	{
		// Resolves the resource string in three steps. An item id above 0 uses that item's resstr.
		// Otherwise the leader's model, head, hand or foot string for the slot is used. Last, a
		// skill card with IsChangeModel overrides the result.
		string skillIdStr = string.Empty;

		// When fid is above 0 but the item is missing, the result stays empty. The leader's part
		// string is not used as a fallback.
		if (fid > 0)
		{
			ItemData itemdata = GlobalFunctions.GetProxy<ItemProxy>().GetData(fid);
			if (itemdata != null)
				skillIdStr = itemdata.resstr;
		}
		else
		{
			LeaderData roleData = GetData(roleId);
			if (roleData != null)
			{
				if (type == ITEM_EFFECT_TYPE.CLOTHES_PENDANT)
				{
					skillIdStr = roleData.model;
				}
				else if (type == ITEM_EFFECT_TYPE.HEAD_PENDANT)
				{
					skillIdStr = roleData.head;
				}
				else if (type == ITEM_EFFECT_TYPE.HAND_PENDANT)
				{
					skillIdStr = roleData.hand;
				}
				else if (type == ITEM_EFFECT_TYPE.FOOT_PENDANT)
				{
					skillIdStr = roleData.foot;
				}
			}
		}

		// Example: a card with IsChangeModel set gives the card's model for CLOTHES_PENDANT and
		// string.Empty for HEAD_PENDANT, whatever the earlier steps chose.
		if (skillId > 0)
		{
			CardData tempCardData = GlobalFunctions.GetProxy<CardProxy>().GetData(skillId);
			if (tempCardData != null && tempCardData.IsChangeModel)
			{
				if (type == ITEM_EFFECT_TYPE.CLOTHES_PENDANT)
				{
                    skillIdStr = tempCardData.model;
				}
				else
				{
					skillIdStr = string.Empty;
				}
			}
		}

		return skillIdStr;
	}

	/// <summary>
	/// Gets the fashion slot string.
	/// </summary>
	/// <returns>The fashion slot string.</returns>
	/// <param name="type">Type.</param>
	public string GetFashionSlotStr(ITEM_EFFECT_TYPE type)
	{
		// Reads the stored item id for the slot from RoleData, or 0 for other types, and passes it
		// to the overload below.
		string skillIdStr = string.Empty;
		int id = 0;
		if (type == ITEM_EFFECT_TYPE.CLOTHES_PENDANT)
		{
			id = GetRoleData.clothes;
		}
		else if (type == ITEM_EFFECT_TYPE.HEAD_PENDANT)
		{
			id = GetRoleData.head;
		}
		else if (type == ITEM_EFFECT_TYPE.HAND_PENDANT)
		{
			id = GetRoleData.hand;
		}
		else if (type == ITEM_EFFECT_TYPE.FOOT_PENDANT)
		{
			id = GetRoleData.foot;
		}

		skillIdStr = GetFashionSlotStr(type,id);

		return skillIdStr;
	}

	/// <summary>
	/// Gets the fashion slot string.
	/// </summary>
	/// <returns>The fashion slot string.</returns>
	/// <param name="type">Type.</param>
	public string GetFashionSlotStr(ITEM_EFFECT_TYPE type,int id)
	{
		// Gives the same result as GetItemStrByRoleId(type, RoleData.roleId, id,
		// RoleData.skillCardId). An id of 0 or less falls back to the current leader's part
		// string.
		string skillIdStr = string.Empty;
		if (id > 0)
		{
			ItemData itemdata = GlobalFunctions.GetProxy<ItemProxy>().GetData(id);
			if (itemdata != null)
				skillIdStr = itemdata.resstr;
		}
		else
		{ 
			LeaderData roleData = GetData(GetRoleData.roleId);
			if (roleData != null)
			{
				if (type == ITEM_EFFECT_TYPE.CLOTHES_PENDANT)
				{
					skillIdStr = roleData.model;
				}
				else if (type == ITEM_EFFECT_TYPE.HEAD_PENDANT)
				{
					skillIdStr = roleData.head;
				}
				else if (type == ITEM_EFFECT_TYPE.HAND_PENDANT)
				{
					skillIdStr = roleData.hand;
				}
				else if (type == ITEM_EFFECT_TYPE.FOOT_PENDANT)
				{
					skillIdStr = roleData.foot;
				}
			}
		}

		// The skill card check runs last, so it overrides both the item string and the leader
		// default.
		int skillId = GetRoleData.skillCardId;
		if (skillId > 0)
		{
			CardData tempCardData = GlobalFunctions.GetProxy<CardProxy>().GetData(skillId);
			if (tempCardData != null && tempCardData.IsChangeModel)
			{
				if (type == ITEM_EFFECT_TYPE.CLOTHES_PENDANT)
				{
                    skillIdStr = tempCardData.model;
				}
				else
				{					
					skillIdStr = string.Empty;
				}
			}
		}

		return skillIdStr;
	}

	/// <summary>
	/// Gets the leader config list.
	/// </summary>
	/// <returns>The leader config list.</returns>
	public List<LeaderData> GetLeaderConfigList()
	{
		// Builds a new list on each call, in the dictionary's enumeration order.
		return m_LeaderDic.Values.ToList<LeaderData>();
	}

	public List<LeaderData> GetLeaderAllJob() 
	{
		// One level-1 row per job, as indexed by ParseData.
		return LeaderTypeDic.Values.ToList<LeaderData>();
	}

	/// <summary>
	/// 通过角色类型获得角色
	/// </summary>
	/// <returns>The leader by job type.</returns>
	/// <param name="type">Type.</param>
	public LeaderS2cData GetLeaderByJobType(int type)
	{
		// Matches owned leaders by jobType and returns null when none match. GetLeadRId and
		// AddLeader treat null as "job not owned".
		return GetLeaderList().Find(obj=>obj.jobType == type);
	}

	/// <summary>
	/// 随机获得一个未拥有的角色Id
	/// </summary>
	/// <returns>The lead r identifier.</returns>
	public int GetLeadRId()
	{
		// Collects the jobs with no owned leader and returns the Id of a random one's level-1 row.
		// It returns 0 when every job is owned or the config has not loaded. For example, 5 jobs
		// with 3 owned leaves 2 candidates, and Next(0, 2) picks index 0 or 1.
		List<LeaderData> alljob = GetLeaderAllJob ();
		List<LeaderData> unJob = new List<LeaderData> ();
		foreach (LeaderData leaderData in alljob) 
		{
			if (GetLeaderByJobType (leaderData.jobType) == null) 
			{
				unJob.Add (leaderData);
			}
		}

		if (unJob.Count > 0) 
		{
			return unJob [new System.Random ().Next (0, unJob.Count)].Id;
		}
		return 0;
	}

	//添加角色
	public bool AddLeader(LeaderS2cData data)
	{
		// At most one leader is kept per jobType. A leader whose job is already owned is dropped,
		// yet the method still returns true.
		if (GetLeaderByJobType (data.jobType) == null) 
		{
			GetLeaderList ().Add (data);
		}
		return true;
	}

	public RoleData GetRoleData
	{
		get
		{
			return roledata;
		}
		// Replaces the whole record. Anything holding the earlier RoleData keeps the old object.
		set{ roledata = value; }
	}

	public StateStorage GetStateObj
	{
		get
		{
			// Searched once and then cached. With no StateStorage in the scene this returns null,
			// the search repeats on the next access, and InitRecordRole and SaveRoleData throw
			// NullReferenceException.
			if (sobj == null)
			{
				sobj = UnityEngine.Object.FindObjectOfType<StateStorage>();
			}
			return sobj;
		}
	}
		
	public void InitRecordRole()
	{
		// Keyed by "RoleRecord" plus the login name, so each login name has its own record. When
		// LoadData returns null, a fresh RoleData is used instead.
		roledata = GetStateObj.LoadData<RoleData>("RoleRecord"+GlobalVariables.LoginName);

		if (roledata == null) 
		{
			roledata = new RoleData ();
		}
    }

	public void SaveRoleData()
	{
		// Writes under the same key InitRecordRole reads, then has CardProxy save its card record
		// as well.
		GetStateObj.SaveData<RoleData> ("RoleRecord"+GlobalVariables.LoginName, roledata);

		//卡牌
		GlobalFunctions.GetProxy<CardProxy>().SaveCardRecord ();
	}

	//错误信息
	public void S2cError(ByteArray bytes)
	{
		// The payload is one int error id, which is passed on to SendTipMsg.
		int errid = DeCodeMsg.DecodeInt (bytes);
		GlobalFunctions.SendTipMsg (errid);
	}

	//体力领取倒计时
	public void S2cPowerTime(ByteArray bytes)
	{
		GetRoleData.powerTime = DeCodeMsg.DecodeInt (bytes);
		SendNotification ("UPDATE_POWERTIME");
	}

	//角色属性改变
	public void S2cRolePro(ByteArray bytes,bool isPlay = true)
	{
		// The payload is a short count, then one short type and one int value per entry. Types 1
		// to 4 set gold, diamond, rdiamond and power. Every entry, known type or not, raises
		// UPDATE_ROLE_RESOURCE with isPlay passed through. For example, count 2 with (1, 500) and
		// (4, 30) sets gold to 500 and power to 30, sends message "1011" and raises two
		// UPDATE_ROLE_RESOURCE notifications.
		short nums = DeCodeMsg.DecodeShort (bytes);
		for (int i = 0; i < nums; i++) 
		{
			short type = DeCodeMsg.DecodeShort (bytes);
			int value = DeCodeMsg.DecodeInt (bytes);

			switch(type)
			{
			case 1:
				GetRoleData.gold = value;
				break;
			case 2:
				GetRoleData.diamond = value;
				break;
			case 3:
				GetRoleData.rdiamond = value;
				GlobalFunctions.SendNotification ("UPDATE_ROLE_RESOURCE2");
				break;
			case 4:
				GetRoleData.power = value;
				//体力变化事件
				GlobalFunctions.SendMsg("1011", null);
				break;
			}
			RoleResource role = new RoleResource();
			role.type = type;
			role.value = value;
			role.isPlay = isPlay;
			GlobalFunctions.SendNotification ("UPDATE_ROLE_RESOURCE", role);
		}
	}

	//解锁角色(做兼容使用)
	public void S2cBDUnlockRole(ByteArray bytes)
	{
		// The payload is a short count followed by that many LeaderS2cData. The ownership check
		// runs before AddLeader, so the achievement panel opens only for a job that was not owned
		// yet.
		short nums = DeCodeMsg.DecodeShort (bytes);
		for (int i = 0; i < nums; i++) 
		{
			LeaderS2cData m = NetTools.ByteArray2Object<LeaderS2cData> (bytes);
			if (GetLeaderByJobType (m.jobType) == null) 
			{
				GlobalFunctions.OpenAchPanel(m.configId,AchiType.LEADER);
			}

			AddLeader (m);
		}

		// Set once after the loop, even when the count is 0.
		SetTipState ((int)RoleProxy.TipType.JSSJ,true);
	}

	//加载角色列表
	public void S2cJobList(ByteArray bytes)
	{
		// Same count-prefixed format. AddLeader drops entries whose jobType is already owned, and
		// nothing is notified.
		short nums = DeCodeMsg.DecodeShort (bytes);
		for (int i = 0; i < nums; i++) 
		{
			LeaderS2cData m = NetTools.ByteArray2Object<LeaderS2cData> (bytes);
			AddLeader (m);
		}
	}

	//角色升级
	public void S2cRoleUpLv(ByteArray bytes)
	{
		LeaderS2cData m = NetTools.ByteArray2Object<LeaderS2cData> (bytes);
		LeaderS2cData CurrLeader = GetLeaderByJobType (m.jobType);
		// Needs the job to be owned already. An upgrade for an unowned jobType leaves CurrLeader
		// null, and this line throws.
		CurrLeader.lv = m.lv;
		CurrLeader.configId = m.configId;

		// Integer division names the event. For example, configId 305 reports "RoleUpdate_3" with
		// the new level as its value.
		DCEvent.onEvent ("RoleUpdate_" + m.configId / 100,m.lv.ToString());
		// When GetIsChose is true, roleId moves to the upgraded leader's new configId.
		if (m.GetIsChose)
		{
			GlobalFunctions.GetRoleData().roleId = m.configId;
		}
		GlobalFunctions.GetRoleData().isUpJs = false;
		SendNotification("UPDATE_ROLELV",CurrLeader);
		SendNotification("UNLOCK_ROLE",CurrLeader);

		GlobalFunctions.SendUpdteUserPro ();
	}

	//角色解锁
	public void S2cRoleUnLock(ByteArray bytes)
	{
		LeaderS2cData m = NetTools.ByteArray2Object<LeaderS2cData> (bytes);

		DCEvent.onEvent ("RoleUnLock",m.configId.ToString());

		// An already-owned jobType is ignored by AddLeader, yet UNLOCK_ROLE and the messages after
		// it still fire.
		AddLeader (m);
		SendNotification("UNLOCK_ROLE",m);
		GlobalFunctions.SendUpdteUserPro ();
		//任务事件(解锁角色)
		GlobalFunctions.SendMsg("2015", null);

		SetTipState ((int)RoleProxy.TipType.JSSJ,true);
	}

	//角色切换
	public void S2cSelectRole(ByteArray bytes)
	{
		LeaderS2cData m = NetTools.ByteArray2Object<LeaderS2cData> (bytes);
		List<LeaderS2cData> list = GetLeaderList ();
		// Clears isChose on every owned leader and sets it to 1 only where configId matches, so at
		// most one leader ends up chosen.
		foreach (LeaderS2cData data in list) 
		{ 
			data.isChose = 0;
			if (data.configId == m.configId)
			{
				data.isChose = 1;
			}
		}
		GlobalFunctions.GetRoleData ().roleId = m.configId;
		// For example, jobType 3 gives "head03".
		GlobalFunctions.GetRoleData ().headIcon = "head0"+m.jobType;
		SendNotification("UPDATE_ROLESELECT",(short)m.jobType);
	}

	//S2C 提示状态列表
	public void s2CGetTipState(ByteArray bytes)
	{
		// Each entry is an int id and a short flag, and any flag above 0 means show. A single
		// UPDATE_MAIN_GETTIP follows the whole batch.
		short nums = DeCodeMsg.DecodeShort (bytes);
		for (int i = 0; i < nums; i++) 
		{
			int id = DeCodeMsg.DecodeInt (bytes);
			bool isShow = DeCodeMsg.DecodeShort (bytes) > 0;

			SetTipState (id, isShow);
		}

		SendNotification ("UPDATE_MAIN_GETTIP");
	}

	/// <summary>
	/// Updates the name.
	/// </summary>
	/// <param name="bytes">Bytes.</param>
	public void S2cUpdateName(ByteArray bytes)
	{
		string name = DeCodeMsg.DecodeString (bytes);
		// Stored on the RoleData that GlobalFunctions.GetRoleData returns, then sent with
		// UPDATE_USERNAME.
		GlobalFunctions.GetRoleData ().name = name;
		GlobalFunctions.SendNotification ("UPDATE_USERNAME", name);
	}

	/// <summary>
	/// Updates the buy power count.
	/// </summary>
	/// <param name="bytes">Bytes.</param>
	public void S2cBuyPower(ByteArray bytes)
	{
		GlobalFunctions.GetRoleData ().buyPowerCount = DeCodeMsg.DecodeInt (bytes);
		GlobalFunctions.SendUpdteUserPro ();
	}

	/// <summary>
	/// Loads the gift list.礼包数据
	/// </summary>
	/// <param name="bytes">Bytes.</param>
	public void LoadGiftList(ByteArray bytes)
	{
		// Only adds ids. Ids already present stay, and none are removed.
		short nums = DeCodeMsg.DecodeShort (bytes);
		for (int i = 0; i < nums; i++) 
		{
			int id = DeCodeMsg.DecodeInt (bytes);
			AddGiftId (id);
		}
	}

	public void S2cBuyGif(ByteArray bytes)
	{
		// Records the id first, then opens the award panel for it and raises the notifications and
		// messages below.
		int id = DeCodeMsg.DecodeInt (bytes);
		AddGiftId (id);
		GlobalFunctions.SendUpdteUserPro ();
		GlobalFunctions.OpenPanel (WindowID.WindowID_GetGiftAwardPanel, id, false);
		GlobalFunctions.SendNotification ("UPDATE_MAINGIFT");
		GlobalFunctions.SendNotification ("UPDATE_GK_GIFTBUTTON");
		GlobalFunctions.SendNotification ("UPDATE_ATHLETICS_GIFTBUTTON");
		GlobalFunctions.SendNotification ("UPDATE_WJ_GIFTBUTTON");
		GlobalFunctions.SendMsg ("2017", null);
		GlobalFunctions.SendMsg ("1021", null);
        GlobalFunctions.SendMsg("3001", null);
	}

	public void AddGiftId(int id)
	{
		// A linear Contains check keeps the list free of duplicates.
		if (!m_Giftlist.Contains (id)) 
		{
			m_Giftlist.Add (id);
		}
	}
}
