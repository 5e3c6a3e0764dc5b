using UnityEngine;

/// <summary>
/// Spins the object about world up at 10 degrees per second.
/// </summary>
public class rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		transform.Rotate (Vector3.up * Time.deltaTime *10);
	}
}
