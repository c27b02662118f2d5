/*
 * Forwards ATHLETICS_LOTTERY notifications to the dial window, which moves to the LotteryInfo in
 * the body; this mediator wires no UI events.
 */
using UnityEngine;
using PureMVC.Interfaces;

public class DialPanelMediator : UIMediator
{
    public DialPanelMediator()
        : base(WindowID.WindowID_DialPanel)
    {
        RegNotifacationAndHandler("ATHLETICS_LOTTERY", UpdateLottery);
    }

    protected override void AddEvents()
    {

    }

    protected override void RemoveEvents()
    {

    }
    private void UpdateLottery(INotification notification)
    {
        if (panel != null)
        {
            // An `as` cast, so a body of another type reaches MoveToIndex as null.
            panel.MoveToIndex(notification.Body as LotteryInfo);
        }
    }

    DialPanel panel
    {
        get
        {
            return m_Window as DialPanel;
        }
    }

}
