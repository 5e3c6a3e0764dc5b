// Stand-in for the Control Freak touch plug-in (TouchController, TouchStick, TouchZone): a stick whose
// vector, tilt, angle and 8-way direction come from the deflection set on it, and zones that keep the
// press and tap state set on them.
using System;
using UnityEngine;

public class TouchController : MonoBehaviour
{
	public TouchStick[] sticks = new TouchStick[0];
	public TouchZone[] zones = new TouchZone[0];
	public TouchStick GetStick(int id) { return sticks[id]; }
	public TouchZone GetZone(int id) { return zones[id]; }
}

public class TouchStick
{
	public enum StickDir { Neutral, U, UR, R, DR, D, DL, L, UL }

	// The finger's offset from the stick's centre, 1 being full tilt.
	public Vector2 deflection;

	public bool Pressed() { return deflection.magnitude > 0; }
	public float GetTilt() { return Math.Min(1f, deflection.magnitude); }
	public Vector2 GetVec()
	{
		float m = deflection.magnitude;
		return m > 1 ? new Vector2(deflection.x / m, deflection.y / m) : deflection;
	}
	// Degrees clockwise from up.
	public float GetAngle()
	{
		double a = Math.Atan2(deflection.x, deflection.y) * 180 / Math.PI;
		return (float)(a < 0 ? a + 360 : a);
	}
	public StickDir GetDigitalDir(bool digitalOnly)
	{
		if (GetTilt() < 0.5f) return StickDir.Neutral;
		return (StickDir)(1 + (int)Math.Round(GetAngle() / 45) % 8);
	}
	// The stick's vector on the ground plane, turned by angle degrees about up.
	public Vector3 GetVec3d(bool normalize, float angle)
	{
		Vector2 v = GetVec();
		Vector3 flat = Quaternion.Euler(0, angle, 0) * new Vector3(v.x, 0, v.y);
		return normalize ? flat.normalized : flat;
	}
}

public class TouchZone
{
	public bool pressed, justPressed, justTapped, justDoubleTapped;
	public float duration;
	public Vector2 position, startPosition, dragDelta;

	public bool UniPressed() { return pressed; }
	public bool JustUniPressed() { return justPressed; }
	public bool JustTapped() { return justTapped; }
	public bool JustDoubleTapped() { return justDoubleTapped; }
	public float GetMultiTouchDuration() { return duration; }
	public Vector2 GetMultiPos() { return position; }
	public Vector2 GetUniStartPos() { return startPosition; }
	public Vector2 GetTapPos() { return position; }
	public Vector2 GetMultiDragDelta() { return dragDelta; }
	// As a share of the screen when asked for a ratio.
	public Vector2 GetMultiDragDelta(bool ratio)
	{
		return ratio ? new Vector2(dragDelta.x / Screen.width, dragDelta.y / Screen.height) : dragDelta;
	}
}
