// Stand-in for the PureMVC framework's INotifier (not in the files): what Notifier and the facade
// offer to send a notification.
namespace PureMVC.Interfaces
{
    public interface INotifier
    {
        void SendNotification(string notificationName);

        void SendNotification(string notificationName, object body);

        void SendNotification(string notificationName, object body, string type);
    }
}
