/*
 * Loads four text config tables through the shared QueueLoader and keeps each one as a dictionary
 * keyed by id. LoadData queues the loads, and each parse callback replaces its whole dictionary
 * when its resource arrives. The getters read those dictionaries and fall back to null or 0 when
 * an id is missing, including before parsing has finished.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 处理配置相关数据的类
/// </summary>
public class PublicTConfigProxy : Proxy, IConfigProxy
{
    private const string PUBLICTEXT_CONFIG = "PublicTextConfig";

    private const string KNACK_CONFIG = "Knack_Config";

    private const string PAY_CONFIG = "PayConfig";

    private const string PUBLIC_CONFIG = "Public_config";

    public static new string Proxy_Name = "PublicTConfigProxy";

    /// <summary>
    /// Starts as an empty dictionary, so lookups made before loading finishes miss instead of
    /// throwing.
    /// </summary>
    private Dictionary<int, PublicTextData> m_PublicTextDIC = new Dictionary<int, PublicTextData>();

    private Dictionary<int, PublicData> m_PublicDIC = new Dictionary<int, PublicData>();

    private Dictionary<int, TipData> m_TipDic = new Dictionary<int, TipData>();

    private Dictionary<int, PayData> m_PayDic = new Dictionary<int, PayData>();

    public PublicTConfigProxy() : base(Proxy_Name)
    {
    }

    /// <summary>
    /// Queues the four resources in a fixed order, each with its own parse callback. The
    /// dictionaries fill in only as those callbacks run.
    /// </summary>
    public void LoadData(System.Action<bool> LoadComplete)
    {
        Singleton<QueueLoader>.instance.PushLoader(QueueLoadData.Create(PUBLICTEXT_CONFIG, ResType.Text, ParseData));
        Singleton<QueueLoader>.instance.PushLoader(QueueLoadData.Create(PUBLIC_CONFIG, ResType.Text, ParseData1));
        Singleton<QueueLoader>.instance.PushLoader(QueueLoadData.Create(KNACK_CONFIG, ResType.Text, ParseData2));
        Singleton<QueueLoader>.instance.PushLoader(QueueLoadData.Create(PAY_CONFIG, ResType.Text, ParseData3));
    }

    /// <summary>
    /// 解析公共配置.
    /// </summary>
    /// <param name="resource">Resource.</param>
    private void ParseData(HResource resource)
    {
        // Replaces the whole dictionary rather than merging into it, so a second load drops rows
        // that the new text does not contain. The cast assumes the resource was queued as
        // ResType.Text.
        m_PublicTextDIC = ConfigTools.ParseConfig<PublicTextData>(((HText)resource).m_Text);
    }

    private void ParseData1(HResource resource)
    {
        m_PublicDIC = ConfigTools.ParseConfig<PublicData>(((HText)resource).m_Text);
    }

    private void ParseData2(HResource resource)
    {
        m_TipDic = ConfigTools.ParseConfig<TipData>(((HText)resource).m_Text);
    }

    private void ParseData3(HResource resource)
    {
        m_PayDic = ConfigTools.ParseConfig<PayData>(((HText)resource).m_Text);
    }

    /// <summary>
    /// Returns null for an unknown id. Callers must check before reading fields such as GetPrice.
    /// </summary>
    public PayData GetPayData(int id)
    {
        PayData result = null;

        m_PayDic.TryGetValue(id, out result);

        return result;
    }

    /// <summary>
    /// 获取通知文本.
    /// </summary>
    /// <returns>The public text.</returns>
    /// <param name="configId">Identifier.</param>
    public PublicTextData GetPublicTextData(int configId)
    {
        PublicTextData outData;
        m_PublicTextDIC.TryGetValue(configId, out outData);
        return outData;
    }

    /// <summary>
    /// Gets the public value by identifier.
    /// </summary>
    /// <returns>The public value by identifier.</returns>
    /// <param name="id">Identifier.</param>
    public float GetPublicValueById(int id)
    {
        PublicData outDta;

        // A missing id and a row whose value is 0 both return 0.0f, so callers cannot tell them
        // apart.
        m_PublicDIC.TryGetValue(id, out outDta);

        if (outDta != null)
        {
            return outDta.value;
        }

        return 0.0f;
    }

    /// <summary>
    /// 获取随机一条小技巧text
    /// </summary>
    /// <returns>The random tip.</returns>
    public string GetRandomTip()
    {
        // Next(1, Count + 1) picks from 1 to Count inclusive, so with 5 tips it yields 1 to 5. Tip
        // ids must run from 1 without gaps; any missing id makes the lookup miss and return null.
        // With no tips, Next(1, 1) returns 1, the lookup misses, and the result is null.
        int random = new System.Random().Next(1, m_TipDic.Count + 1);

        TipData outData = null;

        m_TipDic.TryGetValue(random, out outData);

        if (outData != null)
        {
            return outData.desc;
        }

        return null;
    }
}
