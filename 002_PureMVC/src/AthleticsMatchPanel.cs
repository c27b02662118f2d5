/*
 * Runs the matchmaking wait screen for an arena fight, where the match type comes in as the window
 * data. Opening the panel fills the player's side and calls EnableRequestResult(true). That starts
 * a fast timer that keeps sending the match request, and a one-second countdown from 30 that gives
 * up and returns to AthleticsPanel at zero. UpdateOtherPlayer fills the opponent side once a match
 * arrives. EnableRequestResult(false) and BeforeHideOrDestroy both stop the two timers, which
 * share the rule that an id of 0 means no timer is running.
 */
using DG.Tweening;

public class AthleticsMatchPanel : BaseWindow 
{
    public UnityEngine.Transform ctrl_readyAni;
    public UILabel ctrl_LabelReward;
    public UILabel ctrl_LeftLv;
    public UILabel ctrl_LeftName;
    public UIAnimationObject ctrl_LeftRole;
    public UIAnimationObject ctrl_LeftMount;
    public UIAnimationObject ctrl_LeftPet;
    public UILabel ctrl_LabelCountDown;
    public UILabel ctrl_RightLv;
    public UILabel ctrl_RightName;
    public UIAnimationObject ctrl_RightRole;
    public UIAnimationObject ctrl_RightMount;
    public UIAnimationObject ctrl_RightPet;

    /// <summary>
    /// Seconds left in the countdown. It is reset to 30 on every refresh and is also used to work
    /// out the elapsed time that gets reported.
    /// </summary>
    int matchTime;
    /// <summary>
    /// Id of the one-second countdown timer; 0 means none is running.
    /// </summary>
    long timerId;
    short pkType;
    /// <summary>
    /// Id of the repeating request timer; 0 means none is running. EnableRequestResult(true) checks
    /// this id to avoid starting a second pair of timers.
    /// </summary>
    long requestTimerId;

    public override void InitWindowOnAwake()
    {
        this.windowID = WindowID.WindowID_AthleticsMatchPanel;
        base.InitWindowOnAwake();
        this.openinfo.topBarMode = UITopBarMode.None;
        this.openinfo.windowType = UIWindowType.Normal;
        this.openinfo.showMode = UIWindowShowMode.HideOther;
        this.openinfo.backgroundType = UIWindowBackground.Athletics_Bg;
    }

    public override void RefreshWindowData()
    {
        // WindowData must be a boxed short here, because unboxing it to short fails for any other
        // type. A value of 1 takes the first branch and every other value takes the else branch.
        pkType = (short)WindowData;
        if (pkType == 1)
        {
            DCEvent.onEvent("MoneyFight");
        }
        else
        {
            DCEvent.onEvent("DiamondFight");
        }
        matchTime = 30;
        ctrl_LabelCountDown.text = matchTime.ToString();
        // The reward label tests for 2 rather than 1, so a pkType of 3 would get the analytics of
        // the second branch but the reward value of the first.
        ctrl_LabelReward.text = pkType == 2 ? GlobalFunctions.GetPublicValue(67).ToString() : GlobalFunctions.GetPublicValue(65).ToString();
        EnableRequestResult(true);
        
        RoleData role = GlobalFunctions.GetRoleData();
        ctrl_LeftLv.text = role.level.ToString();
        ctrl_LeftName.text = role.name;
        ctrl_LeftRole.LoadHeroModel(role);
        ctrl_LeftMount.LoadCardModel(role.mountCardId, null);
        ctrl_LeftPet.LoadCardModel(role.petCardId, null);
    }

