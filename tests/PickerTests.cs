/*
 * Exercises the animal picker in scene 8 through Run: next and previous step through Bear, Boar
 * and Wolf, wrapping at both ends, store the choice in the Enemy key and play its sound while
 * SoundOn allows. go_for_hunt opens a level grid for each animal with its own unlock keys, and
 * escape brings up a prompt.
 */
using UnityEngine;
using Xunit;

public class PickerTests
{
	static void Active(string animal)
	{
		// Exactly the named animal must be active, and the other two must be inactive.
		foreach (string name in new[] { "Bear", "Boar", "Wolf" })
			Assert.Equal(name == animal, Run.Obj(name).activeInHierarchy);
	}

	static float CameraTo(string animal)
	{
		return Vector3.Distance(Run.Obj("Camera").transform.position, Run.Obj(animal).transform.position);
	}

	[Fact]
	public void NextShowsTheBoarStoresItAndTheCameraClosesIn()
	{
		Run.Scene(8);
		Active("Bear");
		Assert.Equal(1, Run.Count("PlayOneShot BearSound"));
		Run.Press("next");
		Player.Frame();
		Active("Boar");
		Assert.Equal(2, PlayerPrefs.GetInt("Enemy"));
		Assert.Equal(1, Run.Count("PlayOneShot BoarSound"));
		float before = CameraTo("Boar");
		// The camera moves toward the chosen animal over frames, so the distance after 60 frames
		// is smaller.
		Run.Frames(60);
		Assert.True(CameraTo("Boar") < before);
	}

	[Fact]
	public void AnimalNumberWrapsBothWaysAndTheCallFollowsSoundOn()
	{
		Run.Scene(8);
		Run.Press("previous");
		Player.Frame();
		Active("Wolf");
		Assert.Equal(3, PlayerPrefs.GetInt("Enemy"));
		Run.Press("next");
		Player.Frame();
		Active("Bear");

		PlayerPrefs.SetString("SoundOn", "False");
		// The log is cleared so that only calls from the next three frames count, and with SoundOn
		// set to False none may play.
		Player.Logged.Clear();
		Run.Frames(3);
		Assert.False(Run.Logged("PlayOneShot"));
	}

	[Fact]
	public void GoForHuntShowsTheChosenAnimalsGridAndLevelOneLoadsSceneTwo()
	{
		Run.Scene(8);
		Run.Press("go_for_hunt");
		Player.Frame();
		Assert.True(Player.OnScreen("L1"));
		Assert.True(Player.OnScreen("Locekd"));
		Assert.False(Player.OnScreen("L2"));
		Run.Press("L1");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("Enemy"));
	}

	[Fact]
	public void EachGridHasItsOwnUnlockKeysAndBackReturnsToThePicker()
	{
		Run.Scene(8);
		// L2 is set but BL2 stays hidden, so the Boar grid reads only BL keys, and BL6 unlocks the
		// BL6 button, which loads scene 7.
		PlayerPrefs.SetInt("L2", 1);
		PlayerPrefs.SetInt("BL6", 1);
		Run.Press("next");
		Run.Press("go_for_hunt");
		Player.Frame();
		Assert.True(Player.OnScreen("BL1"));
		Assert.False(Player.OnScreen("BL2"));
		Run.Press("Back");
		Player.Frame();
		Assert.True(Player.OnScreen("go_for_hunt"));
		Assert.Equal(2, Run.Count("PlayOneShot BoarSound"));
		Run.Press("go_for_hunt");
		Player.Frame();
		Run.Press("BL6");
		Assert.Equal(7, Application.loadedLevel);
	}

	[Fact]
	public void EscapePromptFreezesNoReloadsYesQuitsAndMainMenuLoadsSceneZero()
	{
		Run.Scene(8);
		Assert.True(Run.Logged("PlayOneShot music"));
		Run.Press("next");
		Run.Key();
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Run.Press("no");
		Player.Frame();
		// animalNum reads 1 for the Boar while the Enemy key holds 2.
		Assert.Equal(1, Run.Get<level_Selection>("Camera").animalNum);
		Assert.False(Run.Get<level_Selection>("Camera").isEscapeClickd);
		Assert.Equal(1, Time.timeScale);

		Run.Press("main_manu");
		Assert.Equal(0, Application.loadedLevel);
		Run.Load(8);
		Run.Key();
		Run.Press("yes");
		Assert.True(Player.Quit);
	}
}
