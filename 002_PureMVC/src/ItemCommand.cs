/*
 * Routes item-list, use and purchase replies to ItemProxy. BUYITEM and BUYFITEM are separate
 * replies with separate methods.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnitySocket;
public class ItemCommand : SimpleCommand
{
    public ItemCommand()
    {

    }
    public override void Execute(INotification notification)
    {
        ItemProxy proxy = GlobalFunctions.GetProxy<ItemProxy>();
        ByteArray data = notification.Body as ByteArray;
        // A body that is not a ByteArray, or a missing ItemProxy, ends the command before any
        // proxy call.
        if (proxy == null || data == null)
        {
            return;
        }
        switch (notification.Name)
        {
            case ProtocolID.S2C_ITEM_LIST:
                proxy.S2citemList(data);
                break;
            case ProtocolID.S2C_USEITEM:
                proxy.S2cUseItem(data);
                break;
            case ProtocolID.S2C_BUYITEM:
                proxy.S2cBuyItem(data);
                break;
            case ProtocolID.S2C_BUYFITEM:
                proxy.S2cBuyFItem(data);
                break;
        }
    }
}
