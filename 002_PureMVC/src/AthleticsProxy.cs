/*
 * Serves the arena mode: it loads a lottery config text into a dictionary and decodes server
 * messages from a ByteArray into role data, panels and notifications. Each decoder reads fields in
 * a fixed order from the shared ByteArray, so every read sequence must match the server's field
 * layout exactly. The level hooks extend the base proxy: entering requests a scene load, init sets
 * deadLimit to 0 and opens the level panel, and the level result sends the score to the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
public class AthleticsProxy : BaseLevelProxy, IConfigProxy
{
    private const string ATHLETICS_CONFIG = "Athletics_config";
    public static string Proxy_Name = "AthleticsProxy";

    /// <summary>
    /// Replaced as a whole by ParseData; until loading finishes it stays empty, so GetData logs an
    /// error and returns null for every id.
    /// </summary>
    private Dictionary<int, ArenaLotteryConfig> m_ArenaLotteryDataDic = new Dictionary<int, ArenaLotteryConfig>();

    public AthleticsProxy()
        : base(Proxy_Name)
    {
    }

    /// <summary>
    /// Queues the config text for loading; ParseData runs as the loader callback once the resource
    /// arrives.
    /// </summary>
    public void LoadData(Action<bool> LoadComplete)
    {
        Singleton<QueueLoader>.instance.PushLoader(QueueLoadData.Create(ATHLETICS_CONFIG, ResType.Text, ParseData));
    }

    public void ParseData(HResource resource)
    {
        m_ArenaLotteryDataDic = ConfigTools.ParseConfig<ArenaLotteryConfig>((resource as HText).m_Text);
    }

    public ArenaLotteryConfig GetData(int Id)
    {
        ArenaLotteryConfig temp = null;
        // On a miss TryGetValue leaves temp null, so an unknown id is logged and null is returned;
        // callers must check for null.
        m_ArenaLotteryDataDic.TryGetValue(Id, out temp);
        if (temp == null)
        {
            Debug.LogError("不存在的抽奖配置:" + Id);
        }
        return temp;
    }

    public List<ArenaLotteryConfig> GetLotteryListByGroudId(int id)
    {
        // Scans every entry linearly; returns an empty list when no entry has this group.
        return m_ArenaLotteryDataDic.Values.ToList().FindAll(obj => obj.group == id);
    }

    public override void EnterLevelScene(LevelData data = null)
    {
        base.EnterLevelScene(data);
        LevelDataProxy levelProxy = GlobalFunctions.GetProxy<LevelDataProxy>();
        // The scene id from the level data is resolved through LevelDataProxy, and the result is
        // sent along with START_LOAD_SCENE.
        SceneData sceneData = levelProxy.GetSceneData(data.sceneId);
        SendNotification("START_LOAD_SCENE", sceneData);
    }

    public override void InitLevelScene()
    {
        base.InitLevelScene();
        deadLimit = 0;
        GlobalFunctions.OpenPanel(WindowID.WindowID_LevelPanel);
    }

    public void GetPkResult(UnitySocket.ByteArray bytes)
    {
        AthleticsPanelInfo athleticsinfo = new AthleticsPanelInfo();
        // Read order: short pkType, two strings (icon, name), int score, short computer flag, long
        // reward id, then two ints for the gold and diamond victory counts.
        athleticsinfo.pkType = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        // The player's own score comes from the local m_ScoreNum, not from the message.
        athleticsinfo.selfScore = Convert.ToInt32(m_ScoreNum);
        athleticsinfo.otherHeadIcon = UnitySocket.DeCodeMsg.DecodeString(bytes);
        athleticsinfo.otherName = UnitySocket.DeCodeMsg.DecodeString(bytes);
        athleticsinfo.otherScore = UnitySocket.DeCodeMsg.DecodeInt(bytes);
        // Only the value 1 marks the opponent as a computer; any other value means false.
        athleticsinfo.isComputer = UnitySocket.DeCodeMsg.DecodeShort(bytes) == 1 ? true : false;
        athleticsinfo.rewardId = UnitySocket.DeCodeMsg.DecodeLong(bytes);
        GlobalFunctions.GetRoleData().athleticsGoldVictoryTimes = UnitySocket.DeCodeMsg.DecodeInt(bytes);
        GlobalFunctions.GetRoleData().athleticsDiamondVictoryTimes = UnitySocket.DeCodeMsg.DecodeInt(bytes);
        GlobalFunctions.OpenPanel(WindowID.WindowID_AthleticsResultPanel, athleticsinfo);
        SendNotification("UNLOAD_SCENE");  
    }

    public void GetPkLog(UnitySocket.ByteArray bytes)
    {
        // Count prefix; each PkLog is then deserialized from the same stream in turn, and a count
        // of zero or less yields an empty list.
        short temp = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        List<PkLog> logList = new List<PkLog>();
        for (int i = 0; i < temp; i++)
        {
            logList.Add(NetTools.ByteArray2Object<PkLog>(bytes));
        }
        GlobalFunctions.OpenPanel(WindowID.WindowID_AthleticsLogPanel, logList);
    }

    public override void StartLevelResult(int result)
    {
        base.StartLevelResult(result);
        GlobalFunctions.SendMsg("8005", Convert.ToInt32(m_ScoreNum));
        
    }

    public void MatchResult(UnitySocket.ByteArray bytes)
    {
        // The opponent info follows only when the flag is 1; otherwise nothing more is read and no
        // notification is sent.
        bool temp = UnitySocket.DeCodeMsg.DecodeShort(bytes) == 1 ? true : false;
        if (temp)
        {
            BaseOtherPlayerInfo info = NetTools.ByteArray2Object<BaseOtherPlayerInfo>(bytes);
            SendNotification("ATHLETICS_MATCHOK", info);
        }
    }

    public void EnterPkRoom(UnitySocket.ByteArray bytes)
    {
        RoleData data = GlobalFunctions.GetRoleData();
        data.athleticsGoldTimes = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        data.athleticsDiamondTimes = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        short temp = UnitySocket.DeCodeMsg.DecodeShort(bytes);  
        GlobalFunctions.OpenPanel(WindowID.WindowID_AthleticsMatchPanel, temp);
        // Runs after both ticket counts have been written into the role data.
        GlobalFunctions.SendUpdteUserPro();
    }

    /// <summary>
    /// 竞技场抽奖实例
    /// </summary>
    /// <param name="bytes"></param>
    public void S2cAthleticsLotteryInfo(UnitySocket.ByteArray bytes)
    {
        short hzcount = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        int rdiamond = UnitySocket.DeCodeMsg.DecodeInt(bytes);
        // The short count is widened into an int array in the order {hzcount, rdiamond}.
        GlobalFunctions.OpenPanel(WindowID.WindowID_DialPanel, new int[] { hzcount, rdiamond});
    }

    /// <summary>
    /// 抽模奖回调
    /// </summary>
    /// <param name="bytes"></param>
    public void S2cAthleticsLottery(UnitySocket.ByteArray bytes)
    {
        short hzcount = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        short index = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        int itemId = UnitySocket.DeCodeMsg.DecodeInt(bytes);
        int count = UnitySocket.DeCodeMsg.DecodeInt(bytes);
        int rdiamond = UnitySocket.DeCodeMsg.DecodeInt(bytes);
        GlobalFunctions.GetRoleData().rdiamond = rdiamond;
        GlobalVariables.IsNeedShowSignIn = false;

        List<int> list = new List<int>();
        // Picks the reward type code: ids 1 to 3 give 1; any other id gives 8 if ItemProxy knows
        // it, else 7. For example, itemId 5 with no ItemProxy entry yields the list [7].
        if (itemId == 1 || itemId == 2 || itemId == 3)//道具 金币
        {
            list.Add(1);//type 1 
        }
        else
        {
            ItemData isWuqi = GlobalFunctions.GetProxy<ItemProxy>().GetData(itemId);
            if (isWuqi != null)//武器激活卡
            {
                list.Add(8);//type 8
            }
            else//武器转换卡
            {
                list.Add(7);//type 7
            }
        }
        LotteryInfo info = new LotteryInfo { hzcount = hzcount, index = index, itemId = itemId, count = count, bytes = bytes };
        info.list.AddRange(list);
        // The resource update notification goes out before the lottery notification that carries
        // the result.
        GlobalFunctions.SendNotification("UPDATE_ROLE_RESOURCE2");
        GlobalFunctions.SendNotification("ATHLETICS_LOTTERY", info);
    }

    public override void OnAppPauseOperate()
    {
        // Ends the level with OnDeadLevelEnd(0) only when both m_bStart and m_bIsRun are set.
        if (m_bStart && m_bIsRun)
        {
            OnDeadLevelEnd(0);
        }
    }
}

/// <summary>
/// Carries one lottery draw with ATHLETICS_LOTTERY; the constructor creates the list, so it is
/// never null.
/// </summary>
public class LotteryInfo
{
    public int hzcount;
    public int index;
    public int itemId;
    public int count;
    public UnitySocket.ByteArray bytes;
    public List<int> list;

    public LotteryInfo()
    {
        list = new List<int>();
    }
}

/// <summary>
/// 对战日志
/// </summary>
public class PkLog
{
    //对局ID
    public long pkId;
    //对手登录名
    public string playerName;
    //赢或输
    public short winOrLose;
    //pk方式（1：普通赛，2：钻石赛）
    public short pkType;
    //对手得分
    public int playerScore;
    //自身得分
    public int selfScore;

    public PkLog()
    {
    }
}
/// <summary>
/// 竞技场抽奖项配置
/// </summary>
public class ArenaLotteryConfig : BaseConfig
{
    public int Id;

    /// <summary>
    /// GetLotteryListByGroudId selects entries by matching this field.
    /// </summary>
    public int group;

    public int quality;

    public int itemId;

    public int itemCount;

    public string card;

    public int pro;

    public int pro2;

    public ArenaLotteryConfig()
    {

    }

    public void Init()
    {

    }

}
