// The start: does the engine's part. It builds each scene's objects as the editor would have laid them
// out and drives frames from commands typed one a line; after each it prints the screen line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Numbers in commands always use a dot for decimals, whatever the culture of the machine.
    /// </summary>
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

    public static void Main()
    {
        Console.WriteLine(Start());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // Script methods are reached through reflection, which wraps what they throw in a
            // TargetInvocationException, so the inner message is the one printed. A bad name or
            // number prints "? " with the message, and reading goes on.
            try { Console.WriteLine(Command(line)); }
            catch (Exception e) { Console.WriteLine("? " + (e.InnerException ?? e).Message); }
        }
    }

    /// <summary>A fresh start: opens scene 0 and runs one frame.</summary>
    public static string Start()
    {
        // The list is cleared before refilling, so Start can run again, as each test does, without
        // the builders piling up.
        SceneManager.Reset();
        SceneManager.scenes.Clear();
        // A builder's place here is its scene number: Title 0, Chooser 1, the rounds 2 to 9, Score
        // 10 and Tester 11.
        SceneManager.scenes.AddRange(new Action[] { Title, Chooser, Burger, Bus, KeepStill, FallingOver, IceCream, Bottles, Coin, Dodge, Score, Tester });
        // Twelve builders are listed against a count of 11, so Tester at index 11 lies outside
        // levelCount.
        Application.levelCount = 11;
        SceneManager.LoadScene(0);
        // This frame runs scene 0's Start methods, so the first screen already shows what they
        // set.
        SceneManager.Frame();
        return Screen();
    }

    /// <summary>Carries out one command and gives back the screen line.</summary>
    public static string Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A missing number counts as 0, so "move Player 8 8" puts Player at (8, 8, 0); one that
        // doesn't parse throws.
        float Number(int i) => i < words.Length ? float.Parse(words[i], Invariant) : 0;
        // An empty line gives null and takes the default branch: no keys held, one frame.
        switch (words.FirstOrDefault())
        {
            case "move":
                // Find sees only active objects; an unknown name gives null and the command fails.
                // move, delete, click and load run no frame, so scripts react to them at the next
                // key or time command.
                GameObject.Find(words[1]).transform.position = new Vector3(Number(2), Number(3), Number(4));
                break;
            case "delete":
                UnityEngine.Object.DestroyImmediate(GameObject.Find(words[1]));
                break;
            case "click":
                GameObject.Find(words[1]).SendMessage(words[2]);
                break;
            case "load":
                SceneManager.LoadScene(int.Parse(words[1]));
                break;
            default:
                float seconds = 0;
                // A trailing number is a duration: "Fire2 Right 3" holds both keys for 3 / 0.02 =
                // 150 frames, and "3.1" alone holds nothing for 155. Keys are down only in the
                // first of those frames, and each command replaces what was held before.
                bool timed = words.Length > 0 && float.TryParse(words[^1], NumberStyles.Float, Invariant, out seconds);
                Input.Hold(timed ? words[..^1] : words);
                int frames = timed ? (int)Math.Round(seconds / Time.deltaTime) : 1;
                for (int i = 0; i < frames; i++) SceneManager.Frame();
                break;
        }
        return Screen();
    }

    /// <summary>`scene N`, then what each active object shows, in the order made.</summary>
    static string Screen()
    {
        string shown = "scene " + Application.loadedLevel;
        foreach (GameObject g in SceneManager.objects.Where(g => g.activeInHierarchy))
        {
            Text text = g.GetComponent<Text>();
            // An enabled Text decides alone; otherwise the TextMesh text, then the sprite name,
            // then "shown" for an enabled Image. Empty results leave the object out, and line
            // breaks print as " / ".
            string what = text && text.enabled ? text.text
                : g.GetComponent<TextMesh>()?.text
                ?? g.GetComponent<SpriteRenderer>()?.sprite?.name
                ?? (g.GetComponent<Image>() is Image image && image.enabled ? "shown" : null);
            if (!string.IsNullOrEmpty(what)) shown += " | " + g.name + ": " + what.Replace("\n", " / ");
        }
        return shown;
    }

    /// <summary>
    /// The position is a world position and the parent only links the hierarchy: a child goes
    /// inactive with its parent, is destroyed with it, and is kept across loads with its root.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged", GameObject parent = null)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, z);
        g.transform.parent = parent?.transform;
        return g;
    }

    static Sprite[] Sprites(params string[] names) => names.Select(n => new Sprite { name = n }).ToArray();

    static void Title()
    {
        GameObject canvas = Make("Canvas");
        canvas.AddComponent<PointScript>();
        GameObject ui = Make("UI", tag: "UI", parent: canvas);
        // This Rigidbody is where the tests read points (angularDrag), lives (drag) and difficulty
        // (mass), so drag 3 is three lives. Gravity is off so the physics step leaves the object
        // in place.
        Rigidbody body = ui.AddComponent<Rigidbody>();
        body.mass = 0;
        body.drag = 3;
        body.useGravity = false;
        ui.AddComponent<Text>();
        // Disabled, so Screen leaves HStext out until it is turned on.
        Make("HStext", parent: canvas).AddComponent<Text>().enabled = false;
        Make("Menu").AddComponent<Menu>();
    }

    static void Chooser()
    {
        Make("Chooser").AddComponent<RandomScene>();
        for (int n = 2; n <= 9; n++) Make("Image_" + n).AddComponent<Image>().enabled = false;
    }

    static void Burger()
    {
        GameObject burger = Make("Burger");
        BurgerWinCondition win = burger.AddComponent<BurgerWinCondition>();
        foreach (string part in new[] { "Bun", "Patty", "Lid" }) Make(part, parent: burger);
        TimerScript timer = Make("Timer").AddComponent<TimerScript>();
        GameObject time = Make("Time");
        time.AddComponent<Text>();
        TimeDisplay display = time.AddComponent<TimeDisplay>();
        display.timer = timer;
        display.winLogic = win;
    }

    static void Bus()
    {
        // Light enough that holding Fire2 and Right circles Target in under 3 s: at z = 0 the bus faces -x
        // and turns clockwise.
        GameObject buss = Make("Buss");
        buss.AddComponent<Rigidbody2D>().mass = 0.5f;
        BussController controller = buss.AddComponent<BussController>();
        WinConditionLogic win = buss.AddComponent<WinConditionLogic>();
        win.target = Make("Target", -1, 0.7f).transform;
        TrailRenderer Trail(int n, float x, float y)
        {
            GameObject trail = Make("Trail" + n, x, y);
            // The trails start inactive, ±0.5 in x and ±0.3 in y around the bus, so they are
            // neither printed nor stepped.
            trail.SetActive(false);
            return trail.AddComponent<TrailRenderer>();
        }
        controller.trailRef1 = Trail(1, -0.5f, -0.3f);
        controller.trailRef2 = Trail(2, -0.5f, 0.3f);
        controller.trailRef3 = Trail(3, 0.5f, -0.3f);
        controller.trailRef4 = Trail(4, 0.5f, 0.3f);
        win.text = Make("Time").AddComponent<Text>();
    }

    static void KeepStill()
    {
        GameObject player = Make("Player", tag: "CR");
        player.AddComponent<SpriteRenderer>();
        DoNotMove still = player.AddComponent<DoNotMove>();
        still.currentsprite = Sprites("still", "moved");
        still.countdown = Make("Countdown");
        still.countdown.AddComponent<Text>();
    }

    static void FallingOver()
    {
        GameObject player = Make("Player", tag: "CR");
        player.AddComponent<FallingOver>();
        player.AddComponent<Collider>();
        Make("Text").AddComponent<Text>();
        // Fail is 3 above Player, and their radii of 0.5 touch only under 1 apart, so moving
        // Player to (0, 3, 0) sets off the trigger.
        Make("Fail", 0, 3, tag: "Fail").AddComponent<Collider>();
    }

    static void IceCream()
    {
        GameObject cone = Make("IceCream", tag: "IC");
        cone.AddComponent<SpriteRenderer>();
        Ice_Cream ice = cone.AddComponent<Ice_Cream>();
        ice.currentsprite = Sprites("cone0", "cone1", "cone2", "cone3", "cone4");
        ice.countdown = Make("Countdown");
        ice.countdown.AddComponent<Text>();
    }

    static void Bottles()
    {
        GameObject player = Make("PlayerBottle");
        PlayerBottle drinker = player.AddComponent<PlayerBottle>();
        player.AddComponent<Collider>();
        drinker.Timer = Make("Timer");
        drinker.Timer.AddComponent<Text>();
        for (int k = 1; k <= 24; k++)
        {
            // Bottle k stands at x = 2k, from 2 to 48. Being 2 apart, no two bottles overlap, and
            // Player at the origin touches none until moved.
            GameObject b = Make("Bottle" + k, 2 * k);
            b.AddComponent<bottle>();
            b.AddComponent<Collider>();
        }
    }

    static void Coin()
    {
        GameObject shooter = Make("Shooter");
        shooter.AddComponent<Shoot_coin>();
        GameObject coin = Make("Mynt", parent: shooter);
        coin.AddComponent<Rigidbody>().useGravity = false;
        coin.AddComponent<Collider>();
        // Thrown at 10 units a second along +z, the coin is here after about a second.
        GameObject target = Make("Target", 0, -4.9f, 10);
        target.AddComponent<trigger>();
        target.AddComponent<Collider>();
        Make("Timer").AddComponent<TextMesh>();
    }

    static void Dodge()
    {
        // Player starts at (-8, -8) and Finish at (8, 8), beyond the walls, which stand 6 from the
        // origin on each axis; the enemies start at the origin.
        GameObject player = Make("Player", -8, -8);
        player dodger = player.AddComponent<player>();
        player.AddComponent<Collider2D>();
        dodger.countdown = Make("Countdown");
        dodger.countdown.AddComponent<Text>();
        GameObject enemy = Make("Enemy", tag: "enemy");
        enemy.AddComponent<enemymovement>();
        enemy.AddComponent<Collider2D>();
        GameObject sideways = Make("Enemy2", tag: "enemy");
        sideways.AddComponent<enemymovementsideways>();
        sideways.AddComponent<Collider2D>();
        foreach (var (x, y) in new[] { (0, 6), (0, -6), (6, 0), (-6, 0) })
            Make("Wall", x, y, tag: "wall").AddComponent<Collider2D>();
        Make("Finish", 8, 8, tag: "finish").AddComponent<Collider2D>();
    }

    static void Score() => Make("HighScore").AddComponent<HighScore>();

    static void Tester()
    {
        GameObject tester = Make("Tester");
        tester.AddComponent<Tester>();
        tester.AddComponent<TextMesh>();
    }
}
