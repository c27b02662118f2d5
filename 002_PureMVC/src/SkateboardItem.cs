/*
 * Gain item that triggers the hero's skateboard pickup action and counts a gain pickup, without
 * the base skill effect or sound.
 */
using UnityEngine;

public class SkateboardItem : GainItem
{
    protected override void OnHitPlayer()
    {
        Hero hero = Hero.GetInstance();
        if (hero)
        {
            hero.TriggerSkill(SKILL_ACTION.EAT_SKATEBOARD_ITEM);
        }
        BaseLevelProxy levelProxy = LevelCommand.m_Proxy;
        levelProxy.AddStatisticsNum(StatisticsType.PICK_GAIN);
    }
}
