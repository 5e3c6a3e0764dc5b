using UnityEngine;

public class Bullet_Hit : MonoBehaviour {

	GameObject rag;
	// Use this for initialization
	void Start () {
		rag = (GameObject)Resources.Load("Soldier_rag",typeof(GameObject));
		chr = gameObject.transform.FindChild("UACK2012").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	GameObject chr;
	/// <summary>
	/// Swaps the soldier model for a ragdoll in the same pose.
	/// </summary>
	void HitByBullet(){
		// The pose is written to the spawned copy, so the loaded prefab stays as it is.
		GameObject copy = (GameObject) Instantiate (rag);
		copy.transform.position = chr.transform.position;
		copy.transform.rotation = chr.transform.rotation;
		chr.SetActive (false);
	}
}
