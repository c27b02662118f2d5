/*
 * Builds an endless road from prefab blocks, placing each one to the right of the previous one and
 * tracking the next free x in m_CurMaxX. PreLoadScene hands the scene data to the SceneItemCache,
 * whose callback InitScene resets state and requests the first block. Each block comes from the
 * cache or from HPrefabPacker. ShowBlock then parents and positions it, measures its width, spawns
 * enemies for the current distance band and keeps three blocks live, returning older ones to the
 * cache. Reward blocks and bridges take their own paths into the same ShowBlock.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class DynamicScene : MonoBehaviour 
{
	public GameObject startPoint;
	public GameObject enemyRoot;
	public GameObject cacheObject;
	public GameObject roadRoot;
	/// <summary>
	/// Left-edge x for the next block; each shown block adds its collider width.
	/// </summary>
	private float m_CurMaxX = 0;
	private Queue<SceneBlock> m_BlockQueue;
	private int m_InitBlockCount = 0;
	private SceneData m_SceneData;
	private SceneItemCache m_CacheContainer;
	
	private int m_RewardBlockIndex = 0;
	
	/// <summary>
	/// Parity picks the _01 or _02 background; InitScene starts it at 1, so _01 comes first.
	/// </summary>
	private int m_BackgroundIndex = 0;
	private string m_CurBackgroundName;
	private string m_CurBgMusic;

	/// <summary>
	/// Widths are cached by block name, so collider bounds are measured once per name.
	/// </summary>
	private Dictionary<string, float> m_BlockWidthDic;
	
	/// <summary>
	/// Id of the last normal block, 0 before the first; its hundreds digit is compared to detect a
	/// background change.
	/// </summary>
	private int m_PreBlockIndex = 0;
	
	private bool m_bInRewardBlock = false;
	
	
	
	void Awake()
	{
	}
	
	/// <summary>
	/// Zero-pads to three digits: 5 gives "jb_005", 42 gives "jb_042", 999 gives "jb_999".
	/// </summary>
	private string GenerateRewardBlockName(int index)
	{
		if(index < 10)
		{
			return "jb_00" + index;
		}
		else if(index < 100)
		{
			return "jb_0" + index;
		}
		else
		{
			return "jb_" + index;
		}
	}
	
	private string GenerateBridgeName(int index)
	{
		return m_CurBackgroundName + "_Lianjie" + index;
	}
	
	
	public void PreLoadScene(SceneData data)
	{
		m_SceneData = data;
		
		m_CacheContainer = cacheObject.GetComponent<SceneItemCache>();
		if(m_CacheContainer)
		{
			m_CacheContainer.PreLoadSceneBlock(m_SceneData,InitScene);
		}
	}
	
	/// <summary>
	/// Runs as the cache's completion callback; it also resets the block queue and the width cache,
	/// and it returns true in every case.
	/// </summary>
	private bool InitScene()
	{
		
		if(startPoint != null)
		{
			GlobalVariables.startPos = startPoint.transform.position;
		}
		m_BlockQueue = new Queue<SceneBlock>();
		
		m_BlockWidthDic = new Dictionary<string, float>();
		
		m_RewardBlockIndex = 0;
		m_BackgroundIndex = 1;
		
		RadomNextBock();
		return true;
	}
	
	public void LoadSceneBackGround()
	{
		if(m_BackgroundIndex % 2 == 0)
		{
			BackgroundManager.GetInstance().LoadBackground("Background_" + m_CurBackgroundName +"_02");
		}
		else
		{
			BackgroundManager.GetInstance().LoadBackground("Background_" + m_CurBackgroundName +"_01");
		}
	}
	
	public void ChangeSceneBackground()
	{
		if(m_BackgroundIndex % 2 == 0)
		{
			BackgroundManager.GetInstance().ChangeBackground("Background_" + m_CurBackgroundName +"_02");
		}
		else
		{
			BackgroundManager.GetInstance().ChangeBackground("Background_" + m_CurBackgroundName +"_01");
		}
	}
	
	public void ChangeDayAndNight()
	{
		m_BackgroundIndex++;
		LoadSceneBackGround();
	}
	
	/// <summary>
	/// The cache and queue fields are null afterwards, so this must be the last call on the object.
	/// </summary>
	public void DestoryScene()
	{
		m_CacheContainer.Clear();
		m_CacheContainer = null;
		m_BlockQueue.Clear();
		m_BlockQueue = null;
		GameObject.Destroy(gameObject);
	}
	
	private void OnBlockLoadComplete(GameObject obj)
	{
		SceneBlock block = NGUITools.AddMissingComponent<SceneBlock>(obj);
		ShowBlock(block);
	}
	
	private void OnBlockLoadError(HResource resouce)
	{
		Debug.LogWarning("load scene error: " + resouce.m_ResourceName);
	}
	
	
	
	/// <summary>
	/// Chooses the next normal block from the band for the current distance (m_CurMaxX converted to
	/// metres) and restarts the music when the band's track name differs.
	/// </summary>
	private void RadomNextBock()
	{
		int startIndex = 0;
		int endIndex = 0;
		string musicName = string.Empty;
		GetBlockRange(GlobalTools.ConvertPixelToMetre(m_CurMaxX), ref m_CurBackgroundName, ref musicName, ref startIndex, ref endIndex);
		if(!musicName.Equals(m_CurBgMusic))
		{
			m_CurBgMusic = musicName;
			SoundManager.GetInstance().PlayBackSound(m_CurBgMusic + ".mp3");
		}
		int index = 0;
		// A zero bound means the band names a single id. Otherwise up to five draws in
		// [startIndex, endIndex] try to avoid the previous id, and the fifth draw is kept even if
		// it repeats. Example: range 101–103 with previous 102 retries until 101 or 103 comes up.
		if(startIndex == 0)
		{
			index = endIndex;
		}
		else if(endIndex == 0)
		{
			index = startIndex;
		}
		else
		{
			for(int i = 5;i > 0;--i)
			{
				index = UnityEngine.Random.Range(startIndex,endIndex + 1);
				if(index != m_PreBlockIndex)
				{
					break;
				}
			}
		}
		// With testBlock set, every id except those ending in 01 within their hundred is replaced:
		// 101 is kept, 102 becomes testBlock.
		if(GlobalVariables.testBlock != 0)
		{
			if(index % 100 != 1)
			{
				index = GlobalVariables.testBlock;
			}
		}

		// Moving to another hundred, for example from 105 to 201, sends CHANGE_BACKGROUND.
		if(m_PreBlockIndex != 0)
		{
			int pre = m_PreBlockIndex/100;
			int current = index/100;
			if(current != pre)
			{
				GlobalFunctions.SendNotification("CHANGE_BACKGROUND");
			}
		}
		
		string blockName = GlobalFunctions.GenerateBlockName(index);
		SceneBlock block = m_CacheContainer.GetItemFromCache(blockName) as SceneBlock;
		if(block == null)
		{
			// On a cache miss the block is shown later by OnBlockLoadComplete, but m_PreBlockIndex
			// is updated right away either way.
			HPrefabPacker.PackPrefab(blockName, OnBlockLoadComplete, OnBlockLoadError);
		}
		else
		{
			ShowBlock(block);
		}

		m_PreBlockIndex = index;

	}
	
	/// <summary>
	/// A ran of 0 skips the bridge unless inevitableCliff is set, and the guide scene always skips
	/// it. Otherwise ran 2 picks bridge 2 and 1, 3 or 4 pick bridge 1. A normal block always
	/// follows the bridge, either at once on a cache hit or from OnBridgeLoadComplete.
	/// </summary>
	public void CreateRandomBridge()
	{
		int ran = UnityEngine.Random.Range(0,5);
		// make sure the bridge is not too regular
		if((ran == 0 && !GlobalVariables.inevitableCliff) || GlobalVariables.inGuideScene)
		{
			RadomNextBock();
			return;
		}
		
		if(ran != 2)
		{
			ran = 1;
		}
		string blockName = GenerateBridgeName(ran);
		SceneBlock block = m_CacheContainer.GetItemFromCache(blockName) as SceneBlock;
		if(block == null)
		{
			HPrefabPacker.PackPrefab(blockName, OnBridgeLoadComplete, OnBlockLoadError);
		}
		else
		{
			ShowBlock(block);
			RadomNextBock();
		}
	}
	
	private void OnBridgeLoadComplete(GameObject obj)
	{
		SceneBlock block = NGUITools.AddMissingComponent<SceneBlock>(obj);
		ShowBlock(block);
		RadomNextBock();
	}
	
	/// <summary>
	/// Acts only during a reward run, when the counter is nonzero. It forces id 999 so that
	/// "jb_999" is emitted, then resets the counter, leaves reward mode and returns true; otherwise
	/// it returns false.
	/// </summary>
	public bool CreateLastRewardBlock()
	{
		if(m_RewardBlockIndex != 0)
		{
			m_RewardBlockIndex = 999;
			CreateRewardBlock(false);
			m_RewardBlockIndex = 0;
			m_bInRewardBlock = false;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// The first call returns all live blocks and enemies to the cache, restarts the road at posX
	/// and shows "jb_000". Later calls pick a random id from 2 to 16, except when the counter holds
	/// 999. The counter is incremented after naming, so it is nonzero once any reward block exists.
	/// </summary>
	public void CreateRewardBlock(bool bIsFirst,float posX = 0)
	{
		if(bIsFirst)
		{
			ClearAllBlock();
			
			m_RewardBlockIndex = 0;
			m_CurMaxX = posX;
		}
		else
		{
			if(m_RewardBlockIndex != 999)
			m_RewardBlockIndex =  UnityEngine.Random.Range(2,17);
		}
		string blockName = GenerateRewardBlockName(m_RewardBlockIndex);
		m_RewardBlockIndex++;
		SceneBlock block = m_CacheContainer.GetItemFromCache(blockName) as SceneBlock;
		if(block == null)
		{
			HPrefabPacker.PackPrefab(blockName, OnRewardComplete, OnBlockLoadError);
		}
		else
		{
			ShowBlock(block);
		}
		
		m_bInRewardBlock = true;
	}
	
	
	private void OnRewardComplete(GameObject obj)
	{
		SceneBlock block = NGUITools.AddMissingComponent<SceneBlock>(obj);
		ShowBlock(block);
	}
	
	/// <summary>
	/// Returns every queued block, then each enemy under enemyRoot, to the cache.
	/// </summary>
	private void ClearAllBlock()
	{
		while(m_BlockQueue.Count > 0)
		{
			SceneBlock block = m_BlockQueue.Dequeue();
			m_CacheContainer.AddItemToCache(block);
		}
		Transform tf = enemyRoot.transform;
		while(tf.childCount >0)
		{
			Transform child = tf.GetChild(0);
			Enemy e =child.GetComponent<Enemy>();
			m_CacheContainer.AddItemToCache(e);
		}
	}
	
	/// <summary>
	/// In reward mode, a block whose name lacks "jb" goes back to the cache instead of onto the
	/// road.
	/// </summary>
	private void ShowBlock(SceneBlock block)
	{
		if(m_bInRewardBlock)
		{
			if(block.name.IndexOf("jb") == -1)
			{
				m_CacheContainer.AddItemToCache(block);
				Debug.LogWarning("发现常规区块添加到区块中");
				return;
			}
		}
		GlobalFunctions.AddChildToTarget(roadRoot.transform,block.transform);
		// Every block's left edge is placed at m_CurMaxX, with y fixed at -300.
		block.transform.position = new Vector3(m_CurMaxX,-300,0);

		float width = 0;
		if(m_BlockWidthDic.ContainsKey(block.name))
		{
			width = m_BlockWidthDic[block.name];
		}
		else
		{
			Bounds bound = GlobalFunctions.CalculateColliderBounds(block.transform);
			width = bound.max.x - bound.min.x;
			m_BlockWidthDic[block.name] = width;
		}
		
	
		
		m_BlockQueue.Enqueue(block);
		// Enqueueing a fourth block sends the oldest one back to the cache.
		if(m_BlockQueue.Count > 3)
		{
			SceneBlock b = m_BlockQueue.Dequeue();
			m_CacheContainer.AddItemToCache(b);
		}

		m_InitBlockCount++;
		// Only the first block shown, counted over this object's life, sends SCENE_INIT_COMPLETE.
		if(m_InitBlockCount == 1)
		{
			GlobalFunctions.SendNotification("SCENE_INIT_COMPLETE",this);
		}

		// The enemy band is taken at the block's left edge, before its width is added.
		int metreDis = GlobalTools.ConvertPixelToMetre(m_CurMaxX);
		SceneRate sr = GetSceneRateByDistance(metreDis);
		if(sr != null)
		{
			block.CreateEnemy(sr);
		}
		
		m_CurMaxX += width;
	}
	
	#region create Enemy

	
	/// <summary>
	/// Returns the first band in list order whose distance exceeds curDistance, or null past the
	/// last band.
	/// </summary>
	private SceneRate GetSceneRateByDistance(int curDistance)
	{
		foreach(SceneRate sr in m_SceneData.sceneRateList)
		{
			if(curDistance < sr.distance)
			{
				return sr;
			}
		}
		return null;
	}
	
	private int[] GetCreateEnemyGroup(int curDistance)
	{
		foreach(SceneRate sr in m_SceneData.sceneRateList)
		{
			if(curDistance < sr.distance)
			{
				int r = UnityEngine.Random.Range(0,101);
				if(r <= sr.enemyRate)
				{
					return sr.enemyGroup;
				}
				else
				{
					break;
				}
			}
		}
		return null;
	}
	
	/// <summary>
	/// When no band matches, the ref values keep what the caller passed, so the previous background
	/// name stays.
	/// </summary>
	private void GetBlockRange(int curDistance , ref string background, ref string bgMusice, ref int min,ref int max)
	{
		foreach(SceneRate sr in m_SceneData.sceneRateList)
		{
			if(curDistance < sr.distance)
			{
				background = sr.backgroundName;
				bgMusice = sr.bgMusic;
				min = sr.blockMin;
				max = sr.blockMax;
				break;
			}
		}
	}
	
	
	
	
	/// <summary>
	/// An unknown enemy id does nothing. A cached instance is reparented, moved and restarted;
	/// otherwise an EnemyLoader loads a new one.
	/// </summary>
	public void LoadEnemy(int enemyId,int groupId, Vector3 position)
	{	
		EnemyProxy em = GlobalFunctions.GetProxy<EnemyProxy>();
		EnemyData ed = em.GetEnemyData(enemyId);
		if(ed != null)
		{
			string prefabName = ed.model;
			
			Enemy e = m_CacheContainer.GetItemFromCache(prefabName) as Enemy;
			if(e == null)
			{
				EnemyLoader em1 = new EnemyLoader();
				em1.LoadEnemy(ed,position,enemyRoot.transform,groupId);
			}
			else
			{
				e.transform.parent = enemyRoot.transform;
				e.transform.position = position;
				e.SetGroupId(groupId);
				e.StartRelive();
			}
		}
	}


	#endregion
	
	
	public void DestoryEnemy(Enemy enemy)
	{
		m_CacheContainer.AddItemToCache(enemy);
	}

}
