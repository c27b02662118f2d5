/*
 * Loads an enemy prefab named by EnemyData through HPrefabPacker and keeps the data, position,
 * parent and group in fields until the load callback places the object and configures its Enemy
 * component. CreateEnemyData is a plain holder for an enemy id, spawn position and group.
 */
using UnityEngine;

public class EnemyLoader
{
	private Transform m_Parent;
	private Vector3 m_CreatePos;
	private EnemyData m_EnemyData;
	private int m_GroupId = 0;

	public EnemyLoader()
	{
		
	}
	
	public void LoadEnemy(EnemyData ed, Vector3 createPos, Transform parent , int groupId)
	{
		m_EnemyData = ed;
		m_CreatePos = createPos;
		m_Parent = parent;
		m_GroupId = groupId;
		HPrefabPacker.PackPrefab(ed.model, OnEnemyLoaded);
	}
	
	public void OnEnemyLoaded(GameObject obj)
	{
		obj.transform.position = m_CreatePos;
		obj.transform.parent = m_Parent;
		// Without an Enemy component, the object is still placed but left unconfigured.
		Enemy enemy = obj.GetComponent<Enemy>();
		if(enemy != null)
		{
			enemy.m_Type = m_EnemyData.type;
			// The data's speed is sign-flipped: a movespeed of 3 becomes -3.
			enemy.MoveSpeed = -m_EnemyData.movespeed;
			enemy.SetGroupId(m_GroupId);
			enemy.SetStandState();
		}
	}
}

public class CreateEnemyData
{
	public int enemyId;
	public Vector3 createPos;
	public int groupId;
}
