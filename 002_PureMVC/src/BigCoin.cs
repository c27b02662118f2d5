/*
 * Coin pickup that reports its collectScore through "PICK_ONE_GOLD" with a catch sound, and on
 * collection destroys its parent object rather than only itself.
 */
using UnityEngine;

public class BigCoin : CollectableItem
{
    protected override void StartDestory()
    {
        Destroy(transform.parent.gameObject);
    }

    protected override void OnHitPlayer()
    {
          GlobalFunctions.SendNotification("PICK_ONE_GOLD", collectScore);
              SoundManager.GetInstance().PlaySound(SoundType.CATCH_COIN);
    }
}
