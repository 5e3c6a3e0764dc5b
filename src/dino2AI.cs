/*
 * Moves one dinosaur each frame, choosing its behaviour from the hit count that got_hin keeps on
 * the same object. Before any hit it walks a loop of five waypoints found by tag, from target1
 * through target5 and back to target1. After one or two hits it reacts according to the
 * PlayerPrefs value Mode. In Mode 1 it charges and bites the player. In Mode 2 it runs between
 * random points until the player is within 5, then bites. Biting in Mode 1 shrinks the healthR
 * rectangle of the LevelCmpltGmOverDino component on the DinoMaster object by one unit per frame.
 * Once bulletNumb reaches 3 or more, Update moves nothing.
 */
using UnityEngine;

public class dino2AI : MonoBehaviour {
	
	/// <summary>
	/// Waypoints are found by tag in Start and read every frame while patrolling, so each tag must
	/// exist in the scene or Update raises an exception.
	/// </summary>
	public GameObject target1;
	public GameObject target2;
	public GameObject target3;
	public GameObject target4;
	public GameObject target5;
		public GameObject Player;
		
		/// <summary>
		/// Start assigns speed, turnSpeed, runSpeed and time, so values set for them in the
		/// inspector are replaced.
		/// </summary>
		public float speed;
		public float turnSpeed;
		public float runSpeed;
		public float time;
		
		/// <summary>
		/// Distances from this dinosaur to each waypoint. They are refreshed each frame while
		/// patrolling and compared against the arrival radii in Update.
		/// </summary>
		public float dist1;
		public float dist2;
		public float dist3;
		public float dist4;
		public float dist5;
		
		/// <summary>
		/// Number from 1 to 5 of the waypoint currently being walked to; 1 means target1, and so
		/// on.
		/// </summary>
		public int abMoving;
		
		public bool walk;
		
		/// <summary>
		/// Frames left before Mode 2 picks a new random target. At zero the next Mode 2 frame picks
		/// one, so with the default of zero the first such frame chooses a target.
		/// </summary>
		public int thinktime;
		/// <summary>
		/// Current Mode 2 destination; its y is reset to this object's height every frame.
		/// </summary>
		public Vector3 target;
		
		public float playerDisstt;
		public float distanc;
	public float distance11;
	
		public bool attack;
		public bool walking;
		
		
		
	// Use this for initialization
	void Start () {
		
		// At 60 frames per second, speed 2 moves about 0.033 units per frame, and turnSpeed 2
		// closes about 3.3 percent of the remaining turn per frame.
		speed = 2.0f;
		turnSpeed = 2.0f;
		runSpeed = 8.0f;
		time = 100.0f;
		
		abMoving = 1;
		
		walk = true;
		
		// Player must be found here because Update reads its position before any branch runs.
		Player = GameObject.FindGameObjectWithTag ("Player");
		
		target1 = GameObject.FindGameObjectWithTag ("target1");
		target2 = GameObject.FindGameObjectWithTag ("target2");
		target3 = GameObject.FindGameObjectWithTag ("target3");
		target4 = GameObject.FindGameObjectWithTag ("target4");
		target5 = GameObject.FindGameObjectWithTag ("target5");
		
		
	}
	
