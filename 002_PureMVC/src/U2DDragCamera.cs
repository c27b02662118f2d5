/*
 * Forwards NGUI press and drag events on this object to a U2DDraggableCamera found on it or a
 * parent. ExecuteInEditMode makes the lookup run in the editor too.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("U2D/Drag Camera")]
public class U2DDragCamera : MonoBehaviour
{
	private void Start()
	{
	}

	private void BindingScript()
	{
		// Retried every Update until found, so a camera added later is picked up; events arriving
		// earlier are ignored.
		if (this.draggableCamera == null)
		{
			this.draggableCamera = base.transform.GetComponentInParent<U2DDraggableCamera>();
		}
	}

	private void Update()
	{
		this.BindingScript();
	}

	private void OnPress(bool isPressed)
	{
		// Events are dropped while this component is disabled or its object is inactive.
		if (base.enabled && NGUITools.GetActive(base.gameObject) && this.draggableCamera != null)
		{
			this.draggableCamera.Press(isPressed);
		}
	}

	private void OnDrag(Vector2 delta)
	{
		if (base.enabled && NGUITools.GetActive(base.gameObject) && this.draggableCamera != null)
		{
			this.draggableCamera.Drag(delta);
		}
	}

	public U2DDraggableCamera draggableCamera;
}
