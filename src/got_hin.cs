/*
 * Counts hits on an enemy and kills it on the third. GotHit adds one to bulletNumb, and in Mode 1
 * or 2, reaching exactly 3 sets isdead, plays the die animation and destroys the object after 2.2
 * seconds. The dinosaur scripts branch on these two fields.
 */
using UnityEngine;

public class got_hin : MonoBehaviour {

	public bool isdead;
	public int bulletNumb;
	public GameObject enemy;
	public float distBTPlayer;
	public GameObject Player;
	
	// Use this for initialization
	void Start () {
		
		bulletNumb = 0;
		isdead = false;
		Player = GameObject.FindGameObjectWithTag ("Player");
		enemy = GameObject.FindGameObjectWithTag ("Enemy");
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
		
		
	
	}
	public void GotHit()
	{
		bulletNumb = bulletNumb + 1;
		if(PlayerPrefs.GetInt("Mode") == 1 )
		{
			if(bulletNumb == 3)
			{		
				isdead = true;
				animation.CrossFade("die", 0.1f);
				Destroy(gameObject, 2.2f);
			}
	
		}else if(PlayerPrefs.GetInt("Mode") == 2)
		{
			if(bulletNumb == 3)
			{
					isdead = true;
				animation.CrossFade("die", 0.1f);
				Destroy(gameObject, 2.2f);
			}
		}
	
	}
}
