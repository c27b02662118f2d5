/*
 * Passes UPDATE_USERNAME text to the account-upgrade panel.
 */
using PureMVC.Interfaces;

public class AccountUpgradePanelMediator : UIMediator
{
    public AccountUpgradePanelMediator() : base(WindowID.WindowID_AccountUpgradePanel)
    {
        RegNotifacationAndHandler("UPDATE_USERNAME", UpdateName);
    }

    /// <summary>
    /// Null when m_Window is absent or of another type, so a name sent then is dropped.
    /// </summary>
    AccountUpgradePanel panel => m_Window as AccountUpgradePanel;
    protected override void AddEvents()
    {

    }

    protected override void RemoveEvents()
    {

    }

    void UpdateName(INotification notification)
    {
        if (panel != null)
            panel.UpdateName(notification.Body.ToString());
    }
}
