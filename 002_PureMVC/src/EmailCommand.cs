/*
 * Routes mail list, mail reward and mail tip replies to MailProxy, passing each ByteArray body to
 * the method for its protocol.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnitySocket;
public class EmailCommand : SimpleCommand
{
    public EmailCommand()
    {

    }
    public override void Execute(INotification notification)
    {
        MailProxy proxy = GlobalFunctions.GetProxy<MailProxy>();
        ByteArray data = notification.Body as ByteArray;
        // Messages with no MailProxy, or with a body that is not a ByteArray, are dropped here
        // without any log.
        if (proxy == null || data == null)
        {
            return;
        }
        switch (notification.Name)
        {
            case ProtocolID.S2C_MAILLIST:
                proxy.S2cGetEmailList(data);
                break;
            case ProtocolID.S2C_GET_EMAILRAW:
                proxy.S2cGetEmailRaw(data);
                break;
            case ProtocolID.S2C_MAIL_TIP:
                proxy.S2cEmailTip(data);
                break;
           
        }
    }
}
