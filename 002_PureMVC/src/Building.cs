/*
 * A destructible building whose body is loaded from bodyName. Its first contact with the player,
 * debris, a bullet or a tornado reports or causes its destruction. Death marks it touched, and
 * unless it is gold it triggers the hero's KILL_BUILDING skill, throws physics debris and plays a
 * scene effect. When the object is destroyed, its hook only deactivates it.
 */
using System;
using UnityEngine;

public class Building : BaseObject
{
	public  string bodyName = string.Empty;//初始化建筑物模型名字    
    public Transform[] clips;//建筑碎片
    private bool m_bTouched = false;
    public string destoryEffect = string.Empty;//摧毁建筑物时的特效

    void Start()
    {
        InitSelf();
    }

    void OnEnable()
    {
        // Re-enabling clears the touched flag and the ice effect and revives the body, so a
        // disabled building can be reused.
        m_bTouched = false;
        IsFroZen = false;
        StartRelive();
    }
    /// <summary>
    /// 初始化自身
    /// </summary>
    protected override void InitSelf()
    {
        defaultRes = bodyName;
        m_BodyAni = new AnimationObject(transform, "default");
        m_BodyAni.SetBody(defaultRes, "stand", true, OnBodyLoadComplete);
        gameObject.layer = LayerMask.NameToLayer("Building");
    }

    private void OnTriggerEnter(Collider other)
    {
        // m_bTouched stays set after death, so later contacts are ignored until the next OnEnable.
        if (false == m_bTouched)
        {
            CheckTiggerOther(other);
        }
    }
    protected virtual void CheckTiggerOther(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            GlobalFunctions.SendNotification("HIT_TARGET_DEAD", this);
        }
        else if (other.CompareTag("ItemClip"))
        {
            GlobalFunctions.SendNotification("HIT_TARGET_DEAD", this);
        }
        else if (other.CompareTag("Bullet"))
        {
            // A bullet does not kill the building directly; the weapon handles the hit through
            // OnHitSomeThing.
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
            GlobalFunctions.SendNotification("HIT_TARGET_DEAD", this);
            // A tornado both reports the hit and kills the building at once.
            this.SetDeadState(DEAD_TYPE.COLLISTION_DEAD);
        }
    }
    /// <summary>
    /// 设置为死亡状态
    /// </summary>
    public override bool SetDeadState(DEAD_TYPE deadType = DEAD_TYPE.COLLISTION_DEAD, bool bLoop = false)
    {
        m_bTouched = true;
        SoundManager.GetInstance().PlaySound(SoundType.FALL_SLAM, false);
        // A gold building dies without the hero skill trigger, debris or destroy effect.
        if (!beGold)
        {
            Hero hero = Hero.GetInstance();
            hero.TriggerSkill(SKILL_ACTION.KILL_BUILDING);

            CreateClips();

            if (!string.Empty.Equals(destoryEffect))
            {
                GlobalFunctions.PlaySceneEffect(destoryEffect, GetHitPointPosition());
            }
        }

        return base.SetDeadState(deadType, bLoop);
    }

    /// <summary>
    /// 对象已经被摧毁了
    /// </summary>
    protected override void OnObjectDestory()
    {
        this.gameObject.SetActive(false);
    }

    //产生碎片
    public void CreateClips()
    {
        for (int i = 0; i < clips.Length; i++)
        {
            var clip = Instantiate(clips[i]) as Transform;
            // Tagged ItemClip so the debris itself reports the enemies and buildings it touches as
            // hit.
            clip.gameObject.tag = "ItemClip";
            var shrapnel = clip.GetComponent<Shrapnel>();
            var center = transform.position;
            // The spawn point is the building position plus the Shrapnel x and y offset, with z
            // kept. A building at (100, 50, 0) with offset (10, -5) starts the clip at (110, 45,
            // 0).
            center.Set(center.x + shrapnel.offset.x, center.y + shrapnel.offset.y, center.z);

            clip.parent = GlobalFunctions.GetClipRoot();
            clip.position = center;

            //碎片动画
            Rigidbody rb = clip.GetComponent<Rigidbody>();
            // Each clip gets a random impulse within its Shrapnel force ranges plus a fixed torque
            // impulse. Every clip prefab needs Shrapnel and Rigidbody components.
            Vector3 force = new Vector3(UnityEngine.Random.Range(shrapnel.xforceRange.x, shrapnel.xforceRange.y), UnityEngine.Random.Range(shrapnel.yforceRange.x, shrapnel.yforceRange.y), 0);
            rb.AddForce(force, ForceMode.Impulse);
            rb.AddTorque(shrapnel.torque, ForceMode.Impulse);
        }
    }

    protected override string GeneralAnimationLabel()
    {
        return m_CurrentState != null ? m_CurrentState.GetLabel() : "stand";
    }
}
