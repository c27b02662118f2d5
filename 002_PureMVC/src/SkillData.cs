/*
 * Loads skill configuration from a queued text resource into a dictionary with integer keys and
 * serves lookups; SkillData holds one row's fields.
 */
using System.Collections.Generic;

public class SkillProxy : PureMVC.Patterns.Proxy, IConfigProxy
{
    public static string Proxy_Name = "SkillProxy";
    private const string SKILL_CONFIG = "Skill_Config";
    private Dictionary<int, SkillData> m_SkillDataDic;

    public SkillProxy() : base(Proxy_Name)
    {
        // Starts empty, so a lookup before parsing logs an error and returns null instead of
        // throwing; ParseSkillData later replaces the whole dictionary.
        m_SkillDataDic = new Dictionary<int, SkillData>();
    }

    public SkillData GetSkillData(int taskId)
    {
        SkillData data = null;
        // The parameter named taskId is used as the skill key; a miss logs an error and returns
        // null.
        m_SkillDataDic.TryGetValue(taskId, out data);
        if (data == null)
        {
            Debug.LogError("不存在的技能配置:" + taskId);
        }

        return data;
    }

    public void LoadData(System.Action<bool> LoadComplete)
    {
        Singleton<QueueLoader>.instance.PushLoader(QueueLoadData.Create(SKILL_CONFIG, ResType.Text, ParseSkillData));
    }

    public void ParseSkillData(HResource resource)
    {
        m_SkillDataDic = ConfigTools.ParseConfig<SkillData>((resource as HText).m_Text);
    }
}
public class SkillData
{
    public int id;      //技能ID
    public string skillName;    //技能名字
    public int level;                   //技能等级
    public int type;
    public string resultType;
    public float resultNum;
    public float cdTime;          //道具使用间隔时间
    public string info;        //技能描述
    public string skillEffect;    //技能释放特效
    public string hitEffect;      //技能命中特效
    public string bulletEffect;     //子弹特效
    public int priority;    //道具出现权重
}
