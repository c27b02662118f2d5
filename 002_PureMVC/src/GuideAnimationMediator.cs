/*
 * Plays the intro comic when GlobalVariables.needGuideAnimation is set, and starts the guide level
 * otherwise. The loaded Spine object is hung under the UI root, and InGuideAni is held true while
 * it plays. Whether the comic finishes or is skipped, OnAnimationComplete destroys it, starts the
 * menu music and sends START_GUILDELEVEL. Skipping is accepted only after a delay that starts once
 * the comic has loaded.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class GuideAnimationMediator : BaseMediator 
{
    public new const string M_NAME = "GuideAnimationMediator";
    private GameObject m_AniObj;
    /// <summary>
    /// Stays false until the DelayToDo callback fires, so earlier SKIP_GUIDE_ANIMATION requests are
    /// ignored.
    /// </summary>
    private bool m_bEnableSkip;
    public GuideAnimationMediator()
        : base(M_NAME)
    {
        RegNotifacationAndHandler("PLAY_GUIDE_ANIMATION", PlayGuideAnimation);
        RegNotifacationAndHandler("SKIP_GUIDE_ANIMATION", SkipGuideAnimation);
    }

    void PlayGuideAnimation(INotification notification)
    {
        if (GlobalVariables.needGuideAnimation)
        {
            // The second callback, like the branch without a comic, goes straight to the guide
            // level.
            HPrefabPacker.PackPrefab("manhua_01", LoadAnimationComplete , (resource)=>
                {
                    GlobalVariables.InGuideAni = false;
                    GlobalFunctions.SendNotification("START_GUILDELEVEL");
                }, 3);
        }
        else
        {
            GlobalVariables.InGuideAni = false;
            GlobalFunctions.SendNotification("START_GUILDELEVEL");
        }
    }

    void LoadAnimationComplete(GameObject obj)
    {
        GlobalVariables.InGuideAni = true;
        m_AniObj = obj;
        m_AniObj.transform.parent = GlobalFunctions.GetUIRoot();
        m_AniObj.transform.localScale = Vector3.one;
        m_AniObj.layer = LayerMask.NameToLayer("UI");

        SkeletonAnimation sa = m_AniObj.GetComponent<SkeletonAnimation>();
        // The Spine Complete event runs the same cleanup that a skip does.
        sa.state.Complete += OnAnimationComplete;

        Renderer r = sa.GetComponent<Renderer>();
        if (r)
        {
            // Moving the Spine renderer to the "NGUI" sorting layer lets the comic sort together
            // with the NGUI interface.
            r.sortingLayerName = "NGUI";
            r.sortingOrder = 10;
        }

        // 隐藏登陆界面
        UIController.GetInstance().HideWindow(WindowID.WindowID_LoginPanel);
        
        // 加入跳过动画设置
        DelayCallback dc = NGUITools.AddMissingComponent<DelayCallback>(m_AniObj);
        dc.DelayToDo(15.0f, (gg) =>
            {
                m_bEnableSkip = true;
            });
    }

    void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        if (m_AniObj != null)
        {
            GameObject.DestroyImmediate(m_AniObj);
        }
        GlobalVariables.InGuideAni = false;
        SoundManager.GetInstance().PlaySound(SoundType.MENU_LOOP, false); // 现在菜单音乐应该在动画播放期间已经开始预备播放了，所以false
        GlobalFunctions.SendNotification("START_GUILDELEVEL");
    }

    void SkipGuideAnimation(PureMVC.Interfaces.INotification notification)
    {
        if (m_bEnableSkip)
        {
            DCEvent.onEvent("跳过新手动画");
            // The arguments are placeholders that OnAnimationComplete does not read.
            OnAnimationComplete(null,0,0);
        }
    }
}
