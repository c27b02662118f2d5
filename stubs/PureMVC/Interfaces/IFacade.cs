// Stand-in for the PureMVC framework's IFacade (not in the files): the single entry that commands,
// proxies and mediators reach through Notifier.Facade.
using System;

namespace PureMVC.Interfaces
{
    public interface IFacade : INotifier
    {
        void RegisterCommand(string notificationName, Type commandType);

        void RemoveCommand(string notificationName);

        bool HasCommand(string notificationName);

        void RegisterProxy(IProxy proxy);

        IProxy RetrieveProxy(string proxyName);

        IProxy RemoveProxy(string proxyName);

        void RegisterMediator(IMediator mediator);

        IMediator RetrieveMediator(string mediatorName);

        IMediator RemoveMediator(string mediatorName);
    }
}