    /// <summary>
    /// 开始发协议
    /// </summary>
    public void EnableRequestResult(bool value)
    {
        // Starting does nothing when a request timer already exists. In that case a refresh only
        // resets matchTime and the label, and the running countdown carries on from 30.
        if (value)
        {
            if (requestTimerId == 0)
            {
                // Resends the request with the current pkType every 0.2 s, using a repeat argument
                // of -1. It keeps going until it is stopped here, at the end of the countdown, or
                // when the panel hides.
                requestTimerId = Singleton<TimeInfoManager>.Instance().AddTimer(0.2f, () =>
                {
                    GlobalFunctions.SendMsg("8003", pkType);
                }, -1);
                // Ticks 30 times at one-second intervals. On each tick it lowers matchTime and
                // shows the new value.
                timerId = Singleton<TimeInfoManager>.Instance().AddTimer(1f, () =>
                {
                    matchTime -= 1;
                    ctrl_LabelCountDown.text = matchTime.ToString();
                    // On timeout both timers are stopped and their ids are cleared before the
                    // panel switch. This lets a later EnableRequestResult(true) start fresh.
                    if (matchTime <= 0)
                    {
                        DCEvent.onEvent("AthleticsMatchFail");
                        Singleton<TimeInfoManager>.Instance().StopTimer(timerId);
                        timerId = 0;
                        Singleton<TimeInfoManager>.Instance().StopTimer(requestTimerId);
                        requestTimerId = 0;
                        GlobalFunctions.OpenPanel(WindowID.WindowID_AthleticsPanel);
                    }
                }, 30);
            }
        }
        else
        {
            // Reports the time spent waiting as 30 - matchTime. For example, stopping with 18
            // seconds left reports 12.
            DCEvent.onEventDuration("AthleticMatchTime", pkType == 1 ? "金币竞技场" : "钻石竞技场", (long)(30 - matchTime));
            ctrl_LabelCountDown.text = string.Empty;
            if (timerId != 0)
            {
                Singleton<TimeInfoManager>.Instance().StopTimer(timerId);
                timerId = 0;
            }
            if (requestTimerId != 0)
            {
                Singleton<TimeInfoManager>.Instance().StopTimer(requestTimerId);
                requestTimerId = 0;
            }
        }
    }

    /// <summary>
    /// 进入战斗场景
    /// </summary>
    public void EnterFight()
    {
        GlobalFunctions.SendMsg("1007", 39501);
    }

    public void UpdateOtherPlayer(BaseOtherPlayerInfo playerInfo)
    {
        RoleProxy proxy = GlobalFunctions.GetProxy<RoleProxy>();
        ctrl_RightLv.text = playerInfo.lv.ToString();
        ctrl_RightName.text = playerInfo.name;
        // Each pendant id is worked out by RoleProxy from the slot type, the opponent's role id,
        // the value of that slot and the skill card id. The four results then feed LoadRoleModel
        // together.
        string clothesCardId = proxy.GetItemStrByRoleId(ITEM_EFFECT_TYPE.CLOTHES_PENDANT,playerInfo.roleId,playerInfo.clothes, playerInfo.skillCardId);
        string headCardId = proxy.GetItemStrByRoleId(ITEM_EFFECT_TYPE.HEAD_PENDANT, playerInfo.roleId, playerInfo.head, playerInfo.skillCardId);
        string handCardId = proxy.GetItemStrByRoleId(ITEM_EFFECT_TYPE.HAND_PENDANT, playerInfo.roleId, playerInfo.hand, playerInfo.skillCardId);
        string footCardId = proxy.GetItemStrByRoleId(ITEM_EFFECT_TYPE.FOOT_PENDANT, playerInfo.roleId, playerInfo.foot, playerInfo.skillCardId);
        ctrl_RightRole.LoadRoleModel(clothesCardId, headCardId, handCardId,footCardId, playerInfo.skillCardId, null);
        ctrl_RightMount.LoadCardModel(playerInfo.mountCardId, null);
        ctrl_RightPet.LoadCardModel(playerInfo.petCardId, null);
    }

    protected override void BeforeHideOrDestroy(bool beDestroy = false)
    {
        // Hides the ready animation so that it does not show on the next open. The timers are also
        // stopped so that no callback touches this panel or sends requests while it is hidden.
        ctrl_readyAni.gameObject.SetActive(false);
        if (timerId != 0)
        {
            Singleton<TimeInfoManager>.Instance().StopTimer(timerId);
            timerId = 0;
        }
        if (requestTimerId != 0)
        {
            Singleton<TimeInfoManager>.Instance().StopTimer(requestTimerId);
            requestTimerId = 0;
        }
        base.BeforeHideOrDestroy(false);
    }
}
