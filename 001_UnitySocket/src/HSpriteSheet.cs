/*
 * Sprite sheet resource from the assetbundle folder. On load, every Sprite in the bundle is
 * indexed by name so GetSprite can look it up. Destory drops the index and unloads the bundle
 * together with its objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class HSpriteSheet : HResource
{
    private AssetBundle m_AssetBundle;
	private Dictionary<string,Sprite> sprites;

	public HSpriteSheet(string resName)
		:base(resName)
    {
        GenerateFinalPath("assetbundle/");
    }

    public override void Destory()
    {
		if(sprites != null)
		{
            sprites = null;
		}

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

        Object[] objects = m_AssetBundle.LoadAll();
        // The index is built only once; two sprites with the same name would make Dictionary.Add
        // throw.
        if (sprites == null)
        {
            sprites = new Dictionary<string,Sprite>();
            for (var i = 0; i < objects.Length; i++)
            {
                Sprite sprite = objects[i] as Sprite;
                if (sprite != null)
                {
                    sprites.Add(sprite.name, sprite);
                }
            }
        }

        base.LoadResComplete(www);
    }

    public Sprite GetSprite(string spritename)
    {
        // Returns null before loading or when the name is not present.
        if (sprites != null)
        {
            Sprite sprite;
            if (sprites.TryGetValue(spritename, out sprite))
            {
                return sprite;
            }
        }

        return null;
    }
}
