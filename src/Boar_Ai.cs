/*
 * Drives one boar each frame. It wanders between random points in a fixed area. It charges toward
 * a fixed point when a tagged bullet lands within 20 units or a boar has been removed. It plays
 * its death animation and destroys itself once its stage passes 1. Coming near the charge point
 * ends the game through GameMaster, and charging sets static flags on Running.
 */
using System;
using UnityEngine;

public class Boar_Ai : MonoBehaviour
{

	public float  totalTime;
	
	
	/// <summary>
	/// Frames left before a new wander target is picked; it counts down by one per frame, not by
	/// time.
	/// </summary>
	public  int  thinktime;
	
	
	public  int  ab = 0;
	
	
	public static bool  isRun = false;
	
	
	public  Vector3  target;
	
	
	public  float  Speed;
	
	
	public  float  RunSpeed;
	
	
	public  float  turnSpeed;
	
	
	/// <summary>
	/// Unless set in the Inspector, this stays zero until a charge first sets it to (60, y, 178),
	/// so before then distt is the flat distance to the world origin.
	/// </summary>
	public  Vector3  targetPlayer;
	
	
	public  int  BoarStage; 
	
	
	public  int  totalAnimalA;
	
	
	public  int  totalanimalL;

	public  GameObject[]  animals;
	
	
	public  bool  dead = false;
	
	
	public  float  distt;
	
	
	float delay;

	public GameObject bullet;

	public bool isRunning;

	public float disss;
	void  Start ()
	{
		isRunning = false;
		Speed = 2.5f;
		isRun = false;
		RunSpeed = 6f;
		BoarStage = 1;
		
		totalTime = 10;
		turnSpeed = 1.3f;
		delay = 30;
	}

	
	void  Update (){

		totalTime -= Time.deltaTime;

		bullet = GameObject.FindGameObjectWithTag("Bullet");
		if (bullet != null)
		{
			disss = Vector3.Distance(transform.position, bullet.transform.position);
		}
		// isRunning is never set back to false, so one close bullet moves this boar out of the
		// wander branch for good. disss stays 0 until a bullet is first found, and the lower bound
		// skips that case.
		if (disss > 0 && disss < 20)
		{
			isRunning = true;
		}
		if (Application.loadedLevelName != "Manu")
		{
			totalAnimalA = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>().totalanimals;
		}
		
		// The point is lifted to the boar's own height, so only horizontal distance counts.
		distt = Vector3.Distance (transform.position, new Vector3 (targetPlayer.x, transform.position.y, targetPlayer.z));
         
		if (distt < 3.2)
		{
			GameObject.Find("GameMaster").SendMessage("GameOver1", SendMessageOptions.DontRequireReceiver);
		}

        animals = GameObject.FindGameObjectsWithTag("BOAR");
		totalanimalL =animals.Length;
		// Nothing in this class raises BoarStage past 1. Any value above 1 marks the boar dead for
		// good, because dead is never cleared.
		if (BoarStage > 1)
		{
			dead = true;
		}
		
		if (distt > 3.2f)
		{
			if (!dead)
			{

				// Wanders only while no tagged boar has been removed and no bullet has landed within
				// 20 units of this one; such a shot makes it charge in the next branch. Once the
				// count drops below GameMaster's total, every boar switches to the charge branch.
				if (BoarStage == 1 && totalanimalL >= totalAnimalA && !isRunning)
				{
					animation.CrossFade ("walk", 1);

						if (thinktime <= 0)
						{
							// Random.Range with ints excludes its upper bound, so x falls in
							// 50..89 and z in 150..219. The y value is replaced below with the
							// boar's own height.
							target = new Vector3 (UnityEngine.Random.Range (50, 90), 0, UnityEngine.Random.Range(150, 220));
							thinktime =UnityEngine.Random.Range (200, 300);
						} else
						{
							thinktime --;
						}
						
						
						target.y = transform.position.y;
						Quaternion wantedRotation = Quaternion.LookRotation ((target - transform.position).normalized);
						
						// The blend factor is deltaTime*turnSpeed, so at 60 fps the boar covers
						// about 2% of the remaining angle each frame.
						transform.rotation = Quaternion.Lerp (transform.rotation, wantedRotation, Time.deltaTime * turnSpeed);
						
						
						transform.position = Vector3.MoveTowards (transform.position, target, Time.deltaTime * Speed);

				}
				else if (BoarStage == 1 && disss < 100 && totalanimalL >= totalAnimalA)
				{
					Running.isRun = true;
					Running.stageState = 2;

					if (Running.isRun)
					{
					animation.CrossFade ("run", 1);

					targetPlayer = new Vector3 (60, transform.position.y, 178);
					
					transform.LookAt (new Vector3 (targetPlayer.x, transform.position.y, targetPlayer.z));
		 
					transform.position = Vector3.MoveTowards (transform.position, new Vector3(targetPlayer.x, transform.position.y, targetPlayer.z), RunSpeed * Time.deltaTime);

				}
				}
				else if (BoarStage == 2 || totalanimalL < totalAnimalA )
				{
					Running.isRun = true;
					Running.stageState = 2;

					if (Running.isRun)
					{
						animation.CrossFade ("run", 1);
						
						targetPlayer = new Vector3 (60, transform.position.y, 178);
						
						transform.LookAt (new Vector3 (targetPlayer.x, transform.position.y, targetPlayer.z));
						
						transform.position = Vector3.MoveTowards (transform.position, new Vector3(targetPlayer.x, transform.position.y, targetPlayer.z), RunSpeed * Time.deltaTime);
						
					}
				}

			} else if (dead){
				
				if (BoarStage ==2){
					Running.isRun = false;
					Running.stageState = 2;
					animation.CrossFade ("death", 0.02f);
					Destroy (gameObject, 2.1f);
				}
			}

		}
		else if (distt < 3.2){
			animation.CrossFade ("attack2", 1);
		}
	}	
}
