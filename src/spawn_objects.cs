/*
 * Places pickups at random spots from daoju_position and, while a boss is out, daodan and zhadan
 * objects, each parented to its spot. Update watches spawn_bosses.boss_die for changes. When it
 * turns true, the last daodan and zhadan are destroyed and a new roll happens a second later. When
 * it turns false, a roll happens six seconds later. spawn_again makes each change start only one
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class spawn_objects : MonoBehaviour {

	
	public Transform[] daoju_position;
	public GameObject[] daoju;
	public GameObject daodan;
    public GameObject zhadan;
    private spawn_bosses spawn_bs;
	private GameObject spawn_boss_pos;
    private GameObject zd;
    private GameObject dd;
	private bool spawn_again;
	// Use this for initialization
	void Start ()
    {
		spawn_boss_pos = GameObject.FindGameObjectWithTag ("spawn_boss");
		spawn_bs=spawn_boss_pos.GetComponent<spawn_bosses> ();
		//生成道具
		spawn_daoj ();
    }
	
	// Update is called once per frame
	void Update ()
    {

		if (spawn_bs.boss_die == true&&spawn_again==false) 
        {
			StartCoroutine (wait_spawn ());
			spawn_again = true;
		}
		if (spawn_bs.boss_die == false&&spawn_again==true)
        {
			spawn_again = false;
			StartCoroutine (spawns_again());
        }
	}

  void spawn_daoj()
  {
        // Range(1, 100) yields 1 to 99, so only 98 or 99 pass, about a 2% chance per roll.
        if (UnityEngine.Random.Range(1, 100) > 97) {
			int position_index = UnityEngine.Random.Range (0, daoju_position.Length);
			int daoju_index = UnityEngine.Random.Range (0, daoju.Length);
            GameObject daoj=GameObject.Instantiate(daoju[daoju_index], new Vector3(daoju_position[position_index].position.x, daoju[daoju_index].transform.position.y, daoju_position[position_index].position.z), daoju[daoju_index].transform.rotation);
			daoj.transform.parent = daoju_position [position_index];
		}

		

		// These need the boss flag set and its warning image hidden. Rolls of 61 to 99 pass, 39
		// out of 99. Each block picks its own spot, so several objects can share one.
		if(spawn_bs.jinggao.enabled==false && spawn_bs.IsSpawnboss ==true &&UnityEngine.Random.Range(1,100)>60) 
        {
			int position_index = UnityEngine.Random.Range (0, daoju_position.Length);
			// dd and zd hold only the latest instance, so wait_spawn can destroy only those.
			dd=GameObject.Instantiate (daodan, new Vector3 (daoju_position [position_index].position.x, daodan.transform.position.y, daoju_position [position_index].position.z), daodan.transform.rotation);
			dd.transform.parent = daoju_position [position_index];
		}

		// This check is rolled separately from the daodan check: 1 to 24 passes, 24 out of 99.
		if (spawn_bs.jinggao.enabled == false&&spawn_bs.IsSpawnboss == true && UnityEngine.Random.Range(1,100)<25) 
		{
			int position_index = UnityEngine.Random.Range (0, daoju_position.Length);
			zd=GameObject.Instantiate (zhadan, new Vector3 (daoju_position [position_index].position.x, zhadan.transform.position.y, daoju_position [position_index].position.z), zhadan.transform.rotation);
			zd.transform.parent = daoju_position [position_index];
		}
	}

	IEnumerator wait_spawn()
	{
		Destroy (zd);
		Destroy (dd);		
		yield return new WaitForSeconds (1f);
		spawn_daoj();
	}

	IEnumerator spawns_again()
	{
		// boss_die turns false one second into the five-second warning, so this roll lands about
		// two seconds after jinggao is hidden, and the hazards can pass its check.
		yield return new WaitForSeconds (6);
		spawn_daoj ();
	}
}
