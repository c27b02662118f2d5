/*
 * Flying companion whose skill adds extra power, rounded up; for example, 2.1 gives 3.
 */
using UnityEngine;
public class SmallSweet : FlyCompanion
{
	public override void OnUseSkill(int skillType, float resultNum = 0,int skillid = 0)
	{
		// 技能增加能量
		GlobalFunctions.SendNotification("ADD_EXTRA_POWER", Mathf.CeilToInt(resultNum));
	}
}
