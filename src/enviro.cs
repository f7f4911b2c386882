using UnityEngine;

public class enviro : MonoBehaviour {

	public GameObject one;
	public GameObject two;
	// Use this for initialization
	void Start () {
		// Spawns a copy of each at the source's own position and rotation.
		Instantiate (one, one.transform.position, one.transform.rotation);
		Instantiate (two, two.transform.position, two.transform.rotation);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
