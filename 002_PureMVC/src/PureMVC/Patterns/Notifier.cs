using System;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    /// <summary>
    /// A Base <c>INotifier</c> implementation.
    /// <para/>
    /// <c>MacroCommand, Command, Mediator</c> and <c>Proxy</c> 
    /// all have a need to send Notifications. This class provides
    /// a common method of notification via the <c>IFacade</c>.
    /// <para/>
    /// There is never a need to use this class. It is provided merely
    /// as a convenient ancestor for our major actor classes.
    /// </summary>
    public class Notifier : INotifier
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public Notifier() 
        {
        }

        /// <summary>
        /// Send an <c>INotification</c> via the <c>IFacade</c>. 
        /// </summary>
        /// <param name="notificationName">The identifying name of the notification being sent.</param>
        public virtual void SendNotification(string notificationName) 
        {
            m_facade.SendNotification(notificationName);
        }

        /// <summary>
        /// Send an <c>INotification</c> via the <c>IFacade</c>.
        /// </summary>
        /// <param name="notificationName">The identifying name of the notification being sent.</param>
        /// <param name="body">The body of the notification, usually a single object reference, an array or hash, but can contain any Type of data.</param>
        public virtual void SendNotification(string notificationName, Object body)
        {
            m_facade.SendNotification(notificationName, body);
        }

        /// <summary>
        /// Send an <c>INotification</c> via the <c>IFacade</c>.
        /// </summary>
        /// <param name="notificationName">The identifying name of the notification being sent.</param>
        /// <param name="body">The body of the notification, usually a single object reference, an array or hash, but can contain any Type of data.</param>
        /// <param name="type">The type of the notification, which can be used to send messages between PureMVC and the view component.</param>
        public virtual void SendNotification(string notificationName, object body , string type)
        {
            m_facade.SendNotification(notificationName, body, type);
        }
    
        /// <summary>
        /// Accessor for the <c>IFacade</c> instance.
        /// </summary>
        protected IFacade Facade
        {
            get { return m_facade;  }
        }

        #region Private Members

        private IFacade m_facade = PureMVC.Patterns.Facade.Instance;

        #endregion 
    }
}
