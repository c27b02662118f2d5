/// <summary>
/// Mediator for the star reward panel's window ID that reads its window as that panel type.
/// </summary>
public class StarRewardPanelMediator : UIMediator
{
    public StarRewardPanelMediator() : base(WindowID.WindowID_StarRewardPanel)
    {

    }
    protected override void AddEvents()
    {
        
    }
    protected override void RemoveEvents()
    {
        
    }
    /// <summary>
    /// Null when m_Window is null or not a StarRewardPanel.
    /// </summary>
    private StarRewardPanel panel { get { return m_Window as StarRewardPanel; } }
}
