/*
 * Swaps the scene's background prefab under a target transform, and can show a draggable debug
 * window for testing. LoadBackground loads a named prefab and, in its load callback, replaces the
 * current background with it. It then places the new one at the target's x and y with z at 0 and
 * starts it scrolling against the target. ChangeBackground wraps this in a screen fade through
 * ScreenEffectManager and a delay, while isLock blocks overlapping changes. currentBackgroundName
 * and currentBackground are the state that every path reads and resets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// 切换背景管理器:切换背景的范围是 x : +5个单位(实现代码中添加进去会单例centerGameObject中每一个的加3.2), z >= -r(5+k), z <= 5, y<5 (现在任然不支持根据角色y坐标移动背景)
/// </summary>
public class BackgroundManager : MonoBehaviour {
    public Transform backgroundTarget;    // 切换目标, 切换背景是指把当前背景销毁,重新new出一个传给backgroundTarget, 这里是由在backgroundTarget内部实现移动的

    public string[] backgroundNames;    // 背景资源名列表
    public bool showDebugGUI = false;
    public Rect windowRect;

    private string currentBackgroundName = null; // 当前背景名
    private GameObject currentBackground; // 当前背景

    public float delayTime = 1f;

    private static BackgroundManager instance;
    public static BackgroundManager GetInstance()
    {
        if (!instance)
        {
            // Found in the scene on first use; if none exists, null is returned and the next call
            // searches again.
            instance = FindObjectOfType(typeof(BackgroundManager)) as BackgroundManager;
            if (!instance)
                Debug.Log("Can not find BackgroundManager instance");
        }
        return instance;
    }
    void DebugWindow(int id)
    {
        GUILayout.BeginVertical();
        GUILayout.Label("Backgrounds");
        GUILayout.BeginHorizontal();
        // One button per configured name. A click goes through ChangeBackground, so it does
        // nothing until a background is already loaded.
        foreach (string backgroundName in backgroundNames)
        {
            if (GUILayout.Button(backgroundName))
            {
                ChangeBackground(backgroundName);
            }
        }
        GUILayout.EndHorizontal();

        if (GUILayout.Button("Clear"))
        {
            DestoryBackground();
        }
        GUILayout.EndVertical();

        GUI.DragWindow();
    }

    /// <summary>
    /// 设置当前背景是否激活待置景图层(通过这个来做切换的门户)
    /// </summary>
    public bool EnableForegroundLayers
    {
        set
        {
            if (currentBackground != null)
            {
                currentBackground.GetComponent<BackgroundScroll>().EnableForegroundLayers = value;
            }
        }
    }

    // 选择的关卡加载背景
    public void LoadFirshBackground()
    {
        if (backgroundNames.Length > 0)
            LoadBackground(backgroundNames[0]);
    }

    /// <summary>
    /// 切换背景
    /// </summary>
    /// <param name="path"> 背景 </param>
    public void ChangeBackground(string path)
    {
        // Skips the same name, a change already in progress, and the case where nothing is loaded
        // yet. The first background must therefore come from LoadBackground or
        // LoadFirshBackground.
        if (path == currentBackgroundName || isLock || currentBackground == null)
        {
            return; // 未改变的不做改变
        }
     
        if (!string.IsNullOrEmpty(currentBackgroundName))
        {
            currentBackground.GetComponent<BackgroundScroll>().EnableForegroundLayers = true;

            // 黑幕
            ScreenEffectManager.GetInstance().StarLoadBackgroundEffect();
        }
        // Set before the coroutine starts and cleared only in the load callback, so calls during
        // the delay, the load and the fade-in are all ignored.
        isLock = true;
        StartCoroutine(DoChangeBackground(path));
     
    }
     private bool isLock = false;
    IEnumerator DoChangeBackground(string path)
    {
        yield return new WaitForSeconds(delayTime);
        DestoryBackground();

        LoadBackground(path, delegate {

            ScreenEffectManager.GetInstance().EndLoadBackgroundEffect();

            isLock = false;

        });
    }

    public void LoadBackground(string path,Action aciton = null)
    {
        // currentBackgroundName is set before the prefab arrives, so a repeat request for the same
        // path is also dropped while it is still loading.
        if (path == currentBackgroundName)
        {
            return; // 未改变的不做改变
        }

        currentBackgroundName = path;

        HPrefabPacker.PackPrefab(path, delegate(GameObject newbackground) {

            if (currentBackground != null)
                UnityEngine.Object.Destroy(currentBackground.gameObject);

            GlobalFunctions.AddChildToTarget(backgroundTarget, newbackground.transform);

            // Example: a target at (12, 3, -7) puts the new background at (12, 3, 0).
            Vector3 pos = backgroundTarget.transform.position;
            pos.z = 0;
            newbackground.transform.position = pos;

            BackgroundScroll scroll = newbackground.GetComponent<BackgroundScroll>();
            scroll.target = backgroundTarget;
            scroll.BeginScroll();

            currentBackground = newbackground;

            if (aciton != null)
            {
                aciton();
            }
        }, null, 3, true);


     
    }

    public void DestoryBackground()
    {
        if (currentBackground != null)
        {
            // Clearing the name lets the same path be loaded again afterwards.
            currentBackgroundName = null;
            Destroy(currentBackground.gameObject);
            currentBackground = null;
        }
    }
    
}
