/*
 * Prefab resource backed by a bundle from the assetbundle folder: the bundle is kept on load, and
 * its main asset is fetched lazily through m_Prefab.
 */
using UnityEngine;

/// <summary>
/// HAssBundle 的资源抽象类
/// </summary>
public class HPrefab : HResource
{
    private Object m_Object;
    private AssetBundle m_AssetBundle;

    public HPrefab(string resName)
        : base(resName)
	{
        GenerateFinalPath("assetbundle/");
    }

    public override void Destory()
    {
		// With allowDestroyingAssets true, the asset itself is destroyed before the bundle is
		// unloaded.
		if(m_Object != null)
		{
            Object.DestroyImmediate(m_Object, true);
		}
        m_Object = null;
		if(m_AssetBundle != null)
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

	public Object m_Prefab
    {
        get
        {
            // Returns null until LoadResComplete has stored the bundle; after that, the main asset
            // is fetched once and reused.
            if (m_Object == null && m_AssetBundle != null)
            {
                m_Object = m_AssetBundle.mainAsset;
            }
            return m_Object;
        }
    }
}
