/*
 * Texture resource from the texture folder. On load, it allocates a new Texture2D whose format
 * depends on the downloaded image's format, then has the WWW load the image into it.
 */
using UnityEngine;

/// <summary>
/// HTexture 的资源抽象类
/// </summary>
public class HTexture : HResource
{
    public Texture2D m_Texture;

    public HTexture(string resName)
        : base(resName)
    {
        GenerateFinalPath("texture/");
    }

    public override void Destory()
    {
        m_Texture = null;
        base.Destory();
    }

    public override void LoadResComplete(WWW www)
    {
        Texture2D texture = www.texture;
        if (texture != null)
        {
            // RGB24 maps to DXT1, ARGB32 stays ARGB32, and every other format maps to DXT1;
            // mipmaps are off in all three cases.
            switch (texture.format)
            {
                case TextureFormat.RGB24:
                    m_Texture = new Texture2D(texture.width, texture.height, TextureFormat.DXT1, false);
                    break;
                case TextureFormat.ARGB32:
                    m_Texture = new Texture2D(texture.width, texture.height, TextureFormat.ARGB32, false);
                    break;
                default:
                    m_Texture = new Texture2D(texture.width, texture.height, TextureFormat.DXT1, false);
                    break;
            }
            www.LoadImageIntoTexture(m_Texture);
            texture = null;
        }
        base.LoadResComplete(www);
    }
}
