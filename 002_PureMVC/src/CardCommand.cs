/*
 * Routes card replies from the server to CardProxy, one proxy method per ProtocolID. Each method
 * receives the raw ByteArray and does its own decoding.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnitySocket;
// 神器相关消息
public class CardCommand : SimpleCommand
{
    public CardCommand()
    {

    }
    public override void Execute(INotification notification)
    {
        CardProxy proxy = GlobalFunctions.GetProxy<CardProxy>();
        ByteArray data = notification.Body as ByteArray;
        // A missing proxy, or a body that is not a ByteArray, drops the message without a log. A
        // mistyped body therefore shows up only as an update that never happens.
        if (proxy == null || data == null)
        {
            return;
        }
        switch (notification.Name)
        {
            // The constant is spelled BYTYOE in ProtocolID and must be referenced exactly as
            // written.
            case ProtocolID.S2C_CARDLIST_BYTYOE:
                proxy.S2CCardListBytype(data);
                break;
            case ProtocolID.S2C_CARD_LOTTERY:
                proxy.S2CCardLottery(data);
                break;
            case ProtocolID.S2C_CARDON:
                proxy.S2CCardPutOn(data);
                break;
            case ProtocolID.S2C_CARDUNLOCK:
                proxy.S2CCardUnlock(data);
                break;
            case ProtocolID.S2C_CARDLEVELUP:
                proxy.S2CCardLevelUp(data);
                break;
            case ProtocolID.S2C_CARDCOMBINE:
                proxy.S2CCardCombine(data);
                break;
            case ProtocolID.S2C_ADDCARD:
                proxy.S2CAddCard(data);
                break;
            case ProtocolID.S2C_BDLOCK_CARD:
                proxy.S2CBdLockCard(data);
                break;
            case ProtocolID.S2C_GET_NEW_CARD:
                proxy.S2CgetNewCard(data);
                break;
        }
    }
}
