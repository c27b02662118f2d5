/*
 * Gives the trail renderer the SpriteRenderer's sorting layer and order once, at Start, so the
 * trail sorts with the sprite; later sprite changes are not copied.
 */
using UnityEngine;

[RequireComponent(typeof(TrailRenderer))]
[RequireComponent(typeof(SpriteRenderer))]
public class SetTrailRenderLayerScript : MonoBehaviour
{
	private void Start()
	{
		SpriteRenderer component = base.GetComponent<SpriteRenderer>();
		TrailRenderer component2 = base.GetComponent<TrailRenderer>();
		component2.sortingLayerID = component.sortingLayerID;
		component2.sortingOrder = component.sortingOrder;
	}

	public SetTrailRenderLayerScript()
	{
	}
}
