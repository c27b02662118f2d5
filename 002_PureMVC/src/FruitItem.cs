/*
 * Reusable fruit pickup worth 2 points. Collecting it plays an effect, reports gold and sounds.
 * Instead of being destroyed, it is deactivated, moved back to its saved position if it flew, and
 * its flight flags are cleared.
 */
using UnityEngine;

public class FruitItem : CollectableItem
{
    public Sprite[] spriteList;

    SpriteRenderer sr;
    protected override void Init()
    {
        collectScore = 2;
    }

    protected override void StartDestory()
    {
        if (m_bFlyed)
        {
            transform.localPosition = m_InitPos;
        }
        gameObject.SetActive(false);
        m_bFlying = false;
        m_bFlyed = false;
    }
    protected override void OnHitPlayer()
    {
        GlobalFunctions.PlaySceneEffect("E_Jingbi_02", transform.position);
              GlobalFunctions.SendNotification("PICK_ONE_GOLD", collectScore);
              SoundManager.GetInstance().PlaySound(SoundType.CATCH_COIN);
    }
}
