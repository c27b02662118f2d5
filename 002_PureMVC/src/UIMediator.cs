/*
 * Mediator for one window id. It listens for "REGPANEL_" and "UNREGPANEL_" notifications with that
 * id and keeps the window from the notification body. It then calls AddEvents or RemoveEvents so
 * subclasses can hook and unhook window events.
 */
using UnityEngine;

public class UIMediator : BaseMediator
{
    protected BaseWindow m_Window;
    protected WindowID m_WindowId;

    public UIMediator(WindowID id) : base(id.ToString())
    {
        this.m_WindowId = id;
        RegNotifacationAndHandler("REGPANEL_" + m_WindowId.ToString(), RegisterPanel);
        RegNotifacationAndHandler("UNREGPANEL_" + m_WindowId.ToString(), UnRegisterPanel);
    }

    protected void RegisterPanel(PureMVC.Interfaces.INotification notification)
    {
        m_Window = notification.Body as BaseWindow;
        AddEvents();
    }

    protected virtual void UnRegisterPanel(PureMVC.Interfaces.INotification notification)
    {
        if (m_Window != null)
        {
            RemoveEvents();
            m_Window = null;
        }
    }


    protected virtual void AddEvents()
    {
    }

    protected virtual void RemoveEvents()
    {
    }

}
