/*
 * Drives the game through the host with clicks, waits and messages sent to scene objects, then
 * checks cash, flags, wave labels, tower damage, magic, the end of a level and the stars kept in
 * PlayerPrefs. Most tests start with Play, which is Level1 unless given a number, and poll with
 * Until up to a limit rather than waiting a fixed time. Alone stops EnemyStartPoint so that only
 * monsters put in by Send are on the field. Send loads a monster from Resources, starts it at x =
 * -6, hands it the wave vector (4, 1, 10) through IncreaseXWave and raises GlobalVars.enemies by
 * one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The castle, waves, enemies, towers fighting, magic, a level's end, selection.</summary>
public class FightTests : Playing
{
	static GameObject Finish { get { return GameObject.Find("Finish"); } }

	/// <summary>Level1 with its own waves stopped, and one monster of that kind, if any, sent as the start point sends them.</summary>
	GameObject Alone(string monster)
	{
		Play();
		GameObject.Find("EnemyStartPoint").SetActiveRecursively(false);
		return monster == null ? null : Send(monster);
	}

	static GameObject Send(string monster)
	{
		GameObject m = (GameObject)Object.Instantiate(Resources.Load("Monsters/" + monster), new Vector3(-6, 0, 0), Quaternion.identity);
		m.SendMessage("IncreaseXWave", new Vector3(4, 1, 10));
		GlobalVars.enemies++;
		return m;
	}

	[Fact]
	public void TheCastleUpgradeCostsItsPriceAndAddsAFlagButIsNotSold()
	{
		Play();
		game.cash = 1000;
		host.Click("CastleCollider");
		host.Click("upgrade");
		// With cash at 1000, 850 afterwards means the first castle upgrade costs 150.
		Assert.Equal(850, game.cash);
		Assert.Equal((Host.Flags + 1).ToString(), host.Text("flags"));
		host.Click("CastleCollider");
		host.Click("sell");
		// Cash still at 850 and the collider still present show that selling the castle neither
		// refunds nor removes it.
		Assert.Equal(850, game.cash);
		Assert.NotNull(GameObject.Find("CastleCollider"));
	}

	[Fact]
	public void NoCastleUpgradeWithoutTheCashOrPastItsLastPrice()
	{
		Play();
		game.cash = 100;
		host.Click("CastleCollider");
		host.Click("upgrade");
		// A first upgrade at 150 is refused with only 100, so cash stays the same.
		Assert.Equal(100, game.cash);
		game.cash = 1000;
		for (int i = 0; i < 3; i++)
		{
			host.Click("CastleCollider");
			host.Click("upgrade");
		}
		// Of the three upgrade tries, the first costs 150 and the second 250, and the third is
		// refused: 1000 - 150 - 250 = 600, with only two flags added.
		Assert.Equal(1000 - 150 - 250, game.cash);
		Assert.Equal((Host.Flags + 2).ToString(), host.Text("flags"));
	}

	[Fact]
	public void ClassicWavesShowTheirArrowsAndComeOnceTheFieldIsEmpty()
	{
		Play();
		Assert.Equal("1/4", host.Text("wave"));
		host.Wait(1.5f);
		Assert.NotNull(GameObject.Find("Arrows"));
		host.Wait(4);
		Assert.Null(GameObject.Find("Arrows"));
		// Wave 2 only starts once wave 1's Monster1 clones have all left the field, which the next
		// line checks.
		Assert.True(Until(() => host.Text("wave") == "2/4", 60));
		Assert.Equal(0, Count("Monster1(Clone)"));
	}

	[Fact]
	public void TimedWavesMoveOnBeforeTheFieldIsEmptyAndAnnounceTheFinalOne()
	{
		Play(2);
		Assert.True(Until(() => host.Text("wave") == "2/4", 30));
		// Unlike Level1, the second wave of Level2 starts while monsters are still on the field.
		Assert.NotEmpty(Monsters);
		Assert.True(Until(() => Count("Finalwave(Clone)") == 1, 60));
		Assert.Equal("4/4", host.Text("wave"));
	}

	[Fact]
	public void MonstersWalkTheirHealthBarShowsAndTheyDieForGold()
	{
		Play();
		host.Wait(1);
		GameObject first = Monsters[0];
		float x = first.transform.position.x;
		host.Wait(1);
		Assert.True(first.transform.position.x > x);
		game.cash = 1000;
		Build("Base2", "red");
		Assert.True(Until(() => Engine.Drawn.Any(d => d.Value.name == "healthFull"), 20));
		Transform beam = GameObject.Find("Beam").transform;
		// The beam's second point has its length in z, so this checks that some monster is within
		// 0.05 of the beam's reach.
		Assert.Contains(Monsters, m => Mathf.Abs(Vector3.Distance(m.transform.position, beam.position) - beam.GetComponent<LineRenderer>().positions[1].z) < 0.05f);
		int cash = game.cash;
		Assert.True(Until(() => first.tag == "Died", 10));
		// Each kill pays 10.
		Assert.Equal(cash + 10, game.cash);
		host.Wait(2);
		Assert.True(first == null);
	}

	[Fact]
	public void GoldIsPaidOnceHoweverAMonsterDies()
	{
		GameObject killed = Alone("Monster1");
		int cash = game.cash;
		killed.SendMessage("SetHealth", 0f);
		host.Wait(2);
		Assert.True(killed == null);
		// Setting health to 0 pays 10 once, even after the monster's removal a couple of seconds
		// later.
		Assert.Equal(cash + 10, game.cash);
		GameObject fallen = Send("Monster2");
		Object.Instantiate(Resources.Load("BlackHole"), game.path[2], Quaternion.identity);
		Assert.True(Until(() => fallen == null, 30));
		// A monster lost in a black hole at the third path point pays another 10, for a total of
		// cash + 20.
		Assert.Equal(cash + 20, game.cash);
	}

	[Fact]
	public void Monster7sOfTheWavesBreakTheGatesThenMonstersTakeTheAlternatePathAndMonster7sComeAsMonster5()
	{
		Play();
		game.cash = 10000;
		// Lasers by the main path only, out of reach of the alternate path before the gates.
		for (int i = 2; i <= 5; i++) Build("Base" + i, "red");
		GatesHealth gates = GameObject.Find("Gates").GetComponent<GatesHealth>();
		Assert.True(Until(() => Count("Monster7(Clone)") > 0, 120));
		Assert.Equal("3/4", host.Text("wave"));
		Assert.True(Until(() => gates.health < 100, 30));
		Assert.False(GlobalVars.isGateDestroyed);
		Assert.True(Until(() => GlobalVars.isGateDestroyed, 30));
		host.Wait(0.1f);
		Assert.Null(GameObject.Find("Gates"));
		// Breaking the gates leaves two BigExplotion clones.
		Assert.Equal(2, Count("BigExplotion(Clone)"));
		for (int i = 6; i <= 9; i++) Build("Base" + i, "red");
		Assert.True(Until(() => host.Text("wave") == "4/4", 120));
		GameObject next = null;
		Assert.True(Until(() => (next = Monsters.FirstOrDefault()) != null, 10));
		// In wave 4, after the gates are broken, the first monster to arrive is a Monster5 clone.
		Assert.Equal("Monster5(Clone)", next.name);
		Assert.True(Until(() => next.transform.position.z < -1.5f, 10));
		Assert.True(Until(() => Count("Victory(Clone)") == 1, 120));
	}

	[Theory]
	[InlineData("red", "Base2", "Beam")]
	[InlineData("yellow", "Base1", "Explotion1")]
	[InlineData("blue", "Base3", "ArbaletShot1(Clone)")]
	[InlineData("green", "Base3", "Hammer")]
	public void EachTowerHurtsTheMonstersInItsReach(string colour, string place, string weapon)
	{
		Alone(null);
		game.cash = 1000;
		Build(place, colour);
		host.Wait(4.5f);
		Enemy enemy = Send("Monster3").GetComponent<Enemy>();
		float health = enemy.health;
		// An ArbaletShot1 clone only counts once it has no parent, so it has left the crossbow.
		Assert.True(Until(() => GameObject.Find(weapon) != null && (weapon != "ArbaletShot1(Clone)" || GameObject.Find(weapon).transform.parent == null), 40));
		Assert.True(Until(() => enemy.health < health, 30));
	}

	[Fact]
	public void TheMagicHouseFillsMagicAndEachSpellWorks()
	{
		Play();
		game.cash = 1000;
		Build("Base1", "morado");
		host.Wait(4.5f);
		float magic = GlobalVars.magic;
		host.Wait(1);
		Assert.True(GlobalVars.magic > magic);
		GlobalVars.magic = 1000;
		GameObject[] raised = Monsters;
		Cast("massive");
		// The massive spell takes 60 magic from 1000, leaving 940, and turns the raised monsters'
		// material to embrujado.
		Assert.Equal(940, GlobalVars.magic, 0);
		Assert.Equal("embrujado", raised[0].GetComponent<Enemy>().body.renderer.material.name);
		host.Wait(2.5f);
		Assert.NotEqual(0, Count("Spirit(Clone)"));
		magic = GlobalVars.magic;
		Cast("haunt");
		Assert.Equal(magic - 80, GlobalVars.magic, 0);
		// GlobalVars.isHaunted holds the time at which the spell was cast, so it falls within the
		// last 0.1 seconds.
		Assert.InRange(GlobalVars.isHaunted, UnityEngine.Time.time - 0.1f, UnityEngine.Time.time);
		host.Wait(10.5f);
		Cast("holes");
		Assert.Equal(3, Count("BlackHole(Clone)"));
		host.Wait(7.5f);
		// The three black holes are gone after 7.5 seconds.
		Assert.Equal(0, Count("BlackHole(Clone)"));
		Cast("car");
		Assert.True(GlobalVars.isCarrito);
		Assert.Equal(1, Count("Carrito(Clone)"));
		host.Wait(6);
		Assert.False(GlobalVars.isCarrito);
		// The car lasts under 6 seconds, after which both the flag and its clone are cleared.
		Assert.Equal(0, Count("Carrito(Clone)"));
	}

	void Cast(string spell)
	{
		host.Click("MagicHouse");
		host.Click(spell);
	}

	[Fact]
	public void ASpellIsRefusedWithoutItsMagic()
	{
		Play();
		game.cash = 1000;
		Build("Base1", "morado");
		host.Wait(4.5f);
		// 59 is one short of the 60 that massive costs, so the spell must be refused with the
		// magic unchanged.
		GlobalVars.magic = 59;
		Cast("massive");
		Assert.False(GlobalVars.isMagic);
		Assert.Equal(59, GlobalVars.magic, 0);
	}

	[Fact]
	public void TheSuperCarKillsWhatItMeets()
	{
		GameObject monster = Alone("Monster4");
		host.Wait(2);
		int cash = game.cash;
		GameObject.Find("Turrets").SendMessage("SuperCar");
		Assert.True(Until(() => monster.tag == "Died", 6));
		// The car's kill pays the usual 10.
		Assert.Equal(cash + 10, game.cash);
	}

	[Fact]
	public void MonstersThroughTakeFlagsAndTheLastOneLostEndsTheLevel()
	{
		Play();
		// A single monster getting through takes one flag.
		Assert.True(Until(() => host.Text("flags") == (Host.Flags - 1).ToString(), 60));
		Assert.True(Until(() => Count("Pausa(Clone)") == 1, 120));
		Assert.True(GlobalVars.isOver);
		host.Wait(1);
		// After the level is lost, the game is paused by setting the time scale to 0.
		Assert.Equal(0, UnityEngine.Time.timeScale);
		host.Click("restart");
		Assert.Equal("Level1", host.Scene);
		host.Wait(4);
		Assert.Equal(Host.Flags.ToString(), host.Text("flags"));
	}

	[Fact]
	public void ClearingEveryWaveWinsStarsUnlockTheNextLevelAndVictoryLeads()
	{
		Play();
		game.cash = 10000;
		for (int i = 1; i <= Host.BasePlaces.Length; i++) Build("Base" + i, "red");
		Assert.True(Until(() => Count("Victory(Clone)") == 1, 300));
		Assert.Equal(3, PlayerPrefs.GetInt("Level1"));
		// A win stores 3 stars for Level1 and sets Level2 to 4, the value that unlocks it in the
		// level menu.
		Assert.Equal(4, PlayerPrefs.GetInt("Level2"));
		host.Wait(2);
		Assert.Equal("sstar", host.Texture("star3").texture.name);
		Assert.Equal(0, UnityEngine.Time.timeScale);
		host.Click("menu");
		Assert.Equal("Levels", host.Scene);
		host.Wait(3);
		Assert.NotNull(host.Texture("level2"));
	}

	[Fact]
	public void StarsComeFromTheFlagsLeftInThisRunSoAWorseReplayShowsFewer()
	{
		// flags lost, stars stored; each replay worse than the one before
		int[][] cases = { new[] { 0, 3 }, new[] { 2, 2 }, new[] { 3, 1 } };
		foreach (int[] c in cases)
		{
			Play();
			for (int i = 0; i < c[0]; i++) Finish.SendMessage("SetFlag");
			Finish.SendMessage("Won");
			Assert.Equal(c[1], PlayerPrefs.GetInt("Level1"));
		}
		host.Wait(2);
		Assert.Equal("sstar", host.Texture("star1").texture.name);
		// Only the first star shows, matching the last run's single star.
		Assert.NotEqual("sstar", host.Texture("star2").texture.name);
		host.Click("menu");
		host.Wait(3);
		Assert.Equal(1, Count("Victory1(Clone)"));
		// Level2's value is reset to 0 so the next assertion shows that winning Level2 sets it
		// again.
		PlayerPrefs.SetInt("Level2", 0);
		Play(2);
		Finish.SendMessage("Won");
		Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
		// Winning Level2 leaves Level1's stored 1 untouched and writes 4 for Level2.
		Assert.Equal(4, PlayerPrefs.GetInt("Level2"));
	}

	[Fact]
	public void ClickingAMonsterOrTheGatesShowsItsBarAndAMark()
	{
		GameObject monster = Alone("Monster1");
		host.Wait(1);
		monster.SendMessage("RestRocketHealth", 10f);
		GameObject.Find("Gates").GetComponent<GatesHealth>().health = 80;
		host.Wait(2);
		// No bars are drawn before anything is clicked, even with a damaged monster and damaged
		// gates.
		Assert.Empty(Engine.Drawn);
		host.Click("Monster1(Clone)");
		Assert.Single(Engine.Drawn, d => d.Value.name == "healthFull");
		Assert.Equal(1, Count("MonsterSelected(Clone)"));
		host.Wait(2);
		host.Click("Gates");
		// Clicking the gates replaces the monster's bar, so only the gates' bar is drawn.
		Assert.Single(Engine.Drawn, d => d.Value.name == "gatesProgressBarFull");
		Assert.Equal(1, Count("BaseSelected(Clone)"));
	}
}
