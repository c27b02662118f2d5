/*
 * Caches resources by name with reference counts, loads missing ones through ResourceLoader and
 * delivers the results to callbacks queued per name. A request is answered at once from a loaded
 * entry, joins a pending load, or creates the HResource and starts a load. The loader's success or
 * failure callback then invokes and clears every queued callback for that name. Releasing the last
 * reference doesn't free the resource; it stamps a time in m_DestoryDic, and a repeating timer
 * frees entries older than KEEP_CACHE_TIME unless a new request removes the stamp first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ResourceManager : Singleton<ResourceManager>
{
    /// <summary>
    /// Grace period, compared against differences of GetNowSeconds, before a released resource is
    /// destroyed.
    /// </summary>
    private const float KEEP_CACHE_TIME = 90.0f;
    /// <summary>
    /// Zero means the check timer hasn't been started; DestoryRes starts it on the first release
    /// that finds it zero.
    /// </summary>
    private long m_CheckTimer = 0;

    private const float GC_INTERVAL = 60;
    private float m_fGcTimer = 0.0f;

    private Dictionary<string, HResource>     m_ResourceCache = new Dictionary<string, HResource>();
    /// <summary>
    /// Maps a name to the time its count reached zero; a name's presence means it is waiting to be
    /// destroyed.
    /// </summary>
    private Dictionary<string, double>         m_DestoryDic = new Dictionary<string, double>();
    /// <summary>
    /// Outstanding request counts per name; an entry is removed when its count reaches zero.
    /// </summary>
    private Dictionary<string, int>         m_RefDic = new Dictionary<string, int>();
    /// <summary>
    /// Callbacks waiting on loads, one entry per request; several entries may share a name.
    /// </summary>
    private List<ResourceRequest>            m_WaitLoadList = new List<ResourceRequest>();

    //开启检查定时器
    private void StartCheckTimer()
    {
        m_CheckTimer = Singleton<TimeInfoManager>.instance.AddTimer(5, () => 
        {
            CheckDestoryResource();
        }, -1);
    }
    private void CheckDestoryResource()
    {
        if (m_DestoryDic.Keys.Count > 0)
        {
            double currTime = Singleton<TimeInfoManager>.instance.GetNowSeconds();
            // Keys are collected first because RealDestory removes from m_DestoryDic, which can't
            // change while it is being enumerated. Example: released at 100 and checked at 185, it
            // is kept; checked at 190, it is destroyed.
            List<string> keyList = new List<string>();

            foreach (var key in m_DestoryDic.Keys)
            {
                double lastTime = m_DestoryDic[key];
                if ((currTime - lastTime) >= KEEP_CACHE_TIME)
                {
                    keyList.Add(key);
                }
            }
            int length = keyList.Count;
            for (int i = 0; i < length; i++)
            {
                string key = keyList[i];
                RealDestory(key);
            }
        }

        // Advanced by 5 per call, matching the 5 passed to AddTimer, so a GC_INTERVAL of 60 runs
        // UnloadUnusedAssets on every 12th check.
        m_fGcTimer += 5;

        if (m_fGcTimer >= GC_INTERVAL)
        {
            m_fGcTimer = 0;
            Resources.UnloadUnusedAssets();
        }
    }
    //释放资源
    private void RealDestory(string resName)
    {
        // Clears all three records for the name, so a later ReqResource starts over with a new
        // HResource and a new load.
        m_RefDic.Remove(resName);
        m_DestoryDic.Remove(resName);
        if (m_ResourceCache.ContainsKey(resName))
        {
            HResource res = m_ResourceCache[resName];
            if (res != null)
            {
                res.Destory();
                res = null;
            }
            m_ResourceCache.Remove(resName);
        }
    }

    //创建资源
    private HResource CreateRes(string resName, ResType resType)
    {
        HResource resource = null;
        switch (resType)
        {
            case ResType.TEXTURE:
            case ResType.R_IMAGE:
                resource = new HTexture(resName);
                break;
            case ResType.TEXT:
            case ResType.Text: case ResType.ResType_Txt: case ResType.ResType_Text: case ResType.TEXT_HTTP:
            case ResType.ResDefault: case ResType.KResourceTypeBin: case ResType.KResourceTypeRaw:
                resource = new HText(resName, "text/");
                break;
            case ResType.XML:
                resource = new HText(resName, "xml/");
                break;
            case ResType.PREFAB:
                resource = new HPrefab(resName);
                break;
            case ResType.UNITY3D:
                resource = new HUnity3D(resName);
                break;
            case ResType.AUDIO:
                resource = new HAudio(resName);
                break;
            case ResType.SPRITESHEET:
                resource = new HSpriteSheet(resName);
                break;
            case ResType.ATLATASSET:
                resource = new HAtlasAsset(resName);
                break;
        }

        // Unmatched types return null, which ReqResource reports through OnResLoadError(null)
        // without caching or counting the request.
        return resource;

    }


    //释放AB资源
    public void DestoryRes(string resName, bool immediately = false)
    {
        // Skips reference counting: the entry is removed even if other requesters still hold it.
        if (immediately)
        {
            RealDestory(resName);
            return;
        }

        // Example: two ReqResource calls leave a count of 2; the first DestoryRes gets 1 and does
        // nothing, and the second gets 0 and schedules destruction.
        int refCount = ReduceRefCount(resName);
        if (refCount == 0)
        {
            if (m_ResourceCache.ContainsKey(resName))
            {
                HResource res = m_ResourceCache[resName];
                // A release while the load is still pending cancels it at the loader and runs
                // LoadResError on the resource.
                if (res != null && res.m_State == LoadState.WAITLOAD)
                {
                    ResourceLoader.Instance.CancelResource(res.m_Path, res.m_ResourceName);
                    res.LoadResError();
                }
                if (m_CheckTimer == 0)
                {
                    StartCheckTimer();
                }

                // An existing stamp is kept, so the grace period counts from the first release.
                if (!m_DestoryDic.ContainsKey(resName))
                {
                    m_DestoryDic.Add(resName, Singleton<TimeInfoManager>.instance.GetNowSeconds());
                }
            }
        }
    }

    //检查资源是否存在
    public void CheckRes(string resName, out HResource res)
    {
        if (m_ResourceCache.ContainsKey(resName))
        {
            res = m_ResourceCache[resName];
            return;
        }
        else
        {
            res = null;
        }
    }

    /**
     * 请求资源
     * resName 资源名字
     * OnResLoaded 加载完毕之后的回调函数（有可能没有请求到资源，是一个空资源）
     * priority 加载资源的优先级
     */
    public void ReqResource(string resName, ResType resType, Action<HResource> OnResLoaded, Action<HResource> OnResLoadError, int priority = RequestPriority.HIGH)
    {
        //检查资源是否在缓存中
        if (m_ResourceCache.ContainsKey(resName))
        {
            //获取资源的状态：WAITLOAD 等待加载     LOADED 已经加载     LOADERROR 加载失败, 需要重新加载
            HResource hResource = m_ResourceCache[resName];
            // WAITLOAD only queues the callback because a load is already in flight. LOADED calls
            // back synchronously before returning. LOADERROR queues the callback and issues a
            // fresh load.
            switch (hResource.m_State)
            {
                case LoadState.WAITLOAD:
                    //加入等待列表
                    PushToWaitList(resName, OnResLoaded, OnResLoadError);
                    break;
                case LoadState.LOADED:
                    if (OnResLoaded != null)
                    {
                        OnResLoaded(hResource);
                    }
                    break;
                case LoadState.LOADERROR:
                    //加入等待列表
                    PushToWaitList(resName, OnResLoaded, OnResLoadError);
                    //开始加载
                    ReqStartLoad(hResource.m_Path, resName, priority);
                    break;
            }
        }
        else
        {
            HResource resource = CreateRes(resName, resType);
            if (resource == null)
            {
                if (OnResLoadError != null)
                {
                    OnResLoadError(null);
                }
                return;
            }
            m_ResourceCache[resName] = resource;

            //加入等待列表
            PushToWaitList(resName, OnResLoaded, OnResLoadError);
            //开始加载
            ReqStartLoad(resource.m_Path, resName, priority);
        }

        // Counted after every cache hit or successful creation, including a pending load, so each
        // such request needs a matching DestoryRes. Requesting again also cancels any pending
        // destruction.
        AddRefCount(resName);
        if (m_DestoryDic.ContainsKey(resName))
        {
            m_DestoryDic.Remove(resName);
        }
    }


    private void ReqStartLoad(string path, string resName, int priority)
    {
        RequestItem item = new RequestItem();
        item.m_Path = path;
        item.m_ResName = resName;
        item.m_Priority = priority;
        // Both outcomes come back keyed by resource name, so resName here must match the cache
        // key.
        item.LoadSuccess = LoadResSuccess;
        item.LoadFaild = LoadResFaild;
        ResourceLoader.Instance.ReqSource(item);
    }

    //加载资源成功的回调
    private void LoadResSuccess(string resName, WWW www)
    {
        HResource resource = null;
        // If the entry was destroyed in the meantime, resource stays null and ResLoadFinish drops
        // the waiting requests without calling them.
        CheckRes(resName, out resource);

        if (resource != null)
        {
            resource.LoadResComplete(www);
        }
        //加载完成之后，进行资源通知
        ResLoadFinish(resName, false);
    }
    //加载资源失败的回调
    private void LoadResFaild(string resName)
    {
        HResource resource = null;
        CheckRes(resName, out resource);

        if (resource != null)
        {
            resource.LoadResError();
        }

        //资源加载失败
        ResLoadFinish(resName, true);
    }

    private int AddRefCount(string resName)
    {
        int refCount = 0;

        if (m_RefDic.ContainsKey(resName))
        {
            refCount = m_RefDic[resName];
        }

        refCount++;
        m_RefDic[resName] = refCount;
        return refCount;
    }

    /// <summary>
    /// Unknown names return 0; a negative count is clamped to 0, and an entry that reaches 0 is
    /// removed.
    /// </summary>
    private int ReduceRefCount(string resName)
    {
        int refCount = 0;

        if (m_RefDic.ContainsKey(resName))
        {
            refCount = m_RefDic[resName];
            refCount--;
            m_RefDic[resName] = refCount;
        }

        refCount = refCount < 0 ? 0 : refCount;

        if (refCount == 0 && m_RefDic.ContainsKey(resName))
        {
            m_RefDic.Remove(resName);
        }

        return refCount;
    }

    private void PushToWaitList(string resName, Action<HResource> OnResLoaded, Action<HResource> OnResLoadError)
    {
        ResourceRequest res = new ResourceRequest();
        res.m_ResName = resName;
        res.OnLoaded = OnResLoaded;
        res.OnLoadError = OnResLoadError;

        m_WaitLoadList.Add(res);
    }

    private void ResLoadFinish(string resName, bool isError)
    {
        if (string.IsNullOrEmpty(resName))
        {
            return;
        }

        HResource resource = null;
        if (m_ResourceCache.ContainsKey(resName))
        {
            resource = m_ResourceCache[resName];
        }

        // Every queued request for this name is invoked and removed in one pass, for success or
        // error alike; requests for other names stay in the list.
        m_WaitLoadList.RemoveAll(delegate(ResourceRequest request) 
        {
            if (resName.Equals(request.m_ResName))
            {
                if (resource == null)
                {
                    return true;
                }

                if (isError)
                {
                    if (request.OnLoadError != null)
                    {
                        request.OnLoadError(resource);
                    }
                }
                else
                {
                    if (request.OnLoaded != null)
                    {
                        request.OnLoaded(resource);
                    }
                }

                return true;
            }

            return false;
        });
    }
}
