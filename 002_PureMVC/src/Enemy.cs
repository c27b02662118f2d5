/*
 * Poolable enemy that reacts to trigger contact. Player contact either treads it or hurts the
 * hero, debris and tornadoes kill it, and bullets hand off to the weapon; a gold enemy only
 * reports player contact. Outcomes go out as notifications such as HIT_TARGET_DEAD,
 * ENEMY_COLLISION_HERO and ENEMY_DESTORY. The pool calls OnEnterToCache and OnExitFromCache to
 * hide the enemy and reset it.
 */
using UnityEngine;

public class Enemy : MoveObject, IRecycleObject
{
    protected bool m_bTouched = false;          //只触发一次
    protected bool m_bCanTread = false;         //可以被踩上

    [HideInInspector]
    public int m_Type = 0;
    private int m_GroupId;                      //所在组ID
    public Transform[] clips;//死亡时产生的碎片

    protected override void InitSelf()
    {
        // The body is treated as loaded at once, which computes the bounds and lets Update run.
        OnBodyLoadComplete();
        beGold = false;
        gameObject.layer = LayerMask.NameToLayer("Enemy");
    }

    private void OnTriggerEnter(Collider other)
    {
        if (false == m_bTouched)
        {
            if (other.CompareTag("Player"))
            {
				// Outside the guide scene and level 30101, the first player contact locks out
				// further triggers. There, player contact leaves m_bTouched unset.
				if (GlobalVariables.inGuideScene == false && LevelCommand.m_Proxy.GetLevelData.levelId != 30101)
				{
					m_bTouched = true;
				}
                if (beGold)
                {
                    // A gold enemy touched by the player is reported as hit instead of hurting the
                    // hero.
                    GlobalFunctions.SendNotification("HIT_TARGET_DEAD", this);
                }
                else
                {
                    OnEnemyCollisionHero();
                }
            }
            else if (other.CompareTag("ItemClip"))
            {
                if (beGold)
                {
                    return;
                }
                OnEnemyCollisionItemClip();
                m_bTouched = true;
            }
            else if (other.CompareTag("Bullet"))
            {
                if (beGold)
                {
                    return;
                }
                // Bullets do not set m_bTouched, so each bullet gets its own OnHitSomeThing call.
                FlyingWeapon flyingWeapon = other.GetComponent<FlyingWeapon>();
                if (flyingWeapon)
                {
                    flyingWeapon.OnHitSomeThing(this);
                }
                else
                {
                    Debug.LogWarning("bullet is not flyingWeapon");
                }
            }
            else if (other.CompareTag("Tornado"))
            {
                if (beGold)
                {
                    return;
                }
                this.SetDeadState(DEAD_TYPE.COLLISTION_DEAD);
                GlobalFunctions.SendNotification("HIT_TARGET_DEAD", this);
            }
        }
    }

    protected virtual void OnEnemyCollisionHero()
    {
        Hero hero = Hero.GetInstance();
        // For a tread, the checks run in order, so the COLLITION_HURT skill is tried only when the
        // enemy cannot be trodden and the hero is not riding.
        if (hero.CheckIsTread(this))
        {
            bool bresult = false;
            if (IsCanTread())
            {
                bresult = true;
            }
            else if (hero.IsRiding())
            {
                bresult = true;
            }
            else if(hero.TriggerSkill(SKILL_ACTION.COLLITION_HURT))
            {
                bresult = true;
            }
            if (bresult)
            {
                OnHeroTread();
                return;
            }
        }

        
        // Any contact that is not a successful tread is reported as hurting the hero.
        GlobalFunctions.SendNotification("ENEMY_COLLISION_HERO", this);
    }

    protected virtual void OnEnemyCollisionItemClip()
    {
        GlobalFunctions.SendNotification("HIT_TARGET_DEAD", this);
    }

    protected override void CheckDeadState()
    {
        // Once the death animation has ended, ENEMY_DESTORY is sent after a 0.5 delay.
        if (m_BodyAni.IsPlayEnd())
        {
            DelayDoAction(() =>
            {
                GlobalFunctions.SendNotification("ENEMY_DESTORY", this);
            }, 0.5f);
        }
    }

    #region 进入对象池
    public void OnEnterToCache()
    {
        EnterToCache();
    }
    public void OnExitFromCache()
    {
        ExitFromCache();
        // Reset after reactivation so the recycled enemy reacts to triggers again.
        m_bTouched = false;
    }
    protected virtual void EnterToCache()
    {
        gameObject.SetActive(false);
        // Pooled enemies are hidden and parked at the origin.
        transform.position = Vector3.zero;
    }
    protected virtual void ExitFromCache()
    {
        IsFroZen = false;
        beGold = false;
        gameObject.SetActive(true);
    }
    #endregion
    public override bool SetDeadState(DEAD_TYPE deadType = DEAD_TYPE.COLLISTION_DEAD, bool bLoop = false)
    {
        // Gold enemies and skill-effect deaths skip the hit effect and debris.
        if (!beGold && deadType != DEAD_TYPE.SKILLEFFECT_DEAD)
        {
            PlayEffect("E_Caiguai_01", "E_Chest");
            CreateClips();
        }
        return base.SetDeadState(deadType, bLoop);
    }

    public string GetName()
    {
        return gameObject.name;
    }

    public bool IsCanTread()
    {
        // A frozen enemy can always be trodden on.
        return m_bCanTread || IsFroZen;
    }

    protected override void OnExitToView()
    {
        base.OnExitToView();
        // Leaving the view is reported with the same ENEMY_DESTORY notification as a finished
        // death.
        GlobalFunctions.SendNotification("ENEMY_DESTORY", this);
    }

    public virtual void OnHeroTread()
    {

    }

    public void SetGroupId(int groupId)
    {
        m_GroupId = groupId;
    }
    public int GetGroupId()
    {
        return m_GroupId;
    }

    public void DoDestroy()
    {
        Destroy(gameObject);
    }

    //产生碎片
    public void CreateClips()
    {
        for (int i = 0; i < clips.Length; i++)
        {
            var clip = Instantiate(clips[i]) as Transform;
            clip.gameObject.tag = "ItemClip";
            var shrapnel = clip.GetComponent<Shrapnel>();
            var center = transform.position;
            // Debris is tagged ItemClip and placed at the enemy position plus the Shrapnel x and y
            // offset, then flung with a random impulse and torque. Each prefab needs Shrapnel and
            // Rigidbody components.
            center.Set(center.x + shrapnel.offset.x, center.y + shrapnel.offset.y, center.z);

            clip.parent = GlobalFunctions.GetClipRoot();
            clip.position = center;

            //碎片动画
            Rigidbody rb = clip.GetComponent<Rigidbody>();
            Vector3 force = new Vector3(UnityEngine.Random.Range(shrapnel.xforceRange.x, shrapnel.xforceRange.y), UnityEngine.Random.Range(shrapnel.yforceRange.x, shrapnel.yforceRange.y), 0);
            rb.AddForce(force, ForceMode.Impulse);
            rb.AddTorque(shrapnel.torque, ForceMode.Impulse);
        }
    }
}
