/*
 * Sends REWARD_SCENE_TRIGGER when the player enters, then ignores further entries for two seconds
 * until the invoked ResetTouch rearms it. Re-enabling also rearms it.
 */
using UnityEngine;

public class RewardSceneTrigger : MonoBehaviour
{
    private bool m_bTouched;
    void OnEnable()
    {
        if (m_bTouched)
        {
            m_bTouched = false;
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player") && !m_bTouched)
        {
            GlobalFunctions.SendNotification("REWARD_SCENE_TRIGGER");
            m_bTouched = true;
            Invoke("ResetTouch", 2f);
        }
    }

    void ResetTouch()
    {
        m_bTouched = false;
    }
}
