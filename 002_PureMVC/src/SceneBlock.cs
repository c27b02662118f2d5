/*
 * Recyclable piece of level geometry managed by SceneItemCache. Going into the cache it
 * deactivates and disarms its block-load and background triggers. Coming out, it reactivates,
 * rearms them and turns back on every Building and CollectableItem child, including ones switched
 * off during play. CreateEnemy walks the children of a monster_point node and requests enemies
 * through CREATE_ENEMY notifications, choosing by the first letter of each point's name. GetName
 * supplies the cache key.
 */
using UnityEngine;

public class SceneBlock : MonoBehaviour, IRecycleObject
{
    private BlockLoadTrigger m_LoadTrigger;
    private BackgroundTrigger m_BackTrigger;
    private Transform monster_point;

    public void OnEnterToCache()
    {
        gameObject.SetActive(false);
        // Marking the triggers touched keeps a cached block from sending load or background
        // notifications.
        if (LoadTrigger!=null)
        {
            LoadTrigger.SetIsTouched(true);
        }
        if(BackTigger!=null){
            BackTigger.SetIsTouched(true);
        }
    }

    public void OnExitFromCache()
    {
        gameObject.SetActive(true);
        if (LoadTrigger!=null)
        {
            LoadTrigger.SetIsTouched(false);
        }
        if(BackTigger!=null){
            BackTigger.SetIsTouched(false);
        }
        //所有建筑物的物体开启
        Building[] builds = GetComponentsInChildren<Building>(true);
        foreach (Building build in  builds)
        {
            build.gameObject.SetActive(true);
        }
        //活动物品开启
        CollectableItem[] citems = GetComponentsInChildren<CollectableItem>(true);
        foreach (CollectableItem citem in citems)
        {
            citem.gameObject.SetActive(true);
        }
    }

    public void DoDestroy()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Found on first use and kept; it stays null when the block has no such trigger, so callers
    /// check for null.
    /// </summary>
    private BlockLoadTrigger LoadTrigger
    {
        get
        {
            if (m_LoadTrigger == null)
            {
                m_LoadTrigger = GetComponentInChildren<BlockLoadTrigger>();
            }
            return m_LoadTrigger;
        }
    }

    private BackgroundTrigger BackTigger
    {
        get
        {
            if (m_BackTrigger == null)
            {
                m_BackTrigger = GetComponentInChildren<BackgroundTrigger>();
            }
            return m_BackTrigger;
        }
    }

    public string GetName()
    {
        return gameObject.name;
    }

    /// <summary>
    /// Empty here; subclasses may override it.
    /// </summary>
    public virtual void ShowFloor(bool bTread)
    {
    }

    public void CreateEnemy(SceneRate sceneRate)
    {
        // The monster_point child is looked up once and reused on later calls.
        if(monster_point==null){
            monster_point = transform.FindChild("monster_point");
        }
        if(monster_point==null || monster_point.childCount<1){
            return;
        }
        for (int i = 0; i < monster_point.childCount;i++){
            Transform point = monster_point.GetChild(i);
            if(point!=null){
                // Point names: t is a random enemy from enemyGroup, p is fixed id 4, n is a boss
                // chosen by its number, z is fixed id 12, and f is a row of flying enemies. Other
                // letters spawn nothing.
                string prefix = point.name.Substring(0, 1);
                switch (prefix){
                    case "t":
                        // Range(0, 101) yields 0 to 100 and 0 is rejected, so enemyRate 30 spawns
                        // on 30 of 101 draws, and enemyRate 100 on all but the draw of 0.
                        int pRand = UnityEngine.Random.Range(0, 101);
                        if(pRand!=0 && pRand<=sceneRate.enemyRate){
                            int eIndex = Random.Range(0, sceneRate.enemyGroup.Length);
                            int emId = sceneRate.enemyGroup[eIndex];
                            CreateEnemyData cData = new CreateEnemyData();
                            cData.enemyId = emId;
                            cData.createPos = point.position;
                            GlobalFunctions.SendNotification("CREATE_ENEMY", cData);
                        }
                        break;
                    case "p":
                        int king_pRand = UnityEngine.Random.Range(0, 101);
                        if(king_pRand!=0 && king_pRand<=sceneRate.enemyRate){
                            int incl_emId = 4;
                            CreateEnemyData king_cData = new CreateEnemyData();
                            king_cData.enemyId = incl_emId;
                            king_cData.createPos = point.position;
                            GlobalFunctions.SendNotification("CREATE_ENEMY", king_cData);
                        }
                        break;
                    case "n":
                        // The rest of the name must be an integer: n1 gives id 5, and n2 or any
                        // other number gives 11.
                        int bossIndex = int.Parse(point.name.Substring(1, point.name.Length - 1));
                        int boss = bossIndex==1? 5 : 11;
                        CreateEnemyData eData = new CreateEnemyData();
                        eData.enemyId = boss;
                        eData.createPos = point.position;
                        GlobalFunctions.SendNotification("CREATE_ENEMY", eData);
                        break;
                    case "z":
                        int bossIndex1 = 12;
                        CreateEnemyData boss1 = new CreateEnemyData();
                        boss1.enemyId = bossIndex1;
                        boss1.createPos = point.position;
                        GlobalFunctions.SendNotification("CREATE_ENEMY", boss1);
                        break;
                    case "f":
                        // Uses flyEnemyRate with the same 1 to 100 test.
                        int chs_pRand = UnityEngine.Random.Range(0, 101);
                        if(chs_pRand!=0 && chs_pRand<= sceneRate.flyEnemyRate){
                            // f3 spawns three enemies with one new group id at x, x +
                            // flyEnemySpace and x + 2 * flyEnemySpace, each type drawn from
                            // flyEnemyGroup.
                            int flyCount = int.Parse(point.name.Substring(1, point.name.Length - 1));
                            int groupId = GlobalFunctions.GenerateEnemyGroupId();
                            for (int j = 0; j < flyCount;j++){
                                int chs_eIndex = Random.Range(0, sceneRate.flyEnemyGroup.Length);
                                int chs_emId = sceneRate.flyEnemyGroup[chs_eIndex];
                                CreateEnemyData chs_cData = new CreateEnemyData();
                                chs_cData.groupId = groupId;
                                chs_cData.enemyId = chs_emId;
                                chs_cData.createPos = new Vector3(point.position.x + j * sceneRate.flyEnemySpace, point.position.y, point.position.z);
                                GlobalFunctions.SendNotification("CREATE_ENEMY", chs_cData);
                            }
                        }
                        break;
                }
            }
        }
    }
}
