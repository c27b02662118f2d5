// Stand-in for the PureMVC framework's INotification (the framework's interfaces are not in the files):
// a named message with an optional body and type, as Notification implements it.
namespace PureMVC.Interfaces
{
    public interface INotification
    {
        string Name { get; }

        object Body { get; set; }

        string Type { get; set; }

        string ToString();
    }
}
