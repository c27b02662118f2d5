/*
 * A fixed bar that shows the role's power, gold and diamond, with buttons whose visibility follows
 * a UITopBarMode taken from WindowData. RefreshWindowData builds the button array, calls
 * ResetWindow to lay out the bar and start the power timer, then writes the values. While power is
 * below 10, ResetTimer runs a one-second timer that counts role.powerTime down. TimeId holds that
 * timer's handle, 0 means none, and BeforeHideOrDestroy stops it.
 */
using UnityEngine;

public class TopBarPanel : BaseWindow
{
    public const string NAME = "TopBarPanel";

    public UnityEngine.Transform TransLeft;
    public UIButton BtnLife;
    public UIButton BtnCoin;
    public UIButton BtnDiamond;
    public UIButton BtnReturn;

    public UILabel LabelLife;
    public UILabel LabelCoin;
    public UILabel LabelDiamond;
    public UILabel LabelTime;

    public UIGrid grid;
    public Transform life;
    public Transform coin;
    public Transform diamond;

    [HideInInspector]
    long TimeId;

    [HideInInspector]
     UIButton[] buttons;
    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_TopBarPanel;

        base.InitWindowOnAwake();
        openinfo.showMode = UIWindowShowMode.DoNothing;
        openinfo.windowType = UIWindowType.Fixed;
        openinfo.sound = UISound.None;
    }

    public override void RefreshWindowData()
    {
        // The array must exist before ResetWindow, which loops over it.
        buttons = new UIButton[] { BtnLife, BtnCoin, BtnDiamond };
        ResetWindow();

        RoleData role = GlobalFunctions.GetRoleData();
        LabelLife.text = role.power.ToString();
        LabelCoin.text = role.gold.ToString();
        LabelDiamond.text = role.diamond.ToString();
        LabelTime.gameObject.SetActive(false);
    }

    protected override void BeforeHideOrDestroy(bool beDestroy = false)
    {
        // Clearing TimeId lets the next ResetTimer start a fresh timer.
        Singleton<TimeInfoManager>.Instance().StopTimer(TimeId);
        TimeId = 0;
        base.BeforeHideOrDestroy(beDestroy);
    }

    public void ResetTimer()
    {
        // A running timer (TimeId above 0) is left alone, so repeated resets do not start a second
        // one.
        if (TimeId <= 0)
        {
            RoleData role = GlobalFunctions.GetRoleData();
            if (role.power >= 10)
            {
                LabelTime.gameObject.SetActive(false);

                Singleton<TimeInfoManager>.Instance().StopTimer(TimeId);
                TimeId = 0;
            }
            else
            {
                // value is one more than the ticks the countdown decrements. With powerTime 5,
                // five ticks count down to 0 and the next tick takes the stop branch.
                int value = role.powerTime > 0 ? role.powerTime + 1 : 1;

                // The closure decrements powerTime on the shared RoleData object itself, not a
                // copy of it.
                TimeId = Singleton<TimeInfoManager>.Instance().AddTimer(1, () =>
                {
                    if (role.powerTime > 0)
                    {
                        role.powerTime -= 1;
                        // Checked because the label may be destroyed before the timer stops.
                        if (LabelTime != null)
                        {
                             LabelTime.gameObject.SetActive(true);
                            LabelTime.text = GlobalTools.ConvertIntToTime(role.powerTime);
                        }
                    }
                    else
                    {
                        // At zero the callback requests updated user properties, hides the label
                        // and stops its own timer.
                        GlobalFunctions.SendUpdteUserPro();
                        if (LabelTime != null)
                        {
                            LabelTime.gameObject.SetActive(false);
                        }
                        Singleton<TimeInfoManager>.Instance().StopTimer(TimeId);
                        TimeId = 0;
                    }

                }, value);
            }
        }
    }

    public void UpdateTimeLabel()
    {
        LabelTime.gameObject.SetActive(false);
    }

    public override void ResetWindow()
    {
        gameObject.SetActive(true);
        // WindowData must be a boxed UITopBarMode.
        UITopBarMode mode = (UITopBarMode)WindowData;

        // NeedButNoAdd hides the three buttons and NeedButNoHeart hides life. None hides life,
        // coin and diamond. ShopPanel's NeedButNoAdd, for example, leaves the values visible with
        // no buttons.
        BtnLife.gameObject.SetActive(mode != UITopBarMode.NeedButNoAdd);
        BtnCoin.gameObject.SetActive(mode != UITopBarMode.NeedButNoAdd);
        BtnDiamond.gameObject.SetActive(mode != UITopBarMode.NeedButNoAdd);

        life.gameObject.SetActive(mode != UITopBarMode.NeedButNoHeart && mode != UITopBarMode.None);

        coin.gameObject.SetActive(mode != UITopBarMode.None);
        diamond.gameObject.SetActive(mode != UITopBarMode.None);

        grid.repositionNow = true;

        // The left group shifts to x 96 when the back button shows, and sits at x 8 otherwise.
        TransLeft.localPosition = UIController.GetInstance().ShouldShowBackTopBar ? new Vector3(96, 0, 0) : new Vector3(8, 0, 0);
        // Clears the flag that panels such as SelectRolePanel and ShopPanel set before each
        // refresh.
        UIController.GetInstance().beforceToShowBack = false;
        ResetTimer();
        bool value = true;
        // When offline all three buttons are disabled, and null entries are skipped.
        if (GlobalVariables.beOffline)
        {
            value = false;
        }
        for (int i = 0; i < buttons.Length; i++)
        {
            UIButton tempButton = buttons[i];
            if (tempButton != null)
            {
                tempButton.isEnabled = value;
            }
        }
    }
}
