using UnityEngine;

public class kotei : MonoBehaviour {
	public GameObject koshi;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Follows koshi along x only, keeping its own y and z each frame.
		transform.position = new Vector3 (koshi.transform.position.x,transform.position.y,transform.position.z);
	}
}
