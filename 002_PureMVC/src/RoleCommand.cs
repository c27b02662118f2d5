/*
 * Handles player-side server replies. Role properties, jobs, role unlocks and selection, names,
 * power and gift purchases and errors go to RoleProxy. Pass replies go to LevelDataProxy, task
 * replies to TaskProxy and rank replies to RankProxy. Every case needs a ByteArray body, even
 * S2C_NOT_LOGIN, which ignores it. The whole dispatch sits in a try/catch, so a failure in any
 * proxy is logged with the RoleCommand prefix and the notification ends there.
 */
using System;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnitySocket;

public class RoleCommand : SimpleCommand
{
    public RoleCommand()
    {
    }
    public override void Execute(INotification notification)
    {
        try
        {
            RoleProxy proxy = GlobalFunctions.GetProxy<RoleProxy>();
            ByteArray data = notification.Body as ByteArray;
            // A body that is not a ByteArray, or a missing RoleProxy, ends the command even for
            // cases that use a different proxy.
            if (proxy == null || data == null) return;
            switch (notification.Name)
            {
                case ProtocolID.S2C_PLAYER_PROS: //玩家属性协议
                    // This passes true; ShopCommand calls the same method with false for
                    // S2C_BUYGOLD.
                    proxy.S2cRolePro(data, true);
                    break;
                case ProtocolID.S2C_PASS_LIST://玩家关卡数据
                    // levelDataProxy is declared in this section, and later sections only assign
                    // it. This compiles because all sections of a C# switch share one scope.
                    LevelDataProxy levelDataProxy = GlobalFunctions.GetProxy<LevelDataProxy>();
                    levelDataProxy.S2cPassList(data);
                    break;
                case ProtocolID.S2C_UPDATE_PASS://更新玩家关卡星级
                    levelDataProxy = GlobalFunctions.GetProxy<LevelDataProxy>();
                    levelDataProxy.S2cUpdatePass(data);
                    break;
                case ProtocolID.S2C_CHECK_PASS: //玩家关卡解锁检测
                    // GlobalVariables.isCheckPass makes this a one-shot: the first S2C_CHECK_PASS
                    // sets it and is processed. Every later one returns early, because nothing in
                    // this command clears the flag.
                    if (GlobalVariables.isCheckPass) return;
                    GlobalVariables.isCheckPass = true;
                    levelDataProxy = GlobalFunctions.GetProxy<LevelDataProxy>();
                    levelDataProxy.S2cCheckPass(data);
                    break;
                case ProtocolID.S2C_ERROR:
                    proxy.S2cError(data);
                    break;
                case ProtocolID.S2C_POWERTIME:
                    proxy.S2cPowerTime(data);
                    break;
                case ProtocolID.S2C_JOBLIST:
                    proxy.S2cJobList(data);
                    break;
                case ProtocolID.S2C_BLEDDROLE_UP:
                    proxy.S2cRoleUpLv(data);
                    break;
                case ProtocolID.S2C_ROLE_UNLOCK:
                    proxy.S2cRoleUnLock(data);
                    break;
                case ProtocolID.S2C_SELECT_ROLE:
                    proxy.S2cSelectRole(data);
                    break;
                case ProtocolID.S2C_BDUNLOCK_ROLE:
                    proxy.S2cBDUnlockRole(data);
                    break;
                case ProtocolID.S2C_RANKLIST:
                    // Rank and task replies skip RoleProxy entirely, yet the RoleProxy null check
                    // above still gates them.
                    GlobalFunctions.GetProxy<RankProxy>().S2CRankList(data);
                    break;
                case ProtocolID.S2C_RECIEVE_TASK:
                    GlobalFunctions.GetProxy<TaskProxy>().S2CRecieveTask(data);
                    break;
                case ProtocolID.S2C_TASK_GET:
                    GlobalFunctions.GetProxy<TaskProxy>().S2CTaskAwardGet(data);
                    break;
                case ProtocolID.S2C_RE_TASK:
                    GlobalFunctions.GetProxy<TaskProxy>().S2CTaskRefresh(data);
                    break;
                case ProtocolID.S2C_RANK_WJ_POINTS:
                    GlobalFunctions.GetProxy<RankProxy>().S2CRankWjPoints(data);
                    break;
                case ProtocolID.S2C_WJRAN_INFO:
                    GlobalFunctions.GetProxy<RankProxy>().S2CWJRanInfo(data);
                    break;
                case ProtocolID.S2C_GETPASS_RAW:
                    levelDataProxy = GlobalFunctions.GetProxy<LevelDataProxy>();
                    levelDataProxy.S2cgetPassRaw(data);
                    break;
                case ProtocolID.S2C_FREINDPASS_INFO:
                    levelDataProxy = GlobalFunctions.GetProxy<LevelDataProxy>();
                    levelDataProxy.S2cFriendPassInfo(data);
                    break;
                case ProtocolID.S2C_GETSTARS_RAW_INFO:
                    levelDataProxy = GlobalFunctions.GetProxy<LevelDataProxy>();
                    levelDataProxy.S2cGetStarsRawInfo(data);
                    break;
                case ProtocolID.S2C_GET_STARTS_RAW:
                    levelDataProxy = GlobalFunctions.GetProxy<LevelDataProxy>();
                    levelDataProxy.S2cGetStartsRaw(data);
                    break;
                case ProtocolID.S2C_REGISTER_TIP :
                    proxy.s2CGetTipState(data);
                    break;
                case ProtocolID.S2C_UPDATE_NAME:
                    proxy.S2cUpdateName(data);
                    break;
                case ProtocolID.S2C_BUYPOWER:
                    proxy.S2cBuyPower(data);
                    break;
                case ProtocolID.S2C_BUYGIF:
                    proxy.S2cBuyGif(data);
                    break;
                case ProtocolID.S2C_GETZX_TASKINFO:
                    GlobalFunctions.GetProxy<TaskProxy>().S2cZxTaskInfo(data);
                    break;
                case ProtocolID.S2C_NOT_LOGIN:
                    // Shows tip 7009 with a callback that opens the login panel. The panel opens
                    // only when that callback is invoked, not when this case runs.
                    GlobalFunctions.SendTipMsg(7009, delegate() {
                        GlobalFunctions.OpenPanel(WindowID.WindowID_LoginPanel,null,false);
                    });
                    break; 
            }

        }
        catch (Exception ex)
        {
            // Logging ex.ToString() keeps the stack trace; the notification is not retried.
            Debug.LogError("RoleCommand：" + ex.ToString());
        }
    }
}
