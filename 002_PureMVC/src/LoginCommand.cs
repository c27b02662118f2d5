/*
 * Passes the login-time reply to LoginProxy.S2CLoginUser. Any exception thrown while handling it,
 * including inside the proxy, is caught and logged as an error instead of propagating to the
 * sender.
 */
using System;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnitySocket;

public class LoginCommand : SimpleCommand
{
    public LoginCommand()
    {
    }
    public override void Execute(INotification notification)
    {
        try
        {
            LoginProxy proxy = GlobalFunctions.GetProxy<LoginProxy>();
            ByteArray data = notification.Body as ByteArray;
            if (proxy == null || data == null) return;

            switch (notification.Name)
            {
                case ProtocolID.S2C_LOGIN_TIME: //登陆服务器返回
                    proxy.S2CLoginUser(data);
                    break;
            }
        }
        catch (Exception ex)
        {
            Debug.LogError("登录错误：" + ex.ToString());
        }
    }
}
