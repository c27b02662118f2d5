/*
 * Mediates the stage zone window: left and right buttons step the panel's view, and the
 * "UPDATE_SCENE_STARTTIP" and "UPDATE_GK_GIFTBUTTON" notifications refresh the start tip and gift
 * button while the window is open.
 */
using PureMVC.Interfaces;
using UnityEngine;

public class UI_StageZonePanelMediator : UIMediator
{
    public UI_StageZonePanelMediator() : base(WindowID.WindowID_UI_StageZonePanel)
    {
        RegNotifacationAndHandler("UPDATE_SCENE_STARTTIP", UpdateStartTip);
        RegNotifacationAndHandler("UPDATE_GK_GIFTBUTTON", UpdateGiftButton);
    }

    protected override void AddEvents()
    {
        EventDelegate.Add(panel.ctrl_left.onClick, BtnHandler);
        EventDelegate.Add(panel.ctrl_right.onClick, BtnHandler);
    }

    protected override void RemoveEvents()
    {
        EventDelegate.Remove(panel.ctrl_left.onClick, BtnHandler);
        EventDelegate.Remove(panel.ctrl_right.onClick, BtnHandler);
    }

    private void BtnHandler()
    {
        // ctrl_left calls MoveStep(true) and ctrl_right calls MoveStep(false); other button names
        // are ignored.
        switch (UIButton.current.name)
        {
            case "ctrl_left":
                panel.MoveStep(true);
                break;

            case "ctrl_right":
                panel.MoveStep(false);
                break;
        }
    }

    private void UpdateStartTip(INotification notification)
    {
        // Notifications can arrive while no window is held; the null check skips them then.
        if (panel != null)
        {
            panel.UpdateTip();
        }
    }
    private void UpdateGiftButton(INotification notification)
    {
        if (panel != null)
        {
            panel.ShowGiftButton();
        }
    }
    private UI_StageZonePanel panel { get { return m_Window as UI_StageZonePanel; } }
}
