/*
 * Moves a spawned bullet forward with a small random wobble. When it hits the player, it shows
 * blood and deals 5 damage. The bullet is destroyed on any collision, and also after a delay.
 */
using UnityEngine;

public class BulletMove : MonoBehaviour {
	public GameObject player;
	public GameObject blood;
	public int bulletSpeed;
	// Use this for initialization
	void Start () {
		bulletSpeed = 100;
		blood = (GameObject)Resources.Load("_prefabs/BloodSplatEffect", typeof(GameObject));
		player = GameObject.Find ("Player");
	}
	
	// Update is called once per frame
	void Update () {
		Destroy (gameObject,1.5f);
		if (Time.timeScale != 0) {
			// Moves in local space, so the bullet travels along its spawn rotation. At 100 speed
			// and 0.02 s frames, it moves 2 units forward each frame, plus up to 0.1 units of
			// sideways jitter.
			transform.Translate(Random.Range(-0.1f,0.1f), Random.Range(-0.1f,0.1f), bulletSpeed * Time.deltaTime, Space.Self);

				}
		
				
	}
	void OnCollisionEnter(Collision col){
		if (col.gameObject.tag == "Player") {
			Debug.Log("sas");
			Instantiate(blood,transform.position,Quaternion.identity);
			GameObject.Find("PlayerHealthGUI").GetComponent<HealthManager>().ApplyDamage(5);
			Destroy (gameObject);
		}
		Destroy (gameObject);
			
	}
}
