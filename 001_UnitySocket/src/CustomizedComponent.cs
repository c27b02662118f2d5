/*
 * Base MonoBehaviour offering a virtual OnInit hook for subclasses to override.
 */
using UnityEngine;

public class CustomizedComponent : MonoBehaviour {
	public virtual void OnInit()
	{
	}
}
