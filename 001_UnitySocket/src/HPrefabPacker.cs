/*
 * Builds a GameObject from a named bundle configuration. PackPrefab creates one packer per call.
 * If the config is already in the static cache, the packer requests the bundles at once. Otherwise
 * it loads "<name>.xml" first, parses and caches it, releases the XML resource, and then requests
 * the main bundle and every dependency. Each loaded bundle is struck from m_WaitList. When the
 * list is empty, the main HPrefab is either instantiated with its scripts restored or handed back
 * as the prefab itself. DestoryPrefab, called from HAutoDestroy, releases the same bundles.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class HPrefabPacker
{
	/// <summary>
	/// Shared by every packer and keyed by the XML root Name, so a later PackPrefab hits the cache
	/// only if that name equals the configName it is called with.
	/// </summary>
	public static Dictionary<string, AssetBundleConfig> m_AssetBundleConfigDic = new Dictionary<string, AssetBundleConfig>();
	private AssetBundleConfig m_Config;
	private List<string> m_WaitList ;
	private Action<GameObject> OnCreated;
	private Action<HResource> OnCreateError;
	private bool m_bNeedInstantiate ;
	
	private int m_Priority;

    public HPrefabPacker()
    {
		m_WaitList = new List<string>();	
    }

    public static AssetBundleConfig GetConfig(string configName)
    {
        AssetBundleConfig ret = null;
        m_AssetBundleConfigDic.TryGetValue(configName, out ret);

        return ret;
    }

    //当获取真是animation名的时候，所用资源打包时的Lod0 !
    public static string GetRealAnimationName(string configName, string aniName)
    {
        // Returns null when the config is not cached yet or has no entry; with the mapping "Run"
        // to "Role_Run", asking for "Run" returns "Role_Run".
        string aniRealName = null;

        AssetBundleConfig config = GetConfig(configName);
        if (config != null && config.m_AnimationDic.ContainsKey(aniName))
        {
            aniRealName = config.m_AnimationDic[aniName];
        }

        return aniRealName;
    }

	public static void PackPrefab(string configName, Action<GameObject> OnPackCompleted,Action<HResource> OnPackError = null, int priority = RequestPriority.HIGH, bool needInstantiat = true)
	{
		var packer = new HPrefabPacker();	
		
		packer.m_Priority = priority;
		packer.OnCreated = OnPackCompleted;
		packer.OnCreateError = OnPackError;
		packer.m_bNeedInstantiate = needInstantiat;

		// On a cache hit the XML round trip is skipped and the bundles are requested straight
		// away.
		if(m_AssetBundleConfigDic.ContainsKey(configName))
		{						
			packer.m_Config = m_AssetBundleConfigDic[configName];
			packer.ReqResource();			
		}
		else
		{			
			Singleton<ResourceManager>.instance.ReqResource(configName + ".xml", ResType.XML, packer.OnConfigLoaded, packer.OnConfigLoadError, priority);			
		}	
	}
	
	public static void DestoryPrefab(string configName)
	{
		if(m_AssetBundleConfigDic != null)
		{
            AssetBundleConfig config = null;
			m_AssetBundleConfigDic.TryGetValue(configName, out config);
			if(config != null)
			{
				// Releases the main bundle and each dependency by name; the config itself stays
				// cached for the next PackPrefab.
				Singleton<ResourceManager>.instance.DestoryRes(config.m_MainAssetBundleName, false);				
				List<string> dep = config.m_DepAssetBundleNameList;
				if(dep != null && dep.Count > 0)
				{
					foreach(var name in dep)
					{
						Singleton<ResourceManager>.instance.DestoryRes(name, false);
					}
				}	
			}
		}
	}
	
	#region Config 请求回调	
	private void OnConfigLoaded(HResource res)
	{		
		string str = ((HText)res).m_Text;
		// Empty text returns without calling OnCreateError, so the caller gets neither callback.
		if(string.IsNullOrEmpty(str))
		{
			return;			
		}
		
		AssetBundleConfig conf = AssetBundleConfig.ParseXML(str);
		if(conf != null)
		{
			m_Config = conf;
			m_AssetBundleConfigDic[conf.m_FileName] = conf;
			
			// The XML text is not needed once parsed, so its resource is released before the
			// bundles are requested.
			Singleton<ResourceManager>.instance.DestoryRes(res.m_ResourceName, false);
			ReqResource();			
		}		
	}	
	private void OnConfigLoadError(HResource res)
	{
		// The failed resource is released only when an error callback is set.
		if(OnCreateError != null)
		{
			OnCreateError(res);
			Singleton<ResourceManager>.instance.DestoryRes(res.m_ResourceName, false);
		}
	}	
	#endregion
	
	#region Resource 请求回调		
	
	private void ReqResource()
	{  
		if(m_Config != null)
		{
			// All names go into the wait list before any request is sent, so OnResLoaded checks
			// against the full set.
			m_WaitList.Add(m_Config.m_MainAssetBundleName);
			m_WaitList.AddRange(m_Config.m_DepAssetBundleNameList);	
			
			Singleton<ResourceManager>.instance.ReqResource(m_Config.m_MainAssetBundleName, ResType.PREFAB, OnResLoaded, OnResLoadError,m_Priority);
			foreach(var depRes in m_Config.m_DepAssetBundleNameList) 	
			{
				Singleton<ResourceManager>.instance.ReqResource(depRes, ResType.PREFAB, OnResLoaded, OnResLoadError,m_Priority);
			}		
		}
	}
	
	private void OnResLoaded(HResource res)
	{
		// RemoveAll drops every entry with that name, so a name listed twice, such as a repeated
		// dependency, is cleared by one callback.
		m_WaitList.RemoveAll(resName=>resName.Equals(res.m_ResourceName));
		if(m_WaitList.Count == 0)
		{
			if(OnCreated != null)
			{
				HResource resMain = null;
				
				// Completion needs the main bundle's HPrefab; if it or its main asset is missing,
				// OnCreated is not called.
				if(m_Config != null)
				Singleton<ResourceManager>.instance.CheckRes(m_Config.m_MainAssetBundleName, out resMain);
				if(resMain != null)
				{
					UnityEngine.Object pfMain = ((HPrefab)resMain).m_Prefab;
					if(pfMain != null)
					{
						if(m_bNeedInstantiate)
						{
							GameObject go = InstantiateObj(pfMain);
							OnCreated(go);	
						}
						else
						{
							// Without instantiation, the caller gets the prefab asset itself, with
							// no HAutoDestroy and no scripts restored.
							OnCreated(pfMain as GameObject);	
						}						
					}					
				}
				
			}
			else
			{
				Debug.LogWarning("HPrefabPacker ONCreated function is not set");
			}
		}			
	}
	
	private void OnResLoadError(HResource res)
	{
		if(OnCreateError != null)
		{
			OnCreateError(res);
			Singleton<ResourceManager>.instance.DestoryRes(res.m_ResourceName, false);
		}
	}
	#endregion
	
	#region 创建脚本
	private static GameObject FindChild(GameObject root, string childName)
	{
		// Transform.Find matches only direct children or a slash-separated path. The fallback
		// searches every descendant, inactive ones and the root included, and returns the first
		// name match. For a "Body" at "Model/Body", Find fails and the fallback finds it.
		Transform found = root.transform.Find(childName);
		if(found != null)
		{
			return found.gameObject;
		}
		foreach(Transform t in root.GetComponentsInChildren<Transform>(true))
		{
			if(t.name.Equals(childName))
			{
				return t.gameObject;
			}
		}
		return null;
	}
	
	private GameObject InstantiateObj(UnityEngine.Object source)
	{
		if(source == null)
		{
		    return null;
		}
		
		GameObject go = (GameObject)MonoBehaviour.Instantiate(source);
		// Instantiate appends "(Clone)"; stripping it lets the root be matched against
		// m_GameObjectName below.
		go.name = go.name.Replace("(Clone)", string.Empty);
		// Ties the instance's lifetime to the bundles: destroying it calls DestoryPrefab with this
		// config's name.
		go.AddComponent<HAutoDestroy>().SetConfigName(m_Config.m_FileName);
		
		List<ScriptConfig> list = m_Config.m_AttachScriptList;
		if(list != null)
		{
		    foreach(ScriptConfig item in list)
		    {
		        if(go.name.Equals(item.m_GameObjectName))
		        {
		            item.RecoverScript(go);
		            go.SetActive(item.m_bIsActive);
		        }
		        else
		        {
		            GameObject childGo = FindChild(go, item.m_GameObjectName);
		            if(childGo != null)
		            {
		                item.RecoverScript(childGo);
		                childGo.SetActive(item.m_bIsActive);
		            }
		            else
		            {
		                Debug.LogWarning(item.m_GameObjectName + " is not found");
		            }
		        }
		    } 
		}
		
		return go;
	}
	
	#endregion	
}
