/*
 * Fills one PK log row with names, both scores, a win or lose text and a reward amount. The reward
 * is read from public values 65 to 68, chosen by pkType and winOrLose. A playerScore of 0 is shown
 * as waiting, with reward 0 and the button disabled. Clicking get disables the button at once,
 * relabels it with public text 7052, and passes the stored log to onClickDelegate if one is set.
 */
using UnityEngine;

public class AthleticsLogComponent : MonoBehaviour
{

    public delegate void ClickDelegate(PkLog log);
    public UILabel LabelWinOrLose;
    public UILabel LabelName;
    public UILabel LabelSelfScore;
    public UILabel LabelPlayerScore;
    public UIButton BtnGet;
    public UILabel LabelReward;
    [HideInInspector]
    public ClickDelegate onClickDelegate;
    private PkLog LogDetail { get; set; }

    void Start()
    {
        EventDelegate.Add(BtnGet.onClick, () =>
        {
            // Disabling before the callback means a second click cannot pass the same log again
            // until SetData re-enables the button.
            BtnGet.isEnabled = false;
            BtnGet.transform.FindChild("Label").GetComponent<UILabel>().text = GlobalFunctions.GetPublicText(7052);
            if (onClickDelegate != null)
            {
                onClickDelegate(LogDetail);
            }
        });
    }

    internal void SetData(PkLog pkLog)
    {
        LogDetail = pkLog;
        LabelName.text = pkLog.playerName;
        LabelSelfScore.text = pkLog.selfScore.ToString();
        LabelPlayerScore.text = pkLog.playerScore.ToString();

        // An opponent score of 0 is the waiting case: no result text, and nothing can be
        // collected.
        if (pkLog.playerScore == 0)
        {
            LabelWinOrLose.text = Localization.Get("等待中");
            LabelReward.text = "0";
            BtnGet.isEnabled = false;
        }
        else
        {
            // The label is reset to text 7051 because a reused row may still carry text 7052 from
            // an earlier click.
            BtnGet.transform.FindChild("Label").GetComponent<UILabel>().text = GlobalFunctions.GetPublicText(7051);
            BtnGet.isEnabled = true;
            // The result is wrapped in NGUI colour tags, with a different colour for a win (1)
            // than for any other value.
            LabelWinOrLose.text = pkLog.winOrLose == 1 ? string.Format("[ff666666]{0}[-]", Localization.Get("胜利")) : string.Format("[00ff00]{0}[-]", Localization.Get("失败"));
            // Reward lookup: pkType 1 uses 65 for a win and 66 otherwise; every other pkType uses
            // 67 for a win and 68 otherwise.
            if (pkLog.pkType == 1)
            {
                if (pkLog.winOrLose == 1)
                {
                    LabelReward.text = GlobalFunctions.GetPublicValue(65).ToString();
                }
                else
                {
                    LabelReward.text = GlobalFunctions.GetPublicValue(66).ToString();
                }
            }
            else
            {
                if (pkLog.winOrLose == 1)
                {
                    LabelReward.text = GlobalFunctions.GetPublicValue(67).ToString();
                }
                else
                {
                    LabelReward.text = GlobalFunctions.GetPublicValue(68).ToString();
                }
            }
        }
    }
}
