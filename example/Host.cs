// Plays the Unity host's part on the stand-in engine. It builds scene 1 (the home menu)
// and scene 2 (the game) from the real scripts, wired as their fields say, and turns typed
// commands into taps, key presses and time passing.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Length of one simulated frame in seconds. Every Run step advances the engine by this much,
    /// and wait turns seconds into whole frames of it, so 0.5 seconds becomes 30 frames.
    /// </summary>
    const float frame = 1 / 60f;

    /// <summary>
    /// Reads one command per line until input ends or Application.Quit has set quitted. It then
    /// writes the preferences so a later run reads them back from the prefs file.
    /// </summary>
    public static void Main()
    {
        Start();
        for (string line; !Application.quitted && (line = Console.ReadLine()) != null;)
        {
            Command(line);
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Rebuilds everything from scratch. Engine.Reset drops all objects, coroutines and keys and
    /// resets time, volume and gravity, but the PlayerPrefs values held in memory survive, which is
    /// how tests mimic relaunching with saved progress.
    /// </summary>
    public static void Start()
    {
        Engine.Reset();
        Engine.scenes[1] = Menu;
        Engine.scenes[2] = Game;
        // Created before any scene loads. Its Awake marks it to be kept, so the scene switch in
        // Engine.Frame, which removes every object not kept, leaves it in place.
        new GameObject("AdsManager").AddComponent<AdsManager>();
        // Only records scene 1 as next. The first of the two frames builds it at its end, and the
        // second starts the menu scripts.
        SceneManager.LoadScene(1);
        Run(2);
    }

    // A scene loaded at the end of a frame starts its scripts in the next one.
    static void Run(double frames)
    {
        for (; frames > 0; frames--)
        {
            Engine.Frame(frame);
        }
    }

    public static void Command(string line)
    {
        // Splits at the first space only, so everything after it is the argument. A command that
        // needs an argument but has none, such as a bare click, throws on word[1].
        var word = line.Trim().Split(' ', 2);
        switch (word[0])
        {
            case "click":
                // Several objects can share a name (each result panel has its own btn_restart and
                // btn_Home), so only objects active in the hierarchy count, and the first of them
                // with a Button in creation order wins.
                var button = Engine.objects.Where(o => o.name == word[1] && o.activeInHierarchy)
                    .Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null);
                // A hidden or non-interactable button is not pressed. The printed line is what
                // tests look for, as in the locked level check.
                if (button == null || !button.interactable)
                {
                    Console.WriteLine(word[1] + " can't be pressed");
                    break;
                }
                button.onClick.Invoke();
                // Two frames let a scene load asked for by the click be built and then started
                // before the next command.
                Run(2);
                break;
            case "wait":
                // Parsed with the invariant culture so a decimal point reads the same everywhere.
                // 0.2 seconds gives 12 frames and 0.25 gives 15.
                Run(Math.Round(float.Parse(word[1], CultureInfo.InvariantCulture) / frame));
                break;
            case "key":
                // The key is held for exactly one frame, so Input.GetKey sees it in one round of
                // Update only, and two key commands are two separate presses.
                Engine.keys.Add(Enum.Parse<KeyCode>(word[1]));
                Run(1);
                Engine.keys.Clear();
                break;
            case "show":
                // Prints the loaded scene, every active object, every Text, and the game's shared
                // counters and saved values. Prefs that were never set print as 0.
                Console.WriteLine("scene " + Application.loadedLevel);
                Console.WriteLine("active: " + string.Join(", ", Engine.objects.Where(o => o.activeInHierarchy)
                    .Select(o => o.name + (o.GetComponent<Button>()?.interactable == false ? " (can't be pressed)" : ""))));
                foreach (var text in Engine.objects.Select(o => o.GetComponent<Text>()).Where(t => t != null))
                {
                    Console.WriteLine("text " + text.name + ": " + text.text);
                }
                Console.WriteLine($"score_t {Constants.score_t}, Current_score {Constants.Current_score}, req_points {Constants.req_points}, " +
                    $"shots {Constants.shots}, Ktna_zor_ka_mara {Constants.Ktna_zor_ka_mara}");
                Console.WriteLine($"saved level {PlayerPrefs.GetInt("level")}, Level_no {PlayerPrefs.GetInt("Level_no")}, " +
                    $"Env {PlayerPrefs.GetInt("Env")}, mute {PlayerPrefs.GetInt("mute")}");
                break;
            default:
                Console.WriteLine("commands: click NAME, wait SECONDS, key Escape, show");
                break;
        }
    }

    /// <summary>
    /// Creates an object at a world position under an optional parent. Its activeInHierarchy then
    /// also depends on every ancestor, which is how level buttons hide along with their menu.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, float z = 0)
    {
        var o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.transform.position = new Vector3(x, y, z);
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Makes a named child object with a Button whose onClick runs the given script method.
    /// Returning the Button lets callers keep either it or its gameObject.
    /// </summary>
    static Button Press(string name, GameObject parent, Action call, bool active = true)
    {
        var button = Make(name, parent, active).AddComponent<Button>();
        button.onClick.AddListener(call);
        return button;
    }

    /// <summary>
    /// The box is centred on the object and sized by full extents, so the Terrain, centred at y -50
    /// with height 100, has its top face at y 0.
    /// </summary>
    static void Box(GameObject o, float x, float y, float z)
    {
        o.AddComponent<Collider>().size = new Vector3(x, y, z);
    }

    static void Menu()
    {
        // Only main_menu starts active; every panel field of Canvas_Control points at an object
        // made here, and each handler method gets one Button.
        var c = Make("Canvas").AddComponent<Canvas_Control>();
        c.main_menu = Make("main_menu");
        c.env_menu = Make("env_menu", null, false);
        c.level_menu = Make("level_menu", null, false);
        c.quit_menu = Make("quit_menu", null, false);
        // Both level lists sit under level_menu, so either one shows only while level_menu is
        // active too.
        c.env1_levels = Make("env1_levels", c.level_menu, false);
        c.env2_levels = Make("env2_levels", c.level_menu, false);
        Press("btn_Start", c.main_menu, c.btn_Start);
        Press("btn_quit", c.main_menu, c.btn_quit);
        Press("RateUS", c.main_menu, c.RateUS);
        Press("More", c.main_menu, c.More);
        // The object named SoundOFF is held in btn_sound_on and starts visible, while SoundON
        // starts hidden.
        c.btn_sound_on = Press("SoundOFF", c.main_menu, c.SoundOFF).gameObject;
        c.btn_sound_off = Press("SoundON", c.main_menu, c.SoundON, false).gameObject;
        Press("Env_1", c.env_menu, c.Env_1);
        Press("Env_2", c.env_menu, c.Env_2);
        Press("select_env", c.env_menu, c.select_env);
        Press("btn_back_from_EnvMenu", c.env_menu, c.btn_back_from_EnvMenu);
        Press("btn_back_from_levelsMenu", c.level_menu, c.btn_back_from_levelsMenu);
        Press("btn_yes", c.quit_menu, c.btn_yes);
        Press("btn_no", c.quit_menu, c.btn_no);
        Press("btn_back_from_QuitMenu", c.quit_menu, c.btn_back_from_QuitMenu);

        Action[] levels = { c.level1, c.level2, c.level3, c.level4, c.level5, c.level6, c.level7, c.level8, c.level9, c.level10 };
        // The index picks the parent. i 0 to 4 gives level1 to level5 under env1_levels, i 5 gives
        // level6 under env2_levels, and so on to level10.
        var b = levels.Select((call, i) => Press("level" + (i + 1), i < 5 ? c.env1_levels : c.env2_levels, call).transform).ToArray();
        // player2 gets the ten level buttons' transforms in order, b[0] as level1_button through
        // b[9] as level10_button.
        var p = Make("player2").AddComponent<player2>();
        (p.level1_button, p.level2_button, p.level3_button, p.level4_button, p.level5_button) = (b[0], b[1], b[2], b[3], b[4]);
        (p.level6_button, p.level7_button, p.level8_button, p.level9_button, p.level10_button) = (b[5], b[6], b[7], b[8], b[9]);
    }

    // Setting 1 starts at the origin, setting 2 beside it; a peg struck near count 30 flies along -x
    // and comes down 40 to 70 units out, where the obstacles of levels 2 and 3 stand.
    static void Game()
    {
        // Ground box 1000 by 1000 wide with its top face at y 0, so a falling body stops just
        // above it.
        Box(Make("Terrain", null, true, 0, -50, 0), 1000, 100, 1000);
        // Start points sit 0.2 above ground, the second 20 along z. The player spots given to
        // CanvasController lie 1 along x from each.
        var start1 = Make("dummy_pos", null, true, 0, 0.2f);
        var start2 = Make("dummy_pos2", null, true, 0, 0.2f, 20);

        // The peg carries the tag, the Rigidbody and the gulli script. Its 90 degree turn about z
        // is what Transform.Turn applies to its up, right and forward.
        var peg = Make("gulli");
        peg.tag = "gulli";
        peg.transform.eulerAngles = new Vector3(0, 0, 90);
        peg.AddComponent<Rigidbody>();
        // The model is a separate root object, given to the gulli script as both Gulli and
        // Gulli_itself and to Distance as Gulli_itself.
        var model = Make("gulli_model");
        model.AddComponent<Animator>();
        // Swing reads this Animator's Hit flag and this capsule's enabled flag to decide when the
        // swing reaches the peg.
        var stick = Make("danda");
        stick.tag = "danda";
        stick.AddComponent<Animator>();
        stick.AddComponent<CapsuleCollider>();
        stick.AddComponent<Swing>().peg = peg;
        var player = Make("player");
        player.AddComponent<Animator>();
        var hitter = player.AddComponent<PLayer>();
        var power = Make("power_meter").AddComponent<Animator>();
        var cam1 = Make("cam1", null, false);
        var cam2 = Make("cam2");
        var orignal = Make("orignal_p");

        // new_p is the peg itself and thrust is 250.
        var g = peg.AddComponent<gulli>();
        (g.Gulli, g.Danda, g.Player, g.thrust, g.power) = (model, stick, player, 250, power);
        (g.Camera_Gulli, g.camera_orignal, g.new_p, g.orignal_p, g.Gulli_itself) = (cam1, cam2, peg, orignal, model);

        var canvas = Make("Canvas");
        var cc = canvas.AddComponent<CanvasController>();
        (cc.Danda, cc.Player, cc.gulli_s, cc.new_p, cc.cam1, cc.cam2, cc.power_anim) = (stick, player, g, peg, cam1, cam2, power);
        (cc.dummy_pos, cc.dummy_pos2, cc.Gulli) = (start1, start2, peg);
        (cc.player_dummy1, cc.player_dummy2) = (Make("player_dummy1", null, true, 1), Make("player_dummy2", null, true, 1, 0, 20));
        // CanvasController and the gulli script share one tap button object and one long-hit
        // Button, so either script's changes show on the same object.
        cc.btn_tap_khud = g.tap_btn = Press("btn_tap", canvas, cc.btn_tap).gameObject;
        cc.btn_hit1 = Press("Gulli_hitted", canvas, cc.Gulli_hitted, false).gameObject;
        cc.hit = g.hit = Press("Gulli_lambi_hit", canvas, g.Gulli_lambi_hit);
        Press("btn_pause", canvas, cc.btn_pause);
        Press("Hit", canvas, hitter.Hit);
        cc.level_complete = Make("level_complete", canvas, false);
        cc.level_failed = Make("level_failed", canvas, false);
        cc.Level_paused = Make("Level_paused", canvas, false);
        Press("btn_next", cc.level_complete, cc.btn_next);
        Press("btn_resume", cc.Level_paused, cc.btn_resume);
        // Each result panel gets its own btn_restart and btn_Home under the same names. The click
        // command takes whichever one's panel is active.
        foreach (var panel in new[] { cc.level_complete, cc.level_failed, cc.Level_paused })
        {
            Press("btn_restart", panel, cc.btn_restart);
            Press("btn_Home", panel, cc.btn_Home);
        }

        var d = Make("Distance").AddComponent<Distance>();
        (d.p1, d.p2, d.new_p, d.orignal_p, d.Gulli_itself) = (start1, start2, peg, orignal, model);
        // The count is written into a Text on its own object, which tests read by the name
        // strike_count.
        var secret = Make("strike_count").AddComponent<secret_dstance>();
        (secret.g, secret.t) = (g, secret.gameObject.AddComponent<Text>());
        var crowd = Make("crowd");
        crowd.AddComponent<Animation>();
        crowd.AddComponent<Aud>();

        // Both settings and all five level roots start hidden.
        var lc = Make("LevelControl").AddComponent<LevelControl>();
        (lc.Env1, lc.Env2) = (Make("Env1", null, false), Make("Env2", null, false));
        (lc.level1, lc.level2, lc.level3, lc.level4, lc.level5) =
            (Make("level1", null, false), Make("level2", null, false), Make("level3", null, false), Make("level4", null, false), Make("level5", null, false));
        // Bomb and Nightmare_hit stand at the same spot under level2 and level3, so each takes
        // part only while its level root is active.
        var bomb = Make("Bomb", lc.level2, true, -55, 1, 10).AddComponent<Bomb>();
        (bomb.gulli, bomb.t1, bomb.t2) = (peg, 400, 1500);
        var nightmare = Make("Nightmare_hit", lc.level3, true, -55, 1, 10).AddComponent<Nightmare_hit>();
        (nightmare.gulli, nightmare.thurst1, nightmare.thurst2) = (peg, 400, 1500);
        // After the 180 degree turn about y, each gets a 30 by 2 by 40 box centred at x -55, y 1,
        // z 10. That spans x -70 to -40, y 0 to 2 and z -10 to 30, covering the lanes at z 0 and z
        // 20.
        foreach (var obstacle in new Component[] { bomb, nightmare })
        {
            obstacle.transform.eulerAngles = new Vector3(0, 180, 0);
            Box(obstacle.gameObject, 30, 2, 40);
        }
    }
}

/// <summary>
/// The host's part of the stick's swing clip: while "Hit" is on and the stick's collider is
/// enabled, the swing reaches the peg.
/// </summary>
public class Swing : MonoBehaviour
{
    public GameObject peg;

    /// <summary>
    /// Runs on every frame the condition holds, not once, so the peg's scripts get OnTriggerEnter
    /// with the capsule on each such frame. The Engine raises no triggers itself.
    /// </summary>
    void Update()
    {
        var reach = GetComponent<CapsuleCollider>();
        if (GetComponent<Animator>().GetBool("Hit") && reach.enabled)
        {
            peg.SendMessage("OnTriggerEnter", reach);
        }
    }
}
