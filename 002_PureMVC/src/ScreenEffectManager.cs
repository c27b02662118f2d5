/*
 * Drives full-screen effects: a black SpriteRenderer that DOTween fades in and out around
 * background changes, and effect prefabs loaded under this object. Start hides the mask.
 * StarLoadBackgroundEffect shows it and fades it to opaque, and EndLoadBackgroundEffect fades it
 * out and then hides it, so the two are used as a pair. Effects kept for reuse live in a static
 * dictionary that PlayScreenEffect fills and StopEffect hides or removes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using DG.Tweening;

/// <summary>
/// 屏幕特效管理类(背景切换效果, 全屏雷击)
/// </summary>
public class ScreenEffectManager : MonoBehaviour
{
    public SpriteRenderer blackScreen;    //黑屏遮罩

    private static ScreenEffectManager _instance; //单例

    /// <summary>
    /// Static, so it is shared by all instances and outlives any one of them.
    /// </summary>
    private static Dictionary<string, Transform> m_EffectDic = new Dictionary<string, Transform>();
    void Start()
    {
        blackScreen.gameObject.SetActive(false);
    }
    public static ScreenEffectManager GetInstance()
    {
        if (!_instance)
        {
            _instance = GameObject.FindObjectOfType<ScreenEffectManager>();
        }

        return _instance;
    }
   public  void StarLoadBackgroundEffect(bool bForeg = true)
    {
        if (!blackScreen)
        {
            return;
        }
        if (bForeg)
        {
            // The sorting layer decides what the mask covers: "Foreground" by default, "Shadow"
            // otherwise.
            blackScreen.sortingLayerName = "Foreground";
        }
        else
        {
            blackScreen.sortingLayerName = "Shadow";
        }
        blackScreen.gameObject.SetActive(true);
        blackScreen.DOFade(1, 1);
    }

    public  void EndLoadBackgroundEffect(Action onFinished =null)
    {
        if (!blackScreen)
        {
            return;
        }
        // The callback runs after alpha has reached 0 but before the mask is hidden.
        blackScreen.DOFade(0,1).OnComplete(()=>{
            if (onFinished != null)
            {
                onFinished();
            }
            blackScreen.gameObject.SetActive(false);
        });
    }

    public  void PlayScreenEffect(string effectName, bool bAutoDestroy)
    {
        // The second check treats an entry whose object was destroyed elsewhere as missing, so
        // that effect is loaded again.
        if (m_EffectDic.ContainsKey(effectName) && m_EffectDic[effectName])
        {
            Transform obj = m_EffectDic[effectName];
            obj.gameObject.SetActive(true);
        }
        else
        {
            HPrefabPacker.PackPrefab(effectName, delegate(GameObject obj) {
                obj.transform.parent = transform;
                obj.transform.localPosition = new Vector3(0, 0, 50);
                // Effects that destroy themselves are never cached, so StopEffect cannot reach
                // them.
                if (!bAutoDestroy)
                {
                    m_EffectDic[effectName] = obj.transform;
                }
            }, null, 1, true);
        }
    }

    public  void StopEffect(string effectName, bool bDestroy)
    {
        if (m_EffectDic.ContainsKey(effectName))
        {
            Transform obj = m_EffectDic[effectName];
            if (bDestroy)
            {
                Destroy(obj.gameObject);
                m_EffectDic.Remove(effectName);               
            }
            else
            {
                obj.gameObject.SetActive(false);
            }
            
        }
    }
    public void FadeBackgroundEffect(Action onFinished = null)
    {
        if (!blackScreen)
        {
            return;
        }
        blackScreen.gameObject.SetActive(true);
        // One second to opaque, then one second back to clear, so onFinished runs about two
        // seconds after the call.
        var sequence = DOTween.Sequence(); //序列
        sequence.Append(blackScreen.DOFade(1, 1));
        sequence.Append(blackScreen.DOFade(0, 1));   
        sequence.OnComplete(() =>
        {
            if (onFinished != null)
            {
                onFinished();
            }
        });
    }

}
