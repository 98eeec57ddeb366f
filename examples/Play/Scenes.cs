// The host's part: builds each scene that the game loads by name, as Unity would from its scene files (not written),
// out of the game's own classes and blank placeholder objects, wiring the fields and tags that the scripts read.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vuforia;

public static class Scenes
{
    /// <summary>
    /// The length of a floor tile along z. It is also the step between tiles laid by Ground_spawn
    /// and the spacing of the starting tiles.
    /// </summary>
    const float TileLength = 20;
    /// <summary>
    /// The point on the track where the car starts; the Demo scene places most of its objects at
    /// offsets from it.
    /// </summary>
    static readonly Vector3 track = new Vector3(330.70f, 0, 0);
    /// <summary>
    /// Set by Build and cleared by Program.Step before its frame, so Step can tell that a scene
    /// came up during that frame.
    /// </summary>
    public static bool built;

    public static void Build(Scene scene)
    {
        // This is set even for a scene name that has no case, which then stays empty.
        built = true;
        switch (scene.name)
        {
            case "jiemian":
                // The quit image starts inactive, so Show and Program's commands do not see it
                // until a script turns it on.
                Make("loadScene").AddComponent<loadScene>().quitGame_image = Hidden(Make("quitGame_image"));
                break;
            case "guanqia":
                Make("Level_load").AddComponent<Level_load>();
                break;
            case "scene_demo":
                Demo();
                break;
            case "saomiao":
                GameObject screen = Make("saomiao");
                // The help canvas starts disabled and untagged.
                screen.AddComponent<saomiao_C>().help_canvas = Ui<Canvas>("help_canvas", "Untagged", false);
                screen.AddComponent<HttpUtils>();
                GameObject camera = Make("ARCamera");
                camera.AddComponent<BackgroundPlaneBehaviour>();
                camera.AddComponent<CloudRecoBehaviour>();
                camera.AddComponent<CylinderTargetBehaviour>();
                camera.AddComponent<DeviceTrackerBehaviour>();
                break;
        }
    }

