/*
 * Calls the riding callback whenever a Player-tagged collider enters. Its layer is switched to
 * RidingChecker only when SetRidingAction is called, not at start.
 */
using UnityEngine;
using System;

public class RidingCheckTrigger : MonoBehaviour
{
    public Func<bool> m_OnRidingAction;

    public void SetRidingAction(Func<bool> onRidingAction)
    {
        gameObject.layer = LayerMask.NameToLayer("RidingChecker");
        m_OnRidingAction = onRidingAction;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player")&& m_OnRidingAction!=null)
        {
            m_OnRidingAction();
        }
    }
}
