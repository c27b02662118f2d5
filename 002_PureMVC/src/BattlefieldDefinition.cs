/*
 * Plain data holders for level, scene, zone and star-reward configuration, filled by the generic
 * config parser and read by LevelDataProxy. Each SceneConfig row describes one segment of a scene.
 * LevelDataProxy merges rows that share a sceneId into one SceneData, whose sceneRateList holds
 * one SceneRate per row with the comma-separated group strings turned into int arrays.
 * LevelStartConfig keeps its reward and card text as loaded and exposes parsed arrays only after
 * Init runs.
 */
using System.Collections.Generic;

public class LevelData
{
	public int levelId;
	public int levelType;
	public int group;
	public string levelName;
	public int sceneId;
	public int taskId_01;
	public int taskId_02;
	public int taskId_03;
	public int nextLevel;
	public int costSp;
	public int enterLimit;
	public int rewardRate_01;
	public int rewardType_01;
	public int rewardNum_01;
	public int rewardRate_02;
	public int rewardType_02;
	public int rewardNum_02;
	public int rewardRate_03;
	public int rewardType_03;
	public int rewardNum_03;
	public int fixRewardType;
	public int fixRewardNum;
	public string cardStr;
	public string stageIcon;
}

public class SceneData
{
	public int sceneId;
	public string sceneName;
	public List<SceneRate> sceneRateList;
}

public class SceneRate
{
	public string backgroundName;
	
	public int distance;
	
	/// <summary>
	/// Taken from the first comma-separated blockGroup value, and blockMax from the second, so
	/// "3,6" gives 3 and 6.
	/// </summary>
	public int blockMin;
	
	public int blockMax;
	
	public int enemyRate;
	
	public int[] enemyGroup;
	
	public int flyEnemyRate;
	
	public int flyEnemySpace;

	public int[] flyEnemyGroup;

	public string bgMusic;
	
}

public class SceneConfig
{
	public int id;
	public int sceneId;
	public string sceneName;
	public string backgroundName;
	public int distance;
	public string blockGroup;
	public int enemyRate;
	public string enemyGroup;
	public int flyEnemyRate;
	public int flyEnemySpace;
	public string flyEnemyGroup;
	public string bgMusic;
}

public class LevelZoneConfig
{
	public int zoneId;
	public int preZoneId;
	public int nextZoneId;
	public string zoneName;
	public string zoneIcon;
}

public class LevelStartConfig:BaseConfig
{
	public int Id;
	public int num;
	public int nextId;
	public string reward;
	public string card;
	
	private int[][] rewardList;
	private int[] cards;
	
	public int[][] getRewardList()
	{
		return rewardList;
	}
	
	public int[] getCards()
	{
		return cards;
	}
	
	/// <summary>
	/// The derived arrays stay null until this runs, and they also stay null when the source text
	/// is empty or "0". Cards split on ';', so "1;2" gives {1, 2}.
	/// </summary>
	public void Init()
	{
		if(reward !=string.Empty && reward!="0"){
			rewardList = GlobalTools.strToIntTwoArray(reward);
		}
		if(card !=string.Empty && card!="0"){
			cards = GlobalTools.strToIntArray(card,';');
		}
	}

}
