/*
 * Tests hit counting and death in got_hin, the chase, patrol and bite logic of the dinosaur AIs,
 * the player health on DinoMaster, and the waypoint loop of the truck's CarAI. The Dino helper
 * loads a level in a given mode, adds one prefab instance at a chosen spot and runs one frame
 * before the test acts.
 */
using UnityEngine;
using Xunit;

public class DinoTests
{
	// Attack or survival level 1 with one more dinosaur of that prefab placed at x, z.
	static GameObject Dino(int mode, string prefab, float x, float z)
	{
		Run.Level(mode, 2);
		var dino = (GameObject)Object.Instantiate(Resources.Load(prefab, typeof(GameObject)), new Vector3(x, 0, z), Quaternion.identity);
		Player.Frame();
		return dino;
	}

	static float ToPlayer(GameObject dino)
	{
		return Vector3.Distance(dino.transform.position, Run.Obj("Player").transform.position);
	}

	/// <summary>
	/// The width of healthR serves as player health. It starts at 200, and each test expects a
	/// fixed loss per bite from its dino type.
	/// </summary>
	static float Health { get { return Run.Get<LevelCmpltGmOverDino>("DinoMaster").healthR.width; } }

	[Fact]
	public void TheThirdHitKillsAndTheBodyGoesAfterTwoSeconds()
	{
		GameObject dino = Dino(1, "Dino2", 100, 100);
		var hits = dino.GetComponent<got_hin>();
		hits.GotHit();
		hits.GotHit();
		Assert.False(hits.isdead);
		// Only the third hit sets isdead and plays "die". The fourth hit comes after death.
		hits.GotHit();
		Assert.True(hits.isdead);
		Assert.Equal("die", dino.GetComponent<Animation>().clip);
		hits.GotHit();
		// The body is still there after 130 frames and must be gone by 133.
		Run.Frames(130);
		Assert.True(dino != null);
		Run.Frames(3);
		Assert.True(dino == null);
	}

	[Fact]
	public void WithNoModeHitsOnlyCount()
	{
		Run.Scene(2);
		var hits = GameObject.FindGameObjectWithTag("Enemy").GetComponent<got_hin>();
		// With no mode set, three hits only raise bulletNumb to 3 and never kill.
		for (int i = 0; i < 3; i++) hits.GotHit();
		Assert.Equal(3, hits.bulletNumb);
		Assert.False(hits.isdead);
	}

	[Fact]
	public void Dino1WandersThenChasesAndBitesOnceHit()
	{
		GameObject dino = Dino(1, "Dino1", 100, 150);
		Vector3 start = dino.transform.position;
		Run.Frames(10);
		Assert.NotEqual(start, dino.transform.position);

		// Before the hit the dino wanders on its own. After the hit it runs at the player, and
		// over 60 frames the gap shrinks by 8.6 to 8.8.
		dino.GetComponent<got_hin>().GotHit();
		float before = ToPlayer(dino);
		Run.Frames(60);
		Assert.Equal("run", dino.GetComponent<Animation>().clip);
		Assert.InRange(before - ToPlayer(dino), 8.6f, 8.8f);

		// With the player 3 units away, the dino switches to "bite", and health drops from 200 to
		// 190.
		Run.Obj("Player").transform.position = dino.transform.position + new Vector3(3, 0, 0);
		Run.Frames(10);
		Assert.Equal("bite", dino.GetComponent<Animation>().clip);
		Assert.Equal(190, Health);
	}

	[Fact]
	public void Dino1HoldsStillWhenThePlayerIsNearAndUnhit()
	{
		GameObject dino = Dino(1, "Dino1", 147, 150);
		Run.Frames(5);
		Assert.True(dino.GetComponent<Dino1_AI>().attack);
		// Near the player but unhit, attack is set while the position stays exactly where it
		// spawned.
		Assert.Equal(new Vector3(147, 0, 150), dino.transform.position);
	}

