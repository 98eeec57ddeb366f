using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class spawn_paodans : MonoBehaviour {
    public GameObject paodan;
	private Transform spawn_paodan;
	// Use this for initialization
	void Start () {
		spawn_paodan = transform;
		StartCoroutine (spawn_pao ());
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Spawns one paodan at spawn_paodan, unrotated, two seconds after starting.
	/// </summary>
	IEnumerator spawn_pao()
	{
		yield return new WaitForSeconds (2);
		GameObject.Instantiate (paodan, spawn_paodan.position,Quaternion.identity);
	}
}
