/*
 * Absorbs collision hits for the owner, with a hit count from resultNum rounded up (2.1 gives 3).
 * Each absorbed hit lowers the count and replays the chest effect's animation; at zero the effect
 * part is removed and the skill is marked finished.
 */
using UnityEngine;

public class ShieldSkill : SkillEffect {

	int m_ShieldNum;
	Animator m_SkillEffectAni;

	public ShieldSkill(){
	}

	public override void InitSkill (BaseObject owner, SkillData skill)
	{
		base.InitSkill (owner, skill);
		m_ShieldNum = Mathf.CeilToInt(m_Skill.resultNum);
		m_Owner.AddPart(m_Skill.skillEffect, "E_Chest", delegate(Transform trans) {
			if(m_SkillEffectAni == null)
				m_SkillEffectAni = trans.GetComponent<Animator>();
			PlayShiledEffect();
		});
	}

	public override bool UseSkill ()
	{
		bool flag = base.UseSkill ();
		if(flag && m_ShieldNum > 0){
			m_ShieldNum--;
			if(m_ShieldNum == 0){
				m_Owner.RemovePart(m_Skill.skillEffect);
				m_bFinish = true;
			}else{
				PlayShiledEffect();
			}
			return true;
		}
		return flag;
	}

	void PlayShiledEffect(){
		// The animation state is the prefix plus the remaining count, so with 2 hits left it plays
		// "hudun_2".
		m_SkillEffectAni.Play("hudun_"+m_ShieldNum);
	}

	public override bool DoAction (SKILL_ACTION action)
	{
		if(action == SKILL_ACTION.COLLITION_HURT){
			// While the hero holds a usable TIMESHEILD skill, the hit count is left untouched.
			if(Hero.GetInstance().CheckHasSkill(SKILL_TYPE.TIMESHEILD)){
				return false;
			}
			return UseSkill();
		}
		return false;
	}

	public override void OnDeleteSkill ()
	{
	}
}
