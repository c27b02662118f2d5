/*
 * Shows an image from ResourceManager on the attached UITexture and owns it by name. Switching
 * names, Clear and OnDestroy each release the held resource through DestoryRes. setTexture
 * requests the image asynchronously and assigns it with the chosen wrap mode when it arrives.
 */
using UnityEngine;
[RequireComponent(typeof (UITexture))]
public class TextureComponent : CustomizedComponent
{
    private string curResName = string.Empty;
    public UITexture uitexture
    {
        get { return gameObject.GetComponent<UITexture>(); }
    }


    void OnDestroy()
    {
        if (!string.IsNullOrEmpty(curResName))
        {
            Singleton<ResourceManager>.instance.DestoryRes(curResName);
        }
    }

    public void Clear()
    {
        if (!string.IsNullOrEmpty(curResName))
        {
            Singleton<ResourceManager>.instance.DestoryRes(curResName);
        }
        curResName = null;
        uitexture.mainTexture = null;
    }


    public void setTexture(string resname, TextureWrapMode wrapMode = TextureWrapMode.Clamp)
    {
        // Setting the same name again keeps the resource and requests it again below.
        if (!string.IsNullOrEmpty(curResName) && curResName != resname)
        {
            Singleton<ResourceManager>.instance.DestoryRes(curResName);
        }

        curResName = resname;

        // An empty or null name returns without touching uitexture.mainTexture.
        if (string.IsNullOrEmpty(curResName))
            return;

        Singleton<ResourceManager>.instance.ReqResource(resname, ResType.R_IMAGE,
            (HResource obj) =>
            {
                HTexture htexture = obj as HTexture;
                htexture.m_Texture.wrapMode = wrapMode;
                uitexture.mainTexture = htexture.m_Texture;
            }, (obj) =>
            {
                Debug.LogError("Texture Res is not found：" + resname);
            });
    }
}
