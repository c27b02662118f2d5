/*
 * Mediators that tie NGUI windows to PureMVC notifications and to numbered server messages, with
 * one class per distinct WindowID passed to the UIMediator base. Constructors that need data
 * pushed in register notification names against handlers through RegNotifacationAndHandler. In
 * most classes, AddEvents hooks button clicks to a shared handler that branches on the clicked
 * object's name, and RemoveEvents mirrors AddEvents handler for handler, so any subscription added
 * to one needs its match in the other. Notification handlers check that the typed window exists,
 * cast the body to the type the sender put there and forward it to panel methods. Click handlers
 * open or close panels, send messages or call proxies.
 */
using System;
using PureMVC.Interfaces;
using UnityEngine;
using UnitySocket;

/// <summary>
/// Two toggles switch which tip label is visible, record the chosen tab in panel.togindex and send
/// message "7003". Two page buttons forward to FrePageOne methods, and an UPDATE_ADDTIP
/// notification passes an id to the page's UpdateTip.
/// </summary>
public class FriendRePanelMediator : UIMediator
{
    public FriendRePanelMediator() : base(WindowID.WindowID_FriendRePanel)
    {
        // The handler can run while m_Window is not a FriendRePanel, which is why UpdateAddTip
        // checks panel for null before touching it.
        this.RegNotifacationAndHandler("UPDATE_ADDTIP", new Action<INotification>(this.UpdateAddTip));
    }

