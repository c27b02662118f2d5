/*
 * Loads unlock configuration from a queued text resource into a dictionary with integer keys and
 * answers lookups, logging an error for any unknown id; UnlockData holds one row.
 */
using System.Collections.Generic;

public class UnlockProxy : PureMVC.Patterns.Proxy, IConfigProxy
{
    public static string Proxy_Name = "UnlockProxy";
    private const string UNLOCK_CONFIG = "Unlock_Config";
    private Dictionary<int, UnlockData> m_UnlockDataDic;

    public UnlockProxy() : base(Proxy_Name)
    {
        // Starts empty, so a lookup before the config is parsed logs an error and returns null
        // rather than throwing.
        m_UnlockDataDic = new Dictionary<int, UnlockData>();
    }

    public UnlockData GetUnlockData(int id)
    {
        UnlockData data = null;
        m_UnlockDataDic.TryGetValue(id, out data);
        if (data == null)
        {
            Debug.LogError("不存在的解锁配置:" + id);
        }

        return data;
    }

    public void LoadData(System.Action<bool> LoadComplete)
    {
        Singleton<QueueLoader>.instance.PushLoader(QueueLoadData.Create(UNLOCK_CONFIG, ResType.Text, ParseUnlockData));
    }

    public void ParseUnlockData(HResource resource)
    {
        // Replaces the whole dictionary rather than merging into it.
        m_UnlockDataDic = ConfigTools.ParseConfig<UnlockData>((resource as HText).m_Text);
    }
}
public class UnlockData
{
    public int id;//解锁ID
    public int type;//解锁类型
                    //1：玩家等级1：展示英雄id
    public int param1;//参数
    public int param2;//0：默认图标1：解锁失败显示红色图标
    public int param3;
    public string desc;
}
