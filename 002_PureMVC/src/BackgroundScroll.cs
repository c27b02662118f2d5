/*
 * Drives parallax for a set of BackgroundLayer objects from the horizontal movement of a target
 * transform. Awake hides every layer and gives each one the camera controller's visibility test.
 * BeginScroll picks the target, falling back to the main camera, records its position and shows
 * the layers. Each LateUpdate turns the target's x movement since the previous frame into a
 * per-layer offset passed to Scroll, then moves this object to the target's x.
 */
using UnityEngine;

public class BackgroundScroll : MonoBehaviour {
	public Transform target;
	public LayerItem[] backLayers;
	public LayerItem[] foreLayers;
	public float parallaxScale;

	private Vector3 previousPosition;
	/// <summary>
	/// When true, the next LateUpdate resyncs previousPosition first, so that frame produces a zero
	/// offset.
	/// </summary>
	private bool resetFlag;
	// Use this for initialization
	void Awake ()
	{
		int count = backLayers.Length;
		LayerItem item;
		for(int i = 0;i < count;++i)
		{
			item = backLayers[i];
			item.layer.gameObject.SetActive(false);
			item.layer.IsVisible = CameraController.GetInstance().IsVisible;
		}
		count = foreLayers.Length;
		for(int i = 0;i < count;++i)
		{
			item = foreLayers[i];
			item.layer.gameObject.SetActive(false);
			item.layer.IsVisible = CameraController.GetInstance().IsVisible;
		}
	}
	
	public void BeginScroll()
	{
		if(target == null)
		{
			target = Camera.main.transform;
		}
		previousPosition = target.transform.position;
		int count = backLayers.Length;
		for(int i = 0;i < count;++i)
		{
			backLayers[i].layer.gameObject.SetActive(true);
		}
		count = foreLayers.Length;
		for(int i = 0;i < count;++i)
		{
			foreLayers[i].layer.gameObject.SetActive(true);
		}
	}
	
	public bool EnableForegroundLayers
	{
		set{
			int count = foreLayers.Length;
			for(int i = 0;i < count;++i)
			{
				foreLayers[i].layer.gameObject.SetActive(value);
			}
		}
	}
	
	void LateUpdate()
	{
		// Nothing scrolls until a target exists; BeginScroll supplies one.
		if(target == null)
    	{
			return;
		}
		if(resetFlag)
		{
			previousPosition = target.transform.position;
			resetFlag = false;
		}
		Vector3 currentPos = target.transform.position;
		float deltaX = (currentPos - previousPosition).x;
		// Layers move opposite to the target. Example: target moves 4 right, parallaxScale 0.5,
		// layer parallaxFactor 0.2, so the offset is -0.4.
		float parallaxFactor = -deltaX * parallaxScale;
		
		int count = backLayers.Length;
		for(int i = 0;i < count;++i)
		{
			LayerItem item = backLayers[i];
			float posX = item.parallaxFactor * parallaxFactor;
			Vector3 offset = new Vector3(posX,0,0);
			item.layer.Scroll(offset);
		}
		count = foreLayers.Length;
		for(int i = 0;i < count;++i)
		{
			LayerItem item = foreLayers[i];
			float posX = item.parallaxFactor * parallaxFactor;
			Vector3 offset = new Vector3(posX,0,0);
			item.layer.Scroll(offset);
		}
		previousPosition = currentPos;
		// Follows the target in x only; y and z are kept.
		transform.position = new Vector3(target.position.x,transform.position.y,transform.position.z);
	}
	
	
	[System.Serializable]
	public class LayerItem
	{
		public BackgroundLayer layer;
		
		public float parallaxFactor;
	}
}
