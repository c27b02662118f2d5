/*
 * Holds the rank table loaded from Rank_Config and decodes rank-related server messages.
 * S2CRankList and S2CWJRanInfo read entries from the byte stream in a fixed order, sort them by
 * ranking, and publish them as PureMVC notifications for views. S2CRankWjPoints writes the decoded
 * points into the shared role data and then tells the endless-mode proxy to refresh.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;


public class RankProxy : Proxy, IConfigProxy
{
    public static new string Proxy_Name = "RankProxy";
    
    private const string Rank_Config = "Rank_Config";

    /// <summary>
    /// 段位表
    /// </summary>
    Dictionary<int, RankData> m_RankDic;

    public RankProxy()
        : base(Proxy_Name)
    {
    }

    /// <summary>
    /// 配置文件加载
    /// </summary>
    /// <param name="LoadComplete"></param>
    public void LoadData(System.Action<bool> LoadComplete)
    {
        Singleton<QueueLoader>.instance.PushLoader(QueueLoadData.Create(Rank_Config, ResType.Text, ParseData));
    }

    /// <summary>
    /// 解析段位信息
    /// </summary>
    /// <param name="resource">Resource.</param>
    private void ParseData(HResource resource)
    {
        m_RankDic = ConfigTools.ParseConfig<RankData>(((HText)resource).m_Text);
    }

    /// <summary>
    /// 获取段位信息
    /// </summary>
    public RankData GetRankData(int id)
    {
        RankData outData = null;
        m_RankDic.TryGetValue(id, out outData);
        return outData;
    }

    #region 协议

    /// <summary>
    /// 段位信息  有我的信息
    /// </summary>
    public void S2CRankList(UnitySocket.ByteArray bytes)
    {
        // 排名类型

        short typeId = UnitySocket.DeCodeMsg.DecodeShort(bytes);

        // Fields must be read in wire order: type, count, the player's own entry, then count list
        // entries. Reading them in any other order misaligns every later field.
        short count = UnitySocket.DeCodeMsg.DecodeShort(bytes);

        RankItemInfo self = NetTools.ByteArray2Object<RankItemInfo>(bytes);


        List<RankItemInfo> tempList = new List<RankItemInfo>();

        for (int i = 0; i < count; i++)
        {
            tempList.Add(NetTools.ByteArray2Object<RankItemInfo>(bytes));
        }

        // Sorts ascending by ranking, so rankings 3, 1, 2 come out as 1, 2, 3.
        tempList.Sort((info, info2) => info.ranking.CompareTo(info2.ranking));

        RankPanelData rankPanelData = new RankPanelData();
        rankPanelData.type = typeId;
        rankPanelData.self = self;
        rankPanelData.list = tempList;


        SendNotification("UPDATE_RANKLIST", rankPanelData);
    }

    /// <summary>
    /// 个人武技点信息
    /// </summary>
    /// <param name="bytes"></param>
    public void S2CRankWjPoints(UnitySocket.ByteArray bytes)
    {
        // The server sends total, today, then the rank. Today's value goes to wjpoints and the
        // total goes to points.
        int totalWjpoints = UnitySocket.DeCodeMsg.DecodeInt(bytes);
        int todayWjpion = UnitySocket.DeCodeMsg.DecodeInt(bytes);
        int mengzhuRank = UnitySocket.DeCodeMsg.DecodeInt(bytes);

        RoleData data = GlobalFunctions.GetRoleData();
        data.wjpoints = todayWjpion;
        data.points = totalWjpoints;
        data.rankqg = mengzhuRank; //盟主榜

        // Uses the proxy currently held by LevelCommand, cast to EndlessProxy, so it can react to
        // the updated role data.
        EndlessProxy temProxy = LevelCommand.m_Proxy as EndlessProxy;
        temProxy.OnReceivedEndlessRank();
    }

    /// <summary>
    /// 游戏武技点排行信息  自己的数据也加入列表
    /// </summary>
    /// <param name="bytes"></param>
    public void S2CWJRanInfo(UnitySocket.ByteArray bytes)
    {
        // Here the player's own entry comes before the count, unlike S2CRankList. It is also added
        // to the same list, so it is sorted in among the others rather than kept apart.
        RankItemInfo myInfo = NetTools.ByteArray2Object<RankItemInfo>(bytes); //我的武技信息

        List<RankItemInfo> tempList = new List<RankItemInfo>();
        tempList.Add(myInfo);
        short count = UnitySocket.DeCodeMsg.DecodeShort(bytes);

        for (int i = 0; i < count; i++)
        {
            tempList.Add(NetTools.ByteArray2Object<RankItemInfo>(bytes));
        }

        tempList.Sort((info, info2) => info.ranking.CompareTo(info2.ranking));
        SendNotification("UPDATE_WJRANK_INFO", tempList);
    }
    #endregion
}


public class RankData
{
    public int rankId; //等级表中的段位
    public string Rank_Name;
    public int Rank_Min;
    public int Rank_Max;
    public int Gold;
    public int Coin;
    public string Desc;
    public string Ranking_Icon;
}

/// <summary>
/// One decoded leaderboard entry. The short ranking field is the key both rank handlers sort by.
/// </summary>
public class RankItemInfo : BaseOtherPlayerInfo
{
    public int point;
    public short grade;
    public short ranking;
    public int stars;
    public int wincount; //玩家连胜次数
}
