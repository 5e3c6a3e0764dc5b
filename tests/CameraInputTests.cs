/*
 * Tests mouse look, the spinning logo, the colour correction blit, spawn point gizmos, touch
 * polling and a menu mouse-down. Results are read from transforms, from drawn-output lines through
 * Run.Drawn and Player.Screen, and from logged lines.
 */
using UnityEngine;
using Xunit;

public class CameraInputTests
{
	[Fact]
	public void MouseLookTurnsWithTheAxesAndClampsThePitch()
	{
		Run.Scene(2);
		Transform player = Run.Obj("Player").transform;
		Player.SetAxis("Mouse X", 0.2f);
		Player.SetAxis("Mouse Y", 1f);
		Player.Frame();
		// One frame with Mouse X 0.2 and Mouse Y 1 gives a yaw of 3 and a pitch of 345, that is
		// -15. So each axis turns 15 degrees per unit, and positive Mouse Y pitches up.
		Assert.Equal(new Vector3(345, 3, 0).ToString(), player.rotation.eulerAngles.ToString());
		Run.Frames(10);
		// After eleven frames the yaw reaches 33 (11 × 3). The pitch stops at 300 (-60) instead of
		// -165, so the pitch is clamped at 60 degrees and the yaw is not clamped.
		Assert.Equal(new Vector3(300, 33, 0).ToString(), player.rotation.eulerAngles.ToString());
	}

	[Fact]
	public void MouseLookOnOneAxisTurnsOnlyThatAxis()
	{
		Run.Scene(2);
		var look = Run.Get<MouseLook>("Player");
		Player.SetAxis("Mouse X", 1f);
		Player.SetAxis("Mouse Y", -1f);
		look.axes = MouseLook.RotationAxes.MouseX;
		Player.Frame();
		// With only the X axis set, Mouse X 1 turns the yaw by 15 and the pitch stays at 0.
		Assert.Equal(new Vector3(0, 15, 0).ToString(), look.transform.rotation.eulerAngles.ToString());
		look.axes = MouseLook.RotationAxes.MouseY;
		Run.Frames(5);
		// Five frames of Mouse Y -1 would pitch 75 degrees down. The clamp stops it at 60, and the
		// yaw of 15 is kept.
		Assert.Equal(new Vector3(60, 15, 0).ToString(), look.transform.rotation.eulerAngles.ToString());
	}

	[Fact]
	public void TheLogoSpinsTenDegreesASecond()
	{
		Run.Scene(0);
		Run.Frames(59);
		// Checked to one decimal place.
		Assert.Equal(10, Run.Obj("Logo").transform.rotation.eulerAngles.y, 1);
	}

	[Fact]
	public void TheColourCorrectionDrawsWithItsRamp()
	{
		Run.Scene(2);
		Assert.True(Run.Drawn("Blit source -> destination with Hidden/Color Correction Effect _RampTex=textureRamp"));
	}

	[Fact]
	public void SpawnPointsDrawYellowSpheres()
	{
		Run.Scene(2);
		Assert.Equal(22, Player.Screen.FindAll(l => l.StartsWith("Sphere")).Count);
		// RGBA(1, 0.92, 0.02, 1) is Unity's Color.yellow. The sphere count of 22 covers every
		// gizmo line drawn in scene 2.
		Assert.True(Run.Drawn("Sphere (40, 0, 40) radius 1 RGBA(1, 0.92, 0.02, 1)"));
	}

	[Fact]
	public void TheTouchTestPollsTheStickAndAllFiveZones()
	{
		Run.Scene(2);
		var controller = Run.Get<TouchController>("CF-FPP");
		// testdamage's ctrl must be the same TouchController that is on CF-FPP.
		Assert.Same(controller, Run.Get<testdamage>("CF-FPP").ctrl);
		controller.GetStick(0).deflection = new Vector2(0.6f, 0.6f);
		// Setting every flag on every zone makes the test code run its pressed, tap and double-tap
		// branches. The pass condition is that no error is logged.
		foreach (var zone in controller.zones)
			zone.pressed = zone.justPressed = zone.justTapped = zone.justDoubleTapped = true;
		Run.Frames(2);
		Run.NoErrors();
	}

	[Fact]
	public void AMenuButtonPressLogsMouseDown()
	{
		Run.Scene(0);
		var control = Run.Get<dfControl>("MoreGames");
		control.OnMouseDown(new dfMouseEventArgs(control));
		Assert.True(Run.Logged("MouseDown"));
	}
}
