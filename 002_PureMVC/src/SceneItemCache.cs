/*
 * Keeps recycled scene objects, mainly SceneBlock, in a queue per name, and preloads the blocks
 * and background music a scene needs. PreLoadSceneBlock collects block names from the scene's rate
 * list up to GlobalVariables.preLoadCountLimit, loads each, and counts successes and failures
 * alike. Once every load has answered, it preloads music and then calls the completion callback.
 * Loaded blocks go straight into the cache through AddItemToCache.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SceneItemCache : MonoBehaviour
{
    private const int cacheCount = 3;
    public Dictionary<string, Queue<IRecycleObject>> m_ItemCache;
    void Awake()
    {
        m_ItemCache = new Dictionary<string, Queue<IRecycleObject>>();
    }

    public void Clear()
    {
        // Only empties the dictionary; cached objects stay in the scene under this transform.
        m_ItemCache.Clear();
    }

    /// <summary>
    /// Returns null when the name has no queue or an empty one; a returned item has already run
    /// OnExitFromCache.
    /// </summary>
    public IRecycleObject GetItemFromCache(string objName)
    {
        IRecycleObject item = null;
        if (m_ItemCache.ContainsKey(objName))
        {
            Queue<IRecycleObject> queue = null;
            m_ItemCache.TryGetValue(objName, out queue);
            if (queue.Count > 0)
            {
                item = queue.Dequeue();
            }
        }
        if (item != null)
        {
            item.OnExitFromCache();
        }
        return item;
    }

    public void AddItemToCache(IRecycleObject item)
    {
        item.OnEnterToCache();
        // Items must be MonoBehaviours, since they are reparented under this cache.
        MonoBehaviour go = (item as MonoBehaviour);
        go.transform.parent = transform;
        Queue<IRecycleObject> queue = null;
        string itemName = item.GetName();
        m_ItemCache.TryGetValue(itemName, out queue);
        if (queue == null)
        {
            queue = new Queue<IRecycleObject>();
            m_ItemCache[itemName] = queue;
        }
        // The check runs before enqueueing, so a queue holds at most four: at four, one is
        // destroyed and the new item makes four again.
        if (queue.Count > cacheCount)
        {
            IRecycleObject removeObj = queue.Dequeue();
            removeObj.DoDestroy();
        }
        queue.Enqueue(item);
    }

    private int m_curPreLoadCount;
    private int m_maxPreLoadCount;
    private Dictionary<string, string> m_PreLoadResDic;
    private System.Func<bool> m_PreLoadComplete;

    /// <summary>
    /// 预先加载场景所需快捷场景块
    /// </summary>
    /// <param name="data">当前场景背景数据</param>
    public void PreLoadSceneBlock(SceneData data, System.Func<bool> preLoadComp)
    {
        m_PreLoadComplete = preLoadComp;
        m_SceneData = data;

        // A limit of 0 turns preloading off and completes at once, without loading sounds.
        if (GlobalVariables.preLoadCountLimit == 0)
        {
            m_PreLoadComplete();
            return;
        }
        m_curPreLoadCount = 0;
        m_maxPreLoadCount = 0;
        m_PreLoadResDic = new Dictionary<string, string>();
        string blockName = string.Empty;

        bool isMax = false;

        foreach (SceneRate sRate in data.sceneRateList)
        {

            int min = sRate.blockMin;
            int max = sRate.blockMax;
            // blockMin 0 means only the block for blockMax is wanted; otherwise every index from
            // min to max inclusive is wanted.
            if (min == 0)
            {
                blockName = GlobalFunctions.GenerateBlockName(max);
                if (!m_PreLoadResDic.ContainsKey(blockName))
                {
                    m_PreLoadResDic[blockName] = blockName;
                }
                // The limit counts distinct names: with limit 3 and ranges (0,7) then (2,5),
                // blocks 7, 2 and 3 are chosen and the loop stops.
                if (m_PreLoadResDic.Count >= GlobalVariables.preLoadCountLimit)
                {
                    isMax = true;
                }
            }
            else
            {
                for (int i = min; i <= max; i++)
                {
                    blockName = GlobalFunctions.GenerateBlockName(i);
                    if (!m_PreLoadResDic.ContainsKey(blockName))
                    {
                        m_PreLoadResDic[blockName] = blockName;
                    }
                    if (m_PreLoadResDic.Count >= GlobalVariables.preLoadCountLimit)
                    {
                        isMax = true;
                        break;
                    }

                }
            }
            if (isMax)
            {
                break;
            }
        }

        // The total is fixed before loads start, so each callback compares against the final
        // count.
        m_maxPreLoadCount = m_PreLoadResDic.Count;
        foreach (string key in m_PreLoadResDic.Keys)
        {
            HPrefabPacker.PackPrefab(key, OnLoadBlockComplte, OnLoadBlockError, 3);
        }
    }

    private void OnLoadBlockComplte(GameObject obj)
    {
        SceneBlock sb = obj.AddMissingComponent<SceneBlock>();
        AddItemToCache(sb);
        m_curPreLoadCount++;
        if (m_curPreLoadCount == m_maxPreLoadCount)
        {
            PreLoadSound();
        }
    }

    /// <summary>
    /// A failed block still counts, so one error cannot stall the preload.
    /// </summary>
    private void OnLoadBlockError(HResource resource)
    {
        m_curPreLoadCount++;
        if (m_curPreLoadCount == m_maxPreLoadCount)
        {
            PreLoadSound();
        }
    }

    private SceneData m_SceneData;
    private void PreLoadSound(){
        Dictionary<string, string> soundDic = new Dictionary<string, string>();
        List<string> soundList = new List<string>();
        foreach (SceneRate sRate in m_SceneData.sceneRateList){
            if (!string.IsNullOrEmpty(sRate.bgMusic))
            {
                // Duplicate tracks across rates are loaded once.
                string soundName = sRate.bgMusic + ".mp3";
                if (soundList.IndexOf(soundName) == -1)
                {
                    soundList.Add(soundName);
                }
                // Counted after adding, so up to six distinct tracks are loaded.
                if (soundList.Count > 5)
                {
                    break;
                }
            }
        }
        if (soundList.Count > 0)
        {
            SoundManager.GetInstance().LoadSound(soundList, delegate
            {
                m_PreLoadComplete();
                return true;
            });
        }
        else
        {
            m_PreLoadComplete();
        }
    }
}
