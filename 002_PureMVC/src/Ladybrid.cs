/*
 * Using the skill registers the companion with SceneChecker and waits for a Building-tagged
 * collider to enter view. The first such building becomes the target, and following stops. On the
 * next move-state frame the companion tweens to 80 units above the building and stands there.
 * While it stays, touching the hero hides it and triggers ADD_LADY_SHIELD. If the hero gets more
 * than 300 units to its right, AbortStay restores following and movement, triggers
 * REMOVE_LADY_SHIELD and removes the listener.
 */
using UnityEngine;
using DG.Tweening;

public class Ladybrid : FlyCompanion
{
    // 技能相关
    private bool        m_NeedFly;      //是否需要飞向建筑
    private bool        m_bFindNearBuild; //是否查找最近建筑
    private BaseObject  m_TargetBuild;     //目标建筑
    private bool        m_StayBuilding;      //是否逗留在建筑上

    public override void OnUseSkill(int skillType, float resultNum = 0, int skillid = 0)
    {
        m_TargetBuild = null;
        m_bFindNearBuild = true;
        SceneChecker.GetInstance().AddListener(this);
    }

    protected override void OnFrame()
    {
        base.OnFrame();

        if (m_StayBuilding)
        {
            // The difference is negative when the companion is left of the hero. For example,
            // companion at x 100 and hero at x 450 gives -350, which ends the stay.
            if ((transform.position.x - Hero.GetInstance().transform.position.x) < -300)
            {
                AbortStay();
            }
        }
    }

    protected override void CheckMoveState()
    {
        if (m_NeedFly)
        {
            // With m_bEnMove false, the controller does not move the body while the tween runs.
            m_bEnMove = false;
            Vector3 stayPos = new Vector3(m_TargetBuild.transform.position.x, m_TargetBuild.transform.position.y + 80);
            // The flags are cleared before the tween starts, so the fly-out is launched only once
            // per found building.
            m_NeedFly = false;
            m_TargetBuild = null;
            transform.DOMove(stayPos, 0.5f).OnComplete(() =>
            {
                m_StayBuilding = true;
                if (m_RidingChecker)
                {
                    m_RidingChecker.gameObject.SetActive(true);
                }
                SetStandState();
            });
        }
        else
        {
            base.CheckMoveState();
        }
    }

    /// <summary>
    /// Returns true only while staying on a building. The hero's touch then hides the companion and
    /// grants the shield instead of the default hit handling.
    /// </summary>
    protected override bool OnHitHero()
    {
        if (!m_StayBuilding)
        {
            return false;
        }
        m_StayBuilding = false;
        gameObject.SetActive(false);
        TriggerSkill(SKILL_ACTION.ADD_LADY_SHIELD);
        return true;
    }

    public void AbortStay()
    {
        m_StayBuilding = false;
        m_bFindNearBuild = false;
        m_TargetBuild = null;
        m_NeedFly = false;
        m_bFollow = true;
        m_bEnMove = true;
        // Reactivates the object, because OnHitHero deactivates it when granting the shield.
        gameObject.SetActive(true);
        SetMoveState();
        TriggerSkill(SKILL_ACTION.REMOVE_LADY_SHIELD);
        RemoveListener();
    }

    public override void ReceiveObjEnterView(Collider collider)
    {
        if (m_bFindNearBuild)
        {
            // Buildings are only accepted while a search is armed. The first one with a BaseObject
            // ends the search, and later ones are ignored.
            if (collider.tag == "Building")
            {
                m_TargetBuild = collider.GetComponent<BaseObject>();
                if (m_TargetBuild != null)
                {
                    m_bFollow = false;
                    m_NeedFly = true;
                    m_bFindNearBuild = false;
                }
            }
        }
    }

    protected override void OnObjectDestory()
    {
        RemoveListener();
    }

    private void RemoveListener()
    {
        SceneChecker currentChecker = SceneChecker.GetInstance();
        if (currentChecker != null)
        {
            currentChecker.RemoveListener();
        }
    }

}
