using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in and the game keep static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game through examples/Play, as a player would.
static class Game
{
    public static void Play(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Run(line);
        }
    }

    public static string Scene() { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; }

    public static GameObject Named(string name) { return Engine.live.First(g => g.name == name); }

    public static int Count(string tag) { return Engine.live.Count(g => g.tag == tag && g.activeInHierarchy); }

    public static PlayerC Car() { return GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerC>(); }

    public static text_sc Hud() { return Named("HUD").GetComponent<text_sc>(); }

    // A run started with two fingers from the menu's endless mode, or from the button of another scene.
    public static PlayerC Start(string scene = "jiemian", string button = "click Load_demo", string wait = "wait 4")
    {
        Random.InitState(7);
        Program.Load(scene);
        Play(button, "touch 2", "click dianji_button", "touch 0", wait);
        return Car();
    }

    // Lays one of the floor tile's own prefabs at the car, as the tile's spawners would.
    public static GameObject Drop(GameObject original)
    {
        return Object.Instantiate(original, Car().transform.position, original.transform.rotation);
    }

    // Obstacles 0-2, coins 3-6.
    public static GameObject[] Things() { return Car().floor[0].GetComponent<spawn_jinbi>().zhangaiwu; }

    // A shield and a boost.
    public static GameObject[] Items() { return Car().floor[0].GetComponent<spawn_objects>().daoju; }

    // Drives endless mode until the boss warning shows.
    public static spawn_bosses Warning()
    {
        Start();
        spawn_bosses bosses = Named("spawn_boss").GetComponent<spawn_bosses>();
        for (int i = 0; i < 1000 && !bosses.jinggao.enabled; i++)
        {
            Play("wait 0.1");
        }
        return bosses;
    }

    // Puts a missile on the car, picked up from the boss-phase tiles.
    public static void Arm()
    {
        for (int i = 0; i < 200 && Count("daodans") == 0; i++)
        {
            Play("hit floor cube");
        }
        Play("wait 0.2", "hit daodans");
    }

    // Shoots the boss with one missile a hit.
    public static void Shoot(int hits)
    {
        for (int hit = 0; hit < hits; hit++)
        {
            Arm();
            Play("hit daodan boss");
        }
    }
}
