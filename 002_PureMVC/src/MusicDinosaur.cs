/*
 * Rideable companion drawn at 0.6 scale. Its skill stores resultNum as the ride time and drops a
 * "DinosaurItem" toward a spot 0.9 screen widths ahead of the camera. Eating the item starts timed
 * riding if the base class accepts it. Riding shows full scale and dismounting restores the
 * initial scale.
 */
using UnityEngine;
public class MusicDinosaur : RunningCompanion
{
    private float m_CanRidingTime;

    private Vector3 m_InitScale = new Vector3(0.6f, 0.6f, 1.0f);

    protected override bool OnBodyLoadComplete()
    {
        transform.localScale = m_InitScale;
        return base.OnBodyLoadComplete();
    }

    public override void OnUseSkill(int skillType, float resultNum = 0, int skillid = 0)
    {
        m_CanRidingTime = resultNum;

        Vector3 drapPos = CameraController.GetInstance().transform.position;
        // Only x is kept from the camera position; y and z are set to 0.
        drapPos.Set(drapPos.x + GlobalVariables.screenWidth * 0.9f, 0, 0);
        GainItemCreator drapCreator = new GainItemCreator();
        drapCreator.CreateGainItem("DinosaurItem", GetFirePointPosition(), GlobalFunctions.GetClipRoot(), drapPos);
    }

    public override bool OnEatRidingItem()
    {
        bool bRet = base.OnEatRidingItem();
        if (bRet)
        {
            // The ride time is applied only when the base class accepted the item.
            ChangeTimeRiding(m_CanRidingTime);
        }

        return bRet;
    }

    public override string GetRidingAniLabel()
    {
        return "riding_02";
    }

    public override void SetRiding(bool bo)
    {
        base.SetRiding(bo);
        if (bo)
        {
            transform.localScale = Vector3.one;
        }
        else
        {
            transform.localScale = m_InitScale;
        }
    }
}
