/*
 * Resource that keeps the asset bundle loaded from the assetbundle folder; Destory unloads it with
 * Unload(true), which also unloads the objects loaded from it.
 */
using UnityEngine;

public class HAtlasAsset : HResource
{
    public AssetBundle m_AssetBundle;

    public HAtlasAsset(string resName)
        : base(resName)
    {
        GenerateFinalPath("assetbundle/");
    }

    public override void Destory()
    {
        if (m_AssetBundle != null)
        {
            m_AssetBundle.Unload(true);
        }

        m_AssetBundle = null;
        base.Destory();
    }

    public override void LoadResComplete(WWW www)
    {
        m_AssetBundle = www.assetBundle;
        base.LoadResComplete(www);
    }
}
