/*
 * Holds enemy config rows keyed by id. LoadData queues the Enemy text config, and its parser
 * replaces the dictionary; until that runs the dictionary is empty and every lookup fails.
 */
#region

using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

#endregion

public class EnemyProxy : Proxy, IConfigProxy
{
    public static string Proxy_Name = "EnemyProxy";
    private const string ENEMY_CONFIG = "Enemy";

    Dictionary<int, EnemyData> m_EnemyDataDic;

    public EnemyProxy()
        : base(Proxy_Name)
    {
        m_EnemyDataDic = new Dictionary<int, EnemyData>();
    }

    public EnemyData GetEnemyData(int enemyId)
    {
        EnemyData data = null;
        // A missing id logs an error and returns null.
        m_EnemyDataDic.TryGetValue(enemyId, out data);
        if (null == data)
        {
            Debug.LogError("不存在的敌方配置:" + enemyId);
        }
        return data;
    }

    public void LoadData(Action<bool> LoadComplete)
    {
        Singleton<QueueLoader>.instance.PushLoader(QueueLoadData.Create(ENEMY_CONFIG, ResType.ResType_Txt, ParseEnemyData));
    }

    public void ParseEnemyData(HResource resource)
    {
        m_EnemyDataDic = ConfigTools.ParseConfig<EnemyData>((resource as HText).m_Text);
    }
}
