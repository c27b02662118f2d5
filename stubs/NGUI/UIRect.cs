// Stand-in for NGUI's UIRect (plug-in not available): base of widgets and panels, with cached object and transform.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public GameObject cachedGameObject { get { return gameObject; } }
	public Transform cachedTransform { get { return transform; } }
	public abstract float alpha { get; set; }
}
