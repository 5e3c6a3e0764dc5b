/*
 * Moves a second dinosaur type like dino2AI, but with its own route and tuning. While untouched
 * (got_hin's bulletNumb below 1), it patrols the five tagged waypoints as long as the player is
 * farther than 5 away. Its order is target5, target2, target4, target1, target3; otherwise it
 * stands still and sets attack. After one or two hits it reads the Mode preference. Mode 1 chases
 * and bites the player, draining the health bar width on DinoMaster each frame. Mode 2 runs
 * between random points until the player comes within 5. From bulletNumb 3 on, Update does
 * nothing.
 */
using UnityEngine;

public class dino6AI : MonoBehaviour {
	
	
	public GameObject target1;
	public GameObject target2;
	public GameObject target3;
	public GameObject target4;
	public GameObject target5;
	/// <summary>
	/// Found by tag in Start and read at the top of every Update, so a Player-tagged object must
	/// exist.
	/// </summary>
	public GameObject Player;
	
	/// <summary>
	/// Start overwrites these. Its turnSpeed of 1.4 closes about 2.3 percent of the remaining angle
	/// per frame at 60 fps, against about 3.3 percent in dino2AI.
	/// </summary>
	public float speed;
	public float RunSpeed;
	public float turnSpeed;
	public float time;
	
	public float dist1;
	public float dist2;
	public float dist3;
	public float dist4;
	public float dist5;
	
	
	/// <summary>
	/// Route step from 1 to 5. It does not match the waypoint numbers: 1 walks to target5, 2 to
	/// target2, 3 to target4, 4 to target1 and 5 to target3.
	/// </summary>
	public int abMoving;
	
	public bool walk;
	
	public int thinktime;
	public Vector3 target;
	public float playerDisst;
	public float distanc;
	
	/// <summary>
	/// Set true while the untouched dinosaur is within 5 of the player, and false while it patrols.
	/// </summary>
	public bool attack;
	
	public float distance11;
	
	void Start () {
		
		
		speed =  2.1f;
		RunSpeed = 8.0f;
		turnSpeed = 1.4f;
		time = 100.0f;
		abMoving = 1;
		walk = true;
		
		Player = GameObject.FindGameObjectWithTag ("Player");
		
		target1 = GameObject.FindGameObjectWithTag ("target1");
		target2 = GameObject.FindGameObjectWithTag ("target2");
		target3 = GameObject.FindGameObjectWithTag ("target3");
		target4 = GameObject.FindGameObjectWithTag ("target4");
		target5 = GameObject.FindGameObjectWithTag ("target5");
		
		
	}
	
