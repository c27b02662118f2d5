/*
 * UITweener that interpolates a float linearly from from to to, stores it in Value and passes it
 * to onUpdate each step for subclasses or listeners to display.
 */
using UnityEngine;

public class TweenValue : UITweener
{
    public delegate void UpdateDelegate(float value);

    public UpdateDelegate onUpdate;
    public float from;
    public float to = 1.0f;
    private float value;

    public float Value
    {
        set { this.value = value; }
        get { return this.value; }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        // With from 0, to 8 and factor 0.25 this gives 2.
        value = from * (1.0f - factor) + to * factor;
        if (onUpdate != null) onUpdate(value);
    }

    public static T Begin<T>(GameObject go, float duration, float currentValue, float targetValue) where T : TweenValue
    {
        T comp = UITweener.Begin<T>(go, duration);
        comp.from = currentValue;
        comp.to = targetValue;
        return comp;
    }

    public override void SetStartToCurrentValue() { from = this.value; }
    public override void SetEndToCurrentValue() { to = this.value; }

}
