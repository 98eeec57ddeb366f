/*
 * On each frame with two or more touches, casts a ray from the first touch against the "jihuoceng"
 * layer and, on a hit, shows baokaishi for about one second.
 */
using UnityEngine;

public class camera_ray : MonoBehaviour {

	public GameObject baokaishi;
	void Start () {
		
	}
	
	void Update ()
	{
		if (Input.touchCount > 1)
		{
			touchs ();
		}
	}

	void touchs()
	{
		Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch (0).position);
		RaycastHit hit;
		if (Physics.Raycast (ray, out hit,100000000,LayerMask.GetMask("jihuoceng")))
		{
			baokaishi.SetActive (true);
			// Invoke looks up hide by its name, so renaming that method quietly stops the hiding.
			Invoke ("hide", 1f);
			Debug.Log (0);
		}
	}

	void hide()
	{
		baokaishi.SetActive (false);
	}
}
