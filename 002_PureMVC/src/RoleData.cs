/*
 * Serializable player state: resources, equipped card ids, appearance slots, one-time progress
 * flags, and lists of owned items and leaders. RoleItemData and LeaderS2cData are also marked
 * Serializable, which BinaryFormatter requires for the list contents. RoleResource and
 * BaseOtherPlayerInfo hold plain fields for a resource change and for another player's look.
 */
using System.Collections.Generic;

[System.Serializable]
public class RoleData
{
    public long id;
    public int power;					//当前体力值
    public int gold;           //玩家金币数量
    public int diamond;        //玩家钻石数量
    public int rdiamond;        //荣光钻石数量
    public int mountCardId;      //坐骑卡牌配置Id
    public int skillCardId;      //技能辅助卡上阵配置Id
    public int petCardId;   //宠物卡牌配置Id
    public int roleId;            //修改形象：默认-1
    public int powerTime;      //体力恢复剩余时间（秒）
    public int level;        //等级
    public int exp;       //原来经验值
    public string name;        //玩家角色昵称
    public string headIcon;        //头像icon
    public int points;
    public int wjpoints;        //无敬积分
    public int rankqg;       //玩家在排行榜中的排名
    public int clothes;         //修改服装：默认-1
    public int head;         //修改发饰及脸饰：默认-1
    public int hand;            //修改手饰 ：默认-1
    public int foot;            //修改鞋饰：默认-1
    public short athleticsGoldTimes;        //通天塔能通过的关卡--金币通关
    public int athleticsGoldVictoryTimes;   //通天塔已通关次数--金币
    public short athleticsDiamondTimes;     //通天塔能通过的关卡--钻石通关
    public int athleticsDiamondVictoryTimes;//通天塔已通关次数--钻石

    public bool vip;//是否购买过VIP
    public bool isFirstLogin;//是否是第一次登陆	
    public bool isFck;//是否免费抽过卡
    public bool isUpkp;//是否升级过卡牌
    public bool isUpJs;//是否升级过技能
    public bool isBuyhj;//是否有VIP过				
    public int nextStartId;//是否有需要开启的剧情 有-关卡ID

    public int buyPowerCount;//购买体力次数
    public int mffhCount;
    public List<RoleItemData> itemList;
    public List<LeaderS2cData> leaderList;

    /// <summary>
    /// Both lists start empty rather than null, so code can add items or leaders right after
    /// construction.
    /// </summary>
    public RoleData()
    {
        itemList = new List<RoleItemData>();
        leaderList = new List<LeaderS2cData>();
    }
}

public class RoleResource
{
    public int type;
    public int value;
    public bool isPlay;
}
[System.Serializable]
public class LeaderS2cData
{
    public int configId;
    public int jobType;       //前端不用判断直接发服务器
    public int lv;
    public short isChose;
    public bool GetIsChose
    {
        get
        {
            // Only the exact value 1 marks the leader as chosen; any other value, such as 2, reads
            // as false.
            return isChose == 1;
        }
    }
}

public class BaseOtherPlayerInfo
{
    /// <summary>
    /// The card and appearance fields share names with RoleData's, but level is a short here.
    /// </summary>
    public int roleId;
    public string name;
    public short lv;
    public string headicon;
    public int mountCardId;
    public int petCardId;
    public int skillCardId;
    public int clothes;
    public int head;
    public int hand;
    public int foot;
}
