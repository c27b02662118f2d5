/*
 * Checks a remote version file and downloads changed resource files into the local cache before
 * letting loading continue. CheckVersion reads the stored version record, or a built-in default,
 * into the local and cache configs, makes sure the cached resource list exists, and fetches the
 * remote config from the cached download URL. LoadRemoteConfigComplete compares game, program and
 * resource versions. Only a resource version change leads on to LoadRemoteResInfoComplete, which
 * diffs the remote resource list against the cached one by MD5. StartUpdateRes then downloads
 * every changed file at once, and completing the size total rewrites the cached list and version
 * record. Every path ends in FinishLoad, which runs the caller's callback once.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public class DLC : MonoBehaviour
{
    Dictionary<string, string> m_LocalConfig;
    /// <summary>
    /// m_LocalConfig and m_CacheConfig are both filled from the same stored record. Version
    /// comparisons use m_CacheConfig against m_RemoteConfig.
    /// </summary>
    Dictionary<string, string> m_CacheConfig;
    Dictionary<string, string> m_RemoteConfig;
    Dictionary<string, ResourceInfo> m_LocalResDic;
    Dictionary<string, ResourceInfo> m_RemoteResDic;

    /// <summary>
    /// Relative paths of resources that are new or whose MD5 differs, as built by CompareResInfo.
    /// </summary>
    List<string> m_UpdateResList;

    #region define
    string GAME_VERSION = "GAME_VERSION";
    string PROGRAM_VERSION = "PROGRAM_VERSION";
    string RES_VERSION = "RES_VERSION";
    string RES_DOWNLOAD_URL = "RES_DOWNLOAD_URL";
    string APP_DOWNLOAD_URL = "APP_DOWNLOAD_URL";
    string m_strConfigFile = "config.txt";
    string m_strResourceFile = "resource.txt";
    #endregion

    System.Action m_PreLoadFinish;

    /// <summary>
    /// Running and expected totals of the fileSize values of the files being downloaded, sent with
    /// each progress notification.
    /// </summary>
    long nowKb = 0;
    long allKb = 0;
    public void CheckVersion(System.Action action)
    {
        try
        {
            m_LocalConfig = new Dictionary<string, string>();
            m_CacheConfig = new Dictionary<string, string>();
            m_RemoteConfig = new Dictionary<string, string>();

            m_LocalResDic = new Dictionary<string, ResourceInfo>();
            m_RemoteResDic = new Dictionary<string, ResourceInfo>();

            // Stored so the asynchronous steps can run it when they end.
            m_PreLoadFinish = action;
            string content = string.Empty;
            StateStorage sobj = FindObjectOfType(typeof(StateStorage)) as StateStorage;
            if (sobj != null)
            {
                content = sobj.LoadData<string>("RECORDVERSION");
            }
            // With no stored record, a built-in default supplies the versions and the download
            // URL.
            if (string.IsNullOrEmpty(content))
            {
                content = "GAME_VERSION=1.0\r\nPROGRAM_VERSION=1.0\r\nRES_VERSION=1.0\r\nRES_DOWNLOAD_URL=http://192.168.0.218/";
            }

            ReadLocalConfig(content);

            ReadCacheConfig(content);

            // 写资源文件
            bool IsNeedCreateRes = false;
            string cachePath = GetCacheURL(m_strResourceFile);
            // A missing cache list is created empty, so every remote resource later counts as new.
            if (!File.Exists(cachePath))
            {
                IsNeedCreateRes = true;
            }
            if (IsNeedCreateRes)
            {
                byte[] content1 = UTF8Encoding.UTF8.GetBytes(string.Empty);
                FileTools.WriteFile(content1, GetCacheURL(m_strResourceFile));
            }


            string cacheurl = string.Empty;
            // The remote config is fetched from the URL in the stored record, not from a constant.
            m_CacheConfig.TryGetValue(RES_DOWNLOAD_URL, out cacheurl);
            WWW www = new WWW(cacheurl + m_strConfigFile);
            StartCoroutine(LoadRemoteConfigComplete(www));
        }
        catch (System.Exception e)
        {
            // Any exception here still releases the caller through FinishLoad. This includes
            // Dictionary.Add throwing on a duplicate key in the stored record.
            Debug.LogError("error:" + e.ToString());
            FinishLoad();
        }
    }

    IEnumerator LoadRemoteConfigComplete(WWW www)
    {
        yield return www;
        bool isError = false;
        // Every one of these checks has the same outcome: the caller is released without updating.
        if (www == null)
        {
            isError = true;
        }
        else if (!string.IsNullOrEmpty(www.error))
        {
            isError = true;
        }
        else if (www.bytes == null)
        {
            isError = true;
        }
        else if (www.progress < 1.0f)
        {
            isError = true;
        }
        else if (www.size <= 0)
        {
            isError = true;
        }

        if (isError)
        {
            FinishLoad();
        }
        else
        {
            string wstr = www.text;
            TSFLineIterator iterator = null;
            int lines = 0;
            TabSplitFile tsf = new TabSplitFile(wstr);
            while ((iterator = tsf.GetNext()) != null)
            {
                string str = iterator.GetString();

                // Only the first two '=' pieces are used, so any text after a second '=' is
                // dropped.
                string[] param = str.Split(new char[] { '=' });

                if (param.Length > 1)
                {
                    string key = param[0];
                    string value = param[1];

                    // A GAME_VERSION value is spread over three keys by its dotted parts. For
                    // example, 2.3.5 gives GAME_VERSION 2, PROGRAM_VERSION 3 and RES_VERSION 5.
                    // Parts past the third are ignored, and later lines can overwrite these keys.
                    if (key == GAME_VERSION)
                    {
                        string[] values = value.Split(new char[] { '.' });
                        string[] keys = new string[] { GAME_VERSION, PROGRAM_VERSION, RES_VERSION };
                        for (int i = 0; i < values.Length && i < keys.Length; i++)
                        {
                            m_RemoteConfig[keys[i]] = values[i];
                        }
                    }
                    else
                    {
                        m_RemoteConfig[param[0]] = param[1];
                    }
                }

                lines++;
            }


            // The remote values are recorded in the same key=value line format that CheckVersion
            // parses.
            m_RecordVersion = string.Join("\r\n", m_RemoteConfig.Select(kv => kv.Key + "=" + kv.Value).ToArray());
            StateStorage sobj = FindObjectOfType(typeof(StateStorage)) as StateStorage;
            // Saved here only when the resource version is unchanged. Otherwise FinishLoad saves
            // it once downloads complete.
            if (sobj != null && CheckValueInDictionary(RES_VERSION, m_CacheConfig, m_RemoteConfig))
            {
                sobj.SaveData<string>("RECORDVERSION", m_RecordVersion);
            }

            // Resource downloads cannot handle a game or program version change, so loading ends
            // with only a warning.
            if (!CheckValueInDictionary(GAME_VERSION, m_CacheConfig, m_RemoteConfig) ||
                !CheckValueInDictionary(PROGRAM_VERSION, m_CacheConfig, m_RemoteConfig))
            {
                Debug.LogWarning("need update game apk");
                FinishLoad();
            }
            else if (!CheckValueInDictionary(RES_VERSION, m_CacheConfig, m_RemoteConfig))
            {
                string resPath = GetCacheURL(m_strResourceFile);
                // Fills m_LocalResDic from the cached list before the remote list arrives, so
                // CompareResInfo can diff the two.
                ReadLocalResInfo(resPath);

                string remoteResPath = string.Empty;
                m_CacheConfig.TryGetValue(RES_DOWNLOAD_URL, out remoteResPath);
                WWW reswww = new WWW(remoteResPath + m_strResourceFile);
                StartCoroutine(LoadRemoteResInfoComplete(reswww));
            }
            else
            {
                FinishLoad();
            }
        }
    }
    string ResSourceContent;
    string m_RecordVersion;
    IEnumerator LoadRemoteResInfoComplete(WWW www)
    {
        yield return www;
        bool isError = false;
        if (www == null)
        {
            isError = true;
        }
        else if (!string.IsNullOrEmpty(www.error))
        {
            isError = true;
        }
        else if (www.bytes == null)
        {
            isError = true;
        }
        else if (www.progress < 1.0f)
        {
            isError = true;
        }
        else if (www.size <= 0)
        {
            isError = true;
        }

        if (isError)
        {
            FinishLoad();
        }
        else
        {
            ResSourceContent = www.text;
            // An empty remote list ends loading without touching the cache.
            if (string.IsNullOrEmpty(ResSourceContent)) { FinishLoad(); yield break; }
            TSFLineIterator iterator = null;
            TabSplitFile tsf = new TabSplitFile(ResSourceContent);
            while ((iterator = tsf.GetNext()) != null)
            {
                string relativePath = iterator.GetString();
                string md5 = iterator.GetString();
                int filesize = iterator.GetInt();
                                
                // Paths that are rooted, contain invalid characters or have a '..' segment are
                // skipped. For duplicate paths, the first line wins.
                if (IsRelativeResourcePath(relativePath) && !m_RemoteResDic.ContainsKey(relativePath))
                {
                    ResourceInfo info = new ResourceInfo();
                    info.relativePath = relativePath;
                    info.md5Code = md5;
                    info.fileSize = filesize;
                    m_RemoteResDic[relativePath] = info;
                }
            }


            m_UpdateResList = CompareResInfo();
            // With nothing changed, the cached list is left as it is and no version record is
            // saved here.
            if (m_UpdateResList.Count > 0)
            {
                StartUpdateRes();
            }
            else
            {
                FinishLoad();
            }
        }
    }


    /// <summary>
    /// The callback is cleared after it runs, so it fires at most once. The strRes branch still
    /// runs on every call that passes content.
    /// </summary>
    void FinishLoad(string strRes = "")
    {
        if (m_PreLoadFinish != null)
        {
            m_PreLoadFinish();
            m_PreLoadFinish = null;
        }
        // Content is passed only when the download total is reached. It replaces the cached list
        // so the next run compares against it, and the new version record is stored.
        if (!string.IsNullOrEmpty(strRes))
        {
            string path = GetCacheURL(m_strResourceFile);
            if (File.Exists(path))
            {
                File.Delete(path);
            }

            // 写资源文件
            FileTools.Write(path, strRes);
            StateStorage sobj = FindObjectOfType(typeof(StateStorage)) as StateStorage;
            if (sobj != null)
            {
                sobj.SaveData<string>("RECORDVERSION", m_RecordVersion);
            }
        }
    }

    void StartUpdateRes()
    {
        string cachePath = string.Empty;
        m_CacheConfig.TryGetValue(RES_DOWNLOAD_URL, out cachePath);
        // All downloads start together. allKb is complete before any coroutine resumes, because
        // each one first yields on its request.
        foreach (string key in m_UpdateResList)
        {
            if (m_RemoteResDic.ContainsKey(key))
            {
                ResourceInfo info = m_RemoteResDic[key];
                allKb += info.fileSize;
                StartCoroutine(DownloadRes(info, cachePath));
            }
        }
    }
    IEnumerator DownloadRes(ResourceInfo info, string url)
    {
        using (WWW www = new WWW(url + info.relativePath))
        {
            yield return www;
            // Downloads can finish in any order, so completion is detected by the size total
            // rather than by counting files.
            if (string.IsNullOrEmpty(www.error))
            {
                // 下载显示下载进度
                string path = GetCacheURL(info.relativePath);
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                FileTools.WriteFile(www.bytes, path);
                nowKb += info.fileSize;
                GlobalFunctions.SendNotification("UPDATE_DOWNLOAD_PROGRESS", new long[] { nowKb, allKb });
                // Example: sizes 40 and 60 give allKb 100. After both succeed, nowKb is 100 and
                // the new list is committed.
                if (nowKb >= allKb)
                {
                    FinishLoad(ResSourceContent);
                }
            }
            else
            {
                // Releases the caller without adding this file's size to nowKb.
                FinishLoad();
            }
        }
    }

    /// <summary>
    /// Returns keys that are present remotely but missing locally, or that have a different MD5.
    /// Entries found only in the local list are ignored.
    /// </summary>
    List<string> CompareResInfo()
    {
        List<string> updatePathKey = new List<string>();

        ResourceInfo localInfo = null;
        ResourceInfo remoteInfo = null;
        foreach (string key in m_RemoteResDic.Keys)
        {
            m_LocalResDic.TryGetValue(key, out localInfo);
            m_RemoteResDic.TryGetValue(key, out remoteInfo);

            if (m_LocalResDic.ContainsKey(key))
            {
                if (!localInfo.md5Code.Equals(remoteInfo.md5Code))
                {
                    updatePathKey.Add(key);
                }
            }
            else
            {
                updatePathKey.Add(key);
            }
        }

        return updatePathKey;
    }

    void ReadLocalConfig(string content)
    {
        string r = "\r";
        string n = "\n";
        string rn = "\r\n";
        // If the text has no '\r', or has one only at index 0, bare '\n' breaks are widened to
        // '\r\n' before TabSplitFile splits it.
        if (content.IndexOf(r) <= 0)
        {
            content = content.Replace(n, rn);
        }

        TSFLineIterator iterator = null;
        TabSplitFile tsf = new TabSplitFile(content);
        while ((iterator = tsf.GetNext()) != null)
        {
            string str = iterator.GetString();
            if (!string.IsNullOrEmpty(str))
            {
                string[] param = str.Split(new char[] { '=' });
                if (param.Length > 1)
                {
                    // Dictionary.Add throws on a repeated key; CheckVersion catches this and ends
                    // loading.
                    m_LocalConfig.Add(param[0], param[1]);
                }
            }
        }
    }
    void ReadCacheConfig(string content)
    {
        string r = "\r";
        string n = "\n";
        string rn = "\r\n";
        if (content.IndexOf(r) <= 0)
        {
            content = content.Replace(n, rn);
        }

        TSFLineIterator iterator = null;
        TabSplitFile tsf = new TabSplitFile(content);
        while ((iterator = tsf.GetNext()) != null)
        {
            string str = iterator.GetString();
            if (!string.IsNullOrEmpty(str))
            {
                string[] param = str.Split(new char[] { '=' });
                if (param.Length > 1)
                {
                    m_CacheConfig.Add(param[0], param[1]);
                }
            }
        }
    }
    void ReadLocalResInfo(string resPath)
    {
        // CheckVersion creates this file if it is missing, before this method runs.
        StreamReader sr = new StreamReader(resPath);
        string content = sr.ReadToEnd();
        sr.Close();

        TSFLineIterator iterator = null;
        TabSplitFile tsf = new TabSplitFile(content);
        while ((iterator = tsf.GetNext()) != null)
        {
            string relativePath = iterator.GetString();
            string md5 = iterator.GetString();
            int filesize = iterator.GetInt();
            if (!m_LocalResDic.ContainsKey(relativePath))
            {
                ResourceInfo info = new ResourceInfo();
                info.relativePath = relativePath;
                info.md5Code = md5;
                info.fileSize = filesize;
                m_LocalResDic[relativePath] = info;
            }
        }
    }

    /// <summary>
    /// Deletes every subdirectory recursively and every file inside path, but keeps path itself. A
    /// missing directory is left alone.
    /// </summary>
    void ClearDirctory(string path)
    {
        DirectoryInfo di = new DirectoryInfo(path);
        if (di.Exists)
        {
            DirectoryInfo[] dirs = di.GetDirectories();
            foreach (DirectoryInfo dir in dirs)
            {
                dir.Delete(true);
            }
            FileInfo[] files = di.GetFiles();
            foreach (FileInfo file in files)
            {
                file.Delete();
            }
        }
    }

    /// <summary>
    /// Returns false only when both dictionaries hold the key with different values. A key missing
    /// from either one counts as a match; for example, no remote RES_VERSION means no update.
    /// </summary>
    bool CheckValueInDictionary(string key, Dictionary<string, string> dic1, Dictionary<string, string> dic2)
    {
        string value1 = string.Empty;
        string value2 = string.Empty;

        dic1.TryGetValue(key, out value1);
        dic2.TryGetValue(key, out value2);

        if (value1 != null && value2 != null)
        {
            if (!value1.Equals(value2))
            {
                return false;
            }
        }
        return true;
    }
    string GetCacheURL(string path)
    {
        // Strips the file URL scheme so the result works with File and StreamReader.
        return ResourcePath.GetCacheURL(path).Replace("file:///", string.Empty);
    }

    static bool IsRelativeResourcePath(string relativePath)
    {
        // Example: 'ui/a.png' passes, while '/a.png', 'ui/../x' and '..\x' are rejected.
        if (relativePath == null || relativePath.IndexOfAny(Path.GetInvalidPathChars()) >= 0 || Path.IsPathRooted(relativePath))
        {
            return false;
        }
        foreach (string part in relativePath.Split(new char[] { '/', '\\' }))
        {
            if (part == "..")
            {
                return false;
            }
        }
        return true;
    }

    string GetBaseURL(string path)
    {
        return ResourcePath.GetBaseURL(path).Replace("file:///", string.Empty);
    }
}


/// <summary>
/// One line of a resource list: the path, MD5 and size columns, in that order.
/// </summary>
public class ResourceInfo
{
    public string relativePath;
    public string md5Code;
    public long fileSize;
}
