/*
 * Warning point on a flying enemy's child. When the SceneChecker reaches it, the parent enemy is
 * moved to the hero's fire-point height, capped at 150. Its screen height is then sent for a
 * warning marker and an alert sound plays. Enemies sharing a nonzero group id all use the height
 * of the first one triggered.
 */
using UnityEngine;

/// <summary>
/// 飞行怪警示点
/// </summary>
public class FlyEnemyWarning : MonoBehaviour
{
    private bool m_bTouched;

    void OnEnable()
    {
        m_bTouched = false;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("SceneChecker") && !m_bTouched)
        {
            Hero hero = Hero.GetInstance();
            if (hero != null)
            {
                Vector3 hfp = hero.GetFirePointPosition();
                // Cap example: a fire point at y 180 becomes 150; y 90 stays 90.
                if (hfp.y > 150)
                {
                    hfp.Set(hfp.x, 150, hfp.z);
                }

                Vector3 pos = transform.parent.position;
                Enemy enemy = transform.parent.GetComponent<Enemy>();
                int gid = enemy.GetGroupId();
                if (gid != 0)
                {
                    // The first group member stores its height in the shared
                    // GlobalVariables.m_EnemyPosDic so later members line up with it.
                    if (GlobalVariables.m_EnemyPosDic.ContainsKey(gid))
                    {
                        pos.Set(pos.x, GlobalVariables.m_EnemyPosDic[gid], pos.z);
                    }
                    else
                    {
                        pos.Set(pos.x, hfp.y, pos.z);
                        GlobalVariables.m_EnemyPosDic[gid] = hfp.y;
                    }
                }
                else
                {
                    pos.Set(pos.x, hfp.y, pos.z);                
                }
                transform.parent.position = pos;
                float y = GlobalFunctions.WorldToNGUIPosition(pos).y;
                GlobalFunctions.SendNotification("SHOW_FLY_ENEMY_WARNING", y);

                m_bTouched = true;
                SoundManager.GetInstance().PlaySound(SoundType.ALERT, false);
            }
        }
    }
}
