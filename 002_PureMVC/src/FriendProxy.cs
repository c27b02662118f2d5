/*
 * Keeps the friend list and the gift request list in step with server messages and drives the
 * friend panels. List handlers read a short count followed by that many records. List messages
 * replace the stored list, while removal, acceptance and power messages edit it in place.
 * GetIsGetPower comes from a leading short in the list and power replies and is true when that
 * short is positive.
 */
#region

using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnitySocket;

#endregion

public class FriendProxy : Proxy
{
    public static string Proxy_Name = "FriendProxy";

    public bool GetIsGetPower { get; set; }

    private List<FriendData> friendList = new List<FriendData>();

    private List<SendAppData> sendAppList = new List<SendAppData>();


    public FriendProxy()
        : base(Proxy_Name)
    {
    }

    /// <summary>
    /// 好友信息列表
    /// </summary>
    public List<FriendData> GetFriendList
    {
        get { return friendList; }
    }

    /// <summary>
    /// 赠送申请列表
    /// </summary>
    public List<SendAppData> GetSendAppList
    {
        get { return sendAppList; }
    }

    /// <summary>
    /// 好友申请
    /// </summary>
    /// <param name="bytes"></param>
    public void S2cTzFrined(ByteArray bytes)
    {
        var count = DeCodeMsg.DecodeShort(bytes);

        var reFriendList = new List<ReFriendData>();
        for (int i = 0; i < count; i++)
        {
            // Friend requests are shown in a panel but not stored on the proxy.
            reFriendList.Add(NetTools.ByteArray2Object<ReFriendData>(bytes));
        }
        GlobalFunctions.OpenPanel(WindowID.WindowID_FriendRePanel, reFriendList);
    }

    /// <summary>
    /// 获取好友列表
    /// </summary>
    /// <param name="bytes"></param>
    public void S2cGetFriendList(ByteArray bytes)
    {
        // The list is replaced rather than cleared, so a list handed out earlier keeps its old
        // contents; the panel receives this same instance.
        friendList = new List<FriendData>();

        // The flag short precedes the count and must be read first.
        GetIsGetPower = DeCodeMsg.DecodeShort(bytes)>0;

        var count = DeCodeMsg.DecodeShort(bytes);

        for (int i = 0; i < count; i++)
        {
            friendList.Add(NetTools.ByteArray2Object<FriendData>(bytes));
        }
        GlobalFunctions.SendMsg("7015");
        GlobalFunctions.OpenPanel(WindowID.WindowID_FriendPanel, friendList);
    }

    /// <summary>
    /// 接受好友申请
    /// </summary>
    /// <param name="bytes"></param>
    public void S2cAddFriend(ByteArray bytes)
    {
        // This leading short has to be consumed so the count and ids that follow line up.
        var stype = DeCodeMsg.DecodeShort(bytes);

        var count = DeCodeMsg.DecodeShort(bytes);
        for (int i = 0; i < count; i++)
        {
            var id = DeCodeMsg.DecodeLong(bytes);
            // Each accepted id removes every pending request with that id.
            sendAppList.RemoveAll((obj) => { return obj.Id == id; });
        }
        SendNotification("UPDATE_FRIENDAPP");
    }

    /// <summary>
    /// 新增赠送申请
    /// </summary>
    /// <param name="bytes"></param>
    public void S2cAddSendApp(ByteArray bytes)
    {
        var count = DeCodeMsg.DecodeShort(bytes);
        for (int i = 0; i < count; i++)
        {
            var id = DeCodeMsg.DecodeLong(bytes);
            // One notification per id, each carrying a single id.
            SendNotification("UPDATE_ADDTIP", id);
        }
    }

    /// <summary>
    /// 获取赠送申请列表
    /// </summary>
    /// <param name="bytes"></param>
    public void S2cGetSendApp(ByteArray bytes)
    {
        var count = DeCodeMsg.DecodeShort(bytes);
        sendAppList = new List<SendAppData>();
        for (int i = 0; i < count; i++)
        {
            sendAppList.Add(NetTools.ByteArray2Object<SendAppData>(bytes));
        }
        SendNotification("UPDATE_FRIPENDAPPLIST");
    }

    /// <summary>
    /// 删除好友
    /// </summary>
    /// <param name="bytes"></param>
    public void S2cRemoveFriend(ByteArray bytes)
    {
        var id = DeCodeMsg.DecodeLong(bytes);

        // Removes every entry with the id; an unknown id leaves the list unchanged.
        friendList.RemoveAll((obj) => { return obj.Id == id; });
        GlobalFunctions.SendMsg("7015");
        SendNotification("REMVOE_FRIEND");
    }

    /// <summary>
    /// 赠送与一键索取体力
    /// </summary>
    /// <param name="bytes"></param>
    public void S2cGetOrGivePower(ByteArray bytes)
    {
        GetIsGetPower = DeCodeMsg.DecodeShort(bytes) > 0;

        var count = DeCodeMsg.DecodeShort(bytes);
        for (int i = 0; i < count; i++)
        {
            var newData = NetTools.ByteArray2Object<FriendData>(bytes);
            // Only isgive and power are merged into an existing entry; records for ids not in the
            // list are ignored.
            var friend = friendList.Find((obj) => { return obj.Id == newData.Id; });
            if (friend != null)
            {
                friend.isgive = newData.isgive;
                friend.power = newData.power;
            }
        }
        GlobalFunctions.OpenPanel(WindowID.WindowID_FriendPanel);
        GlobalFunctions.SendUpdteUserPro();
    }

    /// <summary>
    /// 获取好友排行榜基础信息
    /// </summary>
    /// <param name="bytes"></param>
    public void S2cGetRawInfo(ByteArray bytes)
    {
        var levelScore = DeCodeMsg.DecodeShort(bytes);
        var lastLevelScore = DeCodeMsg.DecodeShort(bytes);
        var endlessScore = DeCodeMsg.DecodeShort(bytes);
        var lastEndlessScore = DeCodeMsg.DecodeShort(bytes);

        // The array order differs from the read order (level, last endless, last level, endless),
        // and receivers index it in this order.
        var scoreList = new[] { levelScore, lastEndlessScore, lastLevelScore, endlessScore };
        SendNotification("UPDATE_FRIENDRAWINFO", scoreList);
    }

    /// <summary>
    /// 获取玩家信息
    /// </summary>
    /// <param name="bytes"></param>
    public void S2cGetFriInfo(ByteArray bytes)
    {
        var id = DeCodeMsg.DecodeLong(bytes);
        short isoft = DeCodeMsg.DecodeShort(bytes);
        // A flag of 0 means the player is a friend.
        var isFriend = isoft == 0;
        var rank = NetTools.ByteArray2Object<RankItemInfo>(bytes);

        GlobalFunctions.OpenPanel(WindowID.WindowID_RankDetailPanel, new object[]
        {
         rank,isFriend,id
         });
    }

    /// <summary>
    /// 收取钻石
    /// </summary>
    /// <param name="bytes"></param>
    public void S2cGetRaw(ByteArray bytes)
    {
        GlobalFunctions.SendMsg("7015");
        GlobalFunctions.SendUpdteUserPro();
        // The amount is read as an int, unlike the shorts elsewhere here, and goes to the award
        // panel after a leading 2.
        GlobalFunctions.OpenPanel(WindowID.WindowID_GetAwardPanel, new[] { 2, DeCodeMsg.DecodeInt(bytes) });
    }
}
