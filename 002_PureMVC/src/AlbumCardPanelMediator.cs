/// <summary>
/// Lets the album card window open the card lottery panel from its lottery button; the handler is
/// attached in AddEvents and detached in RemoveEvents.
/// </summary>
public class AlbumCardPanelMediator : UIMediator
{
    public AlbumCardPanelMediator()
        : base(WindowID.WindowID_AlbumCardPanel)
    {
    }

    protected override void AddEvents()
    {
        EventDelegate.Add(panel.BtnLottery.onClick, BtnHandler);
    }

    private void BtnHandler()
    {
        // Only BtnLottery is matched, so any other button routed here does nothing.
        switch (UIButton.current.name)
        {
            case "BtnLottery":
                GlobalFunctions.OpenPanel(WindowID.WindowID_LotteryCardPanel);
                break;
        }
    }

    protected override void RemoveEvents()
    {
        EventDelegate.Remove(panel.BtnLottery.onClick, BtnHandler);
    }

    public AlbumCardPanel panel { get { return m_Window as AlbumCardPanel; } }
}
