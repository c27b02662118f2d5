/*
 * Base of the game's mediators. A subclass pairs each notification name with its handler in its
 * constructor; those names are what the facade reads as the mediator's interests when it is
 * registered, and each notification then goes to the handler paired with its name.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class BaseMediator : Mediator
{
    public const string M_NAME = "BaseMediator";

    private Dictionary<string, Action<INotification>> m_Handlers = new Dictionary<string, Action<INotification>>();

    public BaseMediator(string mediatorName)
        : base(mediatorName)
    {
    }

    /// <summary>
    /// Must be called before the mediator is registered: the facade reads the names only then. A
    /// second handler for the same name replaces the first.
    /// </summary>
    protected void RegNotifacationAndHandler(string notificationName, Action<INotification> handler)
    {
        m_Handlers[notificationName] = handler;
    }

    public override IList<string> ListNotificationInterests()
    {
        return new List<string>(m_Handlers.Keys);
    }

    public override void HandleNotification(INotification notification)
    {
        Action<INotification> handler;
        if (m_Handlers.TryGetValue(notification.Name, out handler))
        {
            handler(notification);
        }
    }
}