	// Update is called once per frame
	void Update () {
		// Computed before the branches; the patrol uses it to decide between walking and standing.
		distance11 = Vector3.Distance(Player.transform.position, transform.position);
		if(!GetComponent<got_hin>().isdead && GetComponent<got_hin>().bulletNumb < 1)
		{
			
			
			// The test is strictly greater than 5, so at exactly 5 units the dinosaur counts as in
			// range and stands still.
			if(distance11 > 5)
			{
				attack = false;
				
				
				
				dist1 = Vector3.Distance(target1.transform.position, transform.position);
				dist2 = Vector3.Distance(target2.transform.position, transform.position);
				dist3 = Vector3.Distance(target3.transform.position, transform.position);
				dist4 = Vector3.Distance(target4.transform.position, transform.position);
				dist5 = Vector3.Distance(target5.transform.position, transform.position);
				
				
				
				
				if(abMoving == 1)
				{
					animation.CrossFade("walk", 0.1f);
					// Step 1 heads for target5, the first point of this route.
					Quaternion rotation1 = Quaternion.LookRotation((target5.transform.position - transform.position).normalized);
					transform.rotation = Quaternion.Lerp(transform.rotation, rotation1, Time.deltaTime*turnSpeed);
					
					transform.position = Vector3.MoveTowards (transform.position, target5.transform.position, speed*Time.deltaTime);
					
					
					
				}
				
				else if(abMoving == 2)
				{
					animation.CrossFade("walk", 0.1f);
					Quaternion rotation1 = Quaternion.LookRotation((target2.transform.position - transform.position).normalized);
					transform.rotation = Quaternion.Lerp(transform.rotation, rotation1, Time.deltaTime*turnSpeed);
					
					transform.position = Vector3.MoveTowards (transform.position, target2.transform.position, speed*Time.deltaTime);
					
				}
				else if(abMoving == 3)
				{
					animation.CrossFade("walk", 0.1f);
					Quaternion rotation1 = Quaternion.LookRotation((target4.transform.position - transform.position).normalized);
					transform.rotation = Quaternion.Lerp(transform.rotation, rotation1, Time.deltaTime*turnSpeed);
					
					transform.position = Vector3.MoveTowards (transform.position, target4.transform.position, speed*Time.deltaTime);
					
				}
				else if(abMoving == 4)
				{
					
					animation.CrossFade("walk", 0.1f);
					Quaternion rotation1 = Quaternion.LookRotation((target1.transform.position - transform.position).normalized);
					transform.rotation = Quaternion.Lerp(transform.rotation, rotation1, Time.deltaTime*turnSpeed);
					
					transform.position = Vector3.MoveTowards (transform.position, target1.transform.position, speed*Time.deltaTime);
					
				}
				else if(abMoving == 5)
				{
					
					animation.CrossFade("walk", 0.1f);
					Quaternion rotation1 = Quaternion.LookRotation((target3.transform.position - transform.position).normalized);
					transform.rotation = Quaternion.Lerp(transform.rotation, rotation1, Time.deltaTime*turnSpeed);
					
					transform.position = Vector3.MoveTowards (transform.position, target3.transform.position, speed*Time.deltaTime);
					
				}
				
				// Arrival tests follow the route. Reaching target5 moves on to step 2 (target2),
				// and target2 to step 3 (target4). target4, with a radius of 5, leads to step 4
				// (target1), target1 to step 5 (target3), and target3 back to step 1. Every
				// waypoint is tested each frame, and the first match in this order wins.
				if(dist5 < 3)
				{
					abMoving = 2;
				}else if(dist2 < 3){
					abMoving = 3;
				}else if(dist4 < 5){
					abMoving = 4;
				}else if(dist1 < 3){
					abMoving = 5;
				}else if(dist3 < 3){
					abMoving = 1;
				}
				
				
			}
			else
			{
				// Nothing moves here, and the last cross-faded animation keeps playing.
				attack = true;
			}
		}
		else if(GetComponent<got_hin>().bulletNumb < 3)
		{
			// Mode 1 and Mode 2 are set by the level-select menu for attack and survival
			// respectively.
			if(PlayerPrefs.GetInt("Mode") == 1)
			{
				playerDisst = Vector3.Distance(Player.transform.position, transform.position);
				if(playerDisst > 6)
				{
					animation.CrossFade("run", 0.1f);
					// The body turns gradually through Lerp while MoveTowards heads straight for
					// the player, so the facing can lag behind the direction of travel.
					Quaternion rotation1 = Quaternion.LookRotation((Player.transform.position - transform.position).normalized);
					transform.rotation = Quaternion.Lerp(transform.rotation, rotation1, Time.deltaTime*turnSpeed);
					transform.position = Vector3.MoveTowards(transform.position, Player.transform.position, RunSpeed * Time.deltaTime);
				}
				else{
					
					// Each frame within 6 units takes one unit off the width of healthR on the
					// DinoMaster object.
					GameObject.Find ("DinoMaster").GetComponent<LevelCmpltGmOverDino>().healthR.width--;
					transform.LookAt(Player.transform.position);
					animation.CrossFade("bite", 0.1f);
				}
				
				
			}
			else if(PlayerPrefs.GetInt("Mode") == 2)
			{
				
				distanc = Vector3.Distance(Player.transform.position, transform.position);
				if(distanc > 5){
					
					animation.CrossFade("run", 0.1f);
					
					
					if (thinktime <= 0) {
						// Integer Random.Range excludes the upper bound, giving x and z from 20 to
						// 289 and thinktime from 100 to 199 frames.
						target = new Vector3 (Random.Range (20, 290), 0, Random.Range (20, 290) );
						thinktime = Random.Range(100, 200);
					} else {
						thinktime--;
					}
					
					// Keeping the target at the dinosaur's own height keeps the turn horizontal
					// and the movement level.
					target.y = transform.position.y;
					Quaternion rotation1 = Quaternion.LookRotation((target - transform.position).normalized);
					transform.rotation = Quaternion.Lerp(transform.rotation, rotation1, Time.deltaTime*turnSpeed);
					
					transform.position = Vector3.MoveTowards (transform.position, target, Time.deltaTime * RunSpeed);
					
					
				}
				else{
					
					// Within 5 units the dinosaur stops and faces the player to bite, without
					// touching the health bar.
					transform.LookAt(Player.transform.position);
					distanc = distanc + 11.0f;
					animation.CrossFade("bite", 0.1f);
					
				}
				
				
			}
		}
	}
}
