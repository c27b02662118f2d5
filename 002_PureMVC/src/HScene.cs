/*
 * Holds a scene name and lets callers destroy the scene's GameObject, or hide and show it by
 * toggling its active state; its Start, gizmo and bounds methods are empty.
 */
using UnityEngine;

public class HScene : MonoBehaviour 
{
	public string sceneName;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	void OnDrawGizmosSelected()
    {
    }
	
	public void CalculateBounds()
	{
	}
	
	public void DestoryScene()
	{
		GameObject.Destroy(gameObject);
	}
	
	public void HideScene()
	{
		gameObject.SetActive(false);
	}

	internal void ShowScene()
	{
		gameObject.SetActive(true);
	}
}
