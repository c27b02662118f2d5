/*
 * Mediates the role level-up window. The OK button sends message "1015" with the panel's job type
 * only after a level-completion check and a cost check pass. An "UPDATE_ROLELV" notification
 * reloads the panel's leader list and the updated leader, then plays the level-up sound.
 */
using PureMVC.Interfaces;
using UnityEngine;
public class RoleUpLvMediator : UIMediator
{
    public RoleUpLvMediator() : base(WindowID.WindowID_RoleUpLvPanel)
    {
        RegNotifacationAndHandler("UPDATE_ROLELV", UpdateRoleLv);
    }
    protected override void AddEvents()
    {
        EventDelegate.Add(Panel.BtnOk.onClick, BtnHandler);
        base.AddEvents();
    }
    protected override void RemoveEvents()
    {
        EventDelegate.Remove(Panel.BtnOk.onClick, BtnHandler);
        base.RemoveEvents();
    }
    private void BtnHandler()
    {
        switch (UIButton.current.name)
        {
            case "BtnOk":
                LevelDataProxy p = GlobalFunctions.GetProxy<LevelDataProxy>();
                bool b = p.IsComLevel(30105);
                if (!b)
                {
                    GlobalFunctions.SendTipMsg(7031);
                    return;
                }
                // moneytype 1 is checked against gold; any other value is checked against
                // diamonds.
                if (Panel.config.moneytype == 1)
                {
                    // i is the shortfall, e.g. cost 500 with 320 gold gives 180; the tip receives
                    // it along with a callback that sends the same "1015" request.
                    int i = Panel.config.moneynum - GlobalFunctions.GetRoleData().gold;
                    if (i > 0)
                    {
                        GlobalFunctions.PopResUnenoughTip(1, i, delegate ()
                        {
                            GlobalFunctions.SendMsg("1015", Panel.jobtyp);
                        });
                        return;
                    }
                }
                else
                {
                    if (GlobalFunctions.GetRoleData().diamond < Panel.config.moneynum)
                    {
                        GlobalFunctions.PopResUnenoughTip();
                        return;
                    }
                }
                GlobalFunctions.SendMsg("1015", Panel.jobtyp);
                break;
        }
    }
    private void UpdateRoleLv(INotification notification)
    {
        if (Panel != null)
        {
            LeaderS2cData data = notification.Body as LeaderS2cData;
            RoleProxy roleProxy = GlobalFunctions.GetProxy<RoleProxy>();
            Panel.leaderDataList = roleProxy.GetLeaderAllJob();
            // configId from the server data selects the leader to show; if RoleProxy has no entry
            // the info isn't updated, but the sound still plays.
            LeaderData t = roleProxy.GetData(data.configId);
            if (t != null)
            {
                Panel.UpdateRoleInfo(t);
            }
            SoundManager.GetInstance().PlaySound(SoundType.LEADERUPLV);
        }
    }
    private RoleUpLvPanel Panel { get { return m_Window as RoleUpLvPanel; } }
}
