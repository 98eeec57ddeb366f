using UnityEngine;

public class jinbi_Roate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 2 degrees per frame, so spin speed follows frame rate.
		transform.Rotate (Vector3.up*2);
	}
}
