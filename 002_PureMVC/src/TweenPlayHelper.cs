/*
 * Collects the UITweener components on one object, keeps them disabled until asked, and plays them
 * all together in a chosen direction, with or without rewinding first.
 */
using UnityEngine;

/// <summary>
/// Trigger a UITween by condition.
/// </summary>
public class TweenPlayHelper : MonoBehaviour
{
    public enum TweenTrigger
    {
        Other,
        PlayOnEnable
    }

    public TweenTrigger tweenTrigger = TweenTrigger.Other;

    /// <summary>
    /// Filled in Awake, so the play methods work only after Awake has run.
    /// </summary>
    [HideInInspector]
    public UITweener[] tweener;

    public bool isPlayForward = true;

    private bool isForwarding = false;

    private void Awake()
    {
        tweener = this.gameObject.GetComponents<UITweener>();

        foreach (var t in tweener)
        {
            // Every tween starts disabled so nothing plays until a play method is called.
            t.enabled = false;
        }
    }

    public void PlayTween()
    {
        // Rewinds first, so each call replays the whole tween in the direction set by
        // isPlayForward.
        Play(isPlayForward, true);
    }

    public void PlayForwardWithNoReset()
    {
        Play(true, false);
    }

    public void PlayRevertWithNoReset()
    {
        Play(false, false);
    }

    public void DisableTween(bool reset = false)
    {
        foreach (var t in tweener)
        {
            if (reset)
            {
                t.ResetToBeginning();
            }

            t.enabled = false;
        }
    }

    /// <summary>
    /// With reset false the tweens continue from their current state, which lets a half-played
    /// tween turn around instead of jumping to its start.
    /// </summary>
    public void Play(
        bool forward,
        bool reset = true)
    {
        foreach (var t in tweener)
        {
            if (reset)
            {
                t.ResetToBeginning();
            }

            t.Play(forward);
        }
    }

    /// <summary>
    /// Alternates direction on each call, starting forward, and never rewinds, so repeated calls
    /// swing the tweens back and forth from wherever they are.
    /// </summary>
    public void PlayBackAndForth()
    {
        foreach (var t in tweener)
        {
            t.Play(!isForwarding);
        }

        if (isForwarding)
            isForwarding = false;
        else
            isForwarding = true;
    }
}