	// Update is called once per frame
	void Update () {
		distance11 = Vector3.Distance(Player.transform.position, transform.position);
		// A bulletNumb below 1 means the dinosaur has not been hit yet. got_hin sets isdead only
		// at the third hit, so this branch is the untouched patrol state.
		if(!GetComponent<got_hin>().isdead && GetComponent<got_hin>().bulletNumb < 1)
		{
			
			
			
			
			// All five distances are measured from the position before this frame's move.
			dist1 = Vector3.Distance(target1.transform.position, transform.position);
			dist2 = Vector3.Distance(target2.transform.position, transform.position);
			dist3 = Vector3.Distance(target3.transform.position, transform.position);
			dist4 = Vector3.Distance(target4.transform.position, transform.position);
			dist5 = Vector3.Distance(target5.transform.position, transform.position);
			
			
			
			
			if(abMoving == 1)
			{
				animation.CrossFade("walk", 0.1f);
				// Lerp with a factor of deltaTime times turnSpeed eases the heading toward the
				// waypoint, so the turn slows as the remaining angle shrinks.
				Quaternion rotation1 = Quaternion.LookRotation((target1.transform.position - transform.position).normalized);
				transform.rotation = Quaternion.Lerp(transform.rotation, rotation1, Time.deltaTime*turnSpeed);
				
				// MoveTowards caps each step at the remaining distance, so the dinosaur never
				// overshoots the waypoint.
				transform.position = Vector3.MoveTowards (transform.position, target1.transform.position, speed*Time.deltaTime);

				
				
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
				Quaternion rotation1 = Quaternion.LookRotation((target3.transform.position - transform.position).normalized);
				transform.rotation = Quaternion.Lerp(transform.rotation, rotation1, Time.deltaTime*turnSpeed);
				
				transform.position = Vector3.MoveTowards (transform.position, target3.transform.position, speed*Time.deltaTime);

				
				
				
			}
			else if(abMoving == 4)
			{
				
				animation.CrossFade("walk", 0.1f);
				Quaternion rotation1 = Quaternion.LookRotation((target4.transform.position - transform.position).normalized);
				transform.rotation = Quaternion.Lerp(transform.rotation, rotation1, Time.deltaTime*turnSpeed);
				
				transform.position = Vector3.MoveTowards (transform.position, target4.transform.position, speed*Time.deltaTime);

				
				
			}
			else if(abMoving == 5)
			{
				
				animation.CrossFade("walk", 0.1f);
				Quaternion rotation1 = Quaternion.LookRotation((target5.transform.position - transform.position).normalized);
				transform.rotation = Quaternion.Lerp(transform.rotation, rotation1, Time.deltaTime*turnSpeed);
				
				transform.position = Vector3.MoveTowards (transform.position, target5.transform.position, speed*Time.deltaTime);

				
				
			}
			
			
			
			
			// Every waypoint is tested, not only the current one, and the first match in this
			// order wins; the radii are 3, 3, 13, 5 and 3. For example, passing within 3 of
			// target1 while heading to target3 sets abMoving back to 2.
			if(dist1 < 3)
			{
				abMoving = 2;
			}else if(dist2 < 3){
				abMoving = 3;
			}else if(dist3 < 13){
				abMoving = 4;
			}else if(dist4 < 5){
				abMoving = 5;
			}else if(dist5 < 3){
				abMoving = 1;
			}
			
			
			
			
			
			
			
			
			
		}
		
		
		
		else if(GetComponent<got_hin>().bulletNumb < 3)
		{
			// Mode is written by the level-select menu: 1 when attack is chosen, 2 when survival
			// is chosen.
			if(PlayerPrefs.GetInt("Mode") == 1)
			{
				
				
				playerDisstt = Vector3.Distance(Player.transform.position, transform.position);
				
				// Outside 6 units the dinosaur runs at runSpeed, four times the walk speed, and
				// faces the player instantly with LookAt.
				if(playerDisstt > 6)
				{
					animation.CrossFade("run", 0.1f);
					transform.LookAt(Player.transform.position);
					transform.position = Vector3.MoveTowards(transform.position, Player.transform.position, runSpeed * Time.deltaTime);
				}
				else{
					// Within 6 units, each frame takes one unit off the width of healthR. The
					// lookup by name runs every frame in range and needs an object named
					// DinoMaster that carries this component.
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
						// Random.Range with int arguments excludes the maximum. So x and z fall in
						// 20 to 289, and thinktime falls in 100 to 179 frames, about 1.7 to 3
						// seconds at 60 fps.
						target = new Vector3 (Random.Range (20, 290), 0, Random.Range (20, 290) );
						thinktime = Random.Range(100, 180);
					} else {
						thinktime--;
					}
					
					
					// Matching the target's height keeps LookRotation horizontal and stops
					// MoveTowards from moving the dinosaur up or down.
					target.y = transform.position.y;
					
					
					Quaternion rotation1 = Quaternion.LookRotation((target - transform.position).normalized);
					transform.rotation = Quaternion.Lerp(transform.rotation, rotation1, Time.deltaTime*turnSpeed);
					
					transform.position = Vector3.MoveTowards (transform.position, target, Time.deltaTime * runSpeed);
					
					
					
				}
				else{
					// Within 5 units the dinosaur stops moving and faces the player to bite; in
					// this mode no health is taken.
					transform.LookAt(Player.transform.position);
					distanc = distanc + 11.0f;
					animation.CrossFade("bite", 0.1f);

					
				}
			}
			
		}
		
	}
	
	
	
}
