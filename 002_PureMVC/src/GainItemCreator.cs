/*
 * Spawns pickup items. CreateRandomGainItem picks one of four prefabs together with its item id,
 * and CreateGainItem requests the prefab from HPrefabPacker. Spawn position, parent and fly target
 * stay in fields until OnItemLoaded places the object and sends its GainItem flying.
 */
using UnityEngine;

public class GainItemCreator 
{
	private Transform m_Parent;
	private Vector3 m_CreatePos;
	
	private Vector3 m_FlyPos;
	
	public GainItemCreator()
	{
		
	}
	
	public int CreateRandomGainItem(Vector3 createPos, Transform parent, Vector3 flyPos)
	{
		m_CreatePos = createPos;
		m_Parent = parent;
		m_FlyPos = flyPos;
		// The upper bound is excluded: 0 gives magnet 1002, 1 dash 1001, 2 shield 1003, 3
		// invincible 1004. The chosen id is returned.
		int result = UnityEngine.Random.Range(0,4); 
		string prefabName = "MagnetItem";
		int itemId = 0;
		switch(result)
		{
			case 0:
				itemId = 1002;
				prefabName = "MagnetItem";
				break;
			case 1:
				itemId = 1001;
				prefabName = "DashItem";
				break;
			case 2:
				itemId = 1003;
				prefabName = "ShieldItem";
				break;
			case 3:
				itemId = 1004;
				prefabName = "InvincibleItem";
				break;
		}
		
		CreateGainItem(prefabName,createPos,parent,flyPos);
		return itemId;
	}
	
	public void CreateGainItem(string model, Vector3 createPos, Transform parent, Vector3 flyPos)
	{
		m_CreatePos = createPos;
		m_Parent = parent;
		Vector3 cvector3 = CameraController.GetInstance().transform.position;
		// The fly target is the camera's x plus 1.8 screen widths, at the camera's y and z 0.
		// Example: camera x 100 and screenWidth 640 give 1252.
		m_FlyPos = new Vector3(cvector3.x + GlobalVariables.screenWidth * 1.8f , cvector3.y, 0);
		HPrefabPacker.PackPrefab(model, OnItemLoaded);
	}
	
	public void OnItemLoaded(GameObject obj)
	{
		obj.transform.position = m_CreatePos;
		obj.transform.parent = m_Parent;
		GainItem gi = obj.GetComponent<GainItem>();
		if(gi != null)
		{
			if(m_FlyPos != Vector3.zero)
			{
				// Flies only when the target is nonzero. Offsets land at x from -200 to 160 in
				// steps of 40 and at y from -250 to 50 in steps of 50.
				int xOffset = UnityEngine.Random.Range(-5,5) * 40;
				int yOffset = UnityEngine.Random.Range(-5,2) * 50;
				gi.StartFly(new Vector3(m_FlyPos.x + xOffset,m_FlyPos.y + yOffset, m_FlyPos.z));
			}
		}
	}
}
