using System.Linq;
using UnityEngine;
using Xunit;

// Parts of the offline practice run (level 39101): the fever stage, the equipped companions and the ride, the glide, the ice-cream shield,
// enemies leaving the view.
[Collection("engine")]
public class RunPartsTests : GameSession
{
	static Hero Hero { get { return Hero.GetInstance(); } }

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

	// Every bridge is a hole here. The mount jumps them by itself; its skill drops its ride, whose pick-up puts the hero
	// on it with its card on the level panel, flashing near the end; the ride lasts its 6 s and the 2 s that the clock
	// pendant's skill adds, then the hero runs on. The pet pulls coins in.
	[Fact]
	public void TheMountsRideCarriesTheHeroForItsTimeWhileThePetPullsCoinsIn()
	{
		Main main = StartRun(() =>
		{
			RoleData role = GlobalFunctions.GetRoleData();
			role.mountCardId = 20101;
			role.petCardId = 30101;
			role.skillCardId = 40101;
		});
		main.inevitableCliff = true;
		Mammoth mount = null;
		Assert.True(Until(() => (mount = Object.FindObjectOfType<Mammoth>()) != null), Screen());
		float lowest = 0f;
		bool overHole = false, flashed = false, pulled = false;
		System.Func<bool, bool> watch = done =>
		{
			GameObject level = GameObject.Find("Level_Root");
			pulled |= level.GetComponentsInChildren<FruitItem>(true).Any(c => c.GetComponent<FlyToTarget>() != null);
			if (!Hero.IsRiding())
			{
				lowest = Mathf.Min(lowest, mount.transform.position.y);
				overHole |= level.GetComponentsInChildren<Bridge>(false).Any(b => Mathf.Abs(b.GetComponent<Collider>().bounds.center.x - mount.transform.position.x) < 100f);
			}
			flashed |= Hero.IsRiding() && !Active("LevelPanel/Card");
			return done;
		};
		Assert.True(PlayUntil(() => watch(Hero.IsRiding()), 30f), Screen());
		float start = Time.time;
		Assert.True(overHole && lowest > -320f, "the mount fell to " + lowest);
		Assert.Contains("Label_Name: Card 201", Screen());
		Assert.True(PlayUntil(() => watch(!Hero.IsRiding()), 15f), Screen());
		Assert.InRange(Time.time - start, 7.8f, 8.2f);
		Assert.True(flashed && !Active("LevelPanel/Card") && !Hero.IsDead());
		Assert.True(Object.FindObjectOfType<FlyMagnet>().IsMagnet && pulled);
	}

	// Hero 2's skill: the second jump, held at its top, glides down slowly until released.
	[Fact]
	public void HeroTwoGlidesFromTheTopOfAHeldSecondJump()
	{
		StartRun(() => GlobalFunctions.GetRoleData().roleId = 90101);
		Do("press");
		Do("release");
		Do("wait 0.1");
		Do("press");
		Do("wait 1");
		Assert.True(Hero.transform.position.y > -150f, "landed from the held jump: " + Hero.transform.position.y);
		Do("release");
		Assert.True(Until(() => Hero.IsGround(), 1f));
	}

	// Card 402 hangs the ice-cream shield on the hero's chest: each of its three shields takes an enemy's hit, the fourth hurts.
	[Fact]
	public void TheIceCreamPendantTakesThreeHitsAndTheFourthHurts()
	{
		StartRun(() => GlobalFunctions.GetRoleData().skillCardId = 40201);
		Assert.NotNull(Hero.GetComponentInChildren<IceCream>());
		for (int hit = 1; hit <= 4; hit++)
		{
			Enemy enemy = Spawn(Hero.transform.position.x + 300f);
			Assert.True(Until(() => enemy.IsDead() || Hero.IsDead(), 3f), "hit " + hit);
			Assert.Equal(hit == 4, Hero.IsDead());
		}
	}

	[Fact]
	public void AnEnemyLeavingTheViewIsCachedOnce()
	{
		StartRun();
		Bounds view = SceneChecker.GetInstance().GetComponent<Collider>().bounds;
		Enemy enemy = Spawn(view.min.x + 60f);
		Assert.True(Until(() => !enemy.gameObject.activeSelf, 5f));
		Do("wait 0.5");
		SceneItemCache cache = GameObject.Find("Level_Root/Cache").GetComponent<SceneItemCache>();
		Assert.Single(cache.m_ItemCache[enemy.GetName()], e => e == (IRecycleObject)enemy);
	}
}
