/*
 * Pools short-lived scene effects per name. PlaySceneEffect reuses a queued instance if one
 * exists; otherwise it loads the prefab through HPrefabPacker under the effect root. Either way,
 * the effect's DelayCallback is given PushToCache with a delay: 2 seconds for reused effects and 3
 * for newly loaded ones. PushToCache deactivates the effect and queues it under its GameObject
 * name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SceneEffectCache : MonoBehaviour
{
    public Dictionary<string, Queue<GameObject>> m_EffectCache;
    void Awake()
    {
        m_EffectCache = new Dictionary<string, Queue<GameObject>>();
    }

    public void Clear()
    {
        m_EffectCache.Clear();
        // After Clear the dictionary is null; PushToCache then only deactivates returning effects
        // instead of queueing them.
        m_EffectCache = null;
    }

    public void PlaySceneEffect(string effectName, Vector3 position)
    {
        if (m_EffectCache.ContainsKey(effectName))
        {
            Queue<GameObject> queue = m_EffectCache[effectName];
            if (queue.Count > 0)
            {
                GameObject effect = queue.Dequeue();
                effect.transform.position = position;
                effect.SetActive(true);
                DelayCallback callback = effect.GetComponent<DelayCallback>();
                // A reused effect without DelayCallback is shown but never handed to PushToCache.
                if (callback)
                {
                    callback.DelayToDo(2f, PushToCache);
                }
            }
            else
            {
                LoadEffect(effectName, position);
            }
        }
        else
        {
            LoadEffect(effectName, position);
        }
    }

    private void LoadEffect(string effectName, Vector3 position)
    {
        HPrefabPacker.PackPrefab(effectName, delegate(GameObject effect)
        {
            effect.transform.parent = GlobalFunctions.GetEffectRoot();
            effect.transform.position = position;
            effect.SetActive(true);
            DelayCallback callback = effect.AddMissingComponent<DelayCallback>();
            if (callback)
            {
                callback.DelayToDo(3f, PushToCache);
            }
        });
    }
    private void PushToCache(GameObject effect)
    {
        effect.SetActive(false);
        string Name = effect.name;
        if (m_EffectCache == null)
        {
            return;
        }
        // The queue key is effect.name, so it matches effectName only if the loaded object keeps
        // that name.
        Queue<GameObject> queue = null;
        if (m_EffectCache.ContainsKey(Name))
        {
            queue = m_EffectCache[Name];
            queue.Enqueue(effect);
        }
        else
        {
            queue = new Queue<GameObject>();
            queue.Enqueue(effect);
            m_EffectCache[Name] = queue;
        }
    }
}
