/*
 * Drives this object around a loop of six waypoints found by tags R1 to R6. Its speed is read each
 * frame from DinoMaster's CareSpeed. rout holds the number of the current target. Each frame the
 * object turns and moves toward that target, then advances rout once it is close to a waypoint.
 * After R6 it wraps back to 1.
 */
using UnityEngine;

public class CarAI : MonoBehaviour {
	public GameObject rout1;
	public GameObject rout2;
	public GameObject rout3;
	public GameObject rout4;
	public GameObject rout5;
	public GameObject rout6;
	public GameObject rout7;
	public GameObject rout8;
	public float dist1;
	public float dist2;
	public float dist3;
	public float dist4;
	public float dist5;
	public float dist6;
	public float speed ;
	public float turnSpeed;
	/// <summary>
	/// Valid targets are 1 to 6. Any other value makes the car stop moving, because no branch below
	/// matches it.
	/// </summary>
	public int rout;
	// Use this for initialization
	void Start () {
		rout = 1;
		turnSpeed = 0.7f;
		rout1 = GameObject.FindGameObjectWithTag ("R1");
		rout2 = GameObject.FindGameObjectWithTag ("R2");
		rout3 = GameObject.FindGameObjectWithTag ("R3");
		rout4 = GameObject.FindGameObjectWithTag ("R4");
		rout5 = GameObject.FindGameObjectWithTag ("R5");
		rout6 = GameObject.FindGameObjectWithTag ("R6");
	}
	
	// Update is called once per frame
	void Update () {
		 // The speed is looked up again every frame. This means a change to CareSpeed takes effect
		 // immediately.
		 speed =  GameObject.Find ("DinoMaster").GetComponent<DinoMaster> ().CareSpeed;
		// These distances are measured before this frame's move, so the waypoint switch below uses
		// last frame's position.
		dist1 = Vector3.Distance (rout1.transform.position, gameObject.transform.position);
		dist2 = Vector3.Distance(rout2.transform.position , gameObject.transform.position);
		dist3 = Vector3.Distance (rout3.transform.position , gameObject.transform.position);
		dist4 = Vector3.Distance (rout4.transform.position , gameObject.transform.position);
		dist5 = Vector3.Distance (rout5.transform.position , gameObject.transform.position);
		dist6 = Vector3.Distance (rout6.transform.position , gameObject.transform.position);

		if(rout == 1)
		{
			// The rotation eases toward the target while the movement heads straight at it. With
			// turnSpeed 0.7 and 0.02 s frames, each frame turns through 1.4% of the remaining
			// angle, so the heading lags behind the path. MoveTowards stops exactly on the
			// waypoint and never overshoots it.
			Quaternion targetRotation1 = Quaternion.LookRotation((rout1.transform.position - gameObject.transform.position).normalized);
			gameObject.transform.rotation = Quaternion.Lerp(gameObject.transform.rotation, targetRotation1, Time.deltaTime * turnSpeed);
			gameObject.transform.position=Vector3.MoveTowards(gameObject.transform.position,rout1.transform.position,speed*Time.deltaTime); 
		}
			else if(rout == 2)
			{
			Quaternion targetRotation2 = Quaternion.LookRotation((rout2.transform.position - gameObject.transform.position).normalized);
			gameObject.transform.rotation = Quaternion.Lerp(gameObject.transform.rotation, targetRotation2, Time.deltaTime * turnSpeed);
			gameObject.transform.position=Vector3.MoveTowards(gameObject.transform.position,rout2.transform.position,speed*Time.deltaTime);
			}
				else if(rout == 3)
				{
			Quaternion targetRotation3 = Quaternion.LookRotation((rout3.transform.position - gameObject.transform.position).normalized);
			gameObject.transform.rotation = Quaternion.Lerp(gameObject.transform.rotation, targetRotation3, Time.deltaTime * turnSpeed);
			gameObject.transform.position=Vector3.MoveTowards(gameObject.transform.position,rout3.transform.position,speed*Time.deltaTime);
			}
					else if (rout == 4) {
			Quaternion targetRotation4 = Quaternion.LookRotation((rout4.transform.position - gameObject.transform.position).normalized);
			gameObject.transform.rotation = Quaternion.Lerp(gameObject.transform.rotation, targetRotation4, Time.deltaTime * turnSpeed);
						gameObject.transform.position = Vector3.MoveTowards (gameObject.transform.position, rout4.transform.position, speed * Time.deltaTime);
					} else if (rout == 5) {
			Quaternion targetRotation5 = Quaternion.LookRotation((rout5.transform.position - gameObject.transform.position).normalized);
			gameObject.transform.rotation = Quaternion.Lerp(gameObject.transform.rotation, targetRotation5, Time.deltaTime * turnSpeed);
						gameObject.transform.position = Vector3.MoveTowards (gameObject.transform.position, rout5.transform.position, speed * Time.deltaTime);
					} else if (rout == 6) {
			Quaternion targetRotation6 = Quaternion.LookRotation((rout6.transform.position - gameObject.transform.position).normalized);
			gameObject.transform.rotation = Quaternion.Lerp(gameObject.transform.rotation, targetRotation6, Time.deltaTime * turnSpeed);
						gameObject.transform.position = Vector3.MoveTowards (gameObject.transform.position, rout6.transform.position, speed * Time.deltaTime);
					}
		// The checks run in order of waypoint number, not of the current target. Being within
		// range of a lower-numbered waypoint wins, whatever rout holds. For example, being within
		// 4 of R1 sets rout to 2. The radii differ per waypoint: 4, 5, 2, 2, 3 and 3.
		if (dist1 < 4)
			rout = 2;
		else if (dist2 < 5)
			rout = 3;
		else if (dist3 < 2)
			rout = 4;
		else if (dist4 < 2)
			rout = 5;
		else if (dist5 < 3)
			rout = 6;
		else if (dist6 < 3)
			rout = 1;
	}
}
