/// <summary>
/// Reacts to a match-found notification by hiding the request result, showing the ready animation
/// and filling the panel with the opponent data from the body. It wires no input handlers.
/// </summary>
public class AthleticsMatchPanelMediator : UIMediator
{
    public AthleticsMatchPanelMediator() : base(WindowID.WindowID_AthleticsMatchPanel)
    {
        RegNotifacationAndHandler("ATHLETICS_MATCHOK", MatchOk);
    }

    void MatchOk(PureMVC.Interfaces.INotification obj)
    {
        if (panel != null)
        {
            panel.EnableRequestResult(false);
            panel.ctrl_readyAni.gameObject.SetActive(true);
            // A body that is not a BaseOtherPlayerInfo reaches the panel as null.
            panel.UpdateOtherPlayer(obj.Body as BaseOtherPlayerInfo);
        }
    }

    protected override void AddEvents()
    {
    }

    protected override void RemoveEvents()
    {
    }

    private AthleticsMatchPanel panel
    {
        get
        {
            return m_Window as AthleticsMatchPanel;
        }
    }
}
