/*
 * Shows one photo large: WindowData holds the photo id as a boxed int, and RefreshWindowData loads
 * its texture, description and number. SetNextAnaConfig and SetPreAnaConfig ask AnaProxy for the
 * neighbouring id, store it in WindowData and refresh. A returned 0 means there is no neighbour,
 * so the view stays on the same photo.
 */
using UnityEngine;

public class AlbumPhotoEnjoyPanel : BaseWindow
{
    public TextureComponent SpritePhotoIcon;
    public UIButton BtnEnjoy;
    public UIButton BtnLeft;
    public UIButton BtnRight;
    public Transform Sprite_Mask;
    public UILabel Label_GainInfo;
    public UILabel Label_PhotoNumber;
    public AlbumPhotoEnjoyPanel()
    {

    }

    public override void InitWindowOnAwake()
    {
        base.windowID = WindowID.WindowID_AlbumPhotoEnjoyPanel;
        base.InitWindowOnAwake();
        base.openinfo.windowType = UIWindowType.PopUp;
    }

    public override void RefreshWindowData()
    {
        int anaId = (int)WindowData;
        AnaProxy proxy = GlobalFunctions.GetProxy<AnaProxy>();
        AnaConfig config = proxy.GetAnaConfig(anaId);
        // The texture path is built from the icon name, so icon "a1" loads "tuzki/a1.jpg".
        SpritePhotoIcon.setTexture(string.Format("tuzki/{0}.jpg", config.icon), TextureWrapMode.Clamp);
        Label_GainInfo.text = config.desc;
        Label_PhotoNumber.text = string.Format("No.{0}", config.getIndex);

        // CheckIndex result 1 hides the left button and 2 hides the right one; any other value
        // shows both.
        int index = GlobalFunctions.GetProxy<AnaProxy>().CheckIndex(anaId);
        BtnLeft.gameObject.SetActive(index != 1);
        BtnRight.gameObject.SetActive(index != 2);
    }

    public void SetNextAnaConfig()
    {
        int anaId = GlobalFunctions.GetProxy<AnaProxy>().GetNextAna((int)WindowData);
        if (anaId != 0)
        {
            WindowData = anaId;
            RefreshWindowData();
        }
    }

    public void SetPreAnaConfig()
    {
        int anaId = GlobalFunctions.GetProxy<AnaProxy>().GetPreAna((int)WindowData);
        if (anaId != 0)
        {
            WindowData = anaId;
            RefreshWindowData();
        }
    }
}
