/*
 * Kill line below the level: item clips and bullets that reach it are destroyed. A player is
 * reported dead once per enable, and only if Hero.FallCliff() returns true.
 */
using UnityEngine;

public class DeadLineTrigger : MonoBehaviour
{
    private bool m_bTouched;

    void OnEnable()
    {
        m_bTouched = false;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("ItemClip") ||
            col.CompareTag("Bullet"))
        {
            Destroy(col.gameObject);
        }
        else if (col.CompareTag("Player") && !m_bTouched)
        {
            Hero hero = col.GetComponent<Hero>();
            if (hero != null && hero.FallCliff())
            {
                GlobalFunctions.SendNotification("FALL_HERO_DEAD");
                m_bTouched = true;
            }
        }
    }
}
