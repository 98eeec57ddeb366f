/*
 * Makes a boss take damage from objects tagged "daodan" and handle its death. Each hit lowers the
 * boss's health, plays a short explosion and removes the projectile. On the hit that brings health
 * to zero, it tells the spawn_bosses component the boss is dead, plays clip_war on the Manager's
 * AudioSource and spawns a death explosion. It then sets the spawner's current_lc, raises the
 * spawner's i and adds a tier-based amount to pc.f before the boss removes itself. Start caches
 * the objects this depends on, so they must be in the scene first.
 */
using UnityEngine;

public class Boss_CT : MonoBehaviour
{
    /// <summary>
    /// Starting health of 10 means the tenth hit kills the boss.
    /// </summary>
    private int boss_health = 10;
    public GameObject baozha;
    public GameObject baozha_die;
    private spawn_bosses spawn_bs;
    private GameObject spawn_boss_pos;

    private GameObject manager;

    //播放音频
    public AudioClip clip_war;

    private Transform boss_position;
    private GameObject player;
    private PlayerC pc;
    /// <summary>
    /// Each tag lookup here must find an object, or the GetComponent calls that follow fail.
    /// </summary>
    void Start ()
    {
        boss_position = GameObject.FindGameObjectWithTag("boss_position").transform;

        this.manager = GameObject.FindGameObjectWithTag("Manager");
 
        spawn_boss_pos = GameObject.FindGameObjectWithTag("spawn_boss");
        spawn_bs = spawn_boss_pos.GetComponent<spawn_bosses>();
        player = GameObject.FindGameObjectWithTag("Player");
        pc = player.GetComponent<PlayerC>();
    }
    void Update ()
    {
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "daodan")
        {
            boss_health--;
            GameObject _baozha = Instantiate(baozha, other.transform.position, Quaternion.identity);
            // Parenting the explosion to the spawn point makes it follow that object until it is
            // destroyed one second later.
            _baozha.transform.parent = spawn_boss_pos.transform;
            Destroy(_baozha, 1f);
            Destroy(other.gameObject, 0.1f);
            // Only the hit that brings health to exactly zero runs this block. Hits in the 0.3 s
            // before the boss is destroyed push health below zero and do not run it again.
            if (boss_health == 0)
            {
                spawn_bs.IsSpawnboss = false;
                spawn_bs.boss_die = true;
                if (spawn_bs.boss_die == true){
                    this.manager.GetComponent<AudioSource>().clip = this.clip_war;
                    this.manager.GetComponent<AudioSource>().Play();
                }
                this.boss_health = 0;
                GameObject baozha_die1 = Instantiate(baozha_die, boss_position.position, baozha_die.transform.rotation);
                baozha_die1.transform.parent = boss_position;
                Destroy(baozha_die1,2f);
                // Worked example: with pc.js at 500 and spawn_bs.i at 0 this gives 2500, and with
                // i at 2 it gives 4500.
                spawn_bs.current_lc = pc.js +2000 +1000*spawn_bs.i;
                spawn_bs.i++;

                // The count has already been raised, so the first kill hits case 1. Kills 1–5 add
                // 60, 6–8 add 70, 9–11 add 80, 12–14 add 90, 15–16 add 100, 17–18 add 110 and
                // 19–20 add 120. Any later kill adds nothing.
                switch(spawn_bs.i) 
                {
                    case 1:
                        pc.f += 60;
                        break;
                      case 2:
                        pc.f += 60;
                        break;
                    case 3:
                         pc.f += 60;
                         break;
                    case 4:
                        pc.f += 60;
                        break;
                    case 5:
                        pc.f += 60;
                        break;
                    case 6:
                        pc.f += 70;
                        break;
                    case 7:
                        pc.f += 70;
                        break;
                    case 8:
                        pc.f += 70;
                        break;
                    case 9:
                        pc.f += 80;
                        break;
                    case 10:
                        pc.f += 80;
                        break;
                    case 11:
                        pc.f += 80;
                    break;
                    case 12:
                        pc.f += 90;
                        break;
                    case 13:
                        pc.f += 90;
                        break;
                    case 14:
                        pc.f += 90;
                        break;
                    case 15:
                        pc.f += 100;
                        break;
                    case 16:
                        pc.f += 100;
                        break;
                    case 17:
                        pc.f += 110;
                        break;
                    case 18:
                        pc.f += 110;
                        break;
                    case 19:
                        pc.f += 120;
                        break;
                    case 20:
                        pc.f += 120;
                        break;
                    default:
                        break;

                }
                // The short delay lets the death effects start before the boss object goes away.
                Destroy(this.gameObject, 0.3f);
                Destroy(other.gameObject, 1);
            }
        }
    }
}
