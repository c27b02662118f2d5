/*
 * Loads stage prefabs as children of target and lays them out in a horizontal strip. Appended
 * stages grow the strip to the right and prepended ones grow it to the left, and each new map
 * widens the draggable camera's bounds. leftX and rightX hold the next free x on each side, and
 * mLoadedStage holds the names already placed. Clear resets all three. A debug GUI window offers
 * one button per configured stage.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StageManager : MonoBehaviour
{
    /// <summary>
    /// Cached scene instance, which GetInstance fills on first use.
    /// </summary>
    private static StageManager instance;

    public Transform target;
    public string[] stageNames;

    public bool showDebugGUI = false;
    public Rect windowRect;
    private U2DDraggableCamera draggableCamera;


    /// <summary>
    /// Next x for an appended stage and the x where a prepended one ends. Both start at 0, and only
    /// Clear resets them.
    /// </summary>
    private float leftX = 0f;
    private float rightX = 0f;
    private List<string> mLoadedStage;

    public static StageManager GetInstance()
    {
        // Searches the scene once and caches the hit. If no instance exists it logs, returns null
        // and searches again on the next call.
        if (!instance)
        {
            instance = FindObjectOfType(typeof(StageManager)) as StageManager;
            if (!instance)
                Debug.Log("Can not find BackgroundManager instance");
        }
        return instance;
    }


    /// <summary>
    /// Window body for a debug GUI: each stage button appends that stage, and the Clear button
    /// empties the strip.
    /// </summary>
    void DebugWindow(int id)
    {
        GUILayout.BeginVertical();
        GUILayout.Label("Stages");
        GUILayout.BeginHorizontal();
        foreach (string stageName in stageNames)
        {
            if (GUILayout.Button(stageName))
            {
                LoadStage(stageName, true);
            }
        }

        GUILayout.EndHorizontal();

        if (GUILayout.Button("Clear"))
        {
            Clear();
        }
        GUILayout.EndVertical();
        GUI.DragWindow();
    }

    void Start()
    {
        // Must run before LoadStage or Clear, since both use the camera and the list set up here.
        draggableCamera = target.GetComponent<U2DDraggableCamera>();
        mLoadedStage = new List<string>();
    }

    public void Clear()
    {
        // Removing the children and zeroing both offsets makes the next loaded stage start again
        // at x = 0.
        GlobalVariables.beRequestStageScene = false;
        leftX = 0f;
        rightX = 0f;
        NGUITools.DestroyChildren(target);
        mLoadedStage.Clear();
    }

    public void PreLoadStage(string prefabname, Action<bool> act = null)
    {
        // Loads the prefab without placing it and reports success or failure through act. Unlike
        // LoadStage, it passes a failure callback and false as the last argument.
        if (string.IsNullOrEmpty(prefabname)) return;
        var path = prefabname;
        HPrefabPacker.PackPrefab(path, obj =>
        {
            if (act != null) act(true);
        }, resource =>
        {
            if (act != null) act(false);
        }, 3, false);
    }

    /// <summary>
    /// Returns true once the load is requested or the stage is already placed. Placement happens
    /// later in the callback, and a null result adds nothing.
    /// </summary>
    public bool LoadStage(string prefabname, bool isEnd = true)
    {
        if (string.IsNullOrEmpty(prefabname)) return false;
        var path = prefabname;
        // The name is recorded only inside the callback, so this check skips stages already
        // placed, not ones still loading.
        if (mLoadedStage.Contains(prefabname)) return true;
        HPrefabPacker.PackPrefab(path, obj =>
        {
            if (obj == null) return;
            var prefabGameObject = obj as GameObject;
            prefabGameObject.name = prefabname;
            GlobalFunctions.AddChildToTarget(target, prefabGameObject.transform, true);
            var mapTrans = prefabGameObject.transform.Find("map");

            // The width of the child named map drives both layout offsets and the camera bounds.
            var rendererBounds = GlobalFunctions.CalculateRendererBounds(mapTrans);
            if (isEnd)
            {
                prefabGameObject.transform.localPosition = new Vector3(leftX,
                    prefabGameObject.transform.localPosition.y,
                    prefabGameObject.transform.localPosition.z);
                leftX += rendererBounds.size.x;
                // For example, a first stage 100 wide sits at 0 and leaves leftX at 100 and rightX
                // at 0.

            }
            else
            {
                prefabGameObject.transform.localPosition = new Vector3(rightX - rendererBounds.size.x,
                    prefabGameObject.transform.localPosition.y,
                    prefabGameObject.transform.localPosition.z);
                // Continuing the example, a prepended stage 80 wide then sits at -80 and moves
                // rightX to -80.
                rightX -= rendererBounds.size.x;

            }
            mLoadedStage.Add(prefabname);
            draggableCamera.EncapsulateBounds(mapTrans);
        }, null, 3, true);
        return true;
    }

}
