/*
 * Holds the level, scene, zone and star-reward tables loaded through the queued loader. It also
 * holds the player's per-level pass records and the per-zone star totals derived from them, which
 * server messages keep current. LoadData only queues four text resources; each Parse method runs
 * as its loader callback and builds a dictionary, and ParseLevelData also groups adventure levels
 * by zone and counts them. S2cPassList and S2cUpdatePass merge pass records and adjust
 * m_ZoneToStar by the star difference, which CurrentStageProgress and GetStarByZone read back. The
 * other S2c handlers decode reward, start and friend messages and route them to panels,
 * notifications or other proxies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnitySocket;
using UnityEngine;

public class LevelDataProxy : Proxy, IConfigProxy
{
	public static string Proxy_Name = "LevelDataProxy";

	private const string LEVEL_CONFIG = "Level_Config";
	private const string SCENE_CONFIG = "Scene_Config";
	private const string LEVELZONE_CONFIG = "LevelZone";
	private const string LEVELSTARS_CONFIG = "Stars";
	private Dictionary<int,LevelData> m_LevelDataDic = new Dictionary<int, LevelData>();
	private Dictionary<int,SceneData> m_SceneDataDic = new Dictionary<int, SceneData>();
	private Dictionary<int,LevelZoneConfig> m_LevelZoneDic = new Dictionary<int, LevelZoneConfig>();
	/// <summary>
	/// Keyed by the level's configId, with one record per level the server has reported.
	/// </summary>
	private Dictionary<int,LevelPassInfo> m_LevelPassInfoDic = new Dictionary<int, LevelPassInfo>();
	private Dictionary<int, LevelStartConfig> m_LevelStarDic = new Dictionary<int, LevelStartConfig>();

	private List<FriendPassInfo> friendPassList = new List<FriendPassInfo>();

	/// <summary>
	/// Holds only levels with levelType 1, keyed by their group value, and is filled by
	/// ParseLevelData.
	/// </summary>
	private Dictionary<int, List<LevelData>> m_LevelByZone = new Dictionary<int, List<LevelData>>();
	/// <summary>
	/// Maps a zone id to the sum of stars over that zone's pass records. The zone id is configId /
	/// 100, so 30105 falls in zone 301. The pass handlers update this incrementally rather than
	/// recomputing it.
	/// </summary>
	private Dictionary<int, int> m_ZoneToStar = new Dictionary<int, int>();

	public LevelDataProxy():base(Proxy_Name){}

	//完成冒险关卡数
	public int GetNowPass
	{
		get
		{
			// One less than the number of pass records: five records give 4, and an empty
			// dictionary gives -1.
			return m_LevelPassInfoDic.Count-1;
		}
	}

	public int GetNowStar
	{
		get
		{
			int count=0;
			// Recomputed from all pass records on every read, unlike CurrentStageProgress, which
			// sums the per-zone totals instead.
			foreach(LevelPassInfo info in m_LevelPassInfoDic.Values)
			{
				count+=info.star;
			}
			return count;
		}
	}

    /// <summary>
    /// Set by ParseLevelData to the number of levelType 1 levels; it stays 0 until that resource
    /// has been parsed.
    /// </summary>
    public int TotalStageCount
    {
        get;
        private set;
    }

    public List < LevelData > GetLevelDataList()
    {
        return m_LevelDataDic.Values.ToList ();
    }

	public List<LevelStartConfig> GetStarList()
	{
		return m_LevelStarDic.Values.ToList ();
	}
    public List < LevelData > GetLevelDataListByZone(int zoneId)
    {
    	// Returns null, not an empty list, for a zone with no adventure levels.
    	List<LevelData> levelList = null;
    	m_LevelByZone.TryGetValue (zoneId, out levelList);
    	return levelList;
    }

	public int GetStarByZone(int zoneid)
	{
		int value = 0;
		// An unknown zone yields 0 because TryGetValue leaves value at its default.
		m_ZoneToStar.TryGetValue (zoneid, out value);
		return value;
	}

	//获取一个记录星星数量对应的奖励
	public LevelStartConfig GetLevelStarData(int Id)
	{
		LevelStartConfig data = null;
		m_LevelStarDic.TryGetValue (Id, out data);
		if (data == null) 
        {
	           Debug.LogError ("不存在的关卡星星奖励配置:" + Id);
		}
		return data;
	}


    public LevelData GetLevelData(int levelId)
    {
        LevelData data = null;
        m_LevelDataDic.TryGetValue (levelId, out data);
        // Logs and returns null for an unknown id, so callers must handle null.
        if (data == null)
        {
           Debug.LogError ("不存在的关卡配置:" + levelId);
        }
        return data;
    }

    public SceneData GetSceneData(int sceneId)
    {
        SceneData data = null;
        m_SceneDataDic.TryGetValue (sceneId, out data);
        if (data == null)
        {
           Debug.LogError ("不存在的场景配置:" + sceneId);
        }

        return data;
    }
		
    /// <summary>
    /// Only queues the four loads; nothing is parsed until the QueueLoader runs. LoadingProxy calls
    /// DoLoader after every config proxy has queued its loads, and each Parse method below is the
    /// callback for its own resource.
    /// </summary>
    public void LoadData(Action < bool > LoadComplete)
    {
       Singleton<QueueLoader>.Instance ().PushLoader (QueueLoadData.Create (
        LEVEL_CONFIG,
		ResType.ResDefault,
        ParseLevelData));

		Singleton<QueueLoader>.Instance ().PushLoader(QueueLoadData.Create(SCENE_CONFIG,
        
		ResType.ResDefault,
		ParseSceneData));

       Singleton < QueueLoader >.Instance ().PushLoader (QueueLoadData.Create (
			LEVELZONE_CONFIG,
			ResType.ResDefault,
			ParseLevelZoneData));

		Singleton < QueueLoader >.Instance ().PushLoader (QueueLoadData.Create (
			LEVELSTARS_CONFIG,
			ResType.ResDefault,
			ParseLevelStarsData));
    }
		
	public void ParseLevelStarsData(HResource resource)
	{
		// Each resource must be an HText, or the cast throws; this replaces the whole star-reward
		// table.
		m_LevelStarDic = ConfigTools.ParseConfig<LevelStartConfig> (((HText)resource).m_Text);
	}
		
	public void ParseLevelZoneData(HResource resource)
	{
		m_LevelZoneDic = ConfigTools.ParseConfig<LevelZoneConfig> (((HText)resource).m_Text);
	}

    public void ParseLevelData(HResource resource)
    {
    	m_LevelDataDic = ConfigTools.ParseConfig < LevelData > (((HText)resource).m_Text);
    	int stageCount = 0;
        foreach(LevelData levelData in m_LevelDataDic.Values)
        {
            //only adventurous
    		if(levelData.levelType == 1)
    		{
                ++stageCount;

    			if(!m_LevelByZone.ContainsKey(levelData.group))
    		  	   m_LevelByZone.Add(levelData.group,new List<LevelData>());
    		    m_LevelByZone[levelData.group].Add(levelData);
    		}
    	}
        TotalStageCount = stageCount;
    }


    public void ParseSceneData(HResource resource)
    {
		// Scene rows are first parsed into an id-keyed table and then folded by sceneId into
		// SceneData entries.
		Dictionary<int,SceneConfig> configDic = ConfigTools.ParseConfig<SceneConfig> (((HText)resource).m_Text);
		ProcessSceneConfig (configDic);

    }



	public FriendPassInfo GetFriendPassInfo(int id)
	{
		// Returns null when no friend record has that passId; the list is only filled by
		// S2cFriendPassInfo.
		return friendPassList.Find(obj=>
		          {
						return obj.passId==id;
					});
	}

	/// <summary>
	/// Rows sharing a sceneId become one SceneData, and the first row seen supplies its sceneName.
	/// Every row, including the first, adds one SceneRate in dictionary iteration order. For
	/// example, rows 1 and 2 that both carry sceneId 10 give one SceneData 10 with two rates.
	/// </summary>
	private void ProcessSceneConfig(Dictionary<int, SceneConfig> configDic)
	{
		foreach (SceneConfig config in configDic.Values)
		{
			SceneData data = null;
			if (m_SceneDataDic.ContainsKey(config.sceneId))
			{
				data = m_SceneDataDic[config.sceneId];
				SceneRate rate = CreateSceneRate(config);
				data.sceneRateList.Add(rate);
			}
			else
			{
				data = new SceneData();
				data.sceneId = config.sceneId;
				data.sceneName = config.sceneName;
				data.sceneRateList = new List<SceneRate>();

				SceneRate rate = CreateSceneRate(config);
				data.sceneRateList.Add(rate);

				m_SceneDataDic[data.sceneId] = data;
			}
		}
	}

	private SceneRate CreateSceneRate(SceneConfig config)
	{
		SceneRate data = new SceneRate();

		data.distance = config.distance;

		// blockGroup must hold at least two comma-separated numbers, because indexes 0 and 1
		// become the block range.
		int[] blockArr = GlobalTools.strToIntArray(config.blockGroup, ',');
		data.backgroundName = config.backgroundName;
		data.blockMin = blockArr[0];
		data.blockMax = blockArr[1];

		data.enemyRate = config.enemyRate;
		data.enemyGroup = GlobalTools.strToIntArray(config.enemyGroup, ',');
		data.flyEnemyRate = config.flyEnemyRate;
		data.flyEnemySpace = config.flyEnemySpace;
		data.flyEnemyGroup = GlobalTools.strToIntArray(config.flyEnemyGroup, ',');

		data.bgMusic = config.bgMusic;

		return data;
	}


	public LevelZoneConfig GetLevelZone(int zid)
	{
		LevelZoneConfig data = null;
		m_LevelZoneDic.TryGetValue(zid,out data);
		return data;
	}
	public List<LevelZoneConfig> GetZoneList()
	{
		return m_LevelZoneDic.Values.ToList();
	}


	public void S2cPassList(ByteArray bytes)
	{
		int zoneid=0;
		// The message is a short count followed by that many LevelPassInfo records, read in
		// sequence from the same buffer.
		short count=DeCodeMsg.DecodeShort(bytes);
		for(int i=0;i<count;i++)
		{
			LevelPassInfo info= NetTools.ByteArray2Object<LevelPassInfo>(bytes);
			zoneid= info.configId/100;
			// A new record adds its full star count, while a record already held adds only the
			// difference. A level going from 1 to 3 stars therefore adds 2 to its zone, keeping
			// the zone total equal to the sum of current stars.
			int addStar = info.star;
			if(m_LevelPassInfoDic.ContainsKey(info.configId))
			{
				addStar = info.star - m_LevelPassInfoDic[info.configId].star;
                m_LevelPassInfoDic[info.configId] = info;
			}
			else
			{
				m_LevelPassInfoDic.Add(info.configId,info);
			}

			if (m_ZoneToStar.ContainsKey (zoneid))
			{
				m_ZoneToStar[zoneid]+= addStar;
			}
			else
			{
				// A zone's first record seeds its total with that record's stars.
				m_ZoneToStar.Add(zoneid,info.star);
			}

            // A record with 0 stars becomes CurrentStageId; if several arrive, the last one read
            // wins.
            if (info.star == 0)
            {
                CurrentStageId = info.configId;
            }
		}
		// The notification carries count - 1, the same offset GetNowPass uses.
		SendNotification("UPDATE_PASSCOUNT",count-1);
	}

	public void S2cUpdatePass(ByteArray bytes)
	{
		int zoneid=0;
		short count=DeCodeMsg.DecodeShort(bytes);
		int oldStar =0;
		for(int i=0;i<count;i++)
		{
			LevelPassInfo info= NetTools.ByteArray2Object<LevelPassInfo>(bytes);
			zoneid= info.configId/100;

			if(m_LevelPassInfoDic.ContainsKey(info.configId))
			{
				oldStar= info.star - m_LevelPassInfoDic[info.configId].star;
                m_LevelPassInfoDic[info.configId] = info;
			}
			else
			{
				m_LevelPassInfoDic.Add(info.configId,info);
				oldStar= info.star;
				// Only records not held before trigger an unlock tip, and the tip is for the
				// preceding id. A new 30106 record checks 30105, which opens achievement 50101.
				ItemUnLockTip(info.configId-1);
			}

			if (m_ZoneToStar.ContainsKey (zoneid))
			{
				m_ZoneToStar[zoneid]+= oldStar;
			}
			else
			{
				m_ZoneToStar.Add(zoneid,info.star);
			}

            if (info.star == 0)
            {
                CurrentStageId = info.configId;
            }
		}
		GlobalFunctions.SendMsg( "1021" );
		GlobalFunctions.SendUpdteUserPro ();
	}

	public LevelPassInfo GetLevelPassDataById(int configid)
	{
		LevelPassInfo data=null;
		m_LevelPassInfoDic.TryGetValue(configid,out data);
		return data;
	}
	public bool IsComLevel( int configId )
	{
		LevelPassInfo info=GetLevelPassDataById( configId );
		// A level counts as completed only when its record holds at least one star; a missing
		// record and a 0-star record both return false.
		if(info != null && info.star>0)
		{
			return true;
		}
		return false;
	}

    public int CurrentStageId { get; private set;}
    public string CurrentStageProgress
    {
        get
        { 
            int currentCount = 0;
            foreach(int starCount in m_ZoneToStar.Values)
            {
                currentCount += starCount; 
            }
            // Sums the per-zone star totals against three per adventure stage, so 7 stars over 4
            // stages reads "7/12".
            return currentCount + "/" + (TotalStageCount * 3);
        }
    }

	//2036
	public void S2cCheckPass(ByteArray bytes)
	{
		int id = DeCodeMsg.DecodeInt(bytes);
		short result = DeCodeMsg.DecodeShort(bytes);
		// Only result 0 proceeds. levelType 1, 2 and 3 each send a different start notification,
		// and any other type only refreshes user properties.
		if (result == 0) 
		{
			LevelDataProxy pro  = GlobalFunctions.GetProxy<LevelDataProxy>();
			LevelData data=pro.GetLevelData(id);

			switch(data.levelType)
			{
			case 1:
				//冒险
				GlobalFunctions.SendNotification("START_ADVENTUROUS",data);
				break;
			case 2:
				GlobalFunctions.SendNotification("START_ENDLESS",data);		
				break;
			case 3:
				GlobalFunctions.SendNotification("START_PK_RUN",data);		
				break;
			}
			GlobalFunctions.SendUpdteUserPro ();
		}
	}


	//2021
	public void S2cgetPassRaw(ByteArray bytes)
	{
		int levelid=DeCodeMsg.DecodeInt (bytes);
		int rewardid=DeCodeMsg.DecodeInt (bytes);
		int rewardnum=DeCodeMsg.DecodeInt (bytes);

		LevelPassInfo info= this.GetLevelPassDataById(levelid);
		// Clears the level's stored reward and sets isGetgd; an unknown level id skips this step.
		if(info!=null)
		{
			info.rewnum=0;
			info.rewType=0;
			info.isGetgd=1;
		}

		//是否为拼图
		AnaConfig ann=GlobalFunctions.GetProxy<AnaProxy>().GetAnaConfig( rewardid);
		// A reward id that has an AnaProxy config goes to the album photo panel with RoleProxy tip
		// state 11 set, instead of the award panel.
		if (ann != null) 
		{
			this.SendNotification ("ADD_ANANOW", rewardid);
			GlobalFunctions.OpenPanel (WindowID.WindowID_AlbumPhotoGainPanel, rewardid);

			GlobalFunctions.GetProxy<RoleProxy> ().SetTipState (11, true);
		} 
		else 
		{
			List<int> list = new List<int> ();
			// Reward ids 1 and 2 sync resource type 1, and an id known to ItemProxy syncs type 8.
			// Anything else is passed to CardProxy, which reads the rest of the buffer, and that
			// branch returns before the award panel opens.
			if (rewardid == 1 ||rewardid == 2) 
			{
				list.Add (1);
				GlobalFunctions.SendResSyn (list);
			} 
			else 
			{
				ItemData iteminfo=GlobalFunctions.GetProxy<ItemProxy>().GetData( rewardid);
				if(iteminfo!=null)
				{
					list.Add (8);
					GlobalFunctions.SendResSyn (list);
				}
				else 
				{
					list.Add (7);
					GlobalFunctions.GetProxy<CardProxy>().S2CAddCard(bytes);
					return;
				}
			}

			GlobalFunctions.OpenPanel (WindowID.WindowID_GetAwardPanel, new int[]{rewardid, rewardnum});
		}

		
	}

	//2025
	public void S2cFriendPassInfo(ByteArray bytes)
	{
		// Each message replaces the friend pass list rather than appending to it.
		friendPassList.Clear();
		short count= DeCodeMsg.DecodeShort(bytes);
		for(int i=0; i<count; i++)
		{
			friendPassList.Add(NetTools.ByteArray2Object<FriendPassInfo>(bytes));
		}
	}


    //2028
    public void S2cGetStarsRawInfo(ByteArray bytes)
    {
        int next = DeCodeMsg.DecodeInt (bytes);
        // Only stores the next star-reward id on the role data; no panel or notification follows.
        GlobalFunctions.GetRoleData ().nextStartId = next;
	}

	//2026
	public void S2cGetStartsRaw(ByteArray bytes)
	{
		int nextId = DeCodeMsg.DecodeInt (bytes);

		short count= DeCodeMsg.DecodeShort(bytes);
		List<int> resList = new List<int> ();
		for (int i = 0; i < count; i++) 
		{
			// Each entry is two ints. Ids 1 and 2 add resource types 1 and 2, and every other id
			// adds type 8, so repeated ids give repeated entries.
			int id= DeCodeMsg.DecodeInt ( bytes );
			int zbid=DeCodeMsg.DecodeInt ( bytes );

			if(id == 1)
			{
				resList.Add (1);
			}
			else if(id == 2)
			{
				resList.Add (2);
			}
			else
			{
				resList.Add (8);
			}
		}
		//是否有卡牌或者飞机
		short type= DeCodeMsg.DecodeShort(bytes);
		// The trailing short must be read after all entries. When it is positive, CardProxy
		// decodes the remaining bytes and type 7 joins the sync list.
		if(type>0)
		{
			resList.Add (7);
			GlobalFunctions.GetProxy<CardProxy>().S2CAddCard(bytes);
		}
		
		GlobalFunctions.SendResSyn (resList);
        GlobalFunctions.GetRoleData ().nextStartId = nextId;
		GlobalFunctions.OpenPanel (WindowID.WindowID_StarRewardPanel);
        GlobalFunctions.SendNotification("UPDATE_SCENE_STARTTIP");
    }

		



	/// <summary>
	/// Maps six level ids to achievement item ids, 30105 to 50101 through 30130 to 50106 in steps
	/// of five levels; any other id opens nothing.
	/// </summary>
	private void ItemUnLockTip(int levelId)
	{
		int id=0;
		if (levelId == 30105) 
		{
			//解锁Bob飞机开锅
			id=50101;
		} 
		else if(levelId == 30110)
		{
			//解锁Jonny飞机开锅
			id=50102;
		}
		else if(levelId == 30115)
		{
			//解锁Eiji飞机开锅
			id=50103;
		}
		else if(levelId == 30120)
		{
			//解锁Harry飞机开锅
			id=50104;
		}
		else if(levelId == 30125)
		{
			//解锁Helic飞机开锅
			id=50105;
		}
		else if(levelId == 30130)
		{
			//解锁Boss飞机开锅
			id=50106;
		}
		if(id>0)
		{
			GlobalFunctions.OpenAchPanel(id,AchiType.ITEM);
		}
	}

	//为单机扩展的接口
	public int GetLevelRId(LevelType type)
	{
		int id = 0;

		// Picks uniformly among all levels of the given type. At least one such level must exist,
		// because the index is drawn from the filtered list.
		List<LevelData> templist=GetLevelDataList().FindAll(data=>{
			return data.levelType==(int)type;});
		id=templist[new System.Random().Next(0,templist.Count)].levelId;

		return id;
	}
	
}
