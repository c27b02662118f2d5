/*
 * Config row types for cards, lottery draws, star rising and synthesis recipes, plus an empty
 * serializable record type. CardData stores integer scale values that its getters turn into floats
 * by dividing by 10000. Its comma-separated skill id string must be split by Init before skillList
 * returns anything but null.
 */
using System;
#region


#endregion

/// <summary>
/// Lottery config row; CardProxy.GetLData returns the first row whose lotterytype matches the
/// requested type.
/// </summary>
public class LotteryCardData:BaseConfig
{
    public int id;
    public int lotterytype;
    public int lottgroup1;
    public int lottgroupprob1;
    public int lottgroup2;
    public int lottgroupprob2;
    public int lottgroup3;
    public int lottgroupprob3;
    public int indepengroup;
    public int moneytype;
    public int moneynum;

    public LotteryCardData()
    {
    }

    public void Init()
    {

    }
}

public class CardData : BaseConfig
{
    public int id;
    public int groupId;
    public int type;
    public int star;
    public int quality;
    public string cardName;
    public string cardIcon;
    public string scriptModel;
    public string model;
    public int SwitchModel;
    public string ability;
    public string handingPoint;
    public int initMoveSpeed;
    public int initHeight;
    public int initStart;
    public int flyTimeScale;
    public int deadMoveScale;
    public int goldScale;
    public int expressionScale;
    public int unlockType;
    public string info;
    public string Image;

    public string skillId; //配置的skillid 用于判断技能图片

    public string note;

    /// <summary>
    /// Filled from skillId by Init; it stays null until Init runs.
    /// </summary>
    private int[] m_Skills;

    public CardData()
    {
    }

    public int[] skillList { get { return m_Skills; } }

    public void Init()
    {
        // Splits the comma-separated skillId string into ints through GlobalTools.
        m_Skills = GlobalTools.strToIntArray(skillId, ',');
    }

    public int GetStart
    {
        get
        {
            return star;
        }
    }
    /// <summary>
    /// Stored as an integer scaled by 10000, so a config value of 15000 yields 1.5f; the three
    /// getters below use the same scale.
    /// </summary>
    public float GetflyTimeScale
    {
        get
        {
            return flyTimeScale * 1.0f / 10000;
        }
    }

    public float GetdeadMoveScale
    {
        get
        {
            return deadMoveScale * 1.0f / 10000;
        }
    }

    public float GetgoldScale
    {
        get
        {
            return goldScale * 1.0f / 10000;
        }
    }

    public float GetexpressionScale
    {
        get
        {
            return expressionScale * 1.0f / 10000;
        }
    }

    /// <summary>
    /// 马俑是否需要判断品质切换Model
    /// </summary>
    public bool IsChangeModel
    {
        get
        {
            // Any nonzero SwitchModel counts as true, not only 1.
            return (0 != SwitchModel);
        }
    }
}

public class RisingData
{
    public int id;
    public int CardQuality; //卡牌品质
    public int CardStar; //提升星级
    public int GoldNeed; //金币消耗
    public int ExpNeed; //经验消耗值
}

public class SynthesizeData
{
    public int targetGroup;
    public int materialGroup1;
    public int materialGroup2;
    public int materialGroup3;

}
#region 本地记录

[Serializable]
public class CardRecord
{
}

#endregion
