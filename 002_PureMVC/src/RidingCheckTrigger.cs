using UnityEngine;
using System;

public class RidingCheckTrigger : MonoBehaviour
{
    public Action m_OnRidingAction;

    public void SetRidingAction(Action onRidingAction)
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
