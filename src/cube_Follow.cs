using UnityEngine;

public class cube_Follow : MonoBehaviour {

	public GameObject player;
	public int o=1;

	static public bool destroy_floor=false;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// Moves half the remaining distance each frame toward a point 24.22 units behind the
		// player on z.
		transform.position = Vector3.Lerp (transform.position, new Vector3 (0, 0, -24.22f) + player.transform.position, 0.5f);	
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag=="floor")
		{
			destroy_floor = true;
		}
	}
}
