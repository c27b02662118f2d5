/*
 * Turns the object each frame so referenceDirection points along its motion, measured from the
 * last position at least differenceThreshold away, so tiny moves cause no jitter.
 */
using UnityEngine;

public class FaceTrajectoryScript : MonoBehaviour
{
    public float differenceThreshold = 0.1f;
    public Vector3 referenceDirection = Vector3.left;
    private Vector3 previousPosition = Vector3.zero;

    // Use this for initialization
    void Start()
    {
        // Squared once so Update can compare against sqrMagnitude without a square root; 0.1
        // becomes 0.01.
        differenceThreshold *= differenceThreshold;
        previousPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if ((transform.position - previousPosition).sqrMagnitude >= differenceThreshold)
        {
            Vector3 vector3 = (transform.position - previousPosition).normalized;
            float angle = Vector3.Angle(referenceDirection, vector3);
            if (Mathf.Approximately(angle, 0))
            {
                transform.rotation = Quaternion.identity;
            }
            else
            {
                Vector3 cross = Vector3.Cross(referenceDirection, vector3);
                // Moving exactly opposite referenceDirection gives a zero cross product, so a
                // perpendicular axis is taken from up, or from forward if up is parallel, and the
                // 180 degree turn uses it.
                if (cross.sqrMagnitude < Vector3.kEpsilon)
                {
                    cross = Vector3.Cross(referenceDirection, Vector3.up);
                    if (cross.sqrMagnitude < Vector3.kEpsilon)
                    {
                        cross = Vector3.Cross(referenceDirection, Vector3.forward);
                    }
                }
                transform.rotation = Quaternion.AngleAxis(angle, cross);
            }
            previousPosition = transform.position;
        }
    }
}
