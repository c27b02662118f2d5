// Stand-in for the PureMVC framework's IMediator (not in the files): the facade reads a mediator's
// interests when it is registered and hands it every notification of those names.
using System.Collections.Generic;

namespace PureMVC.Interfaces
{
    public interface IMediator
    {
        string MediatorName { get; }

        IList<string> ListNotificationInterests();

        void HandleNotification(INotification notification);

        void OnRegister();

        void OnRemove();
    }
}
