/*
 * When ridingName differs from the empty string, collecting passes it to the hero's
 * OnEatRidingCard and counts a riding pickup, without the base skill effect or sound.
 */
using UnityEngine;

public class RidingItem : GainItem
{

    public string ridingName;

    protected override void OnHitPlayer()
    {
        if (!string.Empty.Equals(ridingName))
        {
            Hero hero = Hero.GetInstance();
            if (hero)
            {
                hero.OnEatRidingCard(ridingName);
            }
            BaseLevelProxy levelProxy = LevelCommand.m_Proxy;
            levelProxy.AddStatisticsNum(StatisticsType.PICK_RIDING);
        }
    }
}
