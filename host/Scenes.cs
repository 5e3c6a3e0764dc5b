/*
 * Builds the scenes and prefabs in code. Register adds eleven scenes in build order: Menu 0, Mode
 * 1, Level1 to Level6 at 2 to 7, Animals 8, Boars 9 and Soldiers 10. It then adds the prefabs that
 * Resources.Load finds by path. Each scene method runs inside Player.Load after the old scene is
 * cleared, and makes objects with the names, tags, positions and components the scripts look up.
 * Make builds one object at the root or under a parent, and its longer form also sets the tag and
 * position.
 */
using RAIN.Core;
using UnityEngine;

/// <summary>
/// The scenes in build order and the prefabs under Resources, with the names, tags and links that
/// the scripts look up: the part the Unity editor's scene files play.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Player.AddScene("Menu", Menu);
		Player.AddScene("Mode", () => Make("selection").AddComponent<AudioSource>().gameObject.AddComponent<selection>());
		for (int level = 1; level <= 6; level++) Player.AddScene("Level" + level, DinoLevel);
		Player.AddScene("Animals", Animals);
		Player.AddScene("Boars", Boars);
		Player.AddScene("Soldiers", Soldiers);

		for (int n = 1; n <= 5; n++)
		{
			GameObject dino = Player.Prefab("Dino" + n);
			dino.tag = "Enemy";
			dino.AddComponent<got_hin>();
			dino.AddComponent<Animation>();
			// Dino1 and Dino4 get Dino1_AI, Dino2 and Dino5 get dino2AI, and Dino3 gets dino6AI.
			if (n % 3 == 1) dino.AddComponent<Dino1_AI>();
			else if (n % 3 == 2) dino.AddComponent<dino2AI>();
			else dino.AddComponent<dino6AI>();
		}
		GameObject marine = Player.Prefab("_prefabs/Marine");
		// The behaviour tree's part: the player is in sight.
		Make("Rig", marine.transform).AddComponent<AIRig>().AI.WorkingMemory.SetItem("isAtt", true);
		Make("Rifle", marine.transform).AddComponent<Attacking>();
		GameObject bullet = Player.Prefab("_prefabs/bullet");
		bullet.tag = "Bullet";
		bullet.AddComponent<BulletMove>();
		// These three have no components. They exist so that loading their paths gives an object,
		// not null.
		Player.Prefab("_prefabs/Muzzle");
		Player.Prefab("_prefabs/BloodSplatEffect");
		Player.Prefab("Soldier_rag");
	}

	static GameObject Make(string name, Transform parent = null)
	{
		var g = new GameObject(name);
		g.transform.parent = parent;
		return g;
	}

	static GameObject Make(string name, string tag, float x, float y, float z)
	{
		GameObject g = Make(name);
		g.tag = tag;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static void Menu()
	{
		Make("MainManu").AddComponent<AudioSource>().gameObject.AddComponent<MainManu>();
		GameObject ads = Make("AdsManager");
		ads.AddComponent<AdsManager>();
		ads.AddComponent<ShowAds>();
		Make("LoadingAdds").AddComponent<LoadingAdds>();
		Make("Logo").AddComponent<rotate>();
		GameObject button = Make("MoreGames");
		button.AddComponent<dfControl>();
		button.AddComponent<ButtonEvents>();
	}

	static void DinoLevel()
	{
		GameObject player = Make("Player", "Player", 150, 0, 150);
		player.AddComponent<MouseLook>();
		GameObject gun = Make("gun", player.transform);
		Make("Main Camera").AddComponent<ColorCorrectionEffect>().shader = new Shader { name = "Hidden/Color Correction Effect" };

		GameObject touch = Make("CF-FPP", "CF-FPP", 0, 0, 0);
		var controller = touch.AddComponent<TouchController>();
		controller.sticks = new[] { new TouchStick() };
		controller.zones = new[] { new TouchZone(), new TouchZone(), new TouchZone(), new TouchZone(), new TouchZone() };
		touch.AddComponent<testdamage>().ctrl = controller;

		GameObject truck = Make("Truck", "Truck", 30, 0, 10);
		truck.AddComponent<AudioSource>();
		truck.AddComponent<CarAI>();
		// Waypoints as x, z pairs: R1 at (30, 30), R2 (270, 30), R3 (290, 150), R4 (270, 270), R5
		// (30, 270) and R6 (10, 150), each tagged with its own name.
		var route = new[] { 30, 30, 270, 30, 290, 150, 270, 270, 30, 270, 10, 150 };
		for (int r = 0; r < 6; r++) Make("R" + (r + 1), "R" + (r + 1), route[2 * r], 0, route[2 * r + 1]);
		var targets = new[] { 100, 100, 200, 100, 200, 200, 100, 200, 60, 150 };
		for (int t = 0; t < 5; t++) Make("target" + (t + 1), "target" + (t + 1), targets[2 * t], 0, targets[2 * t + 1]);
		// A grid of six columns 44 apart and rows 66 apart, starting at (40, 40). For example
		// SpawnPoint_8, with s = 7, is at (84, 0, 106).
		for (int s = 0; s < 22; s++)
			Make("SpawnPoint_" + (s + 1), "Untagged", 40 + s % 6 * 44, 0, 40 + s / 6 * 66).AddComponent<DrawGizmozz>();
		Make("Canvas");

		GameObject master = Make("DinoMaster");
		var dinoMaster = master.AddComponent<DinoMaster>();
		var hud = master.AddComponent<LevelCmpltGmOverDino>();
		master.AddComponent<AudioSource>();
		// AddComponent has already run DinoMaster's Awake, so these values reach only Start and
		// later calls.
		dinoMaster.player = player;
		// The last level's values; the script sets its own for scenes 2 to 6.
		dinoMaster.totalDinoInLevel = 8;
		dinoMaster.totaltime = 160;
		dinoMaster.CareSpeed = 6;
		hud.playerGun = gun;
		hud.healthBarR = hud.healthR = new Rect(20, 20, 200, 20);
	}

	static void Animals()
	{
		GameObject camera = Make("Camera", "MainCamera", 0, 5, -20);
		camera.AddComponent<AudioSource>();
		camera.AddComponent<level_Selection>().LevlSkin.customStyles = new[] { new GUIStyle { name = "button" } };
		Make("Bear", "BEAR", -20, 0, 40);
		Make("Boar", "BOAR", 0, 0, 40);
		Make("Wolf", "WOLF", 20, 0, 40);
	}

	static void Boars()
	{
		Make("GameMaster", "GameMaster", 0, 0, 0).AddComponent<GameMaster>();
		var spots = new[] { 55, 160, 75, 200, 85, 215 };
		for (int b = 0; b < 3; b++)
		{
			GameObject boar = Make("Boar" + (b + 1), "BOAR", spots[2 * b], 0, spots[2 * b + 1]);
			boar.AddComponent<Animation>();
			boar.AddComponent<Boar_Ai>();
		}
		Make("Player", "Player", 60, 0, 178);
	}

	static void Soldiers()
	{
		Make("Player", "Player", 0, 0, -40);
		Make("PlayerHealthGUI").AddComponent<HealthManager>();
		Make("Spawner").AddComponent<spawn>();
		GameObject soldier = Make("Soldier", "Untagged", 10, 0, 30);
		soldier.AddComponent<Bullet_Hit>();
		// Set by hand because a child's position does not follow its parent here.
		Make("UACK2012", soldier.transform).transform.position = soldier.transform.position;
	}
}
