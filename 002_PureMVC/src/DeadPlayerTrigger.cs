/*
 * Hazard trigger: destroys item clips and bullets, and reports the hero dead on contact. With no
 * touched flag, it can report again on every entry.
 */
using UnityEngine;

public class DeadPlayerTrigger : MonoBehaviour
{
    void OnEnable()
    {
    }

    void OnDrawGizmos()
    {
        if (collider)
        {
            Gizmos.color = Color.gray;
            Gizmos.DrawWireCube(collider.bounds.center, collider.bounds.size);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            // A Player-tagged collider named DashChecker is ignored here.
            if ("DashChecker".Equals(col.name))
            {
                return;
            }

            // The hero comes from Hero.GetInstance, not from col; BlockDead runs only when the
            // hero is unprotected.
            Hero hero = Hero.GetInstance();
            if (hero != null && !hero.IsProtected && hero.BlockDead())
            {
                GlobalFunctions.SendNotification("HIT_TARGET_DEAD", hero);
            }
        }
        else if (col.CompareTag("ItemClip") ||
            col.CompareTag("Bullet"))
        {
            Destroy(col.gameObject);
        }
    }
}
