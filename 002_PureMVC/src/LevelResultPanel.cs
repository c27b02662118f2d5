/*
 * Shows the level result popup from an int array {score, reward, stars} in WindowData. The score
 * counts up from 0, the reward count starts once the score tween ends, and the star count drives
 * an Animator parameter.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 关卡结果界面
/// </summary>
public class LevelResultPanel : BaseWindow
{
    public UIButton Button_Return;
    public UIButton Button_Continue;
    //分数
    public UILabel Label_Score;
    //奖励
    public UILabel Label_Reward;
    List<UISprite> spriteList;

    Animator starAni;

    public override void InitWindowOnAwake()
    {
        this.windowID = WindowID.WindowID_LevelResultPanel;
        base.InitWindowOnAwake();
        this.openinfo.showMode = UIWindowShowMode.HideOther;
        this.openinfo.windowType = UIWindowType.PopUp;
    }

    public override void RefreshWindowData()
    {
        int[] dates = this.WindowData as int[];
        Label_Score.text = "0";
        Label_Reward.text = "0";

        //显示分数
        int score = dates[0];
        int reward = dates[1];
        TweenNumber.Begin(Label_Score, 0, score, false, 0.8f);
        SoundManager.GetInstance().PlaySound(SoundType.R_BONUS, false);
        // The 0.8 delay matches the score tween's 0.8 duration, so the two counts run one after
        // the other.
        this.DelayDoAction(() =>
        {
            TweenNumber.Begin(Label_Reward, 0, reward, false, 0.5f);
        }, 0.8f);

        if (this.starAni == null)
        {
            // The Animator is fetched once and then cached.
            this.starAni = this.GetComponent<Animator>();
        }

        if (this.starAni != null)
        {
            this.starAni.SetInteger("star", dates[2]);
        }
    }
}
