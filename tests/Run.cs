using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the host does: a fresh engine, the scenes registered, scene 0 started, then
/// frames, presses and messages.
/// </summary>
static class Run
{
	public static void Start()
	{
		Player.Reset();
		typeof(AdsManager).GetField("bannerView", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		AdsManager.BannerId = AdsManager.InterstitialId = null;
		Scenes.Register();
	}

	public static void Scene(int index)
	{
		Start();
		Player.Load(0);
		Player.Frame();
		if (index != 0) Load(index);
	}

	// A level entered from the mode menu in attack (1) or survival (2) mode, as a player does.
	public static void Level(int mode, int scene)
	{
		Scene(1);
		Press(mode == 1 ? "attackStyle" : "survivStyel");
		Load(scene);
	}

	public static void Load(int index)
	{
		Application.LoadLevel(index);
		Frames(2);
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Player.Frame();
	}

	// Presses a button that is on screen and runs the frame that acts on it.
	public static void Press(string name)
	{
		Assert.True(Player.OnScreen(name), name + " is not on screen");
		Player.Press(name);
		if (Player.Frame()) Player.Frame();
	}

	public static void Key()
	{
		Player.PressKey(KeyCode.Escape);
		Player.Frame();
	}

	public static GameObject Obj(string name)
	{
		return Player.Objects.First(g => g.name == name);
	}

	public static T Get<T>(string name) where T : Component
	{
		return Obj(name).GetComponent<T>();
	}

	public static bool Logged(string text)
	{
		return Player.Logged.Any(l => l.Contains(text));
	}

	public static int Count(string prefix)
	{
		return Player.Logged.Count(l => l.StartsWith(prefix));
	}

	public static bool Drawn(string line)
	{
		return Player.Screen.Contains(line);
	}

	public static void NoErrors()
	{
		Assert.DoesNotContain(Player.Logged, l => l.Contains("Exception"));
	}
}
