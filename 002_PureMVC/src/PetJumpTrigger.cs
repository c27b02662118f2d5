/*
 * Ground probe for a pet. Each physics step it raycasts down on the Bridge layer and calls the
 * cliff callback when over a bridge whose floor is hidden; touching a Platform also calls it.
 * ChangeScale scales the ray length and lowers the probe for sizes above 1.
 */
using UnityEngine;
using System;

public class PetJumpTrigger : MonoBehaviour
{

    public Func<bool> m_OnReceiveCliff;
    private LayerMask mask = (int)1 << LayerMask.NameToLayer("Bridge");
    private Vector3 initPosition;
    private float checkDistance = 60f;

    void Start()
    {
        gameObject.layer = LayerMask.NameToLayer("HitGround");
        initPosition = transform.localPosition;
    }

    public void ChangeScale(float scale)
    {
        checkDistance = 60f * scale;
        if (scale <= 1)
        {
            transform.localPosition = initPosition;
        }
        else
        {
            // Scale 1.5 with an initial y of 20 gives y 10 and a ray of 90; z is set to 0 here,
            // and initPosition comes from Start.
            transform.localPosition = new Vector3(initPosition.x, (2f - scale) * initPosition.y, 0);
        }
    }

    public void SetReceiveCliff(Func<bool> onReceiveCliff)
    {
        m_OnReceiveCliff = onReceiveCliff;
    }


    void FixedUpdate()
    {
        RaycastHit hit;
        Vector3 pos = transform.position;
        // 防止从高处堕落时，不检查问题
        pos.Set(pos.x, pos.y + 50, pos.z);
        // The ray starts 50 above the probe, so with checkDistance 60 it reaches only 10 below it.
        if (Physics.Raycast(pos, Vector3.down, out hit, checkDistance, mask.value))
        {
            Debug.DrawLine(pos, hit.point, Color.red);
            switch (hit.collider.tag)
            {
                case "Bridge":
                    Bridge bridge = hit.collider.GetComponent<Bridge>();
                    if (bridge != null && !bridge.FloorIsVisible() && m_OnReceiveCliff!=null)
                    {
                        m_OnReceiveCliff();
                    }
                    break;
            }
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Platform")&&m_OnReceiveCliff!=null)
        {
            m_OnReceiveCliff();
        }
    }
}
