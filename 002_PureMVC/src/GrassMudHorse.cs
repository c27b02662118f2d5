/*
 * Running companion shown at 0.6 scale until it is ridden. Its skill stores resultNum as the ride
 * duration and spawns a GMHRidingItem from its fire point toward a point ahead of the camera. If
 * the base accepts the eaten item, the riding time is set to that stored value.
 */
using UnityEngine;
using DG.Tweening;
public class GrassMudHorse : RunningCompanion
{

    private float m_CanRidingTime = 0;

    private Vector3 m_InitScale = new Vector3(0.6f, 0.6f, 1);

    protected override bool OnBodyLoadComplete()
    {
        transform.localScale = m_InitScale;
        return base.OnBodyLoadComplete();
    }

    public override void OnUseSkill(int skillType, float resultNum = 0, int skillid = 0)
    {
        m_CanRidingTime = resultNum;
        Vector3 pos = CameraController.GetInstance().transform.position;
        // The destination is 0.9 screen widths ahead of the camera, with y and z at 0. For
        // example, camera x 1000 and width 800 give (1720, 0, 0).
        pos.Set(pos.x + GlobalVariables.screenWidth * 0.9f, 0, 0);

        GainItemCreator itemCreator = new GainItemCreator();
        itemCreator.CreateGainItem("GMHRidingItem", GetFirePointPosition(), GlobalFunctions.GetClipRoot(), pos);
    }

    public override bool OnEatRidingItem()
    {
        bool result = base.OnEatRidingItem();
        if (result)
        {
            ChangeTimeRiding(m_CanRidingTime);
        }
        return result;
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
            // It is full size while ridden, and the initial scale is restored when riding ends.
            transform.localScale = Vector3.one;
        }
        else
        {
            transform.localScale = m_InitScale;
        }
    }
}
