/*
 * Xunit tests that load one scene by index through Play.Load and drive it with the same button
 * methods and Program helpers the example run uses. They then check which panels are active, what
 * PlayerPrefs holds and which scene Application.loadedLevel reports. Control() reads whether the
 * player's FirstPersonController is enabled, which the tests use as "the user can move". Boss()
 * finds the Level object again on each call, because a reload replaces it. PlayerPrefs and
 * Engine.Quit are not reset between loads, so tests set whatever they read before asserting.
 */
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class GameTests {
	static bool Control() => GameObject.FindWithTag("Player").GetComponent<FirstPersonController>().enabled;
	static Level Boss() => Program.Find<Level>("Level");

	[Fact]
	public void IntroRampRisesToZeroAndFallsBackThenLoadsTheMenu() {
		Play.Load(0);
		var gray = Program.Find<Grayscale>("Intro");
		var seen = new List<float>();
		// The lambda samples rampOffset on every check Until makes, including its final one, so
		// seen runs from the first frame until the menu is loaded.
		Assert.True(Program.Until(() => { seen.Add(gray.rampOffset); return Application.loadedLevel == 1; }));
		Assert.Equal(-1, seen[0]);
		Assert.InRange(seen.Max(), 0, 0.02f);
		// The last sample is taken after the menu loads, so the ramp must be back near -1 by then.
		Assert.InRange(seen[^1], -1.02f, -0.98f);
	}

	[Fact]
	public void MenuSwapsItsPanelsAndQuits() {
		Play.Load(1);
		var menu = Program.Find<Menu>("Menu");
		menu.Starts();
		Assert.True(menu.Level.activeSelf && !menu.startic.activeSelf);
		menu.back();
		Assert.True(!menu.Level.activeSelf && menu.startic.activeSelf);
		// Engine.Quit is static and Main may already have set it, so it is cleared first for the
		// assertion to show this call's effect.
		Engine.Quit = false;
		menu.Exits();
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void LevelSelectShowsSavedStarsAndOpensOnceEnoughAreWon() {
		Play.Load(1);
		var first = Program.Find<LevelButton>("Level 1");
		var second = Program.Find<LevelButton>("Level 2");
		Assert.Equal(AdPosition.Bottom, BannerView.Last.Position);
		Assert.NotNull(BannerView.Last.Request);
		// The "Level 1" button's key is "Level2", the key scene 2's Level writes; with 1 saved,
		// the first two stars show and level 2 stays crossed.
		PlayerPrefs.SetInt(first.nameLevelLoad, 1);
		Engine.Frames(2);
		Assert.Equal(new[] { true, true, false, false }, first.stars.Select(s => s.activeSelf));
		Assert.True(second.krest.activeSelf);
		// While locked, the click leaves scene 1 loaded.
		second.LevelLoading();
		Engine.Frame();
		Assert.Equal(1, Application.loadedLevel);
		// With 3 saved, the value reaches level 2's openInt of 3, so its cross hides and the click
		// loads its Nomer, scene 3.
		PlayerPrefs.SetInt(first.nameLevelLoad, 3);
		Engine.Frames(2);
		Assert.All(first.stars, s => Assert.True(s.activeSelf));
		Assert.False(second.krest.activeSelf);
		second.LevelLoading();
		Engine.Frame();
		Assert.Equal(second.Nomer, Application.loadedLevel);
	}

	[Fact]
	public void LightButtonPromptsWhileThePlayerStandsInItAndStartsACycle() {
		Play.Load(3);
		Boss().ButtonStart();
		Program.Walk(-15, 25);
		Assert.True(Program.Shown("Press prompt"));
		Program.Walk(0, 30);
		Assert.False(Program.Shown("Press prompt"));
		Program.Find<Svet_Button>("Svet_Button").AcviveSvetofor();
		Engine.Frame();
		Assert.True(Program.Find<Svetofor>("Svetofor").Reg);
	}

	[Fact]
	public void LevelRunStartsPausesContinuesEndsAndRestarts() {
		Play.Load(2);
		Level level = Boss();
		Assert.False(Control());
		level.ButtonStart();
		Assert.True(Control() && !level.starts.activeSelf && level._pauseButton.activeSelf);
		level.Pause();
		Engine.Frame();
		Assert.True(!Control() && level._pauseObject.activeSelf);
		level.Continue();
		Engine.Frame();
		Assert.True(Control() && !level._pauseObject.activeSelf);
		// Moving the player onto the Level object puts it inside the radius-15 end trigger without
		// walking.
		GameObject.FindWithTag("Player").transform.position = level.transform.position;
		Engine.Frame();
		Assert.True(!Control() && level.End.activeSelf);
		level.Restart();
		Engine.Frame();
		// Restart reloads scene 2, so a fresh Level is found.
		Assert.NotSame(level, Boss());
		Assert.Equal(2, Application.loadedLevel);
	}

	// Crosses level 3 on green, straight over the zebra or off it to the left.
	static Level Cross(float x) {
		// The button is pressed straight away, so the light cycle starts before the walk to z -45
		// through the end trigger.
		Play.Load(3);
		Boss().ButtonStart();
		Program.Find<Svet_Button>("Svet_Button").AcviveSvetofor();
		Program.Walk(x, -45);
		Assert.True(Boss().End.activeSelf);
		return Boss();
	}

	[Fact]
	public void CrossingOnGreenByTheZebraGivesThreeStarsAndFurtherSavesThem() {
		Level level = Cross(0);
		Assert.True(level.Zvezda_3.activeSelf && level.Otlicno.activeSelf && level.OpenNevLevel.activeSelf && !level.error.activeSelf);
		level.Further();
		Engine.Frame();
		Assert.Equal(3, PlayerPrefs.GetInt(level.Namelevel));
		// Level 3's nube is 1, so Further returns to the menu.
		Assert.Equal(level.nube, Application.loadedLevel);
	}

	[Fact]
	public void CrossingOffTheZebraGivesTwoStarsWithError3AndMenuSavesThemKeepingABetterBest() {
		// A walk along x -12 passes 12 from the zebra at the origin, outside its radius of 3.
		Level level = Cross(-12);
		Assert.True(level.Zvezda_2.activeSelf && !level.Zvezda_3.activeSelf && level.error.activeSelf && level.error_3.activeSelf);
		level.Menu();
		Engine.Frame();
		Assert.Equal(2, PlayerPrefs.GetInt(level.Namelevel));
		Assert.Equal(1, Application.loadedLevel);
		// With 3 already stored, a second Menu call from this 2-star run leaves 3 in place.
		PlayerPrefs.SetInt(level.Namelevel, 3);
		level.Menu();
		Assert.Equal(3, PlayerPrefs.GetInt(level.Namelevel));
	}

	[Fact]
	public void ACarHittingThePlayerStopsControlAndShowsTheDeadPanel() {
		Play.Load(2);
		Boss().ButtonStart();
		// The player is dropped on the z 5 lane between the spawner at x 150 and the light, in the
		// cars' path.
		GameObject.FindWithTag("Player").transform.position = new Vector3(100, 0, 5);
		Assert.True(Program.Until(() => Program.Shown("Dead panel")));
		Assert.True(!Control() && !Boss()._pauseButton.activeSelf);
	}
}
