/*
 * Routes the VIP replies to VipProxy: the VIP points (info), the VIP purchase and the VIP reward.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnitySocket;

public class VipCommand : SimpleCommand
{
    public VipCommand()
    {

    }
    public override void Execute(INotification notification)
    {
        VipProxy proxy = GlobalFunctions.GetProxy<VipProxy>();
        ByteArray data = notification.Body as ByteArray;
        if (proxy == null || data == null)
        {
            return;
        }
        switch (notification.Name)
        {
            case ProtocolID.S2C_BUY_VIPGIFT_INFO:
                proxy.S2cVipInfo(data);
                break;
            case ProtocolID.S2C_BUY_VIPGIFT:
                proxy.S2cBuyVip(data);
                break;
            case ProtocolID.S2C_BUY_VIPITEM:
                proxy.S2cGetVipRaw(data);
                break;
        }
    }
}
