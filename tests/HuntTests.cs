/*
 * Tests the scene 9 boar hunt, which is checked through GameMaster and the static Running flags.
 * Also tests the scene 10 marine: spawning, burst fire controlled by the rifle toggle and by the
 * RAIN working-memory item "isAtt", bullet flight and damage, and the soldier ragdoll.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BoarTests
{
	[Fact]
	public void BoarsWanderUntilOneIsGoneThenChargeAndEndTheRound()
	{
		Run.Scene(9);
		var master = Run.Get<GameMaster>("GameMaster");
		Assert.Equal(3, master.totalanimals);
		Run.Frames(30);
		Assert.Equal("walk", Run.Obj("Boar1").GetComponent<Animation>().clip);
		// All three boars walk and Running.isRun stays false until something disturbs them.
		Assert.False(Running.isRun);

		var shot = new GameObject("bullet") { tag = "Bullet" };
		// An object tagged Bullet placed 5 units from Boar1 makes only that boar run.
		shot.transform.position = Run.Obj("Boar1").transform.position + new Vector3(0, 0, -5);
		Player.Frame();
		Assert.Equal("run", Run.Obj("Boar1").GetComponent<Animation>().clip);
		Assert.Equal("walk", Run.Obj("Boar2").GetComponent<Animation>().clip);
		Object.Destroy(shot);

		// With one boar gone, the others charge. isRun is set, stageState becomes 2, and within
		// 240 frames the round ends with timeScale 0 and Boar1 attacking within 3.2 units.
		Object.Destroy(Run.Obj("Boar2"));
		Run.Frames(2);
		Assert.Equal("run", Run.Obj("Boar3").GetComponent<Animation>().clip);
		Assert.True(Running.isRun);
		Assert.Equal(2, Running.stageState);
		Run.Frames(240);
		Assert.True(master.GameOver);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("attack2", Run.Obj("Boar1").GetComponent<Animation>().clip);
		Assert.InRange(Run.Get<Boar_Ai>("Boar1").distt, 0, 3.2f);
	}

	[Fact]
	public void ABoarOnStageTwoDiesAndIsRemoved()
	{
		Run.Scene(9);
		var boar = Run.Get<Boar_Ai>("Boar1");
		// Setting BoarStage to 2 plays "death" and clears isRun, and the boar is destroyed within
		// 128 frames.
		boar.BoarStage = 2;
		Player.Frame();
		Assert.Equal("death", boar.GetComponent<Animation>().clip);
		Assert.False(Running.isRun);
		Run.Frames(128);
		Assert.True(boar == null);
	}
}

public class SoldierTests
{
	static GameObject Rifle { get { return Run.Obj("Rifle"); } }
	static int Bullets { get { return GameObject.FindGameObjectsWithTag("Bullet").Length; } }

	[Fact]
	public void TheSpawnerMakesAMarine()
	{
		Run.Scene(10);
		Assert.Single(Player.Objects, g => g.name == "Marine(Clone)");
		// Exactly one Marine clone must exist, at the Spawner's position.
		Assert.Equal(Run.Obj("Spawner").transform.position, Run.Obj("Marine(Clone)").transform.position);
	}

	[Fact]
	public void AToggledMarineFiresABurstAtThePlayerThenRests()
	{
		Run.Scene(10);
		Run.Frames(30);
		Assert.Equal(0, Bullets);
		Rifle.SendMessage("AttackToggle", SendMessageOptions.RequireReceiver);
		Run.Frames(70);
		// After the toggle the rifle faces yaw 180 and fires 8 shots. The next 100 frames add
		// none, and the ninth shot comes within 20 more frames: a burst of 8, then a rest.
		Assert.Equal(8, Player.Objects.Count(g => g.name == "Muzzle(Clone)"));
		Assert.Equal(180, Rifle.transform.rotation.eulerAngles.y, 2);
		Run.Frames(100);
		Assert.Equal(8, Player.Objects.Count(g => g.name == "Muzzle(Clone)"));
		Run.Frames(20);
		Assert.Equal(9, Player.Objects.Count(g => g.name == "Muzzle(Clone)"));
	}

	[Fact]
	public void AMarineHoldsFireWhileNotAttackingOrPaused()
	{
		Run.Scene(10);
		Rifle.SendMessage("AttackToggle", SendMessageOptions.RequireReceiver);
		// With "isAtt" false no bullet is fired, and with timeScale 0 none is fired either.
		Run.Obj("Rig").GetComponent<RAIN.Core.AIRig>().AI.WorkingMemory.SetItem("isAtt", false);
		Run.Frames(60);
		Assert.Equal(0, Bullets);
		Run.Obj("Rig").GetComponent<RAIN.Core.AIRig>().AI.WorkingMemory.SetItem("isAtt", true);
		Time.timeScale = 0;
		Run.Frames(60);
		Assert.Equal(0, Bullets);
	}

	[Fact]
	public void ABulletFliesExpiresAndHurtsThePlayerItHits()
	{
		Run.Scene(10);
		Rifle.SendMessage("AttackToggle", SendMessageOptions.RequireReceiver);
		Run.Frames(5);
		GameObject bullet = GameObject.FindGameObjectWithTag("Bullet");
		float z = bullet.transform.position.z;
		Player.Frame();
		// A bullet moves 1.5 to 1.85 units per frame toward -z.
		Assert.InRange(z - bullet.transform.position.z, 1.5f, 1.85f);

		Run.Frames(87);
		Assert.True(bullet != null);
		// The bullet lives through about 93 frames and is removed within 2 more.
		Run.Frames(2);
		Assert.True(bullet == null);

		bullet = GameObject.FindGameObjectWithTag("Bullet");
		// Hitting the player destroys the bullet, logs "sas", spawns one blood splat and lowers
		// health by 5.
		Player.Collide(bullet, Run.Obj("Player"));
		Player.Frame();
		Assert.True(bullet == null);
		Assert.True(Run.Logged("sas"));
		Assert.Single(Player.Objects, g => g.name == "BloodSplatEffect(Clone)");
		Assert.Equal(95, Run.Get<HealthManager>("PlayerHealthGUI").health);

		bullet = GameObject.FindGameObjectWithTag("Bullet");
		// Hitting the soldier destroys the bullet and leaves player health unchanged.
		Player.Collide(bullet, Run.Obj("Soldier"));
		Player.Frame();
		Assert.True(bullet == null);
		Assert.Equal(95, Run.Get<HealthManager>("PlayerHealthGUI").health);
	}

	[Fact]
	public void AHitSoldierBecomesARagdollInHisPose()
	{
		Run.Scene(10);
		// HitByBullet hides the UACK2012 model and spawns the ragdoll at the soldier's position.
		Run.Obj("Soldier").SendMessage("HitByBullet", SendMessageOptions.RequireReceiver);
		Player.Frame();
		Assert.False(Run.Obj("UACK2012").activeInHierarchy);
		Assert.Equal(new Vector3(10, 0, 30), Run.Obj("Soldier_rag(Clone)").transform.position);
	}
}