    /// <summary>
    /// Every field is set during the scene load at the end of a frame, so it is in place before the
    /// next frame runs the scripts' Start.
    /// </summary>
    static void Demo()
    {
        GameObject car = Solid("car", "Player", null, track, new Vector3(1, 1, 2));
        // NameToLayer gives each layer name the next free index the first time it is seen, so the
        // index depends on the order of these calls.
        car.layer = LayerMask.NameToLayer("Player");
        car.AddComponent<Rigidbody>();
        // The camera follows the car as its child, 6 units behind the track point.
        GameObject camera = Make("Main Camera", "MainCamera", car.transform, track + new Vector3(0, 0, -6));
        camera.AddComponent<Camera>();
        GameObject baokaishi = Make("baokaishi", "baokaishi");
        camera.AddComponent<camera_ray>().baokaishi = baokaishi;
        // Two fingers at (540, 1440) on a 1080 x 1920 screen touch it.
        Solid("jihuoceng", "Untagged", camera.transform, track + new Vector3(0, 2.5f, 4), new Vector3(2, 2, 2)).layer = LayerMask.NameToLayer("jihuoceng");
        Make("Manager", "Manager").AddComponent<AudioSource>();

        // Tagged UI elements are left for the scripts to find by tag, while the others are set
        // straight into text_sc's fields.
        text_sc tc = Make("HUD").AddComponent<text_sc>();
        Ui<Text>("jinbishumu", "jinbishumu");
        Ui<Text>("licheng", "licheng");
        Ui<Image>("hujiashumu", "hujiashumu");
        Ui<Image>("jinbi_image", "jinbi_image");
        Ui<Canvas>("fuhuo", "fuhuo");
        Ui<Text>("fuhuoshumu", "fuhuoshumu");
        tc.shuzi = new[] { Ui<Image>("shuzi0"), Ui<Image>("shuzi1"), Ui<Image>("shuzi2"), Ui<Image>("shuzi3") };
        tc.biaozhi = Ui<Image>("biaozhi");
        tc.biaozhi.gameObject.AddComponent<AudioSource>();
        tc.juli = Ui<Text>("juli");
        tc.huodejinbi = Ui<Text>("huodejinbi");

        // One blank prefab stands in for every effect. It is out of the live list, so only its
        // copies are seen.
        GameObject effect = Prefab(Make("effect", "effect"));
        GameObject spawn_boss = Make("spawn_boss", "spawn_boss", car.transform, track);
        Make("boss_position", "boss_position", car.transform, track + new Vector3(0, 0, 40));
        spawn_bosses bosses = spawn_boss.AddComponent<spawn_bosses>();
        // Both bosses share the same effect prefab.
        bosses.boss = new[] { Boss("boss1", effect), Boss("boss2", effect) };
        // The warning image starts disabled.
        bosses.jinggao = Ui<Image>("jinggao", "Untagged", false);
        bosses.jinggao.gameObject.AddComponent<AudioSource>();
        bosses.sp = new[] { Art("jinggao1"), Art("jinggao2"), Art("jinggao3"), Art("jinggao4"), Art("jinggao5") };
        bosses.clip_boss = new AudioClip { name = "clip_boss" };
        // The follower starts 24.22 units behind the car, tagged "cube".
        GameObject follower = Solid("follower", "cube", null, track + new Vector3(0, 0, -24.22f), new Vector3(1, 1, 1));
        bosses.cf = follower.AddComponent<cube_Follow>();
        bosses.cf.player = car;

        PlayerC pc = car.AddComponent<PlayerC>();
        pc.shi = Ui<Text>("shi");
        pc.fen = Ui<Text>("fen");
        pc.floor = new[] { Floor("floor1", effect), Floor("floor2", effect) };
        // The spawn point sits half a unit down and three tiles ahead: 0.5 below track and 3 * 20
        // = 60 along z.
        GameObject spawn_f = Make("spawn_f", "Untagged", null, track + new Vector3(0, -0.5f, TileLength * 3));
        // With length 20, Ground_spawn.Spawn_floor(floor, i) lays a tile at the spawn point's z
        // plus 20 * i.
        spawn_f.AddComponent<Ground_spawn>().length = TileLength;
        pc.spawn_f = spawn_f.transform;
        pc.tc = tc;
        pc.jishu = Ui<Text>("jishu");
        pc.sign = Make("sign", "sign");
        pc.tiao = Make("tiao");
        pc.tiao.AddComponent<AudioSource>();
        pc.baokaishi = baokaishi;
        pc.baokaishis = effect;
        pc.tongguan = Ui<Canvas>("tongguan");
        pc.spbs = spawn_boss;
        pc.feng1 = Make("feng1", "Untagged", null, track);
        pc.feng2 = Make("feng2", "Untagged", null, track);

        Player_Trigger trigger = car.AddComponent<Player_Trigger>();
        // The coin, crash and health effects all clone the same effect prefab.
        trigger.jinbi = trigger.pz_tx = trigger.jialiang = effect;
        // The shield and boost markers ride on the car and start inactive.
        trigger.hd = Hidden(Make("hd", "shield", car.transform, track));
        trigger.jiasu = Hidden(Make("jiasu", "boost", car.transform, track));
        trigger.texiao_position = Make("texiao_position", "Untagged", car.transform, track + new Vector3(0, 0, 1)).transform;
        trigger.daodan = Prefab(Solid("daodan", "daodan", null, track, new Vector3(0.3f, 0.3f, 1)));
        trigger.tc = tc;
        trigger.nu_button = Ui<Button>("nu_button");
        trigger.nu_button.gameObject.AddComponent<Image>().sprite = Art("nu_start");
        trigger.nu_jihuo = Art("nu_jihuo");
        trigger.shan_image = Ui<Image>("shan_image");
        trigger.shan_image_down = Ui<Image>("shan_image_down");
        trigger.left_bai = Ui<Image>("left_bai");

        // Four tiles run from the track point up to the spawn point: z offsets 20 * (i - 3) give
        // -60, -40, -20 and 0, alternating floor1 and floor2.
        for (int i = 0; i <= 3; i++)
        {
            Object.Instantiate(pc.floor[i % 2], spawn_f.transform.position + new Vector3(0, 0, TileLength * (i - 3)), Quaternion.identity);
        }
    }

