/*
 * Checks the main menu (scene 0) and the mode menu (scene 1) through Run. It covers sound and
 * music settings kept as the strings True and False in PlayerPrefs, the escape prompt, and how L
 * and BL keys unlock attack and survival level buttons, each loading the scene one above its level
 * number.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SettingsAreNormalisedAndToggledWithMusicFollowing()
	{
		Run.Start();
		// An unknown value is written back as True, while False is kept and turns the menu music
		// off.
		PlayerPrefs.SetString("SoundOn", "maybe");
		PlayerPrefs.SetString("MusicOn", "False");
		Player.Load(0);
		Player.Frame();
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.False(Run.Get<AudioSource>("MainManu").enabled);

		Run.Press("soundOnStyle");
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		// A frame runs so the off button is drawn before it is pressed.
		Player.Frame();
		Run.Press("soundOffStyle");
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));

		Run.Press("musicOffStyle");
		Player.Frame();
		Assert.True(Run.Get<AudioSource>("MainManu").enabled);
	}

	[Fact]
	public void PlayLoadsTheModeMenu()
	{
		Run.Scene(0);
		Run.Press("playStyle");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Player.OnScreen("attackStyle"));
	}

	[Fact]
	public void HelpOpensTheStorePage()
	{
		Run.Scene(0);
		Run.Press("helpStyle");
		Assert.True(Run.Logged("OpenURL https://play.google.com/store/apps/details?id=com.example.sampleapp"));
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void EscapeFreezesTheMenuNoReloadsAndYesQuits()
	{
		Run.Scene(0);
		MainManu menu = Run.Get<MainManu>("MainManu");
		Run.Key();
		Assert.Equal(0, Time.timeScale);
		Assert.False(Player.OnScreen("playStyle"));
		Assert.False(Run.Get<AudioSource>("MainManu").enabled);

		Run.Press("noStyle");
		// The old component reads null because Unity's == treats destroyed objects as null, which
		// shows the menu was reloaded.
		Assert.True(menu == null);
		Assert.False(Run.Get<MainManu>("MainManu").isEscapeClicked);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Player.Quit);

		Run.Key();
		Run.Press("YesStyel");
		Assert.True(Player.Quit);
	}
}

public class ModeMenuTests
{
	[Fact]
	public void AttackModeUnlocksLevelsByTheLKeys()
	{
		Run.Scene(1);
		Run.Press("attackStyle");
		Assert.Equal(1, PlayerPrefs.GetInt("Mode"));
		Assert.True(Player.OnScreen("Alevel1Style"));
		Assert.False(Player.OnScreen("Alevel2Style"));
		Assert.True(Run.Drawn("Texture AlockText1 (0, 0, 0, 0)"));

		// BL2 leaves the attack level 2 button hidden, while L3 unlocks level 3, which loads scene
		// 4.
		PlayerPrefs.SetInt("BL2", 1);
		PlayerPrefs.SetInt("L3", 1);
		Player.Frame();
		Assert.False(Player.OnScreen("Alevel2Style"));
		Run.Press("Alevel3Style");
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void AttackLevelOneLoadsSceneTwo()
	{
		Run.Scene(1);
		Run.Press("attackStyle");
		Run.Press("Alevel1Style");
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Run.Logged("Attack level 1"));
	}

	[Fact]
	public void SurvivalModeUnlocksLevelsByTheBLKeys()
	{
		Run.Scene(1);
		Run.Press("survivStyel");
		Assert.Equal(2, PlayerPrefs.GetInt("Mode"));
		Assert.False(Player.OnScreen("Slevel5Style"));
		Assert.True(Run.Drawn("Texture lockText4 (0, 0, 0, 0)"));

		// With L5 and BL5 both set, the lock for level 5 is gone and its button loads scene 6.
		PlayerPrefs.SetInt("L5", 1);
		PlayerPrefs.SetInt("BL5", 1);
		Player.Frame();
		Assert.False(Run.Drawn("Texture lockText4 (0, 0, 0, 0)"));
		Run.Press("Slevel5Style");
		Assert.Equal(6, Application.loadedLevel);
	}

	[Fact]
	public void BackShowsAStartAppAdAndMenuLoadsTheMainMenu()
	{
		Run.Scene(1);
		Run.Press("attackStyle");
		Run.Press("AbackStyle");
		// Each back press adds one ad log line.
		Assert.Equal(1, Run.Count("StartApp ad shown"));
		Run.Press("survivStyel");
		Run.Press("SBackStyle");
		Assert.Equal(2, Run.Count("StartApp ad shown"));
		Run.Press("manuStyle");
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
