/// <summary>
/// Closes the photo album window when its close button is clicked, attaching that handler in
/// AddEvents and detaching it in RemoveEvents.
/// </summary>
public class AlbumPhotoMediator : UIMediator
{
    public AlbumPhotoMediator()
        : base(WindowID.WindowID_AlbumPhoto)
    {
    }

    protected override void AddEvents()
    {
        EventDelegate.Add(panel.BtnClose.onClick, BtnHandler);
    }

    protected override void RemoveEvents()
    {
        EventDelegate.Remove(panel.BtnClose.onClick, BtnHandler);
    }

    void BtnHandler()
    {
        // No name check is made because the close button is the only control wired to this
        // handler.
        GlobalFunctions.ClosePanel(panel.GetID);
    }

    AlbumPhoto panel { get { return m_Window as AlbumPhoto; } }
}
