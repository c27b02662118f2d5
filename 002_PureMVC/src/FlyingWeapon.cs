/*
 * Projectile base: ShootToDirection re-enables physics, constant force and trajectory facing,
 * applies an impulse and reparents under the bullet root. Platform, air platform or bridge
 * contacts call CollidedWithGround, which runs once until WakeUp clears groundHit. It can freeze
 * the body where it landed and, with disappearOnGround, destroy it.
 */
using UnityEngine;

public class FlyingWeapon : MonoBehaviour
{
    public bool stickAfterCollision;
    public bool disappearOnGround = true;

    protected bool groundHit = false;

    private bool localDefaultsSaved = false;
    private Vector3 originalScale = Vector3.one;
    private Quaternion originalOrientation = Quaternion.identity;

    public void WakeUp()
    {
        groundHit = false;
        this.transform.parent = GlobalFunctions.GetBulletRoot();
    }

    /// <summary>
    /// The first call records local scale and rotation; later calls restore them. It must therefore
    /// run once on a fresh object before any flight changes its transform.
    /// </summary>
    public void SetupLocalTransformDefaults()
    {
        if (!localDefaultsSaved)
        {
            localDefaultsSaved = true;
            originalScale = transform.localScale;
            originalOrientation = transform.localRotation;
        }
        else
        {
            transform.localScale = originalScale;
            transform.localRotation = originalOrientation;
        }
    }
    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.CompareTag("Platform") || collision.collider.CompareTag("AirPlatform") || collision.collider.CompareTag("Bridge"))
        {
            CollidedWithGround();
        }
    }

    public virtual void OnHitSomeThing(BaseObject hitTarget)
    { 
        
    }



    protected virtual void CollidedWithGround()
    {
        //当飞行物往下飞行时，碰到地面可能会不止碰撞一次处理事件
        if (groundHit)
            return;

        groundHit = true;
        // Sticking needs a rigidbody; the body is made kinematic, with force and facing scripts
        // disabled, so it stays where it landed.
        if (stickAfterCollision && rigidbody != null)
        {
            rigidbody.velocity = Vector3.zero;
            rigidbody.isKinematic = true;
            ConstantForce cf = GetComponent<ConstantForce>();
            if (cf != null)
            {
                cf.enabled = false;
            }

            FaceTrajectoryScript faceSc = GetComponent<FaceTrajectoryScript>();
            if (faceSc != null)
            {
                faceSc.enabled = false;
            }
        }

        if (disappearOnGround)
        {
            StartDestory();
        }
    }

    protected void StartDestory()
    {
        Destroy(gameObject);
    }

    public void ShootToDirection(Vector3 force, Transform parent)
    {
        // WakeUp at the end reparents to GlobalFunctions.GetBulletRoot(), replacing this parent.
        transform.parent = parent;
        rigidbody.isKinematic = false;

        ConstantForce cf = GetComponent<ConstantForce>();
        if (cf != null)
        {
            GetComponent<ConstantForce>().enabled = true;
        }
        FaceTrajectoryScript faceSc = GetComponent<FaceTrajectoryScript>();
        if (faceSc != null)
        {
            faceSc.enabled = true;
        }

        // Zeroing velocity first makes the impulse give the same speed however the object was
        // moving before.
        rigidbody.velocity = Vector3.zero;
        rigidbody.AddForce(force, ForceMode.Impulse);


        WakeUp();
    }

}
