/*
 * Routes the monthly sign-in replies to SignInProxy: the sign-in state of the month and the result
 * of signing in today.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnitySocket;

public class SignInCommand : SimpleCommand
{
    public SignInCommand()
    {

    }
    public override void Execute(INotification notification)
    {
        SignInProxy proxy = GlobalFunctions.GetProxy<SignInProxy>();
        ByteArray data = notification.Body as ByteArray;
        if (proxy == null || data == null)
        {
            return;
        }
        switch (notification.Name)
        {
            case ProtocolID.S2C_MONTHSIGNINLIST:
                proxy.S2cSingnInInfo(data);
                break;
            case ProtocolID.S2C_MONTHSIGNIN:
                proxy.S2cSingnIn(data);
                break;
        }
    }
}
