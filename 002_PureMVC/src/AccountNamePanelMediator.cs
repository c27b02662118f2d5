using PureMVC.Interfaces;


public class AccountNamePanelMediator : UIMediator
{
    public AccountNamePanelMediator() : base(WindowID.WindowID_AccountNamePanel) { }

    AccountNamePanel panel => m_Window as AccountNamePanel;

    protected override void AddEvents()
    {
        
    }

    protected override void RemoveEvents()
    {
        
    }
}
