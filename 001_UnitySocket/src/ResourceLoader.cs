using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unity WWW请求之类
/// </summary>
public class ResourceLoader : MonoBehaviour
{
    private static ResourceLoader m_instance;
    private static GameObject m_object;
	/// <summary>
	/// Counts down once per queued request so that, within one priority level, earlier requests get
	/// larger load priorities.
	/// </summary>
	private int m_TimeQueue = 100000;
    private int m_iConcurrencyCount/* 并发数量 */;
    private const int m_iMaxConcurrencyCount = 3 /* 最大允许并发数量 */;
    private const int m_iMaxRetryCount = 3 /* 加载资源失败最大重试次数 */;

    public static ResourceLoader Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_object = new GameObject("_ResourceLoader");
                m_instance = (ResourceLoader)m_object.AddComponent(typeof(ResourceLoader));
            }

            return m_instance;
        }
    }

    void Start()
    {
        DontDestroyOnLoad(m_object);
    }

    private List<RequestItem> m_RequestList = new List<RequestItem>();

    //加载资源的请求
    public void ReqSource(RequestItem request)
    {
		m_TimeQueue --;
		// Example: priority 3 with m_TimeQueue now 99999 gives 399999, and the next HIGH request
		// gets 399998. Sorted ascending, the highest value sits last, so Update takes higher
		// priorities first and, within a level, the oldest request first. A retried request gets a
		// fresh, lower value and goes behind equal-priority requests already waiting.
		request.m_LoadPriority = request.m_Priority * 100000 + m_TimeQueue;
        m_RequestList.Add(request);
        if (m_RequestList.Count > 1)
            m_RequestList.Sort((a, b) => { return a.m_LoadPriority.CompareTo(b.m_LoadPriority); });
    }

	//取消某个资源的请求
	public void CancelResource(string path, string resName)
	{
		// Removes only queued entries whose path and name both match; requests already started are
		// not affected.
		m_RequestList.RemoveAll((request)=>
		{
			if(path.Equals(request.m_Path) && resName.Equals(request.m_ResName))
			{
				return true;
			}
			return false;
		});
	}

    void Update()
    {
        while (m_iConcurrencyCount < m_iMaxConcurrencyCount)
        {
            if (m_RequestList.Count <= 0) break;
            RequestItem item = m_RequestList[m_RequestList.Count - 1];
            m_RequestList.RemoveAt(m_RequestList.Count - 1);
            // The URL is the folder in m_Path followed by the resource name.
            var www = new WWW(item.m_Path + item.m_ResName);
            Instance.StartCoroutine(Instance.WaitForLoad(www, item));
            m_iConcurrencyCount++;
        }
    }

    //等待加载完成
    public IEnumerator WaitForLoad(WWW www, RequestItem request)
    {
        yield return www;

        var bSucBack = false;
        // bSucBack becomes true on failure: an error string, missing bytes, incomplete progress
        // and zero size each count.
        if (www == null)
            bSucBack = true;
        else if (!string.IsNullOrEmpty(www.error))
            bSucBack = true;
        else if (www.bytes == null)
            bSucBack = true;
        else if (www.progress < 1)
            bSucBack = true;
        else if (www.size <= 0)
            bSucBack = true;

        if (bSucBack)
        {
            // Allows up to three retries; each one disposes the failed WWW and requeues the same
            // request object.
            if (request.m_iRetryCount < m_iMaxRetryCount)
            {
                request.m_iRetryCount++;
                www.Dispose();
                ReqSource(request);
            }
            else
            {
                if (request.LoadFaild != null)
                    request.LoadFaild(request.m_ResName);
                www.Dispose();
            }
        }
        else if (request.LoadSuccess != null)
        {
            // On success the WWW is handed on without being disposed here.
            request.LoadSuccess(request.m_ResName, www);
        }

        // Runs for every outcome, freeing a slot for Update.
        m_iConcurrencyCount--;
    }
}
