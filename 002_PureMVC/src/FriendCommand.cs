/*
 * Routes friend-system replies to FriendProxy. Each of the ten reply names maps to one proxy
 * method, which decodes the ByteArray body itself.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnitySocket;
public class FriendCommand : SimpleCommand
{
    public FriendCommand()
    {

    }
    public override void Execute(INotification notification)
    {
        FriendProxy proxy = GlobalFunctions.GetProxy<FriendProxy>();
        ByteArray data = notification.Body as ByteArray;
        // The checks run before the switch, so no case has to handle a missing proxy or body. Such
        // messages end here with no trace.
        if (proxy == null || data == null)
        {
            return;
        }
        switch (notification.Name)
        {
            // List, info and reward replies are separate protocols with separate proxy methods, so
            // each must be handled in its own case.
            case ProtocolID.S2C_GETFRIEND_LIST:
                proxy.S2cGetFriendList(data);
                break;
            case ProtocolID.S2C_TZ_FRINED:
                proxy.S2cTzFrined(data);
                break;
            case ProtocolID.S2C_ADD_FRIEND:
                proxy.S2cAddFriend(data);
                break;
            case ProtocolID.S2C_ADD_SENDAPP:
                proxy.S2cAddSendApp(data);
                break;
            case ProtocolID.S2C_GET_SENDAPP:
                proxy.S2cGetSendApp(data); ;
                break;
            case ProtocolID.S2C_REMOVE_FRIEND:
                proxy.S2cRemoveFriend(data);
                break;
            case ProtocolID.S2C_GETORGIVE_POWER:
                proxy.S2cGetOrGivePower(data);
                break;
            case ProtocolID.S2C_GETRAW_INFO:
                proxy.S2cGetRawInfo(data);
                break;
            case ProtocolID.S2C_GETFRI_INFO:
                proxy.S2cGetFriInfo(data);
                break;
            case ProtocolID.S2C_GETRAW:
                proxy.S2cGetRaw(data);
                break;
        }
    }
}
