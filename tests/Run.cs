using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the host does: a fresh engine, the scenes registered, a scene loaded.
/// </summary>
static class Run
{
	public static void Scene(int index)
	{
		Player.Reset();
		Scenes.Register();
		Player.Load(0);
		Player.Frame();
		if (index != 0) Load(index);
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

	public static T Get<T>(string name) where T : Component
	{
		return Player.Objects.First(g => g.name == name).GetComponent<T>();
	}
}
