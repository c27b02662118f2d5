/*
 * Rideable flying companion with the riding_02 animation. Its skill changes the riding distance by
 * resultNum, and it destroys itself when riding ends. Its card effect pauses the game, then sends
 * SHOW_CARD_FLY_EFFECT with its cardId.
 */
using UnityEngine;
using DG.Tweening;
public class FlyPig : FlyCompanion
{
    protected override void InitSelf()
    {
        base.InitSelf();
        bRidingDisMouse = true;
    }
    public override void OnUseSkill(int skillType, float resultNum = 0, int skillid = 0)
    {
        ChangeDistanceRiding(resultNum);
    }

    public override string GetRidingAniLabel()
    {
        return "riding_02";
    }

    protected override void OnEndRiding()
    {
        Object.Destroy(gameObject);
    }

    protected override void PlayUICard()
    {
        GlobalFunctions.SetGamePause(true);
        GlobalFunctions.SendNotification("SHOW_CARD_FLY_EFFECT", cardId);
    }
}
