/*
 * Plays the offline practice run and checks it through the hero's transform, the EndlessProxy
 * distance and the score label. StartRun returns the Main object, and two tests set
 * inevitableCliff on it so that the run ends in a pit. Hero and Score are read again on each use,
 * so every check sees the current frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The offline practice run (level 39101) from the main menu's ExciseMode button.
[Collection("engine")]
public class PracticeRunTests : GameSession
{
	static Hero Hero { get { return Hero.GetInstance(); } }

	/// <summary>
	/// int.Parse throws FormatException when the label does not hold a plain integer.
	/// </summary>
	static int Score { get { return int.Parse(GameObject.Find("Label_Score").GetComponent<UILabel>().text); } }

	[Fact]
	public void TheHeroRunsScoresAndJumps()
	{
		StartRun();
		Assert.True(Shown("LevelPanel"), Screen());
		int start = Proxy<EndlessProxy>().MoveDis;
		Do("wait 1");
		// The hero covers 5 to 10 units of distance in one second.
		Assert.InRange(Proxy<EndlessProxy>().MoveDis - start, 5, 10);
		// Each unit of distance is worth at least 12 points.
		Assert.True(Score >= Proxy<EndlessProxy>().MoveDis * 12);

		float ground = Hero.transform.position.y;
		Do("press");
		Do("release");
		// Right after release the hero is more than 50 above the ground.
		Assert.True(Hero.transform.position.y > ground + 50f);
		Assert.True(Until(() => Hero.IsGround(), 2f));
		// Precision 1 means the hero lands back at the ground height to one decimal place.
		Assert.Equal(ground, Hero.transform.position.y, 1);
		Assert.False(Hero.IsDead());
	}

	[Fact]
	public void APitEndsTheRunWithItsResultAndReturnLeadsToTheMenu()
	{
		StartRun().inevitableCliff = true;
		Assert.True(Until(() => Shown("EndlessPanel"), 20f), Screen());
		Assert.True(Hero.transform.position.y < -400f);
		Do("wait 3");
		string score = GameObject.Find("ctrl_Label_Score").GetComponent<UILabel>().text;
		// The score text is the failure message, so a value that does not parse or is too low
		// shows up in the report.
		Assert.True(int.Parse(score) >= Proxy<EndlessProxy>().MoveDis * 12, score);
		Do("tap ctrl_Button_Return");
		Assert.True(Until(() => Shown("MainPanel") && !Shown("EndlessPanel")), Screen());
		// Returning to the menu destroys the level root.
		Assert.Null(GameObject.Find("Level_Root"));
	}

	[Fact]
	public void ContinueAfterAPitStartsARunThatMoves()
	{
		StartRun().inevitableCliff = true;
		Assert.True(Until(() => Shown("EndlessPanel"), 20f), Screen());
		Do("tap ctrl_Button_Continue");
		Assert.True(Until(() => Shown("LevelPanel") && Score > 0), Screen());
		Assert.False(Hero.IsDead());
	}

	[Fact]
	public void AStompKillsAnEnemyAndScoresWhileASideHitKillsTheHero()
	{
		StartRun();
		// The first enemy is placed 700 ahead, to be landed on.
		Enemy trodden = Spawn(Hero.transform.position.x + 700f);
		// The second enemy, 1250 ahead, is left for the hero to run into from the side.
		Enemy wall = Spawn(Hero.transform.position.x + 1250f);
		// The jump starts once the first enemy is within 430, so the fall lands on it.
		Assert.True(Until(() => trodden.transform.position.x - Hero.transform.position.x < 430f, 3f));
		Do("press");
		Do("release");
		Assert.True(Until(() => trodden.IsDead(), 2f));
		Assert.False(Hero.IsDead());
		// The stomp adds the enemy's dead_Score on top of the distance score.
		Assert.True(Score >= Proxy<EndlessProxy>().MoveDis * 12 + trodden.dead_Score, Screen());
		Assert.True(Until(() => Hero.IsDead(), 3f));
		Assert.False(wall.IsDead());
		Assert.True(Until(() => Shown("EndlessPanel"), 3f), Screen());
	}

	[Fact]
	public void AShieldItemTakesTheNextHit()
	{
		StartRun();
		// The shield is placed 400 ahead on the hero's path, so running picks it up.
		new GainItemCreator().CreateGainItem("ShieldItem", Hero.transform.position + new Vector3(400f, 0f, 0f), null, Vector3.zero);
		Assert.True(Until(() => Hero.GetComponent<SkillController>() != null && Hero.GetComponent<SkillController>().CheckHasSkill(SKILL_TYPE.SHEILD), 5f));
		Enemy enemy = Spawn(Hero.transform.position.x + 300f);
		Assert.True(Until(() => enemy.IsDead(), 3f));
		// The shield takes the hit, so the enemy dies and the hero lives.
		Assert.False(Hero.IsDead());
	}
}
