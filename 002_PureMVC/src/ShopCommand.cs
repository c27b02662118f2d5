/*
 * Routes shop replies to ShopProxy. The exception is the gold purchase reply, which RoleProxy
 * decodes as a player-property update with false as its second argument.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnitySocket;
public class ShopCommand : SimpleCommand
{
    public ShopCommand()
    {

    }
    public override void Execute(INotification notification)
    {
        switch (notification.Name)
        {
            case ProtocolID.S2C_SHOPLIST:
                ShopProxy sproxy = GlobalFunctions.GetProxy<ShopProxy>();
                sproxy.S2CShopItemList(notification.Body as ByteArray);
                break;
            case ProtocolID.S2C_BUYSHOP:
                sproxy = GlobalFunctions.GetProxy<ShopProxy>();
                sproxy.S2CShopBuyOk(notification.Body as ByteArray);
                break;
            case ProtocolID.S2C_BUYGOLD:
                // proxy here is a RoleProxy. sproxy is the ShopProxy that the other cases share
                // through the switch's single scope.
                RoleProxy proxy = GlobalFunctions.GetProxy<RoleProxy>();
                proxy.S2cRolePro(notification.Body as ByteArray, false);
                break;
            case ProtocolID.S2C_SHOP_BUYRMB:
                sproxy = GlobalFunctions.GetProxy<ShopProxy>();
                sproxy.S2CShopBuyRmbItem(notification.Body as ByteArray);
                break;
        }
    }
}
