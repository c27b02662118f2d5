/*
 * Same one-shot pattern as the background trigger, but it sends START_LOAD_BLOCK when the
 * SceneChecker enters. SceneBlock toggles the flag as blocks go into and out of the cache.
 */
using UnityEngine;

public class BlockLoadTrigger : MonoBehaviour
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
            GlobalFunctions.SendNotification("START_LOAD_BLOCK");
            m_bTouched = true;
        }
    }

    public void SetIsTouched(bool bo)
    {
        m_bTouched = bo;
    }
}
