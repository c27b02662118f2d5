/*
 * Shows one entry by id from AnaProxy. It loads the icon texture from a path built from the
 * config's icon and tints it black unless CheckHasPhoto returns non-zero. It also fills the
 * description and the No. index.
 */
using UnityEngine;

public class SimpleAnaComponent : MonoBehaviour
{

    public Transform SpritePhotoIcon;
    public UILabel Label_PhotoNumber;
    public UILabel Label_GainInfo;

    public void SetData(int id)
    {
        AnaProxy proxy = GlobalFunctions.GetProxy<AnaProxy>();
        AnaConfig anaConfig = proxy.GetAnaConfig(id);

        // AddMissingComponent reuses an existing TextureComponent, so repeated SetData calls do
        // not stack components.
        TextureComponent tex = NGUITools.AddMissingComponent<TextureComponent>(SpritePhotoIcon.gameObject);
        tex.setTexture("tuzki/" + anaConfig.icon + ".jpg", UnityEngine.TextureWrapMode.Clamp);
        bool hasPhoto = proxy.CheckHasPhoto(id) == 0 ? false:true;

        tex.uitexture.color = hasPhoto ? Color.white : Color.black;

		Label_GainInfo.text = anaConfig.desc;
		Label_PhotoNumber.text = string.Format("No.{0}", anaConfig.getIndex);
        
        
    }
}
