/// <summary>
/// Registers the photo-gain window with the mediator base under its window ID, but adds no
/// notifications or input handlers.
/// </summary>
public class AlbumPhotoGainPanelMediator : UIMediator
{
    public AlbumPhotoGainPanelMediator()
        : base(WindowID.WindowID_AlbumPhotoGainPanel)
    {
    }

    protected override void AddEvents()
    {
    }

    protected override void RemoveEvents()
    {
    }

    AlbumPhotoGainPanel panel { get { return m_Window as AlbumPhotoGainPanel; } }
}
