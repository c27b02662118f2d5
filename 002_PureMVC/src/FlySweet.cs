/*
 * Flying companion whose skill adds resultNum to the hero's extra power ratio, if a hero exists.
 */
using UnityEngine;

public class FlySweet : FlyCompanion
{
    public override void OnUseSkill(int skillType, float resultNum = 0, int skillid = 0)
    {
        Hero _hero = Hero.GetInstance();
        if (_hero)
        {
            _hero.AddExtraPowerRatio(resultNum);
        }
    }
}
