/*
 * Drives the loading panel for two kinds of preload: config tables queued by IConfigProxy
 * instances, and prefabs kept as inactive children of a hidden cache object. Both paths count
 * completions against a total and send UPDATE_PRELOAD_PROGRESS after each one. They call the
 * stored finish callback once the count reaches the total. Cached prefabs are later cloned by
 * GetCacheGameObject until ClearCache destroys the cache root.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using UnitySocket;
using Object = UnityEngine.Object;

public class LoadingProxy : Proxy
{
	public static string Proxy_Name = "LoadingProxy";
	private Transform m_PreLoadCache;
	private int m_iTotalLoadNum;
	private int m_iCurLoadNum;
	private Func<bool> m_PreLoadFinish;
	private Dictionary<string,string> resLoadDic=new Dictionary<string, string>();
	public LoadingProxy ():base(Proxy_Name){}

	public void StartLoadConfig(List<IConfigProxy> list , Func<bool> loadFinish)
	{
		GlobalFunctions.OpenPanel (WindowID.WindowID_LoadingPanel);
		m_PreLoadFinish = loadFinish;

		foreach(var configProxy in list)
		{
			configProxy.LoadData(LoadConfigComplete);
		}

        SoundManager.GetInstance ().LoadSound ();
        
        // The total is read only after every proxy and the sound loader have queued their loads;
        // reading it earlier would measure progress against too few items.
        m_iTotalLoadNum = Singleton<QueueLoader>.instance.TotalLoadNum;
        Singleton <QueueLoader>.instance.DoLoader (LoadConfigComplete);
	}

	private void LoadConfigComplete(bool isSuccess)
	{
		m_iCurLoadNum++;
		UpdatedProgress ();
		if (m_iCurLoadNum >= m_iTotalLoadNum)
		{
			m_PreLoadFinish();
		}

	}
		

	public void StartLoadPrefa(List<string> resNameList , Func<bool> loadFinish) 
	{
		GlobalFunctions.OpenPanel (WindowID.WindowID_LoadingPanel);
		m_PreLoadFinish = loadFinish;
		
        if (m_PreLoadCache == null)
        {
			var go = new GameObject ("_PreLoadCache");
			m_PreLoadCache =go.transform;
        }

        m_iTotalLoadNum = 0;
		m_iCurLoadNum = 0;

        var reslist = new List<string> ();
		resLoadDic.Clear();

		foreach (var resName in resNameList)
		{
			// Duplicate names are skipped, and names already under the cache are not reloaded. If
			// nothing remains, the finish callback runs at once without any progress update.
			if(resLoadDic.ContainsKey(resName))
				continue;
			resLoadDic.Add(resName,resName);
			var prefa = m_PreLoadCache.FindChild(resName);
            if (prefa == null)
            {
                reslist.Add(resName);
            }
            
        }

        if (reslist.Count > 0)
        {
           m_iTotalLoadNum = reslist.Count;
			foreach (var resName in reslist)
           {
               HPrefabPacker.PackPrefab (resName, OnResLoadComplete, OnResLoadError);
           }
        }
        else
        {
			m_PreLoadFinish();
        } 
    }

    private void OnResLoadComplete(GameObject obj)
    {
		resLoadDic.Remove(obj.name);
        // Parked inactive under the cache root so it stays hidden; GetCacheGameObject hands out
        // active clones, never this object.
        obj.transform.parent = m_PreLoadCache;
        obj.SetActive(false);
        m_iCurLoadNum++;
        UpdatedProgress();
        
        if (m_iCurLoadNum >= m_iTotalLoadNum)
            m_PreLoadFinish();
    }

    private void OnResLoadError(HResource hr)
    {
        // Failures still count toward the total, so the finish callback fires even when some
        // prefabs fail.
        m_iCurLoadNum++;
        UpdatedProgress();
        if (m_iCurLoadNum >= m_iTotalLoadNum)
			m_PreLoadFinish();
    }

	private void UpdatedProgress()
	{
		var progress =m_iCurLoadNum*1.0f / m_iTotalLoadNum;
		// Clamped so extra completions never report more than 1; 3 of 4 loads gives 0.75.
		progress = progress >1 ? 1:progress;
		SendNotification("UPDATE_PRELOAD_PROGRESS",progress);
	}


    public GameObject GetCacheGameObject(string resName)
    {
        if (m_PreLoadCache != null)
        {
            var prefa = m_PreLoadCache.FindChild(resName);
            if (prefa != null)
            {
                var itemObj = Object.Instantiate(prefa.gameObject) as GameObject;
                itemObj.SetActive(true);
                return itemObj;
            }
        }
        return null;
    }

    public void ClearCache()
    {
        if (m_PreLoadCache != null)
            Object.Destroy(m_PreLoadCache.gameObject);
    }
}
