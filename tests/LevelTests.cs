/*
 * Drives the levels through Run: each test enters a level from the mode menu in attack (1) or
 * survival (2) mode, then checks spawned enemies, the pause and escape menus, HUD drawing, both
 * ways a level ends, and the unlock keys written to PlayerPrefs on completion. Components are
 * looked up by object name again on every access, so reads after a reload see the new scene.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Both properties read the same DinoMaster object, and Run.Obj searches Player.Objects on each
	/// call, so no stale component survives a scene reload.
	/// </summary>
	static LevelCmpltGmOverDino Hud { get { return Run.Get<LevelCmpltGmOverDino>("DinoMaster"); } }
	static DinoMaster Master { get { return Run.Get<DinoMaster>("DinoMaster"); } }

	static void KillAll()
	{
		// Object.Destroy takes effect at the end of the frame, so two frames are run to let the
		// level notice that no Enemy remains.
		foreach (var dino in GameObject.FindGameObjectsWithTag("Enemy")) Object.Destroy(dino);
		Run.Frames(2);
	}

	[Fact]
	public void LevelOneSetsItselfUpByItsSceneIndex()
	{
		Run.Level(1, 2);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Enemy").Length);
		Assert.Equal(90, Master.totaltime);
		Assert.Equal(3, Run.Get<CarAI>("Truck").speed);
		Assert.False(Run.Obj("Canvas").activeInHierarchy);
		Assert.True(Run.Get<AudioSource>("DinoMaster").enabled);
		Run.NoErrors();
	}

	[Fact]
	public void LaterScenesSpawnMoreDinosAndSceneSevenKeepsItsOwnValues()
	{
		Run.Level(2, 6);
		Assert.Equal(8, GameObject.FindGameObjectsWithTag("Enemy").Length);
		Assert.Equal(6, Master.CareSpeed);
		// Scene 7 is loaded directly from scene 6 without the mode menu, yet it still has eight
		// enemies and its own total time of 160.
		Run.Load(7);
		Assert.Equal(8, GameObject.FindGameObjectsWithTag("Enemy").Length);
		Assert.Equal(160, Master.totaltime);
	}

	[Fact]
	public void PauseFreezesTimeHidesControlsShowsOneAdAndResumes()
	{
		Run.Level(1, 2);
		Run.Press("pauseStyle");
		Assert.Equal(0, Time.timeScale);
		Assert.False(Run.Obj("Player").activeInHierarchy);
		Assert.False(Run.Get<TouchController>("CF-FPP").enabled);
		// The ad log line is counted again after three more frames to show that pausing logs it
		// once, not once per frame.
		Assert.Equal(1, Run.Count("Unity Ads shown"));
		Run.Frames(3);
		Assert.Equal(1, Run.Count("Unity Ads shown"));

		Run.Press("ResumeStyle");
		Player.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.True(Run.Obj("Player").activeInHierarchy);
		Assert.True(Run.Get<TouchController>("CF-FPP").enabled);
		Assert.True(Player.OnScreen("pauseStyle"));

		Run.Press("pauseStyle");
		Run.Press("RestartStyel");
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(Master.isPauseClicked);
		Run.Press("pauseStyle");
		Run.Press("MainMenuStyel");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void EscapeOpensTheQuitMenu()
	{
		Run.Level(1, 2);
		Run.Key();
		Assert.Equal(0, Time.timeScale);
		Assert.False(Run.Get<AudioSource>("Truck").enabled);
		Assert.False(Player.OnScreen("pauseStyle"));
		Run.Key();
		Assert.True(Run.Obj("Player").activeInHierarchy);
		Assert.True(Run.Get<TouchController>("CF-FPP").enabled);
		Assert.True(Run.Get<AudioSource>("Truck").enabled);
		Run.Key();
		DinoMaster before = Master;
		Run.Press("noStyle");
		// Unity's overloaded == treats a destroyed component as null, so this proves that noStyle
		// reloaded the scene.
		Assert.True(before == null);
		Assert.True(Run.Obj("Player").activeInHierarchy);
		Run.Key();
		Run.Press("YesStyel");
		Assert.True(Player.Quit);
	}

	[Fact]
	public void HudShowsDinosLeftAndTimeInSurvivalOrHealthInAttack()
	{
		Run.Level(2, 2);
		Assert.True(Run.Drawn("Label Dinos Left: 3 (0, 0, 0, 0)"));
		Assert.True(Run.Drawn("Label Time Left: 90 (0, 0, 0, 0)"));
		Assert.False(Run.Drawn("Texture healthText (20, 20, 200, 20)"));

		Run.Level(1, 2);
		Assert.True(Run.Drawn("Texture healthText (20, 20, 200, 20)"));
		Assert.DoesNotContain(Player.Screen, l => l.StartsWith("Label Time Left"));
	}

	[Fact]
	public void SurvivalEndsWhenTheTimerRunsOut()
	{
		Run.Level(2, 2);
		// The survival timer is cut to 1.5 so that 31 frames run it out.
		Hud.TotalTime = 1.5f;
		Run.Frames(31);
		Assert.True(Hud.GameOver);
		Assert.Equal(0, Time.timeScale);
		Assert.False(Run.Obj("gun").activeInHierarchy);
		Assert.Equal(1, Run.Count("Heyzap video shown"));
		Assert.True(Player.OnScreen("restartStyle"));
		Run.Press("mainMenuStyle");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void AttackEndsOnlyWhenHealthGoesBelowZero()
	{
		Run.Level(1, 2);
		// Width 0 is the boundary: the game does not end until the width goes below zero.
		Hud.healthR.width = 0;
		Run.Frames(2);
		Assert.False(Hud.GameOver);
		Hud.healthR.width = -1;
		Player.Frame();
		Assert.True(Hud.GameOver);
		Run.Press("restartStyle");
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(Hud.GameOver);
	}

	[Fact]
	public void CompletingALevelUnlocksTheNextAndNextLevelLoadsIt()
	{
		Run.Level(1, 2);
		KillAll();
		Assert.True(Hud.Complt);
		// Attack completion of scene 2 sets L2 and leaves BL2 at 0, while survival sets the BL key
		// instead, as the next test checks.
		Assert.Equal(1, PlayerPrefs.GetInt("L2"));
		Assert.Equal(0, PlayerPrefs.GetInt("BL2"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Run.Count("Unity Ads shown"));
		Run.Press("nextLevelStyle");
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void SurvivalCompletionSetsBLKeysAndSceneSixGoesToSeven()
	{
		Run.Level(2, 5);
		KillAll();
		Assert.Equal(1, PlayerPrefs.GetInt("BL5"));
		Assert.Equal(0, PlayerPrefs.GetInt("L5"));
		Run.Press("mainMenuStyle1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		// Completing scene 6 loads scene 7 without any button press.
		Run.Load(6);
		KillAll();
		Assert.Equal(7, Application.loadedLevel);
	}
}
