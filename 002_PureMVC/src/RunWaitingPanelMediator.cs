/*
 * On "CLOSE_RUNWAITING" it snaps the main camera to orthographic size 200, closes the waiting
 * panel after a delay, then has DOTween zoom the camera out to 320 over two seconds when a later
 * timer fires.
 */
using PureMVC.Interfaces;
using UnityEngine;
using DG.Tweening;

public class RunWaitingPanelMediator : UIMediator
{
    public RunWaitingPanelMediator() : base(WindowID.WindowID_RunWaitingPanel)
    {
        RegNotifacationAndHandler("CLOSE_RUNWAITING", StarRun);
    }


    private void StarRun(INotification obj)
    {
        if (panel == null)
        {
            return;
        }
        // Any running camera tween is killed first, without completing, so it can't overwrite the
        // size set next.
        if (DOTween.IsTweening(Camera.main))
        {
            DOTween.Kill(Camera.main, false);
        }
        Camera.main.orthographicSize = 200;
        panel.DelayDoAction(()=> {
            GlobalFunctions.ClosePanel(panel.GetID);
            Singleton<TimeInfoManager>.instance.AddTimer(3, () =>
            {
                Camera.main.DOOrthoSize(320,2);
            });
        },1);
    }

    private RunWaitingPanel panel { get { return m_Window as RunWaitingPanel; } }
}
