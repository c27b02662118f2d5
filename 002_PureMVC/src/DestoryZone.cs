/*
 * Draws its collider's bounds as a red wire box in the editor; its trigger handler takes no
 * action.
 */
using UnityEngine;

public class DestoryZone : MonoBehaviour {

	void OnDrawGizmos()
	{
		if(collider)
		{
			Gizmos.color = Color.red;
			Gizmos.DrawWireCube(collider.bounds.center,collider.bounds.size);
		}
	}
	
	void OnTriggerEnter(Collider other) 
	{
		
	}
}
