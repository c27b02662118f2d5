/// <summary>
/// Drives the photo viewing window. The left and right buttons step the panel's displayed
/// configuration backward or forward. The share button sends an SDK share notification with an
/// image address built from the window data. A click on the mask sprite closes the window.
/// </summary>
public class AlbumPhotoEnjoyPanelMediator : UIMediator
{
    public AlbumPhotoEnjoyPanelMediator()
        : base(WindowID.WindowID_AlbumPhotoEnjoyPanel)
    {
    }

    protected override void AddEvents()
    {
        EventDelegate.Add(panel.BtnEnjoy.onClick, BtnHandler);
        EventDelegate.Add(panel.BtnLeft.onClick, BtnHandler);
        EventDelegate.Add(panel.BtnRight.onClick, BtnHandler);
        // UIEventListener passes the clicked GameObject, so the mask needs the one-argument
        // handler rather than the parameterless one.
        UIEventListener.Get(panel.Sprite_Mask.gameObject).onClick += BtnHandler1;
    }

    void BtnHandler1(UnityEngine.GameObject go)
    {
        GlobalFunctions.ClosePanel(panel.GetID);
    }

    void BtnHandler()
    {
        switch (UIButton.current.name)
        {
            case "BtnLeft":
                panel.SetPreAnaConfig();
                break;
            case "BtnRight":
                panel.SetNextAnaConfig();
                break;
            case "BtnEnjoy":
                // WindowData is unboxed directly to int, so it must be a boxed int; any other
                // boxed type throws InvalidCastException. The number fills the template's {0}
                // slot.
                SendNotification("SDK_SHARE", string.Format("http://203.0.113.10/photo/PhotoTemplate_{0}.jpg", (int)panel.WindowData));
                break;
        }
    }

    protected override void RemoveEvents()
    {
        EventDelegate.Remove(panel.BtnEnjoy.onClick, BtnHandler);
        EventDelegate.Remove(panel.BtnLeft.onClick, BtnHandler);
        EventDelegate.Remove(panel.BtnRight.onClick, BtnHandler);
        UIEventListener.Get(panel.Sprite_Mask.gameObject).onClick -= BtnHandler1;
    }

    AlbumPhotoEnjoyPanel panel { get { return m_Window as AlbumPhotoEnjoyPanel; } }
}
