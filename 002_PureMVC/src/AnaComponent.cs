/*
 * Fills one album photo cell. SetData asks AnaProxy for the photo's status. Status 0 shows the
 * lock and clears the texture, and a click then shows the config's description as a tip. A nonzero
 * status loads the photo, and a click opens the enjoy panel for the config id. Status 2 also shows
 * the new marker.
 */
using UnityEngine;

public class AnaComponent : MonoBehaviour
{

    public Transform photo;
    public Transform isNew;
    public UILabel Label_PhotoNumber;
    public Transform SpriteUnlock;
    private AnaConfig config;
    private int has;
    void Start()
    {
        UIEventListener.Get(gameObject).onClick += Btnhandler;
    }
    private void Btnhandler(GameObject go)
    {
        // The status stored by SetData decides the click, so SetData must have run first.
        if (has != 0)
        {
            GlobalFunctions.OpenPanel(WindowID.WindowID_AlbumPhotoEnjoyPanel, config.id);
        }
        else
        {
            GlobalFunctions.SendTipMsg(config.desc);

        }
    }
    /// <summary>
    /// 设置赏图Item数据
    /// </summary>
    /// <param name="anaConfig"></param>
    public void SetData(AnaConfig anaConfig)
    {
        config = anaConfig;
        has = GlobalFunctions.GetProxy<AnaProxy>().CheckHasPhoto(config.id);
        Label_PhotoNumber.text = string.Format("No.{0}", anaConfig.getIndex);
        isNew.gameObject.SetActive(has == 2);
        if (has != 0)
        {
            photo.GetComponent<TextureComponent>().setTexture(string.Format("tuzki/{0}.jpg", anaConfig.icon), TextureWrapMode.Clamp);
            SpriteUnlock.gameObject.SetActive(false);
        }
        else
        {
            SpriteUnlock.gameObject.SetActive(true);
            // Clearing keeps a reused cell from still showing the previous unlocked photo.
            photo.GetComponent<TextureComponent>().Clear();

        }
    }
}
