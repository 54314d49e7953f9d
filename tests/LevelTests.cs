/*
 * Drives Level1 through the shared Playing steps and checks the game's state afterwards: the HUD
 * after the intro, tower prices, upgrades and refunds, pause and speed, camera zoom, classic-mode
 * hints and the FPS text. Each test sets the level or mode, loads the scene, runs game time with
 * host.Wait, then acts through clicks, pinches, taps or key commands. The asserts read shared
 * state such as GlobalVars, game.cash, Time.timeScale, PlayerPrefs and the objects the Engine
 * holds or draws.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A level's intro, towers, pause and speed, camera, hints, FPS.</summary>
public class LevelTests : Playing
{
	static Transform MainCamera { get { return GameObject.Find("MainCamera").transform; } }

	/// <summary>
	/// The distance from the main camera to its parent stands for zoom, so a smaller value means
	/// the view has moved in closer.
	/// </summary>
	static float Zoom { get { return Vector3.Distance(MainCamera.position, MainCamera.parent.position); } }

	[Fact]
	public void TheIntroEndsThenTheHudShowsTheWavesBeginAndZoomWorks()
	{
		GlobalVars.level = 1;
		host.Go("Level1");
		host.Wait(1);
		// One second in, the intro still runs, so neither the cash text nor the pause button
		// exists yet.
		Assert.Null(host.Text("cash"));
		Assert.Null(host.Texture("pausa"));
		// By four seconds the intro has ended: rotation is allowed and the HUD shows the starting
		// cash and wave 1 of 4.
		host.Wait(3);
		Assert.True(GlobalVars.canRotate);
		Assert.Equal(Host.StartCash.ToString(), host.Text("cash"));
		Assert.NotNull(host.Texture("pausa"));
		Assert.Equal("1/4", host.Text("wave"));
		float before = Zoom;
		host.Pinch(300);
		Assert.True(Zoom < before);
	}

	[Fact]
	public void EachKindOfTowerIsBuiltForItsPrice()
	{
		Play();
		game.cash = 1000;
		string[] colours = { "green", "red", "yellow", "blue", "morado" };
		for (int i = 0; i < colours.Length; i++) Build("Base" + (i + 1), colours[i]);
		// The five colours cost 50, 80, 70, 60 and 90 in that order, so 1000 drops to 650.
		Assert.Equal(1000 - 50 - 80 - 70 - 60 - 90, game.cash);
		// Each new tower shows its own full progress bar while it builds, so five builds give five
		// bars.
		Assert.Equal(5, Engine.Drawn.Count(d => d.Value.name == "progressBarFull"));
		// Once a tower stands on Base1, the host can no longer find a point for that base and
		// throws.
		Assert.Throws<System.ArgumentException>(() => host.PointOf("Base1"));
		// After 4.5 seconds every build has finished, including the MagicHouse that the purple
		// option puts up.
		host.Wait(4.5f);
		foreach (string tower in new[] { "Martillo", "Laser", "Catapult", "Arbalet" })
			Assert.True(GameObject.Find(tower).GetComponent<TurretControl>().isReady);
		Assert.True(GameObject.Find("MagicHouse").GetComponent<MagicHouse>().isReady);
	}

	[Fact]
	public void NoTowerWithoutTheCash()
	{
		Play();
		// Green costs 50, so 49 is one short: no Martillo appears and no cash is taken.
		game.cash = 49;
		Build("Base1", "green");
		Assert.Equal(0, Count("Martillo"));
		Assert.Equal(49, game.cash);
	}

	[Fact]
	public void ATowerIsUpgradedThenSoldForItsLevelsValue()
	{
		Play();
		game.cash = 1000;
		Build("Base2", "red");
		host.Wait(4.5f);
		host.Click("Laser");
		int cash = game.cash;
		host.Click("upgrade");
		// Upgrading the Laser to level 2 costs 90 and raises its damage to 200.
		Assert.Equal(cash - 90, game.cash);
		host.Wait(4.5f);
		TurretControl laser = GameObject.Find("Laser").GetComponent<TurretControl>();
		Assert.Equal(2, laser.updateLevel);
		Assert.Equal(200, laser.damage);
		host.Click("Laser");
		cash = game.cash;
		host.Click("sell");
		// The refund is half of everything spent on the tower: (80 + 90) / 2 = 85.
		Assert.Equal(cash + (80 + 90) / 2, game.cash);
		Assert.Equal(0, Count("Laser"));
		host.Click("Base2");
		// After the sale the base offers the red option again, so it is free to build on.
		Assert.NotNull(host.Texture("red"));
	}

	[Fact]
	public void NoUpgradeWhileOneRunsOrPastTheLastLevel()
	{
		Play();
		game.cash = 1000;
		Build("Base1", "green");
		host.Click("Martillo");
		// The tower is still being built, so this upgrade takes no cash and the total stays at
		// 1000 - 50 = 950.
		host.Click("upgrade");
		Assert.Equal(950, game.cash);
		host.Wait(4.5f);
		host.Click("Martillo");
		int cash = game.cash;
		host.Click("upgrade");
		host.Click("Martillo");
		host.Click("upgrade");
		// The second upgrade click comes while the first upgrade runs, so only one charge of 60 is
		// taken.
		Assert.Equal(cash - 60, game.cash);
		host.Wait(4.5f);
		host.Click("Martillo");
		host.Click("upgrade");
		host.Wait(4.5f);
		Assert.Equal(3, GameObject.Find("Martillo").GetComponent<TurretControl>().updateLevel);
		host.Click("Martillo");
		cash = game.cash;
		host.Click("upgrade");
		// Level 3 is the last, so a further upgrade leaves the cash unchanged.
		Assert.Equal(cash, game.cash);
	}

	[Fact]
	public void PauseTogglesMusicAndSoundResumesRestartsAndLeaves()
	{
		Play();
		host.Click("pausa");
		host.Wait(1);
		// Pausing stops game time: timeScale is 0 until the game resumes.
		Assert.Equal(0, UnityEngine.Time.timeScale);
		host.Click("music");
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		host.Click("sound");
		Assert.False(GlobalVars.sound);
		host.Click("resume");
		Assert.Equal(1, UnityEngine.Time.timeScale);
		host.Wait(1);
		host.Run("key escape");
		host.Wait(1);
		// A second escape press undoes the first, so the game ends up running at normal speed.
		host.Run("key escape");
		Assert.Equal(1, UnityEngine.Time.timeScale);
		host.Wait(1);
		host.Click("pausa");
		host.Wait(1);
		game before = GameObject.Find("Turrets").GetComponent<game>();
		host.Click("restart");
		Assert.Equal("Level1", host.Scene);
		// Unity's overloaded == treats a destroyed object as null, so this checks that the restart
		// destroyed the old game component.
		Assert.True(before == null);
		host.Wait(4);
		host.Click("pausa");
		host.Wait(1);
		host.Click("menu");
		Assert.Equal("Levels", host.Scene);
	}

	[Fact]
	public void FastForwardDoublesTheSpeedAndPausingAtTwiceResumesAtTwice()
	{
		Play();
		host.Click("fastforward");
		Assert.Equal(2, UnityEngine.Time.timeScale);
		// The fast-forward button changes its texture to "x2" while the game runs at double speed.
		Assert.Equal("x2", host.Texture("fastforward").texture.name);
		host.Click("pausa");
		host.Wait(1);
		host.Click("resume");
		// Resuming brings back the speed that was set before the pause (2), not 1.
		Assert.Equal(2, UnityEngine.Time.timeScale);
		host.Wait(1);
		host.Click("fastforward");
		Assert.Equal(1, UnityEngine.Time.timeScale);
	}

	[Fact]
	public void CameraZoomsByPinchAndKeysWithinItsLimitsAndDoubleTapResets()
	{
		GlobalVars.level = 1;
		host.Go("Level1");
		host.Wait(1.5f);
		float introX = GameObject.Find("IntroCamera").transform.position.x;
		// The intro camera steps with the spacing's change from frame to frame: 30 pixels a frame
		// gives no step, 260 gives 2.
		host.Pinch(300);
		Assert.Equal(introX, GameObject.Find("IntroCamera").transform.position.x);
		host.Pinch(2600);
		// The 2600-pixel pinch moves the intro camera back by 3 units, compared to three decimal
		// places.
		Assert.Equal(introX - 3, GameObject.Find("IntroCamera").transform.position.x, 3);
		host.Wait(3);
		float start = Zoom;
		for (int i = 0; i < 10; i++) host.Pinch(300);
		// Ten 300-pixel pinches bring the camera about 3 units closer, roughly 0.3 per pinch.
		Assert.InRange(Zoom, start - 3.2f, start - 2.8f);
		// A double tap puts the zoom back to its starting distance.
		host.Tap(2);
		Assert.Equal(start, Zoom, 3);
		// A negative axis value zooms out, so the distance grows past the start.
		host.Run("axis -1");
		host.Wait(1);
		Assert.True(Zoom > start);
	}

	[Fact]
	public void Level1ShowsItsHintsInClassicMode()
	{
		Play();
		Assert.Equal(1, Count("Mano(Clone)"));
		Assert.Equal(1, Count("StartHelp(Clone)"));
		Assert.Equal(1, Count("BaseHelp"));
		game.cash = 1000;
		Build("Base1", "red");
		// Building a tower removes the base hint, and the later hints follow at the waits below.
		Assert.Equal(0, Count("BaseHelp"));
		host.Wait(0.1f);
		Assert.Equal(1, Count("MagicHelp(Clone)"));
		host.Wait(4.5f);
		Assert.Equal(1, Count("UpgradeHelp(Clone)"));
		Assert.Equal(1, Count("CastleHelp(Clone)"));
		host.Wait(6);
		Assert.Equal(1, Count("Zoom(Clone)"));
		host.Wait(5);
		host.Pinch(300);
		host.Wait(10);
		Assert.Equal(1, Count("Tap(Clone)"));
	}

	[Fact]
	public void NoHintsOutsideClassicMode()
	{
		Play(2);
		// Mode 2 shows none of the three hints that classic mode (mode 1) shows at the start.
		Assert.Equal(0, Count("Mano(Clone)") + Count("StartHelp(Clone)") + Count("BaseHelp"));
	}

	[Fact]
	public void TheCounterShowsFramesPerSecond()
	{
		Play();
		// The counter's text carries two decimals.
		Assert.Equal("50.00", host.Text("FPS"));
	}
}
