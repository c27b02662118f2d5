using System.Linq;
using UnityEngine;
using Xunit;

// Parts of the offline practice run (level 39101): the fever stage, the equipped companions, enemies leaving the view.
[Collection("engine")]
public class RunPartsTests : GameSession
{
	static Hero Hero { get { return Hero.GetInstance(); } }

	void StartRun(System.Action beforeRun = null)
	{
		Boot(true);
		Do("tap Button_Login");
		Assert.True(Until(() => Shown("MainPanel")), Screen());
		if (beforeRun != null)
		{
			beforeRun();
		}
		Do("tap ExciseMode");
		Assert.True(Until(() => Hero != null && Hero.IsGround() && Proxy<EndlessProxy>().MoveDis > 0), Screen());
	}

	[Fact]
	public void AFullPowerBarFliesToTheCandyStageWhoseEndLandsOnTheRoad()
	{
		StartRun();
		GlobalFunctions.SendNotification("ADD_EXTRA_POWER", 275);
		Assert.True(Hero.IsDashing && Proxy<EndlessProxy>().IsRewardScene);
		Assert.True(Until(() => !Hero.IsDashing && Hero.IsGround()));
		Assert.True(Proxy<EndlessProxy>().NeedLoadRewardBlock());
		Assert.True(Until(() => !Proxy<EndlessProxy>().IsRewardScene && !Hero.IsDashing && Hero.IsGround()));
		Assert.False(Hero.IsDead());
		Assert.True(Until(() => GameObject.Find("Level_Root/RoadRoot").GetComponentsInChildren<SceneBlock>().Any(b => b.name.StartsWith("cj_"))));
	}

	[Fact]
	public void AnEquippedMountAndPetRunBesideTheHeroAndTheWandBringsItsSkill()
	{
		StartRun(() =>
		{
			RoleData role = GlobalFunctions.GetRoleData();
			role.mountCardId = 20101;
			role.petCardId = 30101;
			role.skillCardId = 40101;
		});
		Assert.True(Until(() => Object.FindObjectOfType<RunningCompanion>() != null && Object.FindObjectOfType<FlyCompanion>() != null), Screen());
		Do("wait 3");
		Assert.InRange(Object.FindObjectOfType<RunningCompanion>().transform.position.x - Hero.transform.position.x, -400f, 100f);
		Assert.InRange(Object.FindObjectOfType<FlyCompanion>().transform.position.x - Hero.transform.position.x, -400f, 100f);
		Assert.NotNull(Object.FindObjectOfType<FollowPendant>().GetComponent<SkillController>());
	}

	[Fact]
	public void AnEnemyLeavingTheViewIsCachedOnce()
	{
		StartRun();
		Bounds view = SceneChecker.GetInstance().GetComponent<Collider>().bounds;
		GlobalFunctions.SendNotification("CREATE_ENEMY", new CreateEnemyData { enemyId = 1, createPos = new Vector3(view.min.x + 60f, -300f, 0f) });
		Enemy enemy = null;
		Assert.True(Until(() => (enemy = Object.FindObjectOfType<Enemy>()) != null, 2f));
		Assert.True(Until(() => !enemy.gameObject.activeSelf, 5f));
		Do("wait 0.5");
		SceneItemCache cache = GameObject.Find("Level_Root/Cache").GetComponent<SceneItemCache>();
		Assert.Single(cache.m_ItemCache[enemy.GetName()], e => e == (IRecycleObject)enemy);
	}
}
