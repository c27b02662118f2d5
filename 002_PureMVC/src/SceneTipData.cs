/*
 * Bundles a tip's color, 3D position and text for showing in a scene.
 */
using UnityEngine;

public struct SceneTipData
{
    public SceneTipColor color;
    public Vector3 pos;
    public string str;
}
