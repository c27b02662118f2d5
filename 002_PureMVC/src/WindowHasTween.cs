/*
 * Plays every TweenPlayHelper under a window forward to show it and backward to hide it, then
 * calls a callback once all their tweens have finished. Each tween's finish is routed to
 * OnCompleteEachTween, which counts completions against the total gathered on the first Show.
 * isReverting decides whether a completion counts toward showing or hiding. Show must run before
 * Hide or Reset, since the helper list is only gathered there.
 */
using UnityEngine;

/// <summary>
/// 窗口有动画效果.
/// </summary>
public class WindowHasTween : MonoBehaviour
{
    public System.Action showAction { get; private set; }
    public System.Action hideAction { get; private set; }

    [HideInInspector]
    public TweenPlayHelper[] tweenList;

    public bool reverseTween = false;

    private int hideCount = 0;
    private int showCount = 0;
    private int totalCount = 0;
    private bool isReverting = false;
    private bool beReverted = false;
    /// <summary>
    /// beReverted turns true after the first complete hide and is never cleared.
    /// </summary>
    private bool beLoaded = false;

    void InitTween()
    {
        tweenList = this.gameObject.GetComponentsInChildren<TweenPlayHelper>();

        totalCount = 0;

        foreach (var t in tweenList)
        {
            foreach (var u in t.tweener)
            {
                u.SetOnFinished(OnCompleteEachTween);
            }
            // Counts every single tween, so two helpers with 3 and 2 tweens give a total of 5.
            totalCount += t.tweener.Length;
        }

        beLoaded = true;
    }

    public void Show(System.Action action)
    {
        if (!beLoaded)
        {
            InitTween();
        }

        showAction = action;
        showCount = 0;
        this.gameObject.SetActive(true);

        isReverting = false;

        foreach (var t in tweenList)
        {
            // Rewinds only until the window has finished a hide once; after that, showing plays
            // forward from the reversed state.
            t.Play(true, !beReverted);
        }
    }

    public void Hide(System.Action action)
    {
        hideAction = action;
        hideCount = 0;

        isReverting = true;

        foreach (var t in tweenList)
        {
            // Never rewinds, so the hide runs backward from the tweens' current position.
            t.Play(false, false);
        }
    }

    public void Reset()
    {
        foreach (var th in tweenList)
        {
            th.DisableTween(true);
        }
    }

    public void OnCompleteEachTween()
    {
        if (!isReverting)
        {
            showCount++;
            // The callback runs only when the count reaches the total exactly; with no tweens
            // under the window the total is 0 and it never runs.
            if (showCount == totalCount && showAction != null)
            {
                showAction();
            }
        }
        else
        {
            hideCount++;
            // Once every tween has finished in reverse, later shows stop rewinding.
            if (hideCount == totalCount)
            {
                beReverted = true;
                if (hideAction != null)
                {
                    hideAction();
                }
            }
        }
    }
}
