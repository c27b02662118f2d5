/*
 * Tweens a number shown on a UILabel as an integer. Begin retargets an enabled tween already on
 * the label or starts a new one. The static isPlaySound flag is shared by all instances, so
 * whichever tween finishes next stops the looping sound.
 */
using UnityEngine;

public class TweenNumber : TweenValue
{
    public UILabel targetLabel;

    public static bool isPlaySound;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        base.OnUpdate(factor, isFinished);
        if (targetLabel != null)
        {
            // The cast truncates toward zero, so 12.9 shows as 12.
            targetLabel.text = ((int)Value).ToString();
        }
        if (isFinished && isPlaySound)
        {
            SoundManager.GetInstance().StopLoopSound();
            isPlaySound = false;
        }
    }

    static public TweenNumber Begin(UILabel label, float source, float target,bool isPlaySound = false,float duration = 0.5f)
    {
        TweenNumber.isPlaySound = isPlaySound;
        TweenNumber comp = label.gameObject.GetComponent<TweenNumber>();
        if (comp == null || !comp.enabled)
        {
            comp = TweenValue.Begin<TweenNumber>(label.gameObject, duration, source, target);
        }
        else
        {
            comp.duration = duration;
            comp.from = source;
            comp.to = target;
        }
        comp.targetLabel = label;
        return comp;
    }
}
