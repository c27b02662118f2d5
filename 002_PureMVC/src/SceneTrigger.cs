/*
 * Relay trigger: when a Player-tagged collider enters, it sends EnterTrigger to each assigned
 * target, skipping null slots and ignoring targets without a receiver. In the editor it outlines
 * its collider in green, or in magenta with lines to the targets when selected.
 */
using UnityEngine;

public class SceneTrigger : MonoBehaviour{
    public GameObject[] targets;

    void OnDrawGizmos()
    {
        if (collider != null)
        {
            Gizmos.color = Color.green;
            Gizmos.DrawWireCube(collider.bounds.center, collider.bounds.size);
        }
    }

    void OnDrawGizmosSelected()
    {
        if (collider != null)
        {
            Gizmos.color = Color.magenta;
            Gizmos.DrawWireCube(collider.bounds.center, collider.bounds.size);
        }
        Gizmos.color = Color.magenta;
        foreach(GameObject go in targets){
            if (go!=null)
            {
                Gizmos.DrawLine(transform.position, go.transform.position);
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if(!(other.CompareTag("Player"))){
            return;
        }
        foreach (GameObject go in targets){
            if (go != null)
            {
                go.SendMessage("EnterTrigger", SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
