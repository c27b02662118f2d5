#region using

using PureMVC.Interfaces;

#endregion

public class AchieveTipsPanelMediator : UIMediator
{
    public AchieveTipsPanelMediator() : base(WindowID.WindowID_AchieveTipsPanel) { }

    private AchieveTipsPanel panel => m_Window as AchieveTipsPanel;

    protected override void AddEvents()
    {
    }

    protected override void RemoveEvents()
    {
    }
}
