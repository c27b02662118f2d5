/*
 * After the skill succeeds, each building or enemy kill throws stars from the owner's fire point.
 * The prefab loads asynchronously. Its callback uses the loaded object itself for one star, or
 * clones it for each star when there are several. Each star gets a random impulse.
 */
using UnityEngine;

public class GoldfingerSkill : SkillEffect {
	bool m_bAddPower;
	private Vector2 xForce;
	private Vector3 yForce;
	public override void InitSkill (BaseObject owner, SkillData skill)
	{
		base.InitSkill (owner, skill);
		m_bAddPower = false;
		// Each vector holds a minimum and maximum for Random.Range: the x impulse falls in
		// 1000–1500 and the y impulse in 600–1000.
		xForce = new Vector2(1000f,1500f);
		yForce = new Vector2(600f,1000f);
	}

	public override bool UseSkill()
	{
		bool result = base.UseSkill();
		if(result)
		{
			m_bAddPower = true;
		}
		return result;
	}
	
	protected override void OnFrame ()
	{
		// Retries every frame. Once it succeeds, m_bAddPower stays true, because nothing here
		// clears it.
		UseSkill();
	}
	
	public override bool DoAction (SKILL_ACTION action)
	{
		if(action == SKILL_ACTION.KILL_BUILDING)
		{
			if(m_bAddPower)
			{
				ShootBigIcon(Mathf.CeilToInt(m_Skill.resultNum));
			}
		}else if(action == SKILL_ACTION.KILL_ENEMY)
		{
			if(m_bAddPower)
			{
				ShootBigIcon(Mathf.CeilToInt(m_Skill.resultNum));
			}
		}
		return false;
	}
	
	protected void ShootBigIcon(int bulletNum)
	{
		// A bullet effect named "0" means no stars are thrown and no sound plays.
		if(!"0".Equals(m_Skill.bulletEffect))
		{
			//用来发散星星
			HPrefabPacker.PackPrefab(m_Skill.bulletEffect, (obj) =>
			{
				CreateBigIcon(obj,bulletNum);
			},null,3);
			SoundManager.GetInstance().PlaySound(SoundType.SKILL);
		}
	}
	
	private void CreateBigIcon(GameObject obj,int num)
	{
		// The tag and layer are set on the loaded object before any cloning, so every clone has
		// them too.
		obj.tag = "Item";
		obj.layer = LayerMask.NameToLayer("HitGround");
		GameObject go = null;
		if(num == 1)
		{
			go = obj;
			Vector3 pos = m_Owner.GetFirePointPosition();
			// Stars start 100 units ahead of the fire point on x.
			pos.Set(pos.x + 100f,pos.y,pos.z);
			go.transform.position = pos;
			go.transform.parent = GlobalFunctions.GetClipRoot();
			ConstantForce cf = go.GetComponent<ConstantForce>();
			cf.enabled = true;
			Rigidbody rb = go.GetComponent<Rigidbody>();
			rb.AddForce(Random.Range(xForce.x,xForce.y),Random.Range(yForce.x,yForce.y),0,ForceMode.Impulse);
		}else
		{
			for(int i = 0;i < num;i++)//多颗星星散射
			{
				go = Object.Instantiate(obj) as GameObject;
				Vector3 pos = m_Owner.GetFirePointPosition();
				pos.Set(pos.x + 100f,pos.y,pos.z);
				go.transform.position = pos;
				go.transform.parent = GlobalFunctions.GetClipRoot();
				ConstantForce cf = go.GetComponent<ConstantForce>();
				cf.enabled = true;
				Rigidbody rb = go.GetComponent<Rigidbody>();
				rb.AddForce(Random.Range(xForce.x,xForce.y),Random.Range(yForce.x,yForce.y),0,ForceMode.Impulse);
				UnityEngine.Object.Destroy(obj);
			}
		}
	}
}