	[Fact]
	public void Dino2PatrolsFromTargetOneThenChasesAndBites()
	{
		GameObject dino = Dino(1, "Dino2", 100, 90);
		Run.Frames(60);
		Assert.Equal("walk", dino.GetComponent<Animation>().clip);
		Assert.InRange(Vector3.Distance(dino.transform.position, Run.Obj("target1").transform.position), 7.9f, 8.1f);
		Run.Frames(250);
		// After 250 more frames, abMoving is expected to be 2, meaning target1 has been reached
		// and the next target taken.
		Assert.Equal(2, dino.GetComponent<dino2AI>().abMoving);

		dino.GetComponent<got_hin>().GotHit();
		Run.Obj("Player").transform.position = dino.transform.position + new Vector3(0, 0, 5);
		Run.Frames(5);
		Assert.Equal("bite", dino.GetComponent<Animation>().clip);
		// A Dino2 bite costs 5 health.
		Assert.Equal(195, Health);
	}

	[Fact]
	public void InSurvivalAHitDinoRoamsAndDoesNotBite()
	{
		GameObject dino = Dino(2, "Dino2", 150, 153);
		dino.GetComponent<got_hin>().GotHit();
		Run.Frames(5);
		Assert.Equal("bite", dino.GetComponent<Animation>().clip);
		// In survival mode the hit dino plays "bite" near the player, but health stays at 200.
		Assert.Equal(200, Health);
		Run.Obj("Player").transform.position = new Vector3(0, 0, 0);
		Vector3 start = dino.transform.position;
		Run.Frames(30);
		Assert.Equal("run", dino.GetComponent<Animation>().clip);
		// Once the player is far away, the dino runs about 4 units in 30 frames.
		Assert.InRange(Vector3.Distance(start, dino.transform.position), 3.9f, 4.1f);
	}

	[Fact]
	public void Dino6WalksTheWaypointsInTheOrderFiveTwoFourOneThree()
	{
		GameObject dino = Dino(1, "Dino3", 60, 150);
		var ai = dino.GetComponent<dino6AI>();
		// Each pair is the waypoint the dino is placed on and the abMoving value expected after
		// one frame there.
		foreach (int[] step in new[] { new[] { 5, 2 }, new[] { 2, 3 }, new[] { 4, 4 }, new[] { 1, 5 }, new[] { 3, 1 } })
		{
			dino.transform.position = Run.Obj("target" + step[0]).transform.position;
			Player.Frame();
			Assert.Equal(step[1], ai.abMoving);
		}
		Run.Obj("Player").transform.position = dino.transform.position + new Vector3(4, 0, 0);
		Player.Frame();
		Assert.True(ai.attack);
	}

	[Fact]
	public void Dino6TurnsGraduallyWhileChasing()
	{
		GameObject dino = Dino(1, "Dino3", 100, 150);
		dino.GetComponent<got_hin>().GotHit();
		Player.Frame();
		Assert.Equal("run", dino.GetComponent<Animation>().clip);
		// One frame after the hit, the yaw must still be outside 80 to 100, so the dino turns over
		// several frames instead of snapping.
		Assert.NotInRange(dino.transform.rotation.eulerAngles.y, 80f, 100f);
		Run.Obj("Player").transform.position = dino.transform.position + new Vector3(0, 0, 4);
		Player.Frame();
		// A bite from this dino costs 1 health.
		Assert.Equal(199, Health);
	}

	[Fact]
	public void TheTruckDrivesToR1ThenR2AtDinoMastersSpeed()
	{
		Run.Scene(2);
		var car = Run.Get<CarAI>("Truck");
		Run.Frames(330);
		// By frame 330 the truck has taken speed 3 and is heading for R2.
		Assert.Equal(3, car.speed);
		Assert.Equal(2, car.rout);
		Vector3 before = car.transform.position;
		Run.Frames(60);
		// Over the next 60 frames it gains more than 2.9 in x.
		Assert.True(car.transform.position.x > before.x + 2.9f);
	}

	[Fact]
	public void TheTruckTakesTheNextWaypointAndR6WrapsToR1()
	{
		Run.Scene(2);
		var car = Run.Get<CarAI>("Truck");
		car.transform.position = Run.Obj("R3").transform.position;
		Player.Frame();
		// Arriving at a waypoint sets rout to the next number. R6 wraps back to 1.
		Assert.Equal(4, car.rout);
		car.transform.position = Run.Obj("R6").transform.position;
		Player.Frame();
		Assert.Equal(1, car.rout);
	}
}
