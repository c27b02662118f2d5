/*
 * Starts the game, or its resource check, by calling GameProxy, which is fetched from the facade
 * by its Proxy_Name.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;

class GameCommand : SimpleCommand
{
    public GameCommand()
    {

    }

    public override void Execute(INotification notification)
    {
        // This uses RetrieveProxy directly rather than GlobalFunctions.GetProxy.
        GameProxy proxy = Facade.RetrieveProxy(GameProxy.Proxy_Name) as GameProxy;
        switch (notification.Name)
        {
            case NotiConst.START_GAME:
                proxy.StartGame();
                break;
            case NotiConst.CHECK_RES:
                proxy.StartResCheck();
                break;
        }

    }
}
