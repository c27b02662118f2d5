/*
 * Holds the owner's active skill effects keyed by skill id, creating each one by reflection from
 * the skill's resultType name. Update runs every effect once per frame and removes those that
 * report finished. TriggerSkill broadcasts game actions to all effects. Clear releases every
 * effect and sets the dictionary to null, after which Update does nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SkillController : MonoBehaviour {

	Dictionary<int, SkillEffect> m_SkillDic = new Dictionary<int, SkillEffect>();
	List<int> m_DelList = new List<int>();

	public bool CheckHasSkill(SKILL_TYPE type){
		foreach(SkillEffect se in m_SkillDic.Values){
			if(se.m_Skill.type == (int)type && se.CanbeUse()){
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// 添加技能
	/// </summary>
	/// <param name="skill">Skill.</param>
	public void AddSkillEffect(SkillData skill){
		// The loop runs over a copy because DeleteSkillEffect can remove entries during it. A
		// matching id refreshes the existing effect. A matching type other than 99 keeps only the
		// higher priority, and an equal priority keeps the old effect.
		foreach(SkillEffect se in new List<SkillEffect>(m_SkillDic.Values)){
			if(skill.id == se.m_SkillId){
				se.RefreshSkill();
				return ;
			}else if(skill.type == se.m_Skill.type && skill.type != 99){
				if(skill.priority <= se.m_Skill.priority){
					return;	//新技能的优先级小于老技能
				}else{
					//新技能优先级大于老技能，删除老技能
					DeleteSkillEffect(se.m_SkillId);
				}
			}
		}
		//新技能优先级大于老技能，删除老技能，添加新技能
		Type t = Type.GetType(skill.resultType, true);
		// GetType with true throws when resultType names no loadable type. The created effect is
		// initialised with this object's BaseObject before it is stored.
		SkillEffect effect = Activator.CreateInstance(t) as SkillEffect;
		BaseObject owner = GetComponent<BaseObject>();
		effect.InitSkill(owner, skill);
		m_SkillDic.Add(skill.id, effect);
	}

	/// <summary>
	/// 删除技能
	/// </summary>
	/// <param name="skillId">Skill identifier.</param>
	public void DeleteSkillEffect(int skillId){
		if(m_SkillDic.ContainsKey(skillId)){
			SkillEffect se = m_SkillDic[skillId];
			se.OnDeleteSkill();
			m_SkillDic.Remove(skillId);
		}
	}

	public void Clear(){
		foreach(SkillEffect se in m_SkillDic.Values){
			se.OnDeleteSkill();
		}
		m_SkillDic.Clear();
		m_SkillDic = null;
	}

	// Update is called once per frame
	void Update () {
		if(m_DelList == null || m_SkillDic == null || m_SkillDic.Values.Count == 0)
			return;
		m_DelList.Clear();
		foreach(SkillEffect se in m_SkillDic.Values){
			if(se.Excute()){
				m_DelList.Add(se.m_SkillId);
			}
		}
		// Deletion waits for a second loop, because removing entries while enumerating the
		// dictionary would throw.
		foreach(int idx in m_DelList){
			DeleteSkillEffect(idx);
		}
	}

	/// <summary>
	/// 触发技能
	/// </summary>
	/// <returns><c>true</c>, if skill was triggered, <c>false</c> otherwise.</returns>
	/// <param name="action">Action.</param>
	public bool TriggerSkill(SKILL_ACTION action){
		bool result = false;
		// Every effect receives the action even after one returns true; the result is true if any
		// effect returned true.
		foreach(SkillEffect se in m_SkillDic.Values){
			bool f = se.DoAction(action);
			if(f){
				result = f;
			}
		}
		return result;
	}
}
