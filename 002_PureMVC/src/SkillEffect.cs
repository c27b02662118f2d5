/*
 * Base class for table-driven skill effects bound to a BaseObject owner. InitSkill must run first
 * to set the id, owner and config. The controller then calls Excute each frame, which runs the
 * subclass OnFrame hook, advances cooldown and reports whether the skill is finished. UseSkill
 * succeeds only when not cooling down and when the owner allows skills. Bullets can be fired from
 * a loaded prefab, either singly or as a staggered volley.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//根据配置表创建的技能效果,动态添加组件,销毁组件
public class SkillEffect {

	public int m_SkillId;
	protected float m_PreSkillTime;
	public SkillData m_Skill;	//技能配置表
	protected BaseObject m_Owner;
	protected bool m_bCooldown;		//进入冷却时间
	protected bool m_bFinish;		//结束
	Queue<GameObject> m_BulletQueue;

	/// <summary>
	/// 初始化技能效果
	/// </summary>
	/// <param name="owner">Ownner, 技能使用者.</param>
	/// <param name="skill">技能配置.</param>
	public virtual void InitSkill(BaseObject owner, SkillData skill){
		m_SkillId = skill.id;
		m_Owner = owner;
		m_Skill = skill;
	}

	public virtual void RefreshSkill(){
	}

	protected virtual void OnFrame(){
	}

	/// <summary>
	/// 技能效果
	/// </summary>
	/// <returns><c>true</c>, if skill was used, <c>false</c> otherwise.</returns>
	public virtual bool UseSkill(){
		if(!CanbeUse()){
			return false;
		}
		// A cdTime of -1 means no cooldown, so the skill can succeed every frame.
		if(m_Skill.cdTime != -1){
			m_bCooldown = true;
		}
		return true;
	}

	/// <summary>
	/// 是否可以使用技能
	/// </summary>
	/// <returns><c>true</c>, if use skill was caned, <c>false</c> otherwise.</returns>
	public bool CanbeUse(){
		if(m_bCooldown || !m_Owner.IsAllowUseSkill())
			return false;
		return true;
	}

	/// <summary>
	/// 执行技能条件
	/// </summary>
	/// <returns><c>true</c>, if action was done, <c>false</c> otherwise.</returns>
	/// <param name="action">Action.</param>
	public virtual bool DoAction(SKILL_ACTION action){
		return false;
	}

	protected virtual void CooldownFinish(){
	}

	public bool Excute(){
		OnFrame();
		ProcessCooldown();
		return m_bFinish;
	}

	void ProcessCooldown(){
		if(m_bCooldown){
			// Time accumulates only while cooling down. For example, a cdTime of 5 ends cooldown
			// on the first frame the total reaches 5, and the timer then restarts at 0.
			m_PreSkillTime += Time.deltaTime;
			if(m_Skill.cdTime != -1 && m_PreSkillTime >= m_Skill.cdTime){
				CooldownFinish();
				m_bCooldown = false;
				m_PreSkillTime = 0;
			}
		}
	}

	public virtual void OnDeleteSkill(){
		// Destroys volley bullets that have not launched yet. Their delayed launches then find a
		// null queue and skip.
		if(m_BulletQueue != null){
			while(m_BulletQueue.Count > 0){
				Object.Destroy(m_BulletQueue.Dequeue());
			}
			m_BulletQueue = null;
		}
		m_Skill = null;
		m_Owner = null;
	}

	//发射子弹
	protected void ShootBullet(int bulletNum, string fireEffect = "",string hitEffect = ""){
		// Nothing is fired when bulletEffect is "0".
		if(!"0".Equals(m_Skill.bulletEffect)){
			m_Owner.PlayFireEffect(fireEffect);
			HPrefabPacker.PackPrefab(m_Skill.bulletEffect, delegate(GameObject obj) {
				CreateBullet(obj, bulletNum, hitEffect);
			});
			SoundManager.GetInstance().PlaySound(SoundType.SKILL, false);
		}
	}

	void CreateBullet(GameObject obj,int num,string hitEffect){
		GameObject bullet = null;
		float speed = Hero.GetInstance().MoveSpeed;
		float extendXforce = 0;
		// Bullets gain extra x force above a hero speed of 500: a speed of 600 adds (600-500)*1.12
		// = 112.
		if(speed > 500){
			extendXforce = (speed - 500) * 1.12f;
		}
		// A single bullet reuses the loaded object directly. For more bullets, clones are queued
		// inactive and launched 0.1 s apart (the third at 0.2 s). Each lands at a random offset of
		// -120 to 120 in x and 0 or 20 in y, and the template is destroyed.
		if(num == 1){
			bullet = obj;
			Vector3 pos = m_Owner.GetFirePointPosition();
			bullet.transform.position = pos;
			Bullet b = bullet.GetComponent(m_Skill.bulletEffect) as Bullet;
			b.destoryEffect = hitEffect;
			b.ShootToDirection(new Vector3(b.xForce + extendXforce, b.yForce), m_Owner.transform.parent);
		}else{	//create many bullet
			for(int i = 0; i < num; i++){
				float delayTime = i * 0.1f;
				bullet = Object.Instantiate(obj) as GameObject;
				bullet.SetActive(false);
				if(m_BulletQueue == null){
					m_BulletQueue = new Queue<GameObject>();
				}
				m_BulletQueue.Enqueue(bullet);
				m_Owner.DelayDoAction(delegate() {
					// Skips the launch if the skill was deleted before the delay expired.
					if(m_BulletQueue != null && m_Owner != null && m_Skill != null && m_BulletQueue.Count > 0){
						bullet = m_BulletQueue.Dequeue();
						bullet.SetActive(true);
						Vector3 pos = m_Owner.GetFirePointPosition();
						int dx = Random.Range(-3, 4) * 40;
						int dy = Random.Range(0, 2) * 20;
						bullet.transform.position = new Vector3(pos.x + dx, pos.y + dy, pos.z);
						Bullet b = bullet.GetComponent(m_Skill.bulletEffect) as Bullet;
						b.destoryEffect = hitEffect;
						b.ShootToDirection(new Vector3(b.xForce + extendXforce, b.yForce, 0), m_Owner.transform.parent);
					}
				}, delayTime);
			}
			Object.Destroy(obj);
		}
	}
}
