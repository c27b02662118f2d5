/*
 * Building companion. StartReadyBuilding stops following and speeds the bear up for 0.5 s. On the
 * next move-state frame after that, it builds a Cannon 30 units ahead, unless the level is a
 * reward scene, in which case it just resumes following. Building stops horizontal motion and
 * plays the attack animation at triple speed. Finishing the attack resets the time scale,
 * following, the move state and the horizontal scale.
 */
using UnityEngine;
using DG.Tweening;

public class PirateBear : RunningCompanion
{

    private float m_BuildTime;
    private float m_MoveTime;
    private bool m_bGoBuildPot; // go to build pot
    private bool m_bCanBuild;

    public void StartReadyBuilding()
    {
        Hero hero = Hero.GetInstance();
        // For example, hero speed 400 and bear speed 200 give a scale of 2 × 2.5 = 5, so the bear
        // runs at 1000, 2.5 times the hero.
        float scale = hero.MoveSpeed/MoveSpeed;
        HorSpeedScale = scale * 2.5f;
        m_MoveTime = 0.5f;
        m_bGoBuildPot = true;
        m_bFollow = false;
    }

    protected override void OnFrame()
    {
        // This is checked before base.OnFrame. Building returns early, which skips movement for
        // that frame.
        if (m_bCanBuild && m_CurrentState.ID == State.STATE_MOVE)
        {
            BaseLevelProxy proxy = LevelCommand.m_Proxy;
            bool bReward = proxy.IsRewardScene;
            if (!bReward)
            {
                CreateBuilding();
                return;
            }
            // In a reward scene m_bCanBuild stays true, so every move frame repeats this branch,
            // which only restores following and scale.
            m_bFollow = true;
            HorSpeedScale = 1.0f;
        }
        base.OnFrame();
        if (m_bGoBuildPot)
        {
            // The countdown starts once StartReadyBuilding runs and ends by allowing the build on
            // a later frame.
            m_MoveTime -= Time.deltaTime;
            if (m_MoveTime <= 0)
            {
                m_bGoBuildPot = false;
                m_bCanBuild = true;
            }
        }
    }

    protected override void CheckAttackState()
    {
        AttackState attackState = m_CurrentState as AttackState;
        if (attackState != null)
        {
            switch (attackState.m_Progress)
            {
                case AttackState.AttackProgress.NONE:
                    m_BodyAni.m_Animation.timeScale = 3;
                    attackState.m_Progress = AttackState.AttackProgress.START_ATTACK;
                    break;
                case AttackState.AttackProgress.START_ATTACK:
                    if (attackState.IsFinish())
                    {
                        attackState.m_Progress = AttackState.AttackProgress.FINISH;
                    }
                    break;
                case AttackState.AttackProgress.FINISH:
                    m_BodyAni.m_Animation.timeScale = 1;
                    m_bFollow = true;
                    SetMoveState();
                    HorSpeedScale = 1.0f;
                    break;
            }
        }
    }

    private void CreateBuilding()
    {
        HorSpeedScale = 0;
        m_bCanBuild = false;
        SetAttackState();
        BuildingCreator bc = new BuildingCreator();
        Vector3 firePos = transform.position;
        // The cannon spawns 30 units ahead of the bear at the same height and depth.
        firePos.Set(firePos.x + 30, firePos.y, firePos.z);
        bc.CreateBuilding("Cannon", firePos, GlobalFunctions.GetBulletRoot());
    }
}
