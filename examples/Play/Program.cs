// The one start of the game: loads the first scene, then takes a command a line for what the player, the
// device and the engine do, as README.md lists them.
using System;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Every command ends by running frames through Engine, so what it prints shows the game after the
/// action has taken effect.
/// </summary>
public static class Program
{
    /// <summary>
    /// Each frame stands for a thirtieth of a second before Engine scales it by Time.timeScale; for
    /// example "wait 2" runs 2 / (1/30) = 60 frames.
    /// </summary>
    const float FrameSeconds = 1 / 30f;

    /// <summary>
    /// The loop stops on a "quit" line, at end of input, or once Application.quitting has fired. A
    /// command that throws, such as a bad number, a missing word or no matching object, only prints
    /// its message, and the next line is read.
    /// </summary>
    public static void Main(string[] args)
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        // With no argument the game starts at "jiemian".
        Load(args.Length > 0 ? args[0] : "jiemian");
        string line;
        while (!quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                Console.Write(Run(line));
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }

    public static void Load(string scene)
    {
        // Removing before adding keeps Scenes.Build subscribed once, however often Load is called.
        SceneManager.sceneLoaded -= Scenes.Build;
        SceneManager.sceneLoaded += Scenes.Build;
        SceneManager.LoadScene(scene);
        Step();
    }

    public static string Run(string line)
    {
        // A blank line gives no words, so FirstOrDefault is null and nothing is printed.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                return "";
            case "click":
                // The words after the method name must all be integers; for example "click
                // Load_level 2" calls Load_level(2).
                Click(words[1], words.Skip(2).Select(w => (object)int.Parse(w)).ToArray());
                break;
            case "touch":
                var middle = new Vector2(Screen.width / 2f, Screen.height / 2f);
                // Both coordinates are needed, or the fingers go to the middle of the screen:
                // "touch 2" puts two fingers at (540, 960) on the 1080 x 1920 screen. They stay
                // down for later frames until the next touch command.
                Input.SetTouches(int.Parse(words[1]), words.Length > 3 ? new Vector2(float.Parse(words[2]), float.Parse(words[3])) : middle);
                break;
            case "tilt":
                // Only the sideways reading is set, and it holds until the next tilt.
                Input.acceleration = new Vector3(float.Parse(words[1]), 0, 0);
                break;
            case "hit":
                Hit(words[1], words.Length > 2 ? words[2] : "Player");
                break;
            case "wait":
                // The seconds are rounded to whole frames: 0.5 gives 15 frames, and anything under
                // 1/60 of a second gives none.
                for (int i = Mathf.RoundToInt(float.Parse(words[1]) / FrameSeconds); i > 0; i--)
                {
                    Engine.Frame(FrameSeconds);
                }
                break;
            case "scan":
                return Scan(words.Length > 1 ? words[1] : "");
            case "show":
                return Show();
            default:
                return "unknown command: " + words[0] + "\n";
        }
        return "";
    }

    // One frame, and one more where a scene was loaded, so that its scripts have started.
    static void Step()
    {
        Scenes.built = false;
        Engine.Frame(FrameSeconds);
        if (Scenes.built)
        {
            Engine.Frame(FrameSeconds);
        }
    }

    // A button: the public method of the live behaviour that has it.
    static void Click(string method, object[] arguments)
    {
        // GetMethod sees only public methods. The first live behaviour with a method of that name
        // wins, and if there is none, First throws and Main prints the message.
        MonoBehaviour target = Live().SelectMany(g => g.GetComponents<MonoBehaviour>()).First(b => b.GetType().GetMethod(method) != null);
        target.GetType().GetMethod(method).Invoke(target, arguments);
        Step();
    }

    // A contact: the nearest live object tagged tag and the one tagged by each get the other's collider.
    static void Hit(string tag, string by)
    {
        GameObject b = GameObject.FindGameObjectWithTag(by);
        // Squared distance orders the candidates as distance would, without a square root. If tag
        // equals by, the object tagged by is itself the nearest, at distance zero.
        GameObject a = Live().Where(g => g.tag == tag).OrderBy(g => (g.transform.position - b.transform.position).sqrMagnitude).First();
        a.SendMessage("OnTriggerEnter", b.GetComponent<Collider>());
        b.SendMessage("OnTriggerEnter", a.GetComponent<Collider>());
        Step();
    }

    // The camera's part on the scan screen: posts the code and runs frames until the answer comes.
    static string Scan(string code)
    {
        string answer = null;
        // The callback only records the status and text; the request goes on while the loop below
        // runs frames.
        Live().Select(g => g.GetComponent<HttpUtils>()).First(h => h != null).getQRData(code, (status, text) => answer = status + " " + text);
        // The loop gives up after 3000 frames, which is 100 seconds of game time. The 10 ms sleeps
        // give the post real time to finish, at least 30 seconds in all.
        for (int i = 0; answer == null && i < 3000; i++)
        {
            Engine.Frame(FrameSeconds);
            Thread.Sleep(10);
        }
        return (answer ?? "no answer") + "\n";
    }

    static string Show()
    {
        var screen = new StringBuilder($"scene {SceneManager.GetActiveScene().name}, time scale {Time.timeScale}\n");
        GameObject car = GameObject.FindGameObjectWithTag("Player");
        if (car != null)
        {
            screen.Append($"car at {car.transform.position}, speed {car.GetComponent<PlayerC>().speedup}\n");
        }
        foreach (GameObject g in Live())
        {
            // Only enabled behaviours are listed, and a sound only while it plays; any other kind
            // of behaviour is left out.
            foreach (Behaviour b in g.GetComponents<Behaviour>().Where(b => b.enabled))
            {
                switch (b)
                {
                    case Text text:
                        screen.Append($"text {g.name}: {text.text}\n");
                        break;
                    case Image image:
                        screen.Append($"image {g.name}: fill {image.fillAmount}, sprite {image.sprite}\n");
                        break;
                    case Canvas _:
                        screen.Append($"canvas {g.name}\n");
                        break;
                    case AudioSource sound when sound.isPlaying:
                        screen.Append($"sound {g.name} {sound.clip}\n");
                        break;
                }
            }
        }
        // The last line counts live objects by tag, as "tag count" pairs.
        screen.Append("objects: " + string.Join(", ", Live().GroupBy(g => g.tag).Select(t => t.Key + " " + t.Count())) + "\n");
        return screen.ToString();
    }

    /// <summary>
    /// A snapshot of the objects active in the hierarchy, so inactive or hidden objects and prefabs
    /// never take part in commands.
    /// </summary>
    static GameObject[] Live() { return Engine.live.Where(g => g.activeInHierarchy).ToArray(); }
}
