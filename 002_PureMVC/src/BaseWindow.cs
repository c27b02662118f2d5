/*
 * Serves as the base class for every panel managed by the UI controller. It holds the window id,
 * the open settings (type, show mode, background, top bar) and the per-open WindowData. Subclasses
 * set their id in InitWindowOnAwake and fill themselves in RefreshWindowData. ShowWindow activates
 * the window, sends a REGPANEL_ notification with the window id, and runs RefreshWindowData either
 * before or after any WindowHasTween show animation. The hide and destroy paths call the
 * BeforeHideOrDestroy hook first and then send UNREGPANEL_, so every registration is paired with
 * an unregistration. GlobalVariables.uiDoTesting skips data refresh and hooks throughout.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class BaseWindow : MonoBehaviour
{
    protected WindowID windowID;
    protected WindowID preWindowID;

    [HideInInspector]
    public WindowOpenInfo openinfo = new WindowOpenInfo();
    WindowHasTween tween;

    public WindowID GetID
    {
        get 
        {
            // An unset id is only logged, and the invalid value is still returned.
            if (windowID == WindowID.WindowID_Invaild)
                Debug.LogError("window id is " + WindowID.WindowID_Invaild);
            return windowID;
        }
        private set
        {
            windowID = value;
        }
    }

    public WindowID GetPreWindowID
    {
        get 
        {
            return preWindowID;
        }
        private set
        {
            preWindowID = value;
        }
    }

    /// <summary>
    /// Set by the opener before the window is shown. Subclasses cast it to the type they expect,
    /// and DestroyWindow clears it.
    /// </summary>
    public System.Object WindowData { get; set; }

    public int MinDepth{ get; internal set; }

    protected bool waitTweenComplete;


    /// <summary>
    /// 窗口是否需要刷新队列
    /// </summary>
    public bool ShouldRefreshSeq
    {
        // Only Normal windows that hide the others report true here.
        get
        {
            if (openinfo.windowType == UIWindowType.Normal && openinfo.showMode == UIWindowShowMode.HideOther)
                return true;
            return false;
        }
    }

    /// <summary>
    /// 窗口是否需要加入队列
    /// </summary>
    public bool ShouldAddToSeq
    {
        get 
        {
            // PopUp and Fixed windows stay out of the sequence, and every other type is added to
            // it.
            if (openinfo.windowType == UIWindowType.PopUp || openinfo.windowType == UIWindowType.Fixed)
                return false;
            
            return true;
        }
    }

    /// <summary>
    /// 窗口是否可以关闭都摧毁
    /// </summary>
    public bool ShouldHideToDestory
    {
        get 
        {
            if (openinfo.windowType == UIWindowType.PopUp)
                return true;
            return false;
        }
    }

    /// <summary>
    /// Subclasses set windowID before calling this and set openinfo fields after it. This is
    /// because the method can replace a null openinfo, and a replacement would wipe any fields set
    /// earlier.
    /// </summary>
    public virtual void InitWindowOnAwake()
    {
        tween = GetComponent<WindowHasTween>();
        if (openinfo == null)
        {
            openinfo = new WindowOpenInfo();
        }
    }

    public virtual void ResetWindow()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 窗口数据更新
    /// </summary>
    public virtual void RefreshWindowData()
    {
    }

    /// <summary>
    /// 显示窗口
    /// </summary>
    public void ShowWindow()
    {
        gameObject.SetActive(true);
        // The window passes itself along with the notification so that listeners keyed by this id
        // can reach the instance.
        GlobalFunctions.SendNotification("REGPANEL_" + windowID.ToString(), this);
        if (tween)
        {
            // When waitTweenComplete is set, data is filled in only after the show tween finishes.
            // Otherwise it is filled in before the tween starts, so the content appears already
            // populated.
            if (waitTweenComplete)
            {
                if (!GlobalVariables.uiDoTesting)
                {
                    tween.Show(() =>
                    {
                        RefreshWindowData();
                        GlobalFunctions.GetProxy<GuideProxy>().CheckWaitStep();
                    });
                }
                else
                {
                    tween.Show(() => { GlobalFunctions.GetProxy<GuideProxy>().CheckWaitStep(); });
                }
            }
            else
            {               
                if (!GlobalVariables.uiDoTesting)
                {
                    RefreshWindowData();
                }
                
                tween.Show(() => { GlobalFunctions.GetProxy<GuideProxy>().CheckWaitStep(); });
            }
        }
        else
        {
             // Without a tween, both the refresh and the guide check run at once, and in testing
             // mode neither of them runs.
             if (!GlobalVariables.uiDoTesting)
             {
                 RefreshWindowData();
                 GlobalFunctions.GetProxy<GuideProxy>().CheckWaitStep();
             }
        }
    }

    public virtual void HideWindow(Action action = null)
    {
        if (!GlobalVariables.uiDoTesting)
        {
            // The subclass cleanup runs before the hide animation, so timers stop even while the
            // fade-out is still playing.
            BeforeHideOrDestroy();
        }

        GlobalFunctions.SendNotification("UNREGPANEL_" + windowID.ToString());    

        if (tween && tween.reverseTween)
        {
            // With a reverse tween, deactivation and the callback wait until the hide animation
            // ends. Otherwise they run immediately.
            tween.Hide(() =>
            {
                NGUITools.SetActive(gameObject, false);
                if (action != null)
                {
                    action();
                }
            });
        }
        else
        {
            NGUITools.SetActive(gameObject, false);
            if (action != null)
            {
                action();
            }
        }
    }

    public virtual void HideWindowDirectly()
    {
        if (!GlobalVariables.uiDoTesting)
        {
            BeforeHideOrDestroy();
        }
        GlobalFunctions.SendNotification("UNREGPANEL_" + windowID.ToString());
        
        // Skips any tween and the callback, and deactivates only this object's own active flag.
        NGUITools.SetActiveSelf(gameObject, false);    
    }

    public virtual void DestroyWindow()
    {                              
        WindowData = null;
        // An inactive window has already sent its unregister message when it was hidden, so the
        // message is sent only while the window is still active.
        if(gameObject.activeSelf)
        {
            GlobalFunctions.SendNotification("UNREGPANEL_" + windowID.ToString());
        }

        if (!GlobalVariables.uiDoTesting)
        {
            BeforeHideOrDestroy(true);
        }

        // The hide animation plays only for a visible window. An inactive one is destroyed at
        // once.
        if (tween && gameObject.activeSelf && tween.reverseTween)
        {
            tween.Hide(() =>
            {
                Destroy(gameObject);
            });
        }
        else
        {
            Destroy(gameObject);
        }
    }

    protected virtual void BeforeHideOrDestroy(bool beDestroy = false)
    {
    }

    /// <summary>
    /// Runs the action after delayTime seconds on a coroutine of this component. Unity stops such
    /// coroutines when the GameObject is deactivated, so a pending action is dropped if the window
    /// hides first.
    /// </summary>
    public void DelayDoAction(Action action, float delayTime)
    {
        StartCoroutine(DoAction(action, delayTime));
    }

    IEnumerator DoAction(Action action, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        action();
    }

    public UIControllerBase GetWindowController
    {
        get 
        {
            // Returns null when the window has no UIControllerBase component.
            UIControllerBase c = gameObject.GetComponent<UIControllerBase>();
            return c;
        }
        private set 
        {
        
        }
    }
}


public class WindowOpenInfo
{
    public bool isStartWindow = false;

    public UIWindowType windowType;
    public UIWindowShowMode showMode;
    public UIWindowBackground backgroundType;
    public UITopBarMode topBarMode;

    /// <summary>
    /// Defaults to UISound.Need unless a window changes it.
    /// </summary>
    public UISound sound = UISound.Need;
}
