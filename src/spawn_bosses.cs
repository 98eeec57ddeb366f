/*
 * Runs the boss encounter. A coroutine polls the player's PlayerC.js each frame. Once js passes
 * current_lc, it plays a five-step warning of images and sounds, then spawns one random boss
 * prefab ahead of this object. Update keeps that boss pinned to a fixed x and a fixed offset in
 * front. IsSpawnboss and boss_die are public flags that spawn_jinbi and spawn_objects read to hold
 * back or time their own spawns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class spawn_bosses : MonoBehaviour {

	private GameObject spawned_boss;
	public GameObject[] boss;
	public bool IsSpawnboss;
	public Image jinggao;
	public Sprite[] sp;
	public bool boss_die;
	public cube_Follow cf;
	private GameObject manager;
	public AudioClip clip_boss;
	private GameObject player;
	private PlayerC pc;
	public int current_lc ;//boss出现当时距离
	public int i;

    // Use this for initialization
    void Start () {
		boss_die = true;
		i = 1;
		// The warning starts once pc.js exceeds 2000; for example, at 2001 the next polled frame
		// begins it.
		current_lc = 2000;
		player = GameObject.FindGameObjectWithTag ("Player");
		pc = player.GetComponent<PlayerC> ();
		StartCoroutine (spawn ());
		manager = GameObject.FindGameObjectWithTag ("Manager");		

    }
	
	// Update is called once per frame
	void Update () {
		if (spawned_boss!=null) {
			// A lerp factor of 1 snaps the boss each frame to x 330.70, at its own height, 40
			// units past this object's z.
			spawned_boss.transform.position = Vector3.Lerp (spawned_boss.transform.position, new Vector3 (330.70f, spawned_boss.transform.position.y, 40 + transform.position.z), 1);
		}
	}

	IEnumerator spawn()
	{
		while (Level_load.islevel==false) {
		yield return new WaitForSeconds (0);
			// The loop polls once per frame. The timeScale check keeps the boss from triggering
			// while the game is paused or time-scaled.
			if (IsSpawnboss == false&&Time.timeScale==1&&pc.js>current_lc) 
			{
					jinggao.enabled = true;
					// This flag is set before the first yield, so later passes of the loop skip
					// this block while the warning plays.
					IsSpawnboss = true;
					manager.GetComponent<AudioSource>().clip=clip_boss;
					manager.GetComponent<AudioSource>().Play();
					// sp needs at least five sprites. Each shows for one second with a sound, five
					// seconds in all.
					jinggao.sprite = sp [0];
					jinggao.GetComponent<AudioSource> ().Play ();
					yield return new WaitForSeconds(1);
					jinggao.sprite = sp [1];
					boss_die = false;	
					jinggao.GetComponent<AudioSource>().Play ();
					yield return new WaitForSeconds (1);
					jinggao.sprite = sp [2];
					jinggao.GetComponent<AudioSource>().Play ();
					yield return new WaitForSeconds (1);
					jinggao.sprite = sp [3];
					jinggao.GetComponent<AudioSource>().Play ();
					yield return new WaitForSeconds (1);
					jinggao.sprite = sp [4];
					jinggao.GetComponent<AudioSource>().Play ();
					yield return new WaitForSeconds (1);
					jinggao.enabled = false;
					// Integer Range excludes its upper bound, so every boss prefab can be picked;
					// an empty array makes the index throw.
					int boss_index = UnityEngine.Random.Range (0, boss.Length);					
					spawned_boss = GameObject.Instantiate (boss [boss_index], new Vector3 (330.70f, boss [boss_index].transform.position.y, transform.position.z + 50), boss [boss_index].transform.rotation);
					boss_die = false;	
			}
		}
		}	
}
