/*
 * Forwards analytics traffic to AnaProxy. The literal-named notification carries a ByteArray
 * reply, and ADD_ANANOW carries a boxed int passed to AddAnaNow.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnitySocket;

public class AnaCommand : SimpleCommand
{
    public AnaCommand()
    {

    }
    public override void Execute(INotification notification)
    {
        AnaProxy proxy = GlobalFunctions.GetProxy<AnaProxy>();
        switch (notification.Name)
        {
            // This must match the literal used at registration.
            case "1054":
                proxy.ServerReturnAnalist(notification.Body as ByteArray);
                break;
            case NotiConst.ADD_ANANOW:
                proxy.AddAnaNow((int)notification.Body);
                break;
        }
    }
}
