/*
 * Draws its collider's bounds as a green wire box in the editor; on trigger entry it returns early
 * for any collider not tagged "Player".
 */
using UnityEngine;

public class EndLevel : MonoBehaviour
{
	

	void OnDrawGizmos()
	{
		if(collider)
		{
			Gizmos.color = Color.green;	
			Gizmos.DrawWireCube(collider.bounds.center,collider.bounds.size);
		}
	}
	

	void OnTriggerEnter(Collider other) 
	{
		if(!other.CompareTag("Player"))
		{
			return;
		}
	}
}
