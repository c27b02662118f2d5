/*
 * Bridges game notifications to the AnySdkHandler singleton for sharing, payment, push and user
 * calls. It also turns a payment result into the in-game follow-up. PayResult looks up the pay
 * entry by id in PublicTConfigProxy. It then uses the entry's type to pick a follow-up
 * notification and its typeParam to find the record that notification needs.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnitySocket;

public class AnySdkCommand : SimpleCommand
{
    public AnySdkCommand()
    {

    }
    public override void Execute(INotification notification)
    {
        switch (notification.Name)
        {
            case NotiConst.SDK_SHARE:
                AnySdkHandler.getInstance().Share(notification.Body.ToString());
                break;
            case NotiConst.ANYSDK_PAY:
                // The body must be a boxed int; any other type throws InvalidCastException when
                // unboxed.
                AnySdkHandler.getInstance().PayForProduct((int)notification.Body, null);
                break;
            case NotiConst.ANYSDK_PAYRESULT:
                int id = (int)notification.Body;
                PayResult(id);
                break;
            case NotiConst.ANYSDK_XGPUSH:
                AnySdkHandler.getInstance().StartPush();
                break;
            case NotiConst.ANYSDK_USER_CALLFUNC:
                AnySdkHandler.getInstance().USECallFunction((notification.Body as AnySdkUSERCall));
                break;
            default :
                break;

        }
    }

    /// <summary>
    /// For example, a pay entry with type 2 and typeParam 7 looks up gift 7 in GiftProxy and sends
    /// BUY_GIFT with that gift's propId. Types 1 to 3 send nothing when their lookup returns null,
    /// and a type outside 1 to 5 matches no case and does nothing.
    /// </summary>
    private void PayResult(int id)
    {
        PayData data = GlobalFunctions.GetProxy<PublicTConfigProxy>().GetPayData(id);
        switch (data.type)
        {
            case 1://购买元宝
                ShopData sdata = GlobalFunctions.GetProxy<ShopProxy>().GetShopData(data.typeParam);
                if (sdata != null)
                {
                    GlobalFunctions.SendMsg(NotiConst.BUYSHOPITEM, sdata.id);
                }
                break;
            case 2://购买礼包
                GiftData gdata = GlobalFunctions.GetProxy<GiftProxy>().GetData(data.typeParam);
                if (gdata != null)
                {
                    GlobalFunctions.SendMsg(NotiConst.BUY_GIFT, gdata.propId);
                }
                break;
            case 3:// 购买英雄
                LeaderData leaderData = GlobalFunctions.GetProxy<RoleProxy>().GetData(data.typeParam);
                if (leaderData != null)
                {
                    GlobalFunctions.SendMsg(NotiConst.BUYROLE, (short)leaderData.jobType);
                }
                break;
            case 4:// 购买体力
                GlobalFunctions.SendMsg(NotiConst.BUYPOWER);
                break;
            // A paid revive closes the revive panel and then reaches LevelCommand through
            // RECEIVED_REVIVE_SUCCESS, the same path as any other revive.
            case 5:// 满血复活
                GlobalFunctions.ClosePanel(WindowID.WindowID_RevivePanel);
                SendNotification(NotiConst.RECEIVED_REVIVE_SUCCESS);
                break;
        }
    }

}
