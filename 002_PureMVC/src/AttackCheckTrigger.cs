/*
 * Trigger that reports living enemies and buildings it touches to a callback set by
 * SetAttackAction; it moves itself onto the "Friend" layer at Start.
 */
using UnityEngine;
using System;

public class AttackCheckTrigger : MonoBehaviour
{
    public Action<BaseObject> m_OnAttackAction;

    void Start()
    {
        gameObject.layer = LayerMask.NameToLayer("Friend");
    }

    public void SetAttackAction(Action<BaseObject> onAttackAction)
    {
        m_OnAttackAction = onAttackAction;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Enemy") || col.CompareTag("Building"))
        {
            if (m_OnAttackAction != null)
            {
                // Assumes every Enemy- or Building-tagged collider carries a BaseObject; dead ones
                // are skipped.
                BaseObject obj = col.GetComponent<BaseObject>();
                if (!obj.IsDead())
                {
                    m_OnAttackAction(obj);
                }
            }
        }
    }
}
