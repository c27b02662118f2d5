/*
 * Routes arena replies to AthleticsProxy. Every message must carry a ByteArray, since any other
 * body makes Execute return before the switch. That includes S2C_ATHLETICS_UPDATEPRO, which never
 * reads its bytes.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnitySocket;
// 竞技场相关消息
public class AthleticsCommand : SimpleCommand
{
    public AthleticsCommand()
    {

    }
    public override void Execute(INotification notification)
    {
        AthleticsProxy proxy = GlobalFunctions.GetProxy<AthleticsProxy>();
        ByteArray data = notification.Body as ByteArray;
        // The `as` cast yields null for a body of any other type, so this check covers wrong types
        // as well as a missing body.
        if (data == null)
        {
            return;
        }
        switch (notification.Name)
        {
            case ProtocolID.S2C_ATHLETICS_OPENPK:
                proxy.EnterPkRoom(data);
                break;
            case ProtocolID.S2C_ATHLETICS_MATCH:
                proxy.MatchResult(data);
                break;
            case ProtocolID.S2C_ATHLETICS_RESULT:
                proxy.GetPkResult(data);
                break;
            case ProtocolID.S2C_ATHLETICS_LOG:
                proxy.GetPkLog(data);
                break;
            case ProtocolID.S2C_ATHLETICS_UPDATEPRO:
                // The payload is not read here; the case only calls
                // GlobalFunctions.SendUpdteUserPro.
                GlobalFunctions.SendUpdteUserPro();
                break;
            case ProtocolID.S2C_ATHLETICS_LOTTERY_INFO:
                proxy.S2cAthleticsLotteryInfo(data);
                break;
            case ProtocolID.S2C_ATHLETICS_LOTTERY:
                proxy.S2cAthleticsLottery(data);
                break;
        }
    }
}
