/*
 * Copies the SpriteRenderer's sorting layer and order onto the particle renderer once, at Start,
 * so particles draw in the sprite's slot; later sprite changes are not followed.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
[RequireComponent(typeof(ParticleSystem))]
public class SetParticleRenderLayerScript : MonoBehaviour
{
	private void Start()
	{
		SpriteRenderer sr = base.GetComponent<SpriteRenderer>();
		base.particleSystem.renderer.sortingLayerID = sr.sortingLayerID;
		base.particleSystem.renderer.sortingOrder = sr.sortingOrder;
	}

	public SetParticleRenderLayerScript()
	{
	}
}
