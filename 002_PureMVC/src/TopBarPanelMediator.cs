/*
 * Mediates the top bar showing coins, diamonds and life. "UPDATE_ROLE_RESOURCE" animates one
 * counter from the number on its label to the new value, adding a flying effect and a sound when
 * the value rises. "UPDATE_POWERTIME" restarts or refreshes the timer. The buttons open the gold
 * or diamond shop, buy life, or return to the previous window.
 */
using PureMVC.Interfaces;
using UnityEngine;
public class TopBarPanelMediator : UIMediator
{
    public TopBarPanelMediator() : base(WindowID.WindowID_TopBarPanel)
    {
        RegNotifacationAndHandler("UPDATE_ROLE_RESOURCE", UpdateRole);
        RegNotifacationAndHandler("UPDATE_POWERTIME", UpdateTimerReset);
    }

    private void UpdateRole(INotification obj)
    {
        if (panel == null)
        {
            return;
        }
        RoleResource res = obj.Body as RoleResource;
        Vector3 endPostion = Vector3.zero;
        UILabel cur = null;
        int last = 0;
        SoundType soundType = SoundType.NONE;
        // Types 1, 2 and 4 choose the coin, diamond and life widgets; any other type leaves cur
        // null, last 0 and endPostion zero.
        switch (res.type)
        {
            case 1:
                cur = panel.LabelCoin;
                // The starting value is the number currently on the label, read through
                // GlobalTools.GetIsNumber; int.Parse throws if that text isn't an integer.
                last = int.Parse(GlobalTools.GetIsNumber(cur.text));
                endPostion = panel.coin.GetChild(0).position;
                soundType = SoundType.U_GET_COIN;
                break;
            case 2:
                cur = panel.LabelDiamond;
                last = int.Parse(GlobalTools.GetIsNumber(cur.text));
                endPostion = panel.diamond.GetChild(0).position;
                soundType = SoundType.MENU_BUY;
                break;
            case 4:
                cur = panel.LabelLife;
                last = int.Parse(GlobalTools.GetIsNumber(cur.text));
                endPostion = panel.life.GetChild(0).position;
                soundType = SoundType.GETPOWER;
                break;
        }

        // Example: a label of 120 and a value of 150 with isPlay set spawns "ResMoveEffect" under
        // the UI root, moving toward the widget's first child; a zero endPostion means no widget
        // matched.
        if (res.value > last && endPostion != Vector3.zero && res.isPlay)
        {
            HPrefabPacker.PackPrefab("ResMoveEffect", (go) => {
                GlobalFunctions.AddChildToTarget(GlobalFunctions.GetUIRoot(), go.transform);
                go.GetComponent<ResourcesMove>().StartMove(res.type, endPostion);
            });
        }
        
        // The sound plays on any rise, even when isPlay is false.
        if (res.value > last)
        {
            SoundManager.GetInstance().PlaySound(soundType);
        }

        if (cur != null)
        {
            // The label tweens from the shown number to the new one in either direction, e.g. from
            // 150 down to 80.
            TweenNumber.Begin(cur, last, res.value);
        }
    }

    private void UpdateTimerReset(INotification notification)
    {
        if (panel != null)
        {
            // A positive powerTime restarts the countdown; otherwise only the time label is
            // refreshed.
            if (GlobalFunctions.GetRoleData().powerTime > 0)
            {
                panel.ResetTimer();
            }
            else
            {
                panel.UpdateTimeLabel();
            }
        }
    }

    protected override void AddEvents()
    {
        EventDelegate.Add(panel.BtnCoin.onClick, BtnHandler);
        EventDelegate.Add(panel.BtnDiamond.onClick, BtnHandler);
        EventDelegate.Add(panel.BtnLife.onClick, BtnHandler);
        EventDelegate.Add(panel.BtnReturn.onClick, BtnHandler);
    }

    private void BtnHandler()
    {
        switch (UIButton.current.name)
        {
            case "BtnReturn":
                UIController.GetInstance().ReturnWindow();
                break;
            case "BtnCoin":
                GlobalFunctions.OpenPanel(WindowID.WindowID_ShopPanel, ShopType.Gold);
                break;
            case "BtnDiamond":
                GlobalFunctions.OpenPanel(WindowID.WindowID_ShopPanel, ShopType.Diamond);
                break;

            case "BtnLife":
                GlobalFunctions.BuyTili();
                break;
        }
    }

    protected override void RemoveEvents()
    {
        EventDelegate.Remove(panel.BtnCoin.onClick, BtnHandler);
        EventDelegate.Remove(panel.BtnDiamond.onClick, BtnHandler);
        EventDelegate.Remove(panel.BtnLife.onClick, BtnHandler);
        EventDelegate.Remove(panel.BtnReturn.onClick, BtnHandler);
    }
    private TopBarPanel panel { get { return m_Window as TopBarPanel; } }
}
