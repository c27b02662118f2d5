/*
 * Loads a prefab by name through HPrefabPacker and, when the load callback fires, places the
 * object at the stored position under the stored parent. The position and parent are kept in
 * fields between the request and the callback.
 */
using UnityEngine;

public class BuildingCreator 
{
	private Transform m_Parent;
	private Vector3 m_CreatePos;
	
	public BuildingCreator()
	{
		
	}
	
	public void CreateBuilding(string modelName, Vector3 createPos, Transform parent)
	{
		m_CreatePos = createPos;
		m_Parent = parent;
		HPrefabPacker.PackPrefab(modelName, OnItemLoaded);
	}
	
	public void OnItemLoaded(GameObject obj)
	{
		obj.transform.position = m_CreatePos;
		obj.transform.parent = m_Parent;
	}
}
