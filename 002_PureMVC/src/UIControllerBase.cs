/*
 * The window manager's base. allWindows holds every window built so far, shownWindows those on
 * screen, and only ids added to the control list may be shown. backSequence holds the windows that a
 * main window hid when it was shown, to show again when it is hidden. A PopUp that hides the others
 * puts the shown main windows aside until it is hidden again. The subclass decides how a window is
 * built and shown.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class UIControllerBase : MonoBehaviour
{
    protected Dictionary<WindowID, BaseWindow> allWindows;
    protected Dictionary<WindowID, BaseWindow> shownWindows;
    protected Stack<BackWindowSequenceData> backSequence;
    // When true, a hide's completion callback waits for the window's hide tween to end.
    protected bool isNeedWaitHideOver;

    // Set by a window that wants the back button on the top bar; the top bar clears it.
    public bool beforceToShowBack;

    private List<WindowID> controlWindows;
    private List<BaseWindow> temporaryHideWindows;

    public bool ShouldShowBackTopBar
    {
        get
        {
            return beforceToShowBack || backSequence.Count > 0;
        }
    }

    protected virtual void Awake()
    {
    }

    public virtual void InitController()
    {
        allWindows = new Dictionary<WindowID, BaseWindow>();
        shownWindows = new Dictionary<WindowID, BaseWindow>();
        backSequence = new Stack<BackWindowSequenceData>();
        controlWindows = new List<WindowID>();
        temporaryHideWindows = new List<BaseWindow>();
    }

    protected abstract void InitWindowControl();

    protected void AddWindowInControl(WindowID id)
    {
        if (!controlWindows.Contains(id))
        {
            controlWindows.Add(id);
        }
    }

    protected bool IsWindowInControl(WindowID id)
    {
        return controlWindows.Contains(id);
    }

    public BaseWindow GetWindow(WindowID id)
    {
        BaseWindow baseWindow = null;
        allWindows.TryGetValue(id, out baseWindow);
        return baseWindow;
    }

    public abstract void ShowWindow(WindowID id, ShowWindowData data);

    protected abstract BaseWindow ReadyToShowBaseWindow(WindowID id, ShowWindowData showData);

    protected void RealShowWindow(BaseWindow baseWindow, WindowID id)
    {
        temporaryHideWindows.Remove(baseWindow);
        if (baseWindow.ShouldRefreshSeq)
        {
            // It has hidden the others and destroyed the PopUp that had put windows aside.
            temporaryHideWindows.Clear();
        }
        shownWindows[id] = baseWindow;
        baseWindow.ShowWindow();
    }

    /// <summary>
    /// A PopUp is destroyed on hide, any other window is only hidden and kept for the next show.
    /// onCompleted runs once the window is gone, also when it was not shown; the windows it hid come back first.
    /// </summary>
    public virtual void HideWindow(WindowID id, System.Action onCompleted = null)
    {
        if (backSequence.Count > 0 && backSequence.Peek().hideTargetWindow.GetID == id)
        {
            BackWindowSequenceData backData = backSequence.Pop();
            System.Action done = onCompleted;
            onCompleted = () =>
            {
                for (int i = 0; i < backData.backShowTargets.Count; i++)
                {
                    GlobalFunctions.OpenPanel(backData.backShowTargets[i].windowID, backData.backShowTargets[i].windowData, true);
                }
                if (done != null)
                {
                    done();
                }
            };
        }
        BaseWindow baseWindow = null;
        if (!shownWindows.TryGetValue(id, out baseWindow))
        {
            if (onCompleted != null)
            {
                onCompleted();
            }
            return;
        }
        shownWindows.Remove(id);
        if (baseWindow.ShouldHideToDestory)
        {
            allWindows.Remove(id);
            baseWindow.DestroyWindow();
            if (onCompleted != null)
            {
                onCompleted();
            }
        }
        else if (isNeedWaitHideOver)
        {
            baseWindow.HideWindow(onCompleted);
        }
        else
        {
            baseWindow.HideWindow();
            if (onCompleted != null)
            {
                onCompleted();
            }
        }
    }

    /// <summary>
    /// Hides a shown window at once, without its hide tween, and keeps it.
    /// </summary>
    public void HideWindowDirectly(WindowID id)
    {
        BaseWindow baseWindow = null;
        if (shownWindows.TryGetValue(id, out baseWindow))
        {
            shownWindows.Remove(id);
            baseWindow.HideWindowDirectly();
        }
    }

    protected void DestoryWindow(WindowID id)
    {
        BaseWindow baseWindow = GetWindow(id);
        if (baseWindow == null)
        {
            return;
        }
        allWindows.Remove(id);
        shownWindows.Remove(id);
        temporaryHideWindows.Remove(baseWindow);
        baseWindow.DestroyWindow();
    }

    /// <summary>
    /// Closes every shown window except those whose ids are set in exceptControlId (see
    /// GlobalTools.AddIntToControlId), and forgets the back sequence and the windows put aside.
    /// </summary>
    public void ClearAllWindow(int exceptControlId = 0)
    {
        List<WindowID> toClose = new List<WindowID>();
        foreach (KeyValuePair<WindowID, BaseWindow> pair in shownWindows)
        {
            if (!GlobalTools.DetectIntToControlId(exceptControlId, (int)pair.Key))
            {
                toClose.Add(pair.Key);
            }
        }
        for (int i = 0; i < toClose.Count; i++)
        {
            // A window's handlers may close others meanwhile.
            BaseWindow baseWindow;
            if (!shownWindows.TryGetValue(toClose[i], out baseWindow))
            {
                continue;
            }
            if (baseWindow.ShouldHideToDestory)
            {
                DestoryWindow(toClose[i]);
            }
            else
            {
                HideWindowDirectly(toClose[i]);
            }
        }
        backSequence.Clear();
        temporaryHideWindows.Clear();
    }

    /// <summary>
    /// Puts aside the shown main windows while a PopUp that hides the others is up.
    /// </summary>
    protected void TemporaryHideShownWindow()
    {
        List<WindowID> toHide = new List<WindowID>();
        foreach (KeyValuePair<WindowID, BaseWindow> pair in shownWindows)
        {
            if (pair.Value.openinfo.windowType == UIWindowType.Normal && pair.Key != WindowID.WindowID_LoadingPanel)
            {
                toHide.Add(pair.Key);
            }
        }
        for (int i = 0; i < toHide.Count; i++)
        {
            BaseWindow baseWindow;
            if (shownWindows.TryGetValue(toHide[i], out baseWindow))
            {
                temporaryHideWindows.Add(baseWindow);
                HideWindowDirectly(toHide[i]);
            }
        }
    }

    protected void RestoreTemporaryHideWindow()
    {
        List<BaseWindow> toShow = new List<BaseWindow>(temporaryHideWindows);
        temporaryHideWindows.Clear();
        for (int i = 0; i < toShow.Count; i++)
        {
            if (toShow[i] != null && allWindows.ContainsValue(toShow[i]) && !shownWindows.ContainsKey(toShow[i].GetID))
            {
                RealShowWindow(toShow[i], toShow[i].GetID);
            }
        }
    }

    public virtual bool ReturnWindow()
    {
        return RealReturnWindow();
    }

    /// <summary>
    /// Back: with a stored sequence, hides its window and shows again the windows it had hidden;
    /// without one, hides the topmost main window and opens the window it names as its previous one.
    /// Returns false when there is nothing to leave: a start window is never left by back.
    /// </summary>
    protected bool RealReturnWindow()
    {
        if (backSequence.Count > 0)
        {
            HideWindow(backSequence.Peek().hideTargetWindow.GetID);
            return true;
        }

        BaseWindow current = null;
        foreach (BaseWindow baseWindow in shownWindows.Values)
        {
            if (baseWindow.openinfo.windowType == UIWindowType.Normal && (current == null || baseWindow.MinDepth > current.MinDepth))
            {
                current = baseWindow;
            }
        }
        if (current == null || current.openinfo.isStartWindow)
        {
            return false;
        }
        WindowID preId = current.GetPreWindowID;
        HideWindow(current.GetID, () =>
        {
            if (preId != WindowID.WindowID_Invaild)
            {
                GlobalFunctions.OpenPanel(preId);
            }
        });
        return true;
    }
}
