/*
 * Rideable flying companion like FlyPig, but with the riding_01 animation and no self-destruct.
 * Its skill first aborts the hero's current ride, then sets the riding distance from resultNum.
 */
using UnityEngine;
using DG.Tweening;
public class FlyPigeon : FlyCompanion
{
	
    protected override void InitSelf()
    {
        base.InitSelf();
        bRidingDisMouse = true;
    }

    public override string GetRidingAniLabel()
    {
        return "riding_01";
    }

    public override void OnUseSkill(int skillType, float resultNum = 0, int skillid = 0)
    {
        Hero.GetInstance().AbortRiding();
        ChangeDistanceRiding(resultNum);
    }

    protected override void PlayUICard()
    {
        GlobalFunctions.SetGamePause(true);
        GlobalFunctions.SendNotification("SHOW_CARD_FLY_EFFECT", cardId);
    }
}
