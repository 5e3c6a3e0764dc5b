/*
 * Fires at the player in timed bursts while the AI rig's working memory flag "isAtt" is true and
 * AttackToggle has been called. Bullet and muzzle prefabs are loaded once in Start and spawned
 * from this transform.
 */
using UnityEngine;
using RAIN.Core;

public class Attacking : MonoBehaviour {
	private AIRig agent;
	public bool isAttack;
	private GameObject muzzle;
	private GameObject Soldier;
	private GameObject bullet;
	public bool isBullet;
	public float attackTimer ;
	public float creater ;
	
	// Use this for initialization
	void Start () {
		attackTimer = 3;
		creater = 60;

		agent = transform.root.GetComponentInChildren<AIRig> ();

		isAttack = false;
		isBullet = false;
		bullet = (GameObject)Resources.Load("_prefabs/bullet", typeof(GameObject));
		muzzle = (GameObject)Resources.Load("_prefabs/Muzzle", typeof(GameObject));

	}
	
	// Update is called once per frame
	void Update () {
		// Everything stops while the game is paused (timeScale 0). The timer runs over a 3-second
		// cycle, and it is reset back to 3 once it reaches 0.
		if (Time.timeScale != 0 && agent.AI.WorkingMemory.GetItem<bool>("isAtt") == true) {
						if (attackTimer <= 0) {
								attackTimer = 3;
						}
						if (isAttack) {
								
								attackTimer -= Time.deltaTime;
								// Shots fall only in the first second of each cycle, with timer
								// values from 3 down to 2. During that window, creater drops by
								// one each frame and a shot fires every 8th frame. Starting from
								// 60, the first shot comes at 56. Because the count is per frame,
								// higher frame rates fire more shots.
								if (attackTimer <= 3 && attackTimer >= 2) {
										creater--;
										if (creater % 8 == 0) {
												transform.LookAt (GameObject.Find ("Player").transform.position);
												Instantiate (bullet, transform.position, transform.rotation);
												Instantiate (muzzle, transform.position, transform.rotation);
										}
								}

						}
				}
	}
	public void AttackToggle(){
		isAttack = true;

	}
}
