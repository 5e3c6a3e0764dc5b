/*
 * Drives a dinosaur every frame, choosing its behaviour from the got_hin component's isdead and
 * bulletNumb and from the saved "Mode" preference. Below one bulletNumb it wanders at walking
 * speed and only sets attack near the player. Below three, mode 1 chases and bites, draining the
 * healthR width on DinoMaster, while mode 2 roams at running speed and bites when close.
 */
using UnityEngine;
public class Dino1_AI : MonoBehaviour
{
	public float speed ;					// The walking speed of the dinosaur.
	public float RunSpeed ;					// The RunSpeed speed of the dinosaur.
	public float turnspeed ;					// The turning speed of the dinosaur.
	public Vector3 target ;					// The position where the dinosaur wants to arrive at.
	private Vector3 screenPos ;
 	private int direction = 1 ;
	public int thinktime ;					// The amount of frame of the time the dinosaur will look for new position.
	public bool walk ; 
	public GameObject Player ;
	public GameObject target1;
	public GameObject enemy ;
	public float distBTPlayer;
	public float distanc;
	public float dinohealth;
	public bool attack;
	public float distance11;
	void Start ()
	{
	speed = 2.0f;
	RunSpeed = 8.7f;
	turnspeed = 1.7f;
		Player = GameObject.FindGameObjectWithTag("Player");
		target1 = GameObject.FindGameObjectWithTag ("target1");
		enemy = GameObject.FindGameObjectWithTag("Enemy");
		// The width is copied once here, so the per-frame drain in Update never changes this
		// field.
		dinohealth = GameObject.Find ("DinoMaster").GetComponent<LevelCmpltGmOverDino> ().healthR.width;

		walk = true;
	}

	void Update ()
	{
 distance11 = Vector3.Distance (Player.transform.position, transform.position);
        if(GetComponent<got_hin>().isdead!=true && GetComponent<got_hin>().bulletNumb<1)
		{if (distance11 > 5f){
				attack = false;
				// thinktime counts frames, so a new random point is picked every 100 to 179
				// frames, because the integer Random.Range excludes its upper bound.
				if (thinktime <= 0) {
					target = new Vector3 (Random.Range (40, 270), 0, Random.Range (40, 270));
					thinktime = Random.Range (100, 180);
				} else {
					thinktime--;
				}
				// Setting the target to the dinosaur's own height keeps both the turn and the move
				// level.
				target.y = transform.position.y;
				Quaternion targetRotation = Quaternion.LookRotation ((target - transform.position).normalized);
				// Lerp closes a fraction of the remaining angle each frame, about 0.028 at 60 fps
				// with turnspeed 1.7, so the turn eases out.
				transform.rotation = Quaternion.Lerp (transform.rotation, targetRotation, Time.deltaTime * turnspeed);
				transform.position = Vector3.MoveTowards (transform.position, target, Time.deltaTime * (speed));
			}			else {attack=true;}}
			else if(GetComponent<got_hin>().bulletNumb<3 && PlayerPrefs.GetInt("Mode") == 1)
			{
			distBTPlayer = Vector3.Distance (Player.transform.position, transform.position);
			// Beyond 6 units it runs at RunSpeed, 8.7 units per second, and MoveTowards stops it
			// at the player's position without overshooting.
			if (distBTPlayer > 6f){
				animation.CrossFade("run", .1f) ;
				transform.LookAt(Player.transform.position);
				transform.position = Vector3.MoveTowards(transform.position, Player.transform.position, RunSpeed * Time.deltaTime);
			}			
			else
			{
				// One unit of bar width is lost per frame while in range, so the rate of loss
				// follows the frame rate.
				GameObject.Find("DinoMaster").GetComponent<LevelCmpltGmOverDino>().healthR.width--;
				transform.LookAt(Player.transform.position);
				animation.CrossFade ("bite", .1f) ;
			}}				
			else if(GetComponent<got_hin>().bulletNumb<3 && PlayerPrefs.GetInt("Mode") == 2)
			{
			distanc = Vector3.Distance (Player.transform.position, transform.position);
			if (distanc > 5f){
				animation.CrossFade("run", .1f) ;
					if (thinktime <= 0) {
						target = new Vector3 (Random.Range (20, 290), 0, Random.Range (20, 290));
						thinktime = Random.Range (100, 180);
					} else {
						thinktime--;
					}
					target.y = transform.position.y;
					Quaternion targetRotation = Quaternion.LookRotation ((target - transform.position).normalized);
					transform.rotation = Quaternion.Lerp (transform.rotation, targetRotation, Time.deltaTime * turnspeed);
					transform.position = Vector3.MoveTowards (transform.position, target, Time.deltaTime * (RunSpeed));
			}			
			else
			{
				transform.LookAt(Player.transform.position);
				distanc = distanc + 11; 
				animation.CrossFade ("bite", .1f) ;
			}}
    }
}
