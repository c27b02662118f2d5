/*
 * Drives the running level from notifications. Opening a scene stores its SceneData and loads the
 * level root asynchronously, and its init-complete notification then announces LOAD_SCENE_COMPLETE
 * and loads the background. The hero prefab is loaded once and then reused between runs. Block,
 * enemy, day/night and hero-state requests are passed to the current DynamicScene or Hero and
 * ignored while that object is absent. Unloading clears all this state and unpauses the game.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnityEngine;

public class DynamicSceneMediator : BaseMediator
{
    public new const string M_NAME = "DynamicSceneMediator";
    /// <summary>
    /// Set by OpenScene and read later by OnSceneLoadComplete and SceneInitComplete, so it must
    /// outlive the asynchronous load.
    /// </summary>
    SceneData m_SceneData;
    DynamicScene m_CurScene;

    Hero m_Hero;
    RoleData m_HeroData;
	/// <summary>
	/// True from the creation of the final reward block until the next ordinary bridge, which also
	/// starts the flight.
	/// </summary>
	bool m_InLaseRewardBlock;

    public DynamicSceneMediator()
        : base(M_NAME)
    {
        RegNotifacationAndHandler("START_LOAD_SCENE", OpenScene);
        RegNotifacationAndHandler("SCENE_INIT_COMPLETE", SceneInitComplete);
        RegNotifacationAndHandler("UNLOAD_SCENE", UnLoadScene);
        RegNotifacationAndHandler("CREATE_HERO", CreatePlayer);
        RegNotifacationAndHandler("CREATE_ENEMY", CreateEnemy);
        RegNotifacationAndHandler("CHANGE_HERO_STATE", ChangeHeroState);
        RegNotifacationAndHandler("STOP_HERO_MOVE", StopHeroMove);
        RegNotifacationAndHandler("START_LOAD_BLOCK", StartLoadBlock);
        RegNotifacationAndHandler("ENEMY_DESTORY", EnemyDestory);
        RegNotifacationAndHandler("CHANGE_HERO_DASH_DISTANCE", ChangeHeroDashDis);
		RegNotifacationAndHandler("START_LOAD_REWARD_BLOCK", StartLoadRewardBlock);
		RegNotifacationAndHandler("HERO_START_REVIVE", HeroStartRevive);
		RegNotifacationAndHandler("REQ_HERO_AIR_JUMP", HeroAirJump);
        RegNotifacationAndHandler("START_RIDING", StartRiding);
        RegNotifacationAndHandler("END_RIDING", EndRiding);
        RegNotifacationAndHandler("CHANGE_DAY_AND_NIGHT", ChangeDayAndNight);
        RegNotifacationAndHandler("CHANGE_BACKGROUND", ChangeBackground);
        RegNotifacationAndHandler("CHANGE_HERO_DEAD", ChangeHeroDead);
    }

    void OpenScene(INotification notification)
    {
        m_SceneData = notification.Body as SceneData;
        if (m_CurScene != null)
        {
            m_CurScene.DestoryScene();
        }

        // OnSceneLoadComplete receives the loaded instance; the second callback only logs the
        // resource name.
        HPrefabPacker.PackPrefab("Level_Root", OnSceneLoadComplete, (resource) =>
        {
            Debug.Log(resource.m_ResourceName);
        }, 3);
    }

    void OnSceneLoadComplete(GameObject obj)
    {
        obj.transform.position = Vector3.zero;
        m_CurScene = obj.GetComponent<DynamicScene>();

        // Initialisation continues in SceneInitComplete once SCENE_INIT_COMPLETE arrives.
        m_CurScene.PreLoadScene(m_SceneData);
    }

    void SceneInitComplete(INotification notification)
    {
        // Listeners receive the same SceneData that OpenScene stored, before the background is
        // loaded.
        SendNotification("LOAD_SCENE_COMPLETE", m_SceneData);
        if (m_CurScene)
        {
            m_CurScene.LoadSceneBackGround();
        }
    }

    void UnLoadScene(INotification notification)
    {
        if (m_CurScene)
        {
            m_CurScene.DestoryScene();
            m_CurScene = null;
            m_SceneData = null;
        }

        if (m_Hero)
        {
            GameObject.Destroy(m_Hero.gameObject);
            m_Hero = null;
            m_HeroData = null;
        }
        // Resetting the flag keeps a flight pending from this run from starting in the next one.
        m_InLaseRewardBlock = false;
        BackgroundManager.GetInstance().DestoryBackground();
        GlobalFunctions.SetGamePause(false);
    }

    void StartLoadBlock(INotification notification)
    {
		if (m_CurScene != null)
        {
			BaseLevelProxy proxy = LevelCommand.m_Proxy as BaseLevelProxy;
			bool createReward = proxy.NeedLoadRewardBlock();
			if (createReward)
			{
				m_CurScene.CreateRewardBlock(false, 0f);
			}
			else
			{
				if (m_CurScene.CreateLastRewardBlock())
				{
					m_InLaseRewardBlock = true;
				}
				else
				{
					if (m_InLaseRewardBlock)
					{
						proxy.StartFly();
						m_InLaseRewardBlock = false;
					}
                    m_CurScene.CreateRandomBridge();
				}
			}
        }
    }

    void CreatePlayer(INotification notification)
    {
        m_HeroData = notification.Body as RoleData;
        if (m_Hero == null)
        {
            // Only the first request loads the prefab; OnHeroLoaded then initialises it with the
            // m_HeroData stored just above.
            HPrefabPacker.PackPrefab("Hero", OnHeroLoaded, null, 3);
        }
        else
        {

            // A reused hero is only moved to the scene's "startPoint" child; Init is not run again
            // with the new data.
            Transform point = m_CurScene.transform.FindChild("startPoint");
            m_Hero.transform.position = point.position;
        }
    }

    void OnHeroLoaded(GameObject obj)
    {
        m_Hero = obj.GetComponent<Hero>();
        // Init runs first, then the speed is set and the hero begins in its fall state.
        m_Hero.Init(m_HeroData);
        m_Hero.MoveSpeed = 412;
        m_Hero.SetFallState(m_Hero.fallData);
    }


    void CreateEnemy(INotification notification)
    {
        CreateEnemyData data = notification.Body as CreateEnemyData;
        if (m_CurScene != null)
        {
            m_CurScene.LoadEnemy(data.enemyId, data.groupId, data.createPos);
        }
    }

    void EnemyDestory(INotification notification)
    {
        if (m_CurScene != null)
        {
            m_CurScene.DestoryEnemy(notification.Body as Enemy);
        }
    }

    void ChangeHeroState(INotification notification)
    {
        if (m_Hero == null)
        {
            return;
        }
        // The body must be a boxed byte, or the unboxing throws; values other than 0, 1, 2 and 8
        // are ignored.
        byte idx = (byte)notification.Body;
        switch (idx)
        {
            case 0:
                m_Hero.SetStandState();
                break;
            case 1:
                m_Hero.SetMoveState();
                break;
            case 2:
                m_Hero.DoJump();
                break;
            // Collision death also calls StartMove(false) on the camera, which ChangeHeroDead does
            // not do.
            case 8:
                m_Hero.SetDeadState(DEAD_TYPE.COLLISTION_DEAD,false);
                CameraController.GetInstance().StartMove(false);
                break;
        }
    }

    void ChangeHeroDead(INotification notification)
    {
        if (m_Hero == null)
        {
            return;
        }
        // The body must be a boxed int, which is then cast to DEAD_TYPE.
        DEAD_TYPE idx = (DEAD_TYPE)(int)notification.Body;
        m_Hero.SetDeadState(idx, false); 
    }

    void StopHeroMove(INotification notification)
    {
        if (m_Hero == null)
        {
            return;
        }
        m_Hero.ChangeToDashState(true, 100);
    }

    void HeroAirjump(INotification notification)
    {
        if (m_Hero == null)
        {
            return;
        }
		m_Hero.SetJumpState(m_Hero.jumpData, true);
    }

    void ChangeHeroDashDis(INotification notification)
    {
        if (m_Hero != null)
        {
            m_Hero.ChangeHeroDashDis((int)notification.Body);
        }
    }

    void StartLoadRewardBlock(INotification notification)
    {
        if (m_CurScene != null)
        {
            // The block is placed 3000 units ahead of the hero, so a hero at x = 1200 gets a
            // reward block at x = 4200.
            float xpos = m_Hero.transform.position.x + 3000f;
            m_CurScene.CreateRewardBlock(true, xpos);
        }
    }

	/// <summary>
	/// REQ_HERO_AIR_JUMP is routed here, to DoPassJump.
	/// </summary>
	void HeroAirJump(INotification notification)
	{
		if (m_Hero != null)
		{
			m_Hero.DoPassJump();
		}
	}

	void HeroStartRevive(INotification notification)
	{
		if (m_Hero != null)
		{
			m_Hero.StartRelive();
		}
	}

    void StartRiding(INotification notification)
    {
        if (m_Hero != null)
        {
            m_Hero.StartRiding(notification.Body as RidingCompanion);
        }
    }

    void EndRiding(INotification notification)
    {
        if (m_Hero != null)
        {
            m_Hero.EndRiding();
        }
    }

    void ChangeDayAndNight(INotification notification)
    {
        if (m_CurScene != null)
        {
            m_CurScene.ChangeDayAndNight();
        }
    }

    void ChangeBackground(INotification notification)
    {
        if (m_CurScene != null)
        {
            m_CurScene.ChangeSceneBackground();
        }
    }
}
