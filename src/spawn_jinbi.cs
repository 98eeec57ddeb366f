/*
 * Spawns at most one random obstacle under this object when it starts, and removes it when a boss
 * fight begins. It reads spawn_bosses' flags from the object tagged spawn_boss. No obstacle is
 * made once IsSpawnboss is set, and spawn_again makes the removal happen only once each time
 * boss_die turns false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class spawn_jinbi : MonoBehaviour {

	public GameObject[] zhangaiwu;
	public Transform floor;
	private GameObject zaw;
    public GameObject zhadan;
	private bool spawn_again;
	private spawn_bosses spawn_bs;
	private GameObject spawn_boss_pos;
	// Use this for initialization
	void Start () {		
		spawn_boss_pos = GameObject.FindGameObjectWithTag ("spawn_boss");
		spawn_bs = spawn_boss_pos.GetComponent<spawn_bosses> ();		
		spawn_zaw ();
	}
	
	// Update is called once per frame
	void Update () {
		// Clearing spawn_again here means zaw is destroyed only on the first frame the boss is
		// alive. The next block re-arms the flag once boss_die is true again.
		if (spawn_bs.boss_die == false && spawn_again == true) 
		{
			 Destroy (zaw);
			 spawn_again = false;
        }
		if(spawn_bs.boss_die == true && spawn_again == false)
		{
             spawn_again = true;
		}
	}

	void spawn_zaw()
	{		
		// touzi is 0 to 99. Below 30 (30 values) picks prefab 0 or 1; above 60 (39 values) picks 3
		// to 6; 30 to 60 spawns nothing. The two branches never both run.
		int touzi = UnityEngine.Random.Range (0, 100);
		if (spawn_bs.IsSpawnboss==false&&touzi<30&&spawn_bs.IsSpawnboss==false) 
		{			
			int zhangaiwu_index = UnityEngine.Random.Range (0, 2);
			zaw = GameObject.Instantiate (zhangaiwu [zhangaiwu_index], new Vector3 (transform.position.x, zhangaiwu [zhangaiwu_index].transform.position.y, transform.position.z), zhangaiwu [zhangaiwu_index].transform.rotation);
			// Parenting keeps the obstacle moving with this object and destroyed along with it.
			zaw.transform.parent = transform;
		}

		if (spawn_bs.IsSpawnboss==false&&touzi > 60&&spawn_bs.IsSpawnboss==false) 
		{			
			int zhangaiwu_index = UnityEngine.Random.Range (3, 7);
			// This obstacle sits 0.25 left of this object, and zhangaiwu needs at least seven
			// entries for this branch.
			zaw = GameObject.Instantiate (zhangaiwu [zhangaiwu_index], new Vector3 (transform.position.x-0.25f, zhangaiwu [zhangaiwu_index].transform.position.y, transform.position.z), zhangaiwu [zhangaiwu_index].transform.rotation);
			zaw.transform.parent = transform;
		}	

	}

	IEnumerator wait()
	{
		yield return new WaitForSeconds (1);
		spawn_zaw ();
	}

}
