/*
 * Loads the version table from a queued text resource and returns rows by id; each VersionData
 * pairs an integer id with a version string.
 */
using System.Collections.Generic;

public class VersionProxy : PureMVC.Patterns.Proxy, IConfigProxy
{
    public static string Proxy_Name = "VersionProxy";
    private const string VERSION_CONFIG = "Version";
    private Dictionary<int, VersionData> m_VersionDic;

    public VersionProxy() : base(Proxy_Name)
    {
        // Starts empty, so GetData before loading returns null.
        m_VersionDic = new Dictionary<int, VersionData>();
    }

    public void LoadData(System.Action<bool> LoadComplete)
    {
        Singleton<QueueLoader>.instance.PushLoader(QueueLoadData.Create(VERSION_CONFIG, ResType.Text, OnVersionConfigLoaded));
    }

    private void OnVersionConfigLoaded(HResource obj)
    {
        m_VersionDic = ConfigTools.ParseConfig<VersionData>((obj as HText).m_Text);
    }

    public VersionData GetData(int id)
    {
        VersionData data = null;
        // An unknown id returns null and no error is logged.
        m_VersionDic.TryGetValue(id, out data);
        return data;
    }
}

public class VersionData
{
    public int id;
    public string versionStr;
}
