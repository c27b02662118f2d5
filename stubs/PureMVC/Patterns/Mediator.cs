// Stand-in for the PureMVC framework's Mediator (not in the files): a named Notifier the facade
// registers; by default it has no interests and ignores notifications, for subclasses to override.
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class Mediator : Notifier, IMediator
    {
        protected string m_mediatorName;

        public Mediator(string mediatorName)
        {
            m_mediatorName = mediatorName;
        }

        public virtual string MediatorName
        {
            get { return m_mediatorName; }
        }

        public virtual IList<string> ListNotificationInterests()
        {
            return new List<string>();
        }

        public virtual void HandleNotification(INotification notification)
        {
        }

        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }
    }
}
