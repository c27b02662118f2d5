/*
 * Bundle resource from the unity3d folder; the bundle is read from the WWW on load but is not kept
 * on this object.
 */
using UnityEngine;

/// <summary>
/// HAssBundle 的资源抽象类
/// </summary>
public class HUnity3D : HResource
{
    public HUnity3D(string resName)
        : base(resName)
	{
        GenerateFinalPath("unity3d/");
    }

    public override void LoadResComplete(WWW www)
    {
        AssetBundle assetBundle = www.assetBundle;
        base.LoadResComplete(www);
    }
}
