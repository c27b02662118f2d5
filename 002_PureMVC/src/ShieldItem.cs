/*
 * Gain item that, after the base skill effect and sound, counts a shield pickup and a gain pickup.
 */
using UnityEngine;

public class ShieldItem : GainItem
{
    protected override void OnHitPlayer()
    {
        base.OnHitPlayer();

        BaseLevelProxy levelProxy = LevelCommand.m_Proxy;
        levelProxy.AddStatisticsNum(StatisticsType.PICK_SHIELD);
        levelProxy.AddStatisticsNum(StatisticsType.PICK_GAIN);
    }
}
