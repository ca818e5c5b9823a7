/*
 * Builds each level's objects and scripts by hand and drives the game from standard input. Start
 * registers one build method per level name with PlayerLoop, makes the music objects and loads the
 * menu. Every build method calls Pond first, because Button and GameFly copy the mouth and
 * fireball statics that Pond sets. Main reads one command per line and turns clicks and waits into
 * PlayerLoop frames, or sets the result of the next ad. After each command it prints the active
 * scene with Show.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Does the engine's part: builds each screen's objects with their scripts, as the scenes would,
/// runs frames and takes the clicks typed on standard input.
/// </summary>
public static class Program
{
    static Rigidbody2D mouth;
    static GameObject fireball;

    public static void Main()
    {
        Start();
        Show();
        string line;
        while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
        {
            // Split at the first space only, so in "click foo bar" the argument is "foo bar".
            var words = line.Trim().Split(' ', 2);
            var argument = words.Length > 1 ? words[1].Trim() : "";
            if (words[0] == "click")
            {
                // liveObjects is oldest first, so of two active objects with one name the older is
                // clicked; inactive objects can't be clicked at all.
                var target = PlayerLoop.liveObjects.FirstOrDefault(o => o.name == argument && o.activeSelf);
                if (target == null)
                {
                    Console.WriteLine("there is no " + argument + " here");
                    continue;
                }
                PlayerLoop.Click(target);
                // Click only queues the object; this frame hands it OnMouseDown after FixedUpdate
                // and physics, and before every Update.
                PlayerLoop.Frame();
            }
            else if (words[0] == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
            {
                // One frame per 1/60 s, rounded: wait 1.5 runs 90 frames, wait 0.1 runs 6, and
                // anything under 1/120 s runs none. A quit ends the wait early.
                for (int i = 0; i < Math.Round(seconds * 60) && !PlayerLoop.quit; i++)
                {
                    PlayerLoop.Frame();
                }
            }
            else if (words[0] == "ad" && Enum.TryParse(argument, true, out ShowResult result))
            {
                // Advertisement.Show reports this value once and then sets it back to Finished, so
                // it holds for the next ad only.
                Advertisement.viewer = result;
            }
            else
            {
                // Also reached when wait or ad gets an argument that doesn't parse, such as "wait
                // 1,5" or "ad watched".
                Console.WriteLine("commands: click NAME, wait SECONDS, ad finished|skipped|failed");
            }
            Show();
        }
        if (PlayerLoop.quit)
        {
            Console.WriteLine("the game has quit");
        }
    }

    /// <summary>Registers the screens, creates the music player, which keeps itself, and loads the menu.</summary>
    public static void Start()
    {
        PlayerLoop.Register("menu", Menu);
        PlayerLoop.Register("play", Play);
        PlayerLoop.Register("options", Options);
        PlayerLoop.Register("shop", Shop);
        PlayerLoop.Register("freecoins", FreeCoins);
        var player = Add<MusikPlayer>(new GameObject("musik"));
        player.wm = new GameObject("wm");
        player.wm.AddComponent<AudioSource>();
        player.lm = new GameObject("lm");
        player.lm.AddComponent<AudioSource>();
        // Application.LoadLevel only records the name. The frame below starts the music player's
        // script and builds the menu at its end, and the menu's scripts start in the following
        // frame.
        Application.LoadLevel("menu");
        PlayerLoop.Frame();
    }

    static void Menu()
    {
        Pond();
        Button<PlayFly, flymenu>("play", 0, 12);
        Button<OptionsFly, flymenu>("options", -18, 0);
        Button<ShopFly, flymenu>("shop", 18, 0);
        Button<FreeCoinsFly, flymenu>("freecoins", -18, 25);
        Add<exitbutton>(Make(new GameObject("exit"), 20, 40, 3));
    }

    static void Play()
    {
        Pond();
        var spawner = Add<Spawner>(new GameObject("spawner"));
        for (int i = 1; i <= 8; i++)
        {
            // s1 to s4 on the left, s5 to s8 on the right, well above the mouth.
            var point = new GameObject("s" + i);
            point.transform.position = i <= 4 ? new Vector3(-29, 7 * i - 5, 0) : new Vector3(29, 7 * i - 31.5f, 0);
            // Fills Spawner's public fields s1 to s8 by name; for a name Spawner doesn't declare,
            // GetField gives null and SetValue throws.
            typeof(Spawner).GetField("s" + i).SetValue(spawner, point);
        }
        spawner.flyr = GameFly(10);
        spawner.flyl = GameFly(-10);

        var lp = Add<LiveUndPunkte>(new GameObject("punkte"));
        lp.fl1 = Make(new GameObject("life1"), 18, 45);
        lp.fl2 = Make(new GameObject("life2"), 22, 45);
        lp.fl3 = Make(new GameObject("life3"), 26, 45);
        lp.tm = Text("points", -20, 45, "");
        // Game-over objects wait off screen until LiveUndPunkte moves them in.
        lp.go = Text("gameover", 0, 115, "Game Over").gameObject.AddComponent<Rigidbody2D>();
        lp.eta = new GameObject("eta").AddComponent<Rigidbody2D>();
        lp.eta.position = new Vector2(0, 147);
        lp.tmr = Text("record", 0, 0, "");
        // Parenting after Text placed it keeps localPosition (0, 0), so record sits at eta's (0,
        // 147) and moves with eta; lasttry ends at (0, 143).
        lp.tmr.transform.parent = lp.eta.transform;
        lp.tmlt = Text("lasttry", 0, -4, "");
        lp.tmlt.transform.parent = lp.eta.transform;
        lp.nr = Text("newrecord", 0, -133, "New Record!").gameObject.AddComponent<Rigidbody2D>();
        lp.plfly = Button<PlayFly, flymenutwo>("play", -17, 0.5f);
        // Button set the drift centre to (-17, 0.5), but the body itself starts 100 units higher.
        // The menu button likewise starts at (14.5, 99.5) around a centre of (14.5, -0.5).
        lp.plfly.position = new Vector2(-17, 100.5f);
        lp.mfly = Button<MenuFly, flymenutwo>("menu", 14.5f, -0.5f);
        lp.mfly.position = new Vector2(14.5f, 99.5f);
        Add<NoRewardAd>(new GameObject("ad"));
    }

    static void Options()
    {
        Pond();
        Add<SoundBox>(Make(new GameObject("soundbox"), 0, 15, 3));
        Button<MenuFly, flymenu>("menu", 0, -5);
    }

    static void Shop()
    {
        Pond();
        Add<FlyCoinsText>(Text("coins", 0, 40, "").gameObject);
        Add<DragonBuyButton>(Make(new GameObject("buy"), 18, 10.5f, 3)).bm = Text("message", 0, -130, "").gameObject;
        Add<DragonThemaButton>(Make(new GameObject("dragontheme"), -18, 25, 3));
        Add<FrogThemaButton>(Make(new GameObject("frogtheme"), -18, 10.5f, 3));
        Button<MenuFly, flymenu>("menu", 0, -5);
    }

    static void FreeCoins()
    {
        Pond();
        Add<RewardAd>(Text("reward", 0, 20, "").gameObject);
        Button<MenuFly, flymenu>("menu", 0, -5);
    }

    /// <summary>What every screen with a fly button has: the frog with its mouth, the pond, and the fireball prefab.</summary>
    static void Pond()
    {
        var tc = Add<ThemenChanger>(new GameObject("themen"));
        tc.fd = Make(new GameObject("frog"), 0, -29.01f);
        Add<FrogAnimation>(tc.fd);
        tc.fm = new GameObject("mouth") { tag = "eater" };
        // The mouth gets no position of its own, so under the frog it sits at the frog's (0,
        // -29.01). Its Rigidbody2D is the rb2 that the fly scripts steer toward.
        tc.fm.transform.parent = tc.fd.transform;
        tc.fm.AddComponent<Collider2D>().radius = 1.5f;
        mouth = tc.fm.AddComponent<Rigidbody2D>();
        tc.t = Make(new GameObject("pond"), 0, -38);
        Add<TeichAnimation>(tc.t);
        tc.w1 = Make(new GameObject("w1"), -20, -36);
        tc.w2 = Make(new GameObject("w2"), 20, -36);
        tc.s = Make(new GameObject("s"), 0.13f, -40.1f);
        tc.h = Make(new GameObject("h"), 0, 0);
        // Prefab keeps it out of the scene, so it never runs itself; the fly scripts Instantiate
        // copies of it, which keep the feuerball tag set here.
        fireball = Make(PlayerLoop.Prefab("fireball"), 0, 0, 1.5f);
        fireball.tag = "feuerball";
        fireball.AddComponent<Rigidbody2D>();
        Add<feuerball>(fireball);
    }

    /// <summary>A fly button: T catches it and loads its level, D drifts it around (x, y).</summary>
    static Rigidbody2D Button<T, D>(string name, float x, float y) where T : MonoBehaviour, new() where D : MonoBehaviour, new()
    {
        var obj = Make(new GameObject(name), x, y, 2);
        var body = obj.AddComponent<Rigidbody2D>();
        Add<flyanimation>(obj);
        // dynamic because the constraints only promise a MonoBehaviour: xp, yp, rb2, rb3 and fb
        // are looked up at run time, and a script lacking one throws RuntimeBinderException.
        dynamic drift = Add<D>(obj);
        drift.xp = x;
        drift.yp = y;
        dynamic fly = Add<T>(obj);
        fly.rb2 = mouth;
        fly.rb3 = body;
        fly.fb = fireball;
        return body;
    }

    static GameObject GameFly(float speed)
    {
        var prefab = Make(PlayerLoop.Prefab("fly"), 0, 0, 1.5f);
        prefab.AddComponent<Rigidbody2D>();
        Add<flyanimation>(prefab);
        var fly = Add<Fly>(prefab);
        fly.rb2 = mouth;
        fly.fb = fireball;
        fly.speed = speed;
        return prefab;
    }

    static GameObject Make(GameObject obj, float x, float y, float radius = 0)
    {
        obj.transform.position = new Vector3(x, y, 0);
        obj.AddComponent<SpriteRenderer>().sprite = new Sprite(obj.name);
        // Without a collider an object neither triggers nor is listed by Show as clickable, frog
        // and pond aside.
        if (radius > 0)
        {
            obj.AddComponent<Collider2D>().radius = radius;
        }
        return obj;
    }

    static TextMesh Text(string name, float x, float y, string text)
    {
        var mesh = new GameObject(name).AddComponent<TextMesh>();
        mesh.transform.position = new Vector3(x, y, 0);
        mesh.text = text;
        return mesh;
    }

    /// <summary>Adds the script, with a blank placeholder named after the field in each of its Sprite fields.</summary>
    static T Add<T>(GameObject obj) where T : MonoBehaviour, new()
    {
        var script = obj.AddComponent<T>();
        // Without this the Sprite fields stay null, and a script that put one on its renderer
        // would make Show throw on sprite.name.
        foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(Sprite)))
        {
            field.SetValue(script, new Sprite(field.Name));
        }
        return script;
    }

    /// <summary>Prints the level, the texts, what can be clicked, the frog and pond, the life icons left and the music.</summary>
    static void Show()
    {
        var active = PlayerLoop.liveObjects.Where(o => o.activeSelf).ToList();
        Console.WriteLine("level: " + Application.loadedLevelName);
        foreach (var text in active.Select(o => o.GetComponent<TextMesh>()).Where(t => t != null && t.text != ""))
        {
            // Joins two-line texts: "You get 100 \r\n FlyCoins!" prints as "You get 100
            // FlyCoins!".
            Console.WriteLine("  " + text.gameObject.name + " at " + At(text.gameObject) + ": " + text.text.Replace(" \r\n ", " "));
        }
        // && binds first, so this keeps untagged objects with a collider, plus frog and pond. The
        // tagged mouth and fireballs fall out, which matters because the mouth has no
        // SpriteRenderer.
        var sprites = active.Where(o => o.GetComponent<Collider2D>() != null && o.tag == "Untagged" || o.name == "frog" || o.name == "pond");
        Console.WriteLine("  " + string.Join(", ", sprites.Select(o => o.name + " [" + o.GetComponent<SpriteRenderer>().sprite.name + "] at " + At(o))));
        if (active.Any(o => o.name == "punkte"))
        {
            Console.WriteLine("  lives: " + active.Count(o => o.name.StartsWith("life")));
        }
        var music = active.Where(o => o.GetComponent<AudioSource>()?.isPlaying == true).Select(o => o.name);
        Console.WriteLine("  music: " + (music.Any() ? string.Join(" ", music) : "none"));
    }

    static string At(GameObject obj)
    {
        // Prints at most one decimal and always uses a point: the frog's (0, -29.01) prints as (0,
        // -29), and the x of 0.13 as 0.1.
        return string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#})", obj.transform.position.x, obj.transform.position.y);
    }
}
