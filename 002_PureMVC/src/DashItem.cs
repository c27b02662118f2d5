/*
 * Gain item that, after the base skill effect and sound, counts a dash pickup and a gain pickup in
 * the level statistics.
 */
using UnityEngine;

public class DashItem : GainItem
{

    protected override void OnHitPlayer()
    {
        base.OnHitPlayer();

        BaseLevelProxy levelProxy = LevelCommand.m_Proxy;
        levelProxy.AddStatisticsNum(StatisticsType.PICK_DASH);
        levelProxy.AddStatisticsNum(StatisticsType.PICK_GAIN);
    }
}
