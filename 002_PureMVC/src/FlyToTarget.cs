/*
 * Moves the object linearly from where it stood when the flight began toward a point 30 units
 * above the target's current position, keeping the start z. StartOrEndFly sets or clears the
 * target and restarts the timer.
 */
using UnityEngine;

public class FlyToTarget : MonoBehaviour
{
    Transform m_Target;
    Vector3 sourcePos;
    float m_PassTime;
    bool m_bStarted = false;

    Vector3 m_TargetPos;

    float m_Duration = 1.0f;


    void Update()
    {
        if (m_Target != null)
        {
            if (!m_bStarted)
            {
                sourcePos = transform.position;
                m_bStarted = true;
            }
            m_PassTime += Time.deltaTime;
            // factor is not clamped, but Vector3.Lerp clamps it to 1, so after m_Duration the
            // object stays on the target point.
            float factor = m_PassTime / m_Duration;

            m_TargetPos.Set(m_Target.position.x, m_Target.position.y + 30, sourcePos.z);


            Vector3 uiPos = Vector3.Lerp(sourcePos, m_TargetPos, factor);
            transform.position = uiPos;
        }
    }

    public void StartOrEndFly(Transform tf, float duration = 0.25f)
    {
        m_Target = tf;
        m_PassTime = 0f;
        m_Duration = duration;
        m_bStarted = false;
    }

}
