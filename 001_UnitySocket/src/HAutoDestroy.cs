/*
 * Added to each instantiated prefab so that destroying the object releases its config's bundles
 * through HPrefabPacker.DestoryPrefab.
 */
using UnityEngine;

public class HAutoDestroy : MonoBehaviour {
	
	private string m_ConfigName = null;
	
	public void SetConfigName(string configName)
	{
		m_ConfigName = configName;		
	}

	void OnDestroy()
	{
		if(!string.IsNullOrEmpty(m_ConfigName))
		{
			HPrefabPacker.DestoryPrefab(m_ConfigName);			
		}
	}
}
