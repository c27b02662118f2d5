using UnityEngine;

public class CameraAutoMove : MonoBehaviour
{
    public bool doMove;
    public Transform ground;
    Bounds bounds;
    public float MoveSpeed = 500;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void LateUpdate()
    {
        if (doMove)
        {
            transform.Translate(new Vector3(MoveSpeed * RealTime.deltaTime, 0, 0));
        }
    }
}
