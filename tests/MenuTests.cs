/*
 * Walks the front end from the splash through the menu, level select, popups and loading screen,
 * driving a Host and checking scene names, textures, GlobalVars, PlayerPrefs and the objects the
 * Engine holds. Parallel test runs are switched off for the whole assembly because these tests
 * share static state such as GlobalVars, PlayerPrefs and the Engine's object list. Most tests
 * first seed level stars through OpenLevels and then click through one screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>From the splash to a level's loading, through the host's scenes.</summary>
public class MenuTests
{
	/// <summary>
	/// xUnit creates a new class instance for each test, so each test gets its own Host.
	/// </summary>
	readonly Host host = new Host();

	/// <summary>
	/// Names must match exactly, so instantiated prefabs are counted under their "(Clone)" names.
	/// </summary>
	static int Count(string name) { return Engine.Objects.Count(g => g.name == name); }

	void OpenLevels(params int[] stars)
	{
		// Stars go into the prefs keys Level1, Level2 and so on, so (3, 4, 0) sets Level1=3,
		// Level2=4 and Level3=0.
		for (int i = 0; i < stars.Length; i++) PlayerPrefs.SetInt("Level" + (i + 1), stars[i]);
		host.Go("Levels");
		host.Wait(3);
	}

	[Fact]
	public void SplashPlaysItsFramesThenOpensTheMenu()
	{
		host.Start();
		Assert.Equal("beat1", host.Texture("Logo").texture.name);
		host.Wait(1);
		// Within one second the logo has reached its last frame, beat plus LogoFrames.
		Assert.Equal("beat" + Host.LogoFrames, host.Texture("Logo").texture.name);
		host.Wait(3.5f);
		Assert.Equal("Menu", host.Scene);
	}

	[Fact]
	public void MainMenuOpensAndClosesTheCreditsPlaysAndQuits()
	{
		host.Go("Menu");
		host.Wait(3.5f);
		host.Click("credits");
		host.Wait(1);
		Assert.NotNull(host.Texture("cerrar"));
		host.Click("cerrar");
		Assert.Equal(0, Count("Credits(Clone)"));
		host.Run("key escape");
		// Escape in the main menu only requests a quit, so the scene stays and the play button
		// still works.
		Assert.True(Engine.QuitRequested);
		host.Click("play");
		Assert.Equal("Levels", host.Scene);
	}

	[Fact]
	public void LevelSelectShowsUnlockedLevelsWithTheirMarksAndOpensTheirPopup()
	{
		OpenLevels(3, 4, 0);
		Assert.NotNull(host.Texture("level2"));
		// Level3 holds 0, so it gets no button.
		Assert.Null(host.Texture("level3"));
		Assert.Equal(1, Count("Victory3(Clone)"));
		// Of the values 3, 4 and 0, only the 3 produces a Victory mark, and exactly one such
		// object exists.
		Assert.Equal(1, Engine.Objects.Count(g => g.name.StartsWith("Victory")));
		host.Click("level2");
		Assert.Equal(1, Count("help(Clone)"));
		Assert.Equal(2, GlobalVars.level);
	}

	[Fact]
	public void LevelSelectLinksGiveExtraGoldAndBackAndEscapeLeave()
	{
		OpenLevels();
		host.Click("facebook");
		// Clicking the link stores an ExtraGold factor of 1.2 and logs the opened page.
		Assert.Equal(1.2f, PlayerPrefs.GetFloat("ExtraGold"));
		Assert.StartsWith("Opened http://www.facebook.com/", Engine.Log.Last());
		host.Run("key escape");
		Assert.Equal("Menu", host.Scene);
		OpenLevels();
		host.Click("back");
		Assert.Equal("Menu", host.Scene);
	}

	[Fact]
	public void AnAdvicePopupShowsOnlyOnce()
	{
		OpenLevels(3, 3, 3, 4);
		Assert.Equal(1, Count("Rateit(Clone)"));
		host.Click("cancel");
		Assert.Equal(0, Count("Rateit(Clone)"));
		OpenLevels();
		// Once cancelled, the rate popup does not appear again when the screen reopens.
		Assert.Equal(0, Count("Rateit(Clone)"));
		PlayerPrefs.SetInt("Level9", 2);
		OpenLevels();
		Assert.Equal(1, Count("Congrat(Clone)"));
	}

	[Fact]
	public void APressDraggedOffAButtonDoesNothing()
	{
		OpenLevels();
		host.Press("level1");
		// The press starts on one button and ends on another, so neither opens its popup.
		host.Release("enciclop");
		host.Wait(1);
		Assert.Equal(0, Count("help(Clone)") + Count("enciclopedia(Clone)"));
	}

	[Fact]
	public void EncyclopediaShowsAnEntryAndCloses()
	{
		OpenLevels();
		host.Click("enciclop");
		host.Wait(1);
		host.Click("hammer");
		Assert.Equal("hammerDesc", host.Texture("desc").texture.name);
		host.Click("x");
		Assert.Equal(0, Count("enciclopedia(Clone)"));
	}

	[Fact]
	public void LevelPopupChoosesModeAndDifficultyClosesAndPlays()
	{
		OpenLevels();
		host.Click("level1");
		host.Wait(1);
		// Mode and difficulty each cycle through 1 to 3 and wrap at both ends, and the mode
		// description texture follows the mode.
		host.Click("modeNext");
		Assert.Equal(2, GlobalVars.mode);
		Assert.Equal("timedDesc", host.Texture("desc").texture.name);
		host.Click("difficultyNext");
		Assert.Equal(3, GlobalVars.difficulty);
		host.Click("close");
		Assert.Equal(0, Count("help(Clone)"));
		host.Click("level1");
		host.Wait(1);
		host.Click("play");
		Assert.Equal("Loading", host.Scene);
	}

	[Fact]
	public void CarouselsWrapBothWays()
	{
		OpenLevels();
		host.Click("level1");
		host.Wait(1);
		host.Click("modePrevios");
		Assert.Equal(3, GlobalVars.mode);
		Assert.Equal("mode3", host.Texture("modeMode").texture.name);
		host.Click("modeNext");
		Assert.Equal(1, GlobalVars.mode);
		Assert.Equal("classicDesc", host.Texture("desc").texture.name);
		host.Click("difficultyNext");
		host.Click("difficultyNext");
		Assert.Equal(1, GlobalVars.difficulty);
		host.Click("difficultyPrevios");
		Assert.Equal(3, GlobalVars.difficulty);
	}

	[Fact]
	public void LoadingShowsATipThenLoadsTheChosenLevel()
	{
		GlobalVars.level = 1;
		host.Go("Loading");
		Assert.StartsWith("tip", host.Texture("tip").texture.name);
		float start = UnityEngine.Time.time;
		while (host.Scene == "Loading" && UnityEngine.Time.time < start + 7) host.Wait(0.02f);
		Assert.Equal("Level1", host.Scene);
		// The loading screen waits between 5 and 5.7 seconds before the level scene opens.
		Assert.InRange(UnityEngine.Time.time - start, 5f, 5.7f);
	}
}
