/*
 * Bullet that, after the normal hit handling, makes the hero trigger the skateboard fireball skill
 * action.
 */
using UnityEngine;

public class SkateboardFireball : Bullet
{

    public override void OnHitSomeThing(BaseObject hitTarget)
    {
        base.OnHitSomeThing(hitTarget);
        Hero hero = Hero.GetInstance();
        if (hero)
        {
            hero.TriggerSkill(SKILL_ACTION.SKATEBOARD_FIREBALL);
        }
    }
}
