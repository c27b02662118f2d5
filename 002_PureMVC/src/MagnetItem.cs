/*
 * Counts magnet and gain pickups, then applies the base skill effect and sound only when the hero
 * lacks a permanent magnet.
 */
using UnityEngine;

public class MagnetItem : GainItem
{
    protected override void OnHitPlayer()
    {
        BaseLevelProxy levelProxy = LevelCommand.m_Proxy;
        levelProxy.AddStatisticsNum(StatisticsType.PICK_MAGNET);
        levelProxy.AddStatisticsNum(StatisticsType.PICK_GAIN);

        Hero hero = Hero.GetInstance();
        if (hero.IsMagnetForever)
        {
            return;
        }
        base.OnHitPlayer();
    }
}
