/*
 * Polls a TouchController each frame. One stick and five touch zones are fetched by slot index,
 * and each control's readings are queried only while it is pressed, newly pressed, tapped or
 * double-tapped.
 */
using UnityEngine;

public class testdamage : MonoBehaviour {
	
	/// <summary>
	/// Slot indices passed to GetStick and GetZone. STICK_WALK and ZONE_FIRE can both be 0 because
	/// sticks and zones are fetched through separate calls.
	/// </summary>
	public const int STICK_WALK = 0;
	
	public const int ZONE_FIRE = 0;
	public const int ZONE_RELOAD = 1;
	public const int ZONE_WEAPONCHANGE = 2;
	public const int ZONE_AIM = 3;
	public const int ZONE_PAUSE = 4;
	
	public TouchController ctrl;
	void Update()
	{
		// Without an assigned controller, the whole frame is skipped.
		if(ctrl!=null){
			TouchStick stick = ctrl.GetStick(STICK_WALK);
			TouchZone zone = ctrl.GetZone(ZONE_FIRE);
			TouchZone zone2 = ctrl.GetZone(ZONE_RELOAD);
			TouchZone zone3 = ctrl.GetZone(ZONE_WEAPONCHANGE);
			TouchZone zone4 = ctrl.GetZone(ZONE_AIM);
			TouchZone zone5 = ctrl.GetZone(ZONE_PAUSE);
			
			
			if(stick.Pressed()){
				Vector2 vec = stick.GetVec();
				
				float tilt = stick.GetTilt();
				float angle = stick.GetAngle();
				
				TouchStick.StickDir dir = stick.GetDigitalDir(true);//返回数字方位上偏转到的方位
				
				Vector3 vec3 = stick.GetVec3d(false, 0f);
				
			}
			
			if(zone.UniPressed()){
				float duration = zone.GetMultiTouchDuration();
				
				Vector2 pos = zone.GetMultiPos();
				
				Vector2 delta = zone.GetMultiDragDelta();
				
				Vector2 deltaTilt = zone.GetMultiDragDelta(true);
				
			}
			
			// The new-press test and the tap test are independent, so both can succeed for zone2
			// in the same frame.
			if(zone2.JustUniPressed()){
				Vector2 pos = zone2.GetUniStartPos();
			}
			
			if(zone2.JustTapped()){
				
				Vector2 pos = zone2.GetTapPos();
			}
			
			
			if(zone3.JustUniPressed()){
				
				Vector2 pos = zone3.GetUniStartPos();
				
			}
			
			
			
			if(zone4.UniPressed()){
				float duration = zone4.GetMultiTouchDuration();
				
				Vector2 pos = zone4.GetMultiPos();
				
				Vector2 delta = zone4.GetMultiDragDelta();//偏转的原始向量
				
				Vector2 deltaTilt = zone4.GetMultiDragDelta(true);//偏转的向量比
				
			}
			
			if(zone4.JustDoubleTapped()){//连击
				Vector2 pos = zone4.GetTapPos();
			}
			
			if(zone5.JustUniPressed()){
				Vector2 pos = zone5.GetUniStartPos();
			}
			
			
		}
	}
	
	
}
