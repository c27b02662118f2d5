/*
 * Shows the end-of-fight score comparison and the reward text, using an AthleticsPanelInfo passed
 * as the window data. Against a computer opponent, a losing result is held back by a delay that
 * grows with the score gap. Against a real player with no opponent score yet, it polls the server
 * every 0.2 s. Each new delivery of data goes through RefreshWindowData into ResetWindow again,
 * and once a positive opponent score arrives the result is shown and polling stops. The OK button
 * claims the reward only after a result has been shown, then resets the UI to AthleticsPanel.
 */
using System;
using UnityEngine;

public class AthleticsResultPanel : BaseWindow
{
    public UILabel ctrl_playerName;
    public UISprite ctrl_playerHead;
    public UILabel ctrl_playerScore;

    public UILabel ctrl_otherplayerName;
    public UISprite ctrl_otherplayerHead;
    public UILabel ctrl_otherplayerScore;

    public UIButton ctrl_BtnOk;
    public UILabel LabelResult;
    public UILabel LabelReward;

    long timerId;
    /// <summary>
    /// Stays false until SetPKResult runs, so pressing OK while the score is still pending claims
    /// nothing.
    /// </summary>
    bool canGetReward;

    void Start()
    {
        // The handler is added once in Start. It reads WindowData at click time, so it uses
        // whatever info was delivered last.
        EventDelegate.Add(ctrl_BtnOk.onClick, () =>
        {
            AthleticsPanelInfo info = (AthleticsPanelInfo)WindowData;
            if (canGetReward && info.rewardId != 0)
            {
                GlobalFunctions.SendMsg("8009", info.rewardId);
            }

            // Every open window is cleared before AthleticsPanel opens, so the screens from the
            // fight do not stay underneath.
            UIController.GetInstance().ClearAllWindow();

            GlobalFunctions.OpenPanel(WindowID.WindowID_AthleticsPanel);
        });
    }

    public override void InitWindowOnAwake()
    {
        this.windowID = WindowID.WindowID_AthleticsResultPanel;
        base.InitWindowOnAwake();
        this.openinfo.windowType = UIWindowType.PopUp;
    }

    public override void ResetWindow()
    {
        canGetReward = false;
        AthleticsPanelInfo info = (AthleticsPanelInfo)WindowData;
        if (info.isComputer)
        {
            if (info.selfScore >= info.otherScore)
            {
                SetPKResult(info);
            }
            else
            {
                ctrl_otherplayerScore.text = Localization.Get("分数结算中");
                // The delay is the score gap divided by 1000, capped at 30 s. For example, other
                // 12000 and self 5000 gives 7 s, and a gap of 45000 gives 30 s. The coroutine
                // comes from BaseWindow.DelayDoAction.
                float time = Math.Min((info.otherScore - info.selfScore) / 1000f, 30);
                DelayDoAction(() =>
                {
                    SetPKResult(info);
                },time);
            }
        }
        else
        {
            // A score of zero or less means the server has not settled the opponent yet.
            if (info.otherScore <= 0)
            {
                if (timerId == 0)
                {
                    ctrl_otherplayerScore.text = Localization.Get("分数结算中");
                    PollRequestResult();
                }
                else
                {
                    // A poll is already running, so the method returns before refilling the player
                    // and opponent labels.
                    return;
                }
            }
            else
            {
                SetPKResult(info);
                // A later delivery with a real score ends the polling that an earlier call
                // started.
                if (timerId != 0)
                {
                    Singleton<TimeInfoManager>.instance.StopTimer(timerId);
                    timerId = 0;
                }
            }
        }
        RoleData role = GlobalFunctions.GetRoleData();
        ctrl_playerName.text = role.name;
        ctrl_playerHead.spriteName = role.headIcon;
        ctrl_playerScore.text = info.selfScore.ToString();

        ctrl_otherplayerHead.spriteName = info.otherHeadIcon;
        ctrl_otherplayerName.text = info.otherName;
    }

    /// <summary>
    /// 设置对方玩家信息
    /// </summary>
    void SetPKResult(AthleticsPanelInfo info)
    {
        canGetReward = true;
        ctrl_otherplayerScore.text = info.otherScore.ToString();       
        // The win check is strict, so equal scores show the defeat text and the second pair of
        // reward values.
        if (info.otherScore < info.selfScore)
        {
            LabelResult.text = string.Format("[ff666666]{0}[-]", Localization.Get("胜利"));
            float value = info.pkType == 1 ? GlobalFunctions.GetPublicValue(65) : GlobalFunctions.GetPublicValue(67);
            LabelReward.text = string.Format("获得红钻{0}", value);
        }
        else
        {
            LabelResult.text = string.Format("[00ff00]{0}[-]", Localization.Get("失败"));
            float value = info.pkType == 1 ? GlobalFunctions.GetPublicValue(66) : GlobalFunctions.GetPublicValue(68);
            LabelReward.text = string.Format("获得红钻{0}", value);
        }    
    }

    void PollRequestResult()
    {
        // Sends the result query every 0.2 s, using a repeat argument of -1. It only stops when
        // ResetWindow gets a positive score or the window hides.
        timerId = Singleton<TimeInfoManager>.instance.AddTimer(0.2f, () =>
        {
            GlobalFunctions.SendMsg("8005", 0);
        }, -1);
    }

    public override void RefreshWindowData()
    {
        ResetWindow();
    }

    protected override void BeforeHideOrDestroy(bool beDestroy = false)
    {
        if (timerId != 0)
        {
            Singleton<TimeInfoManager>.instance.StopTimer(timerId);
            timerId = 0;
        }
        base.BeforeHideOrDestroy(beDestroy);
    }
}

/// <summary>
/// Carries the fight result from whoever opens the panel. rewardId 0 means there is nothing to
/// claim, and otherScore of 0 or less means the score is still pending.
/// </summary>
public class AthleticsPanelInfo
{
    public short pkType;
    public int selfScore;
    public string otherHeadIcon;
    public string otherName;
    public int otherScore;
    public bool isComputer;
    public long rewardId;
}
