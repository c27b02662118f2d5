/*
 * Animates a progress bar by an added amount. Values past 1 show their fractional part, and whole
 * numbers show as a full bar.
 */
using UnityEngine;

public class TweenProgressBar : TweenValue
{
    public UIProgressBar targetBar;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        base.OnUpdate(factor, isFinished);
        if (targetBar != null)
        {
            if (Value >= 1)
            {
                // Value 1.3 shows 0.3, while exactly 2.0 shows 1 rather than an empty bar.
                float uiValue = Value % 1;
                targetBar.value = uiValue == 0 ? 1 : uiValue;
            }
            else
            {
                targetBar.value = Value;
            }
        }
    }
    static public TweenProgressBar Begin(UIProgressBar bar, float add, float duration = 0.5f)
    {
        TweenProgressBar comp = bar.gameObject.GetComponent<TweenProgressBar>();
        if (comp == null || !comp.enabled)
        {
            comp = TweenValue.Begin<TweenProgressBar>(bar.gameObject, add / duration, bar.value, bar.value + add);
        }
        else {

            // A running tween keeps its start and extends its end by add; duration is recomputed
            // from the remaining distance.
            comp.to += add;
            comp.duration = (comp.to - comp.Value) / duration;
        }
        comp.targetBar = bar;
        return comp;
    }

    static public TweenProgressBar Begin(GameObject go, float add, float duration = 0.5f)
    {
        UIProgressBar bar = go.GetComponent<UIProgressBar>();
        return Begin(bar, add,duration);
    }

}
