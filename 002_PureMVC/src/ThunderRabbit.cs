/*
 * Flying companion whose skill plays an attack and, 0.3 s later, sends a thunder item.
 */
using UnityEngine;

public class ThunderRabbit : FlyCompanion
{
	public override void OnUseSkill(int skillType, float resultNum = 0,int skillid = 0)
	{
		PlayAttackAnimation();

		DelayDoAction(delegate()
        {
			Vector3 preLocalPos = CameraController.GetInstance().transform.position;
			// The target is 0.9 screen widths ahead of the camera, with y and z at zero.
			preLocalPos.Set(preLocalPos.x + GlobalVariables.screenWidth * 0.9f, 0f, 0f);
			
			GainItemCreator creator = new GainItemCreator();
			creator.CreateGainItem("ThunderItem", GetFirePointPosition(), GlobalFunctions.GetClipRoot(), preLocalPos);
		}, 0.3f);
	}
}
