/*
 * Flying companion that attaches a bone effect when its body loads. Its skill spawns a random gain
 * item aimed 800 units ahead of the camera and then attacks.
 */
using UnityEngine;

public class EasyBear : FlyCompanion {

    protected override bool OnBodyLoadComplete()
    {
        PlayEffect("E_C_Haoyunxiong_01", "E_Effect");
        return base.OnBodyLoadComplete();
    }

    public override void OnUseSkill(int skillType, float resultNum = 0, int skillid = 0)
    {
        Vector3 endPos = CameraController.GetInstance().transform.position;
        endPos.Set(endPos.x + 800f, 0, 0);

        GainItemCreator creator = new GainItemCreator();
        creator.CreateRandomGainItem(GetFirePointPosition(), GlobalFunctions.GetClipRoot(), endPos);

        SetAttackState();
    }
}