    protected override void AddEvents()
    {
        // Both toggles share ToggleHandler, which tells them apart only by GameObject name, so
        // renaming either object in the scene leaves its clicks unhandled.
        UIEventListener.Get(this.panel.ctrl_toggle1.gameObject).onClick += new UIEventListener.VoidDelegate(this.ToggleHandler);
        UIEventListener.Get(this.panel.ctrl_toggle2.gameObject).onClick += new UIEventListener.VoidDelegate(this.ToggleHandler);
        // Both page buttons share BtnHandler. NGUI sets UIButton.current to the clicked button
        // while onClick runs, and the handler reads that button's name.
        EventDelegate.Add(this.panel.FrePageOne.Btn_Chg.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Add(this.panel.FrePageOne.Btn_Send.onClick, new EventDelegate.Callback(this.BtnHandler));
    }

    private void BtnHandler()
    {
        string name = UIButton.current.name;
        if (name != null)
        {
            // Names other than Btn_Chg and Btn_Send fall through with no action.
            if (!(name == "Btn_Chg"))
            {
                if (name == "Btn_Send")
                {
                    this.panel.FrePageOne.AllSendAppClick();
                }
            }
            else
            {
                this.panel.FrePageOne.ChangeOnClick();
            }
        }
    }

    protected override void RemoveEvents()
    {
        // A newly built delegate with the same target and method equals the one added in
        // AddEvents, so -= removes that earlier subscription.
        UIEventListener.Get(this.panel.ctrl_toggle1.gameObject).onClick -= new UIEventListener.VoidDelegate(this.ToggleHandler);
        UIEventListener.Get(this.panel.ctrl_toggle2.gameObject).onClick -= new UIEventListener.VoidDelegate(this.ToggleHandler);
        // Unhooks the same callbacks that AddEvents added, so the two lists must be changed
        // together.
        EventDelegate.Remove(this.panel.FrePageOne.Btn_Chg.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Remove(this.panel.FrePageOne.Btn_Send.onClick, new EventDelegate.Callback(this.BtnHandler));
    }

    /// <summary>
    /// Both branches run the same steps with mirrored values. For example, clicking ctrl_toggle2
    /// hides ctrl_Label_Tip, shows ctrl_Label_Tip2, sets togindex to 2 and then sends "7003" with a
    /// null payload.
    /// </summary>
    private void ToggleHandler(GameObject go)
    {
        string name = go.name;
        if (name != null)
        {
            if (!(name == "ctrl_toggle1"))
            {
                if (name == "ctrl_toggle2")
                {
                    this.panel.ctrl_Label_Tip.gameObject.SetActive(false);
                    this.panel.ctrl_Label_Tip2.gameObject.SetActive(true);
                    // The panel keeps the selected tab, 1 or 2, in togindex. It is set before
                    // SendMsg, so it already holds the new tab when the message goes out.
                    this.panel.togindex = 2;
                    GlobalFunctions.SendMsg("7003", null);
                }
            }
            else
            {
                this.panel.ctrl_Label_Tip.gameObject.SetActive(true);
                this.panel.ctrl_Label_Tip2.gameObject.SetActive(false);
                this.panel.togindex = 1;
                GlobalFunctions.SendMsg("7003", null);
            }
        }
    }

    private void UpdateAddTip(INotification notification)
    {
        if (this.panel != null)
        {
            // The unboxing cast needs a boxed long. A boxed int throws InvalidCastException, and a
            // null body throws NullReferenceException.
            long _uid = (long) notification.Body;
            this.panel.FrePageOne.UpdateTip(_uid);
        }
    }

    /// <summary>
    /// Typed view of the base m_Window. It is null when no window is set or when the window is of
    /// another type.
    /// </summary>
    private FriendRePanel panel
    {
        get
        {
            return (this.m_Window as FriendRePanel);
        }
    }
}
/// <summary>
/// Its only behaviour is to hide its own window when the continue button is clicked.
/// </summary>
public class GetAwardPanelMediator : UIMediator
{
    public GetAwardPanelMediator() : base(WindowID.WindowID_GetAwardPanel)
    {
    }

    protected override void AddEvents()
    {
        // Uses UIEventListener rather than EventDelegate, so the handler receives the clicked
        // GameObject and does not need UIButton.current.
        UIEventListener.Get(this.panel.ctrl_Button_Continue.gameObject).onClick += new UIEventListener.VoidDelegate(OnContinueClick);
    }

    protected override void RemoveEvents()
    {
        // Delegates built from the same static method are equal, so this -= matches the += in
        // AddEvents.
        UIEventListener.Get(this.panel.ctrl_Button_Continue.gameObject).onClick -= new UIEventListener.VoidDelegate(OnContinueClick);
    }

    /// <summary>
    /// Static because it reads no instance state. It asks the UIController singleton to hide this
    /// window id, with null as the second argument.
    /// </summary>
    private static void OnContinueClick(GameObject obj)
    {
        UIController.GetInstance().HideWindow(WindowID.WindowID_GetAwardPanel, null);
    }

    private GetAwardPanel panel
    {
        get
        {
            return (this.m_Window as GetAwardPanel);
        }
    }
}
/// <summary>
/// Binds WindowID_GetGiftAwardPanel with empty event hooks and no notifications, so this class adds
/// no click handling to the window.
/// </summary>
public class GetGiftAwardPanelMediator : UIMediator
{
    public GetGiftAwardPanelMediator() : base(WindowID.WindowID_GetGiftAwardPanel)
    {
    }

    protected override void AddEvents()
    {
    }

    protected override void RemoveEvents()
    {
    }

    private GetGiftAwardPanel panel
    {
        get
        {
            return (this.m_Window as GetGiftAwardPanel);
        }
    }
}
/// <summary>
/// Two buttons share BtnHandler. Continue opens the main panel; Return posts START_GUILDELEVEL and
/// then closes this window.
/// </summary>
public class GuildResultPanelMediator : UIMediator
{
    public GuildResultPanelMediator() : base(WindowID.WindowID_GuildResultPanel)
    {
    }

    protected override void AddEvents()
    {
        EventDelegate.Add(this.panel.ctrl_Button_Continue.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Add(this.panel.ctrl_Button_Return.onClick, new EventDelegate.Callback(this.BtnHandler));
    }

    private void BtnHandler()
    {
        // The name of UIButton.current selects the branch. The checks are exact, case-sensitive
        // string matches.
        string name = UIButton.current.name;
        if (name != null)
        {
            if (!(name == "ctrl_Button_Continue"))
            {
                if (name == "ctrl_Button_Return")
                {
                    // The notification goes out before ClosePanel runs, so this window is still
                    // open while it is sent.
                    GlobalFunctions.SendNotification("START_GUILDELEVEL");
                    GlobalFunctions.ClosePanel(WindowID.WindowID_GuildResultPanel, null);
                }
            }
            else
            {
                // Continue opens the main panel without closing this window in this handler.
                GlobalFunctions.OpenPanel(WindowID.WindowID_MainPanel, null, false);
            }
        }
    }

    protected override void RemoveEvents()
    {
        EventDelegate.Remove(this.panel.ctrl_Button_Continue.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Remove(this.panel.ctrl_Button_Return.onClick, new EventDelegate.Callback(this.BtnHandler));
    }

    private GuildResultPanel panel
    {
        get
        {
            return (this.m_Window as GuildResultPanel);
        }
    }
}
/// <summary>
/// Drives the in-level display. Twelve notifications update the score, mission count, power bar,
/// prompts, fly-enemy warning and card effects, and the pause button is the only click hook.
/// </summary>
public class LevelPanelMediator : UIMediator
{
    public LevelPanelMediator() : base(WindowID.WindowID_LevelPanel)
    {
        // Every handler below starts with a null check on Panel, because these notifications may
        // arrive when m_Window is not a LevelPanel.
        this.RegNotifacationAndHandler("UPDATE_LEVEL_PANEL_SCORE", new Action<INotification>(this.UpdatePanelScore));
        this.RegNotifacationAndHandler("UPDATE_LEVEL_PANEL_MISSION_NUM", new Action<INotification>(this.UpdateMissionNum));
        this.RegNotifacationAndHandler("UPDATE_LEVEL_PANEL_POWER", new Action<INotification>(this.UpdatePowerNum));
        this.RegNotifacationAndHandler("SHOW_LEVEL_PANEL_FINISH", new Action<INotification>(this.ShowFinishEffect));
        this.RegNotifacationAndHandler("SHOW_LEVEL_PANEL_PROMPT", new Action<INotification>(this.ShowPanelPrompt));
        this.RegNotifacationAndHandler("UPDATE_REWARD_TIME_END", new Action<INotification>(this.UpdateRewardTimeEnd));
        this.RegNotifacationAndHandler("SHOW_FLY_ENEMY_WARNING", new Action<INotification>(this.ShowFlyEnemyWarning));
        this.RegNotifacationAndHandler("HIDE_FLY_ENEMY_WARNING", new Action<INotification>(this.HideFlyEnemyWarning));
        this.RegNotifacationAndHandler("SHOW_OR_HIDE_RIDING_CARD", new Action<INotification>(this.ShowOrHideRidingCard));
        this.RegNotifacationAndHandler("FLASH_RIDING_CARD", new Action<INotification>(this.OnFlashCard));
        this.RegNotifacationAndHandler("SHOW_CARD_FLY_EFFECT", new Action<INotification>(this.OnCardFlyEffect));
        this.RegNotifacationAndHandler("SHOW_NOCOMTASK_TIP", new Action<INotification>(this.ShowPanelPromptNoComTask));
    }

    protected override void AddEvents()
    {
        EventDelegate.Add(this.Panel.Button_Pause.onClick, new EventDelegate.Callback(this.BtnHandler));
    }

    private void BtnHandler()
    {
        string name = UIButton.current.name;
        if (name != null)
        {
            if (name == "Button_Pause")
            {
                // Panel.IsAdventurous is passed to the pause panel as its open argument. The game
                // pause is then set from GlobalVariables.bIsPause, read after OpenPanel returns.
                GlobalFunctions.OpenPanel(WindowID.WindowID_PausePanel, this.Panel.IsAdventurous, false);
                GlobalFunctions.SetGamePause(GlobalVariables.bIsPause);
            }
        }
    }

    protected override void RemoveEvents()
    {
        EventDelegate.Remove(this.Panel.Button_Pause.onClick, new EventDelegate.Callback(this.BtnHandler));
    }

    private void UpdatePanelScore(INotification notification)
    {
        if (this.Panel != null)
        {
            // The body may be any object and ToString renders it, so a null body throws here.
            this.Panel.Label_Score.text = notification.Body.ToString();
        }
    }

    private void UpdateMissionNum(INotification notification)
    {
        if (this.Panel != null)
        {
            // The body must be an int[] with at least two items. Index 0 goes to _sumCount and
            // index 1 to _findCount, so {5, 2} calls SetMission(5, 2). A body of another type
            // makes the as-cast yield null, and indexing it throws.
            int[] numArray = notification.Body as int[];
            int _sumCount = numArray[0];
            int _findCount = numArray[1];
            this.Panel.SetMission(_sumCount, _findCount);
        }
    }

    private void UpdatePowerNum(INotification notification)
    {
        if (this.Panel != null)
        {
            // The body is a boxed int percentage. For example, 75 shows "75%" and sets the bar to
            // 75 / 100 = 0.75, since the progress value runs from 0 to 1.
            int power = (int) notification.Body;
            this.Panel.Label_Power.text = power + "%";
            this.Panel.Progress_Power.value = ((float) power) / 100f;
        }
    }

    private void ShowFinishEffect(INotification notification)
    {
        if (this.Panel != null)
        {
            this.Panel.PlayFinishEffect();
        }
    }

    private void ShowPanelPrompt(INotification notification)
    {
        if (this.Panel != null)
        {
            // The as-cast passes null to ShowPrompt, instead of throwing, when the body is not a
            // LevelTaskInfo.
            this.Panel.ShowPrompt(notification.Body as LevelTaskInfo);
        }
    }

    private void ShowPanelPromptNoComTask(INotification notification)
    {
        if (this.Panel != null)
        {
            // Same pattern as ShowPanelPrompt, routed to ShowNoComTaskTip.
            this.Panel.ShowNoComTaskTip(notification.Body as LevelTaskInfo);
        }
    }

    private void UpdateRewardTimeEnd(INotification notification)
    {
        if (this.Panel != null)
        {
            // Unlike UpdatePowerNum, the body here is a boxed float used directly as the bar
            // value, and the label rounds the percentage up. For example, 0.423 gives 42.3 and
            // shows "43%". Both handlers write the same label and bar, so whichever notification
            // arrives last decides what is shown.
            float _num = (float) notification.Body;
            this.Panel.Label_Power.text = Mathf.CeilToInt(_num * 100f) + "%";
            this.Panel.Progress_Power.value = _num;
        }
    }

    private void ShowFlyEnemyWarning(INotification notification)
    {
        if (this.Panel != null)
        {
            // The body must be a boxed float. It is passed unchanged to ShowFlyEnemyWaring.
            float _num = (float) notification.Body;
            this.Panel.ShowFlyEnemyWaring(_num);
        }
    }

    private void HideFlyEnemyWarning(INotification notification)
    {
        if (this.Panel != null)
        {
            this.Panel.HideFlyEnemyWarning();
        }
    }

    private void ShowOrHideRidingCard(INotification notification)
    {
        if (this.Panel != null)
        {
            // The body is unboxed to int, so only a boxed int works. Any other type throws before
            // ShowCard is reached.
            this.Panel.ShowCard((int) notification.Body);
        }
    }

    private void OnFlashCard(INotification notification)
    {
        if (this.Panel != null)
        {
            this.Panel.FlashCard();
        }
    }

    private void OnCardFlyEffect(INotification notification)
    {
        if (this.Panel != null)
        {
            // The body is unboxed to int in the same way before it reaches ShowCardFly.
            this.Panel.ShowCardFly((int) notification.Body);
        }
    }

    private LevelPanel Panel
    {
        get
        {
            return (this.m_Window as LevelPanel);
        }
    }
}
/// <summary>
/// Binds WindowID_LevelPreparePanel with empty event hooks and no notifications.
/// </summary>
public class LevelPreparePanelMediator : UIMediator
{
    public LevelPreparePanelMediator() : base(WindowID.WindowID_LevelPreparePanel)
    {
    }

    protected override void AddEvents()
    {
    }

    protected override void RemoveEvents()
    {
    }

    private LevelPreparePanel panel
    {
        get
        {
            return (this.m_Window as LevelPreparePanel);
        }
    }
}
/// <summary>
/// Continue calls ClearAllWindow(0) before opening the stage zone panel, so existing windows are
/// cleared first. Return opens the main panel without clearing anything.
/// </summary>
public class LevelResultPanelMediator : UIMediator
{
    public LevelResultPanelMediator() : base(WindowID.WindowID_LevelResultPanel)
    {
    }

    protected override void AddEvents()
    {
        EventDelegate.Add(this.Panel.Button_Continue.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Add(this.Panel.Button_Return.onClick, new EventDelegate.Callback(this.BtnHandler));
    }

    private void BtnHandler()
    {
        string name = UIButton.current.name;
        if (name != null)
        {
            if (name == "Button_Continue")
            {
                // Clearing must come before OpenPanel. In the reverse order, the clear would run
                // after the stage zone panel had been opened.
                UIController.GetInstance().ClearAllWindow(0);
                GlobalFunctions.OpenPanel(WindowID.WindowID_UI_StageZonePanel, null, false);
            }
            else if (name == "Button_Return")
            {
                GlobalFunctions.OpenPanel(WindowID.WindowID_MainPanel, null, false);
            }
        }
    }

    protected override void RemoveEvents()
    {
        EventDelegate.Remove(this.Panel.Button_Continue.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Remove(this.Panel.Button_Return.onClick, new EventDelegate.Callback(this.BtnHandler));
    }

    private LevelResultPanel Panel
    {
        get
        {
            return (this.m_Window as LevelResultPanel);
        }
    }
}
/// <summary>
/// Has no AddEvents or RemoveEvents override, so its only inputs are two notifications. They switch
/// the loading panel between a preload mode that shows Label_Text and a download mode that shows
/// Label_update and Label_resource with current and total text.
/// </summary>
public class LoadingMediator : UIMediator
{
    public LoadingMediator() : base(WindowID.WindowID_LoadingPanel)
    {
        this.RegNotifacationAndHandler("UPDATE_PRELOAD_PROGRESS", new Action<INotification>(this.UpdateLoadingPanel));
        this.RegNotifacationAndHandler("UPDATE_DOWNLOAD_PROGRESS", new Action<INotification>(this.UpdateLoadingPanel2));
    }

    private void UpdateLoadingPanel(INotification notification)
    {
        // Unboxed before the null check, so a body that is not a boxed float throws even when no
        // panel is open.
        float progress = (float) notification.Body;
        if (this.Panel != null)
        {
            this.Panel.Label_Text.gameObject.SetActive(true);
            this.Panel.Label_update.gameObject.SetActive(false);
            this.Panel.Label_resource.gameObject.SetActive(false);
            this.Panel.SetProgress(progress);
        }
    }

    private void UpdateLoadingPanel2(INotification notification)
    {
        // The body must be a long[] with the current value at index 0 and the total at index 1.
        // The explicit cast throws InvalidCastException for any other array type. GetProportion
        // turns the pair into the bar value.
        long[] numArray = (long[]) notification.Body;
        long _current = numArray[0];
        long _total = numArray[1];
        float progress = GlobalFunctions.GetProportion(_current, _total);
        if (this.Panel != null)
        {
            // This mode shows the two download labels and hides Label_Text, the reverse of
            // UpdateLoadingPanel, so the last notification received decides which labels are
            // visible.
            this.Panel.Label_Text.gameObject.SetActive(false);
            this.Panel.Label_update.gameObject.SetActive(true);
            this.Panel.Label_resource.gameObject.SetActive(true);
            this.Panel.SetText(_current, _total);
            this.Panel.SetProgress(progress);
        }
    }

    private LoadingPanel Panel
    {
        get
        {
            return (this.m_Window as LoadingPanel);
        }
    }
}
/// <summary>
/// Login and "more games" buttons share BtnHandler. Login either skips straight to the main panel
/// when offline, or validates the typed name and sends it to the server as message "1001".
/// </summary>
public class LoginPanelMediator : UIMediator
{
    public LoginPanelMediator() : base(WindowID.WindowID_LoginPanel)
    {
    }

    protected override void AddEvents()
    {
        EventDelegate.Add(this.Panel.Button_Login.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Add(this.Panel.Button_MoreGame.onClick, new EventDelegate.Callback(this.BtnHandler));
    }

    private void BtnHandler()
    {
        string name = UIButton.current.name;
        if (name != null)
        {
            if (name == "Button_Login")
            {
                // In offline mode the name is neither read nor sent, and the main panel opens
                // directly.
                if (!GlobalVariables.beOffline)
                {
                    string names = this.Panel.GetName();
                    // A null or empty name only shows a tip message. Nothing is stored or sent.
                    if (string.IsNullOrEmpty(names))
                    {
                        GlobalFunctions.SendTipMsg("请输入帐号！");
                    }
                    else
                    {
                        // Before the send, sound stops, IsLogin is reset to false, the name is
                        // kept in LoginName and a wait panel opens.
                        SoundManager.GetInstance().StopAllSound();
                        GlobalVariables.IsLogin = false;
                        GlobalVariables.LoginName = names;
                        GlobalFunctions.OpenPanel(WindowID.WindowID_WaitPanel, null, false);
                        // The payload is the name followed by the string "1", written with
                        // EncodeString in that order, then sent as message "1001".
                        ByteArray _data = new ByteArray();
                        EnCodeMsg.EncodeString(_data, names);
                        EnCodeMsg.EncodeString(_data, "1");
                        GlobalFunctions.SendByteArrayMsg("1001", _data);
                    }
                }
                else
                {
                    GlobalFunctions.OpenPanel(WindowID.WindowID_MainPanel, null, false);
                }
            }
            else if (name == "Button_MoreGame")
            {
                // Sends a notification whose AnySdkUSERCall body names the moreGame function. This
                // mediator does nothing else for that button.
                GlobalFunctions.SendNotification("ANYSDK_USER_CALLFUNC", new AnySdkUSERCall { functionName = "moreGame" });
            }
        }
    }

    protected override void RemoveEvents()
    {
        EventDelegate.Remove(this.Panel.Button_Login.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Remove(this.Panel.Button_MoreGame.onClick, new EventDelegate.Callback(this.BtnHandler));
    }

    private LoginPanel Panel
    {
        get
        {
            return (this.m_Window as LoginPanel);
        }
    }
}
/// <summary>
/// Three buttons request card draws of types 1 to 3. Before sending, the cost from CardProxy is
/// checked against the role's gold or diamonds unless isFck is set.
/// </summary>
public class LotteryCardPanelMediator : UIMediator
{
    public LotteryCardPanelMediator() : base(WindowID.WindowID_LotteryCardPanel)
    {
    }

    protected override void AddEvents()
    {
        EventDelegate.Add(this.panel.BtnLucky.onClick, new EventDelegate.Callback(this.LotteryBtnHandler));
        EventDelegate.Add(this.panel.BtnRare.onClick, new EventDelegate.Callback(this.LotteryBtnHandler));
        EventDelegate.Add(this.panel.BtnEpic.onClick, new EventDelegate.Callback(this.LotteryBtnHandler));
    }

    private void LotteryBtnHandler()
    {
        // The button maps to a lottery type: BtnLucky gives 1, BtnRare gives 2 and BtnEpic gives
        // 3. Any other name leaves 0, and the method still goes on to GetLData(0).
        int LotteryType = 0;
        string name = UIButton.current.name;
        if (name != null)
        {
            if (name == "BtnLucky")
            {
                LotteryType = 1;
            }
            else if (name == "BtnRare")
            {
                LotteryType = 2;
            }
            else if (name == "BtnEpic")
            {
                LotteryType = 3;
            }
        }
        // roleData is used for the diamond check. The isFck and gold checks below fetch the role
        // data again through GetRoleData.
        RoleData roleData = GlobalFunctions.GetRoleData();
        LotteryCardData lotteryData = GlobalFunctions.GetProxy<CardProxy>().GetLData(LotteryType);
        // When isFck is true, both cost checks are skipped and the draw request is sent at once.
        if (!GlobalFunctions.GetRoleData().isFck)
        {
            if (lotteryData.moneytype == 1)
            {
                // For moneytype 1 the shortfall is the cost minus gold. For example, a cost of 300
                // with 120 gold gives va = 180, so the tip shows 180 missing and gets a callback
                // that sends the draw. A va of zero or less means gold covers the cost.
                int va = lotteryData.moneynum - (GlobalFunctions.GetRoleData().gold);
                if (va > 0)
                {
                    GlobalFunctions.PopResUnenoughTip(1, va, delegate {
                        GlobalFunctions.GetProxy<CardProxy>().C2SCardLottery(LotteryType);
                    }, true);
                    return;
                }
            }
            else if ((lotteryData.moneytype == 2) && (roleData.diamond < lotteryData.moneynum))
            {
                // For moneytype 2, a diamond shortfall shows the tip with an amount of 0 and no
                // callback, so no draw is sent on this path.
                GlobalFunctions.PopResUnenoughTip(2, 0, null, true);
                return;
            }
        }
        // Reached when isFck is set, when the balance covers the cost, or when moneytype is
        // neither 1 nor 2.
        GlobalFunctions.GetProxy<CardProxy>().C2SCardLottery(LotteryType);
    }

    protected override void RemoveEvents()
    {
        EventDelegate.Remove(this.panel.BtnLucky.onClick, new EventDelegate.Callback(this.LotteryBtnHandler));
        EventDelegate.Remove(this.panel.BtnRare.onClick, new EventDelegate.Callback(this.LotteryBtnHandler));
        EventDelegate.Remove(this.panel.BtnEpic.onClick, new EventDelegate.Callback(this.LotteryBtnHandler));
    }

    private LotteryCardPanel panel
    {
        get
        {
            return (this.m_Window as LotteryCardPanel);
        }
    }
}
/// <summary>
/// The main menu. Twenty buttons share BtnHandler, which opens panels, sends numbered messages or
/// gates features on completed levels. Three notifications refresh the pass count, the tip markers
/// and the gift button.
/// </summary>
public class MainPanelMediator : UIMediator
{
    public MainPanelMediator() : base(WindowID.WindowID_MainPanel)
    {
        this.RegNotifacationAndHandler("UPDATE_PASSCOUNT", new Action<INotification>(this.UpdatePassCount));
        this.RegNotifacationAndHandler("UPDATE_MAIN_GETTIP", new Action<INotification>(this.UpdateGetTip));
        this.RegNotifacationAndHandler("UPDATE_MAINGIFT", new Action<INotification>(this.UpdateGiftButton));
    }

    protected override void AddEvents()
    {
        EventDelegate.Add(this.panel.BtnShop.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Add(this.panel.BtnEmail.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Add(this.panel.BtnMount.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Add(this.panel.BtnSkill.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Add(this.panel.BtnPet.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Add(this.panel.FightMode.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Add(this.panel.EndlessMode.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Add(this.panel.StageMode.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Add(this.panel.BtnSelectRole.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Add(this.panel.BtnRank.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Add(this.panel.BtnAchievement.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Add(this.panel.BtnActivity.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Add(this.panel.BtnFCharge.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Add(this.panel.BtnSign.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Add(this.panel.BtnSet.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Add(this.panel.BtnVip.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Add(this.panel.BtnGift.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Add(this.panel.WebMode.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Add(this.panel.ExciseMode.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Add(this.panel.BtnAlbum.onClick, new EventDelegate.Callback(this.BtnHandler));
    }

    /// <summary>
    /// WebMode and ExciseMode are tested first, and every other name runs through the chain below.
    /// BtnFirst matches and runs nothing, and names not listed also do nothing.
    /// </summary>
    private void BtnHandler()
    {
        LevelDataProxy levelProxy = null;
        bool preComplete = false;
        string name = UIButton.current.name;
        if (name != null)
        {
            if (name != "WebMode")
            {
                if (name != "ExciseMode")
                {
                    if (name == "BtnSelectRole")
                    {
                        GlobalFunctions.OpenPanel(WindowID.WindowID_SelectRolePanel, null, false);
                    }
                    else if (name == "BtnShop")
                    {
                        GlobalFunctions.OpenPanel(WindowID.WindowID_LotteryCardPanel, null, false);
                    }
                    else if (name == "BtnVip")
                    {
                        GlobalFunctions.SendMsg("1031", null);
                    }
                    else if (name == "BtnEmail")
                    {
                        GlobalFunctions.OpenPanel(WindowID.WindowID_EmailPanel, null, false);
                    }
                    else if (name == "BtnMount")
                    {
                        GlobalFunctions.OpenPanel(WindowID.WindowID_CardOperatePanel, CardType.Mount, false);
                    }
                    else if (name == "BtnPet")
                    {
                        GlobalFunctions.OpenPanel(WindowID.WindowID_CardOperatePanel, CardType.Pet, false);
                    }
                    else if (name == "BtnSkill")
                    {
                        GlobalFunctions.OpenPanel(WindowID.WindowID_CardOperatePanel, CardType.Skill, false);
                    }
                    else if (name == "StageMode")
                    {
                        // Sends "1033" and opens the stage zone panel in the same click.
                        GlobalFunctions.SendMsg("1033", null);
                        GlobalFunctions.OpenPanel(WindowID.WindowID_UI_StageZonePanel, null, false);
                    }
                    else if (name == "BtnRank")
                    {
                        levelProxy = GlobalFunctions.GetProxy<LevelDataProxy>();
                        // Rank and achievements both require level 30105 to be complete and show
                        // tip 7032 otherwise. Activity requires 30107 and shows tip 7034
                        // otherwise.
                        preComplete = levelProxy.IsComLevel(30105);
                        if (!preComplete)
                        {
                            GlobalFunctions.SendTipMsg(7032, null);
                        }
                        else
                        {
                            GlobalFunctions.OpenPanel(WindowID.WindowID_RankPanel, null, false);
                        }
                    }
                    else if (name == "BtnAchievement")
                    {
                        levelProxy = GlobalFunctions.GetProxy<LevelDataProxy>();
                        preComplete = levelProxy.IsComLevel(30105);
                        if (!preComplete)
                        {
                            GlobalFunctions.SendTipMsg(7032, null);
                        }
                        else
                        {
                            // The task type is sent as a short, converted with Convert.ToInt16.
                            GlobalFunctions.SendMsg("5001", Convert.ToInt16(TaskType.MainLine));
                        }
                    }
                    else if (name == "BtnActivity")
                    {
                        levelProxy = GlobalFunctions.GetProxy<LevelDataProxy>();
                        preComplete = levelProxy.IsComLevel(30107);
                        if (!preComplete)
                        {
                            GlobalFunctions.SendTipMsg(7034, null);
                        }
                        else
                        {
                            GlobalFunctions.OpenPanel(WindowID.WindowID_ActivityPanel, null, false);
                        }
                    }
                    else if (name == "EndlessMode")
                    {
                        // Opens the stage prepare panel with 39101 as its argument. ExciseMode
                        // below instead starts the same level id at once through START_ENDLESS.
                        GlobalFunctions.OpenPanel(WindowID.WindowID_StagePreparePanel, 39101, false);
                    }
                    else if (name == "BtnFCharge")
                    {
                        GlobalFunctions.SendMsg("7001", null);
                    }
                    else if (name == "FightMode")
                    {
                        GlobalFunctions.OpenPanel(WindowID.WindowID_AthleticsPanel, null, false);
                    }
                    else if (name == "BtnSign")
                    {
                        GlobalFunctions.SendMsg("9001", null);
                    }
                    else if (name == "BtnSet")
                    {
                        GlobalFunctions.OpenPanel(WindowID.WindowID_OptionPanel, null, false);
                    }
                    else if (name != "BtnFirst")
                    {
                        if (name == "BtnGift")
                        {
                            // The gift panel receives a GiftPanelInfo with id 1 as its open
                            // argument.
                            GlobalFunctions.OpenPanel(WindowID.WindowID_GiftPanel, new GiftPanelInfo { id = 1 }, false);
                        }
                        else if (name == "BtnAlbum")
                        {
                            GlobalFunctions.SendMsg("1053", null);
                        }
                    }
                }
                else
                {
                    // The LevelData for 39101 is fetched from the proxy and passed as the
                    // START_ENDLESS body.
                    LevelDataProxy levelDataProxy = GlobalFunctions.GetProxy<LevelDataProxy>();
                    LevelData levelData = levelDataProxy.GetLevelData(39101);
                    GlobalFunctions.SendNotification("START_ENDLESS", levelData);
                }
            }
            else
            {
                // Reachability is checked again on each click and written back to beOffline, the
                // flag the login button reads to decide whether to skip the server step.
                GlobalVariables.beOffline = Application.internetReachability == NetworkReachability.NotReachable;
                if (GlobalVariables.beOffline)
                {
                    GlobalFunctions.SendTipMsg(7046, null);
                }
                else
                {
                    GlobalFunctions.OpenPanel(WindowID.WindowID_LoginPanel, null, false);
                }
            }
        }
    }

    protected override void RemoveEvents()
    {
        EventDelegate.Remove(this.panel.BtnShop.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Remove(this.panel.BtnEmail.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Remove(this.panel.BtnMount.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Remove(this.panel.BtnSkill.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Remove(this.panel.BtnPet.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Remove(this.panel.FightMode.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Remove(this.panel.EndlessMode.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Remove(this.panel.StageMode.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Remove(this.panel.BtnSelectRole.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Remove(this.panel.BtnRank.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Remove(this.panel.BtnAchievement.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Remove(this.panel.BtnActivity.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Remove(this.panel.BtnFCharge.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Remove(this.panel.BtnSign.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Remove(this.panel.BtnSet.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Remove(this.panel.BtnVip.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Remove(this.panel.BtnGift.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Remove(this.panel.WebMode.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Remove(this.panel.ExciseMode.onClick, new EventDelegate.Callback(this.BtnHandler));
        EventDelegate.Remove(this.panel.BtnAlbum.onClick, new EventDelegate.Callback(this.BtnHandler));
    }

    /// <summary>
    /// The body is rendered with ToString into the pass count label, so a null body throws.
    /// </summary>
    private void UpdatePassCount(INotification notification)
    {
        if (this.panel != null)
        {
            this.panel.Label_PassCount.text = notification.Body.ToString();
        }
    }

    private void UpdateGetTip(INotification notification)
    {
        if (this.panel != null)
        {
            // Carries no data; the body is ignored and the panel recomputes its tips itself.
            this.panel.UpdateTipShow();
        }
    }

    private void UpdateGiftButton(INotification notification)
    {
        if (this.panel != null)
        {
            this.panel.ShowGiftButton();
        }
    }

    private MainPanel panel
    {
        get
        {
            return (this.m_Window as MainPanel);
        }
    }
}
/// <summary>
/// Binds WindowID_NomoneyPanel with empty event hooks and no notifications.
/// </summary>
public class NomoneyPanelMediator : UIMediator
{
    public NomoneyPanelMediator() : base(WindowID.WindowID_NomoneyPanel)
    {
    }

    protected override void AddEvents()
    {
    }

    protected override void RemoveEvents()
    {
    }

    private NomoneyPanel panel
    {
        get
        {
            return (this.m_Window as NomoneyPanel);
        }
    }
}
/// <summary>
/// Binds WindowID_NoticePanel with empty event hooks and no notifications.
/// </summary>
public class NoticePanelMediator : UIMediator
{
    public NoticePanelMediator() : base(WindowID.WindowID_NoticePanel)
    {
    }

    protected override void AddEvents()
    {
    }

    protected override void RemoveEvents()
    {
    }

    private NoticePanel panel
    {
        get
        {
            return (this.m_Window as NoticePanel);
        }
    }
}
