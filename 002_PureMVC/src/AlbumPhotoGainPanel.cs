/*
 * Popup for a newly gained photo: it shows the photo's texture and number. OK closes the panel.
 * Enjoy sends an SDK_SHARE notification whose share link is built from the photo id.
 */
using UnityEngine;

public class AlbumPhotoGainPanel : BaseWindow
{
    public UILabel Label_PhotoNumber;
    public UIButton BtnEnjoy;
    public UIButton BtnOK;
    public TextureComponent SpritePhotoIcon;

    public AlbumPhotoGainPanel()
    {

    }

    public override void InitWindowOnAwake()
    {
        base.windowID = WindowID.WindowID_AlbumPhotoGainPanel;
        base.openinfo.showMode = UIWindowShowMode.DoNothing;
        base.openinfo.windowType = UIWindowType.PopUp;
        base.InitWindowOnAwake();
    }

    public override void RefreshWindowData()
    {
        int id = (int)WindowData;
        AnaConfig config = GlobalFunctions.GetProxy<AnaProxy>().GetAnaConfig(id);
        // An unknown id leaves the previous picture in place, but the buttons are still wired.
        if (config != null)
        {
            SpritePhotoIcon.setTexture(string.Format("tuzki/{0}.jpg", config.icon), TextureWrapMode.Clamp);
            Label_PhotoNumber.text = string.Format("No.{0}", config.getIndex);
        }

        // EventDelegate.Set replaces the existing handlers, so refreshes do not stack them; each
        // lambda uses this refresh's id.
        EventDelegate.Set(BtnOK.onClick, () =>
        {
            GlobalFunctions.ClosePanel(windowID, null);
        });
        EventDelegate.Set(BtnEnjoy.onClick, () =>
        {
            GlobalFunctions.SendNotification("SDK_SHARE", string.Format("http://203.0.113.10/tsj/photo/PhotoTemplate_{0}.jpg", id));
        });
        base.RefreshWindowData();
    }
}