    /// <summary>
    /// A boss prefab, 4 units a side and 2 up. Its shell prefab is a separate object, not a child,
    /// so it is taken out of the live list on its own.
    /// </summary>
    static GameObject Boss(string name, GameObject effect)
    {
        GameObject boss = Solid(name, "boss", null, new Vector3(0, 2, 0), new Vector3(4, 4, 4));
        Boss_CT ct = boss.AddComponent<Boss_CT>();
        ct.baozha = ct.baozha_die = effect;
        ct.clip_war = new AudioClip { name = "clip_war" };
        boss.AddComponent<spawn_paodans>().paodan = Prefab(Solid("paodan", "paodan", null, Vector3.zero, new Vector3(1, 1, 1)));
        return Prefab(boss);
    }

    // A floor tile prefab: its obstacles, coins and items are rolled in each copy.
    static GameObject Floor(string name, GameObject effect)
    {
        // The tile is 6 wide, 0.2 thick and one tile length long. The bomb is shared by both
        // spawner scripts below.
        GameObject tile = Solid(name, "floor", null, Vector3.zero, new Vector3(6, 0.2f, TileLength));
        GameObject bomb = Pickup("zhadan", "zhangaiwu");
        bomb.AddComponent<AudioSource>();
        spawn_jinbi coins = tile.AddComponent<spawn_jinbi>();
        coins.floor = tile.transform;
        coins.zhadan = bomb;
        coins.zhangaiwu = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            // 0-2: obstacles; 3-6: coins.
            GameObject thing = coins.zhangaiwu[i] = Pickup(i < 3 ? "zhangaiwu" + i : "jinbi" + i, i < 3 ? "zhangaiwu" : "jinbi");
            thing.AddComponent<AudioSource>();
            // Only the coin entries get the spinning script and a renderer.
            if (i >= 3)
            {
                thing.AddComponent<jinbi_Roate>();
                thing.AddComponent<MeshRenderer>();
            }
        }
        spawn_objects items = tile.AddComponent<spawn_objects>();
        // Three item slots at x = -2, 0 and 2 are children of the tile. They leave the live list
        // with it when Prefab recurses at the end.
        items.daoju_position = new[] { -2, 0, 2 }.Select(x => Make("daoju_position", "Untagged", tile.transform, new Vector3(x, 0, 0)).transform).ToArray();
        items.daoju = new[] { Pickup("hudun", "hudun"), Pickup("jiasu", "jiasu") };
        items.daodan = Pickup("daodans", "daodans");
        items.zhadan = bomb;
        // Prefab is called after all children are made, so none of them stays in the live list.
        return Prefab(tile);
    }

    /// <summary>
    /// A pickup prefab is a one-unit box standing half a unit up, outside the live list.
    /// </summary>
    static GameObject Pickup(string name, string tag) { return Prefab(Solid(name, tag, null, new Vector3(0, 0.5f, 0), new Vector3(1, 1, 1))); }

    static GameObject Make(string name, string tag = "Untagged", Transform parent = null, Vector3 position = default(Vector3))
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = position;
        g.transform.parent = parent;
        return g;
    }

    /// <summary>
    /// Stub Physics.Raycast tests these boxes, each centred on its object's position.
    /// </summary>
    static GameObject Solid(string name, string tag, Transform parent, Vector3 position, Vector3 size)
    {
        GameObject g = Make(name, tag, parent, position);
        g.AddComponent<BoxCollider>().size = size;
        return g;
    }

    /// <summary>
    /// Each UI element gets an object of its own. Passing false leaves it disabled, which keeps it
    /// out of Show.
    /// </summary>
    static T Ui<T>(string name, string tag = "Untagged", bool enabled = true) where T : Behaviour, new()
    {
        T ui = Make(name, tag).AddComponent<T>();
        ui.enabled = enabled;
        return ui;
    }

    /// <summary>
    /// A sprite that has only a name and no image.
    /// </summary>
    static Sprite Art(string name) { return new Sprite { name = name }; }

    /// <summary>
    /// An inactive object is skipped by Live() and by the engine's frame.
    /// </summary>
    static GameObject Hidden(GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    /// <summary>
    /// It returns the same object, so a call can wrap the object it builds.
    /// </summary>
    static GameObject Prefab(GameObject g)
    {
        Engine.Prefab(g);
        return g;
    }
}
