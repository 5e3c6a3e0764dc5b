using UnityEngine;

/// <summary>
/// Creates the Marine prefab at this object's pose when the scene starts. Resources.Load needs the
/// prefab under a Resources folder at _prefabs/Marine.
/// </summary>
public class spawn : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
	
	// If the prefab is not found, the load returns null and Instantiate throws.
	Instantiate((GameObject)Resources.Load("_prefabs/Marine", typeof(GameObject)), transform.position, transform.rotation);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
