/// <summary>
/// Decodes VIP messages from the server, updates the shared RoleData, and opens the VIP and gift
/// award panels; each handler reads its buffer in a fixed field order.
/// </summary>
public class VipProxy : PureMVC.Patterns.Proxy
{
    public static string Proxy_Name = "VipProxy";
    public VipProxy() : base(Proxy_Name)
    {

    }

    public void S2cVipInfo(UnitySocket.ByteArray bytes)
    {
        var points = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        GlobalFunctions.OpenPanel(WindowID.WindowID_VipPanel, points);
    }

    public void S2cBuyVip(UnitySocket.ByteArray bytes)
    {
        // Purchase layout: state, points, gold and diamond athletics counts, then mffhCount.
        var state = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        var points = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        var userInfo = GlobalFunctions.GetRoleData();
        userInfo.athleticsGoldTimes = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        userInfo.athleticsDiamondTimes =UnitySocket.DeCodeMsg.DecodeShort(bytes);
        userInfo.mffhCount = UnitySocket.DeCodeMsg.DecodeInt(bytes);
        GlobalFunctions.GetRoleData().vip = true;
        GlobalFunctions.SendUpdteUserPro();
        GlobalFunctions.OpenPanel(WindowID.WindowID_VipPanel, points);
        // After the VIP panel opens, public value 76 overwrites the mffhCount read from the
        // message; public value 73 gives the gift panel's argument.
        GlobalFunctions.GetRoleData().mffhCount = (int)GlobalFunctions.GetPublicValue(76);
        int count = (int)GlobalFunctions.GetPublicValue(73);
        GlobalFunctions.OpenPanel(WindowID.WindowID_GetGiftAwardPanel, count);
    }

    public void S2cGetVipRaw(UnitySocket.ByteArray bytes)
    {
        var index = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        GlobalFunctions.SendUpdteUserPro();
        GlobalFunctions.OpenPanel(WindowID.WindowID_VipPanel, index);
        // The gift panel's argument comes from public value 72, not from the message.
        int count = (int)GlobalFunctions.GetPublicValue(72);
        GlobalFunctions.OpenPanel(WindowID.WindowID_GetGiftAwardPanel, count);
    }
}
