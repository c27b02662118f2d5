/*
 * Destroys its GameObject delayTime seconds after Start, 5 by default.
 */
using UnityEngine;

public class DelayDestroy : MonoBehaviour
{
    public float delayTime = 5; 
	// Use this for initialization
    void Start()
    {
        Invoke("DestroyMine", delayTime);
    }

    void DestroyMine()
    {
        Destroy(gameObject);
    }
}
