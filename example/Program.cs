// The host's part: builds the scene the scripts were written for, reads one frame per line of
// standard input (KeyCode names and Axis=value items, split by commas), prints each Text that
// changed, and at the end of input timeScale and every scene object.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the scene scripts from the console one frame per input line. Main checks the scene name
/// and Play hands Host the five builders and loads one. Step turns each line into pressed keys and
/// axis values and runs one Host frame, and End prints the final state. Each builder places the
/// objects a scene's scripts need and wires their references. The static shown map, shared by Play,
/// Step and ShowTexts, holds each Text's last seen value so only changes are printed; the tests
/// call Play and Step directly.
/// </summary>
public static class Program
{
    // Build indices 0 to 4, in this order.
    public static readonly string[] Scenes = { "coins", "sphere", "stars", "obstacles", "walk" };
    static readonly string[] Axes = { "Horizontal", "Vertical", "Mouse X", "Mouse Y" };
    static readonly Dictionary<Text, string> shown = new Dictionary<Text, string>();

    public static int Main(string[] args)
    {
        if (args.Length != 1 || !Scenes.Contains(args[0]))
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- " + string.Join("|", Scenes));
            return 2;
        }
        Play(args[0]);
        // Each line, even a blank one, is one frame; a blank line advances time with no keys
        // pressed and the axes as last set.
        for (string line; (line = Console.ReadLine()) != null;)
            Step(line);
        End();
        return 0;
    }

    public static void Play(string scene)
    {
        shown.Clear();
        // The build index is the name's position in Scenes, and the builders go in the same order,
        // so a LoadScene(n) from a script rebuilds the scene at that position.
        Host.Play(Array.IndexOf(Scenes, scene), Coins, Sphere, Stars, Obstacles, Walk);
        // With shown just cleared this prints nothing; it only records the new scene's starting
        // texts as the base for the first frame.
        ShowTexts();
    }

    public static void Step(string line)
    {
        // Keys last one frame, since each line gets a fresh list, while an axis set here keeps its
        // value in Input until a later line sets it again.
        var pressed = new List<KeyCode>();
        foreach (var item in line.Split(',').Select(i => i.Trim()).Where(i => i != ""))
        {
            var axis = item.Split('=');
            // Enum.TryParse is case-sensitive and also takes numbers, so "1" reads as B; IsDefined
            // drops numbers outside the enum, such as "9", which then fall through to skipped.
            if (Enum.TryParse(item, out KeyCode key) && Enum.IsDefined(key))
                pressed.Add(key);
            else if (axis.Length == 2 && Axes.Contains(axis[0].Trim())
                && float.TryParse(axis[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
                Input.SetAxis(axis[0].Trim(), value);
            else
                Console.Error.WriteLine("skipped: " + item);
        }
        Host.Frame(pressed.ToArray());
        ShowTexts();
    }

    public static void End()
    {
        Console.WriteLine("timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
        // Host.Objects as the last frame left it: destroyed objects are already gone and prefabs
        // were never in it.
        foreach (var o in Host.Objects)
        {
            var line = $"{o.name} active={o.activeSelf} position {o.transform.position} euler {o.transform.eulerAngles}";
            if (o.GetComponent<Text>() is Text text) line += $" text \"{text.text}\"";
            if (o.GetComponent<Light>() is Light light) line += " light " + (light.enabled ? "on" : "off");
            if (o.GetComponent<Camera>() is Camera camera) line += " camera " + (camera.enabled ? "on" : "off");
            if (o.GetComponent<MeshRenderer>() is MeshRenderer mesh) line += " mesh " + (mesh.enabled ? "on" : "off");
            if (o.GetComponent<Rigidbody>() is Rigidbody body) line += " velocity " + body.velocity;
            Console.WriteLine(line);
        }
    }

    // Texts that changed since the last frame, those of a scene just reloaded included.
    static void ShowTexts()
    {
        // A Text whose object left the scene this frame is still a key here, so a change made to
        // it just before a reload is still printed.
        foreach (var (text, was) in shown)
            if (text.text != was)
                Console.WriteLine(text.gameObject.name + ": " + text.text);
        shown.Clear();
        // Rebuilt from the scene as it is now, so new Texts, such as those of a reloaded scene or
        // a clone, are recorded without being printed.
        foreach (var text in Host.Objects.Select(o => o.GetComponent<Text>()).Where(t => t != null))
            shown[text] = text.text;
    }

    static GameObject Make(string name, float x, float y, float z, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, y, z);
        return made;
    }

    /// <summary>
    /// Host treats every collider as a unit sphere; a touch counts as a trigger if either side is
    /// one, else OnCollisionEnter goes to both objects.
    /// </summary>
    static GameObject Body(GameObject o, bool isTrigger)
    {
        o.AddComponent<Collider>().isTrigger = isTrigger;
        return o;
    }

    static Text Label(string name, string text = "")
    {
        var label = new GameObject(name).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Player(float z = 0) => Body(Make("Player", 0, 0.5f, z, "Player"), false);

    /// <summary>
    /// 10 up and 10 back from the player at (0, 0.5, 0), which gives the offset (0, 9.5, -10) the
    /// follow cameras are tested to keep.
    /// </summary>
    static GameObject Camera()
    {
        var camera = Make("Camera", 0, 10, -10);
        camera.AddComponent<Camera>();
        return camera;
    }

    static GameObject StartText() => Label("StartText", "Press Space to start").gameObject;

    /// <summary>
    /// Out of the scene, so it gets no Start, Update or contacts; Instantiate copies its tag, its
    /// trigger collider and each script added to it afterwards.
    /// </summary>
    static GameObject Prefab(string name, string tag = "Untagged")
    {
        var prefab = Host.Prefab(name);
        prefab.tag = tag;
        return Body(prefab, true);
    }

    static void Coins()
    {
        var player = Player();
        var controller = player.AddComponent<PlayerController>();
        Camera().AddComponent<CameraFollowPlayer>().player = player;
        Text score = Label("Score"), gameOver = Label("GameOver");
        Make("StartManager", 0, 0, 0).AddComponent<GameStartManager>().startText = StartText();
        var coinPrefab = Prefab("Coin");
        coinPrefab.AddComponent<CoinScript>();
        // Coin at x 3 and penalty coin at x -3, both at y 0.6: with the player at y 0.5 they touch
        // once under about 0.995 apart along x.
        var coin = Body(Make("Coin", 3, 0.6f, 0), true).AddComponent<CoinScript>();
        (coin.controller, coin.prefab, coin.textScore, coin.gameOver) = (controller, coinPrefab, score, gameOver);
        var less = Body(Make("CoinLess", -3, 0.6f, 0), true).AddComponent<CoinScriptLess>();
        (less.controller, less.textScore, less.gameOver) = (controller, score, gameOver);
        var enemyPrefab = Prefab("Enemy");
        enemyPrefab.AddComponent<Enemy>();
        var enemy = Body(Make("Enemy", 0, 0, 8), true).AddComponent<Enemy>();
        (enemy.controller, enemy.gameOver, enemy.punteggio, enemy.enemyPreFab) = (controller, gameOver, score, enemyPrefab);
    }

    static void Sphere()
    {
        var player = Player();
        var controller = player.AddComponent<MovimentoSfera>();
        Camera().AddComponent<FollowPlayer>().player = player;
        Text score = Label("Score"), gameOver = Label("GameOver");
        Make("StartManager", 0, 0, 0).AddComponent<StartTextManager>().startText = StartText();
        for (int i = 1; i <= 8; i++)
        {
            // Collectible i sits at x 2i in line with the player, so moving right meets them in
            // order, the eighth at x 16.
            var collectible = Body(Make("Collectible" + i, 2 * i, 0.5f, 0), true).AddComponent<Collectible>();
            (collectible.controller, collectible.textScore, collectible.gameOver) = (controller, score, gameOver);
        }
    }

    static void Stars()
    {
        var player = Player();
        var controller = player.AddComponent<PlayerControllerSfera>();
        Camera().AddComponent<FollowPlayerCameraStelle>().player = player;
        Text stars = Label("Stars"), gameOver = Label("GameOver");
        Make("StartManager", 0, 0, 0).AddComponent<StartTextManager>().startText = StartText();
        var starPrefab = Prefab("Star");
        starPrefab.AddComponent<StarCollected>();
        // At y 1.38 the star is 0.88 above the player, so they touch only within about 0.475
        // horizontally, the root of 1 - 0.88².
        var star = Body(Make("Star", 3, 1.38f, 0), true).AddComponent<StarCollected>();
        (star.player, star.starPreFab, star.scoreStar, star.gameOver) = (controller, starPrefab, stars, gameOver);
        var restart = Make("Restart", 0, 0, 0).AddComponent<RestartScene>();
        var ghostPrefab = Prefab("Ghost");
        ghostPrefab.AddComponent<GhostEnemy>();
        var ghost = Body(Make("Ghost", 0, 0, 8), true).AddComponent<GhostEnemy>();
        (ghost.player, ghost.restartScene, ghost.gameOver, ghost.score, ghost.ghostPreFab) = (controller, restart, gameOver, stars, ghostPrefab);
        Body(Make("Goal", -3, 0.5f, 0), true).AddComponent<scriptProva>();
        // No collider, so the wall never touches anything; its MeshRenderer is added after the
        // script but before any frame, so a lookup in Start still finds it.
        var wall = Make("Wall", 0, 0.5f, -6);
        wall.AddComponent<WallVisibility>().player = player.transform;
        wall.AddComponent<MeshRenderer>();
    }

    static void Obstacles()
    {
        var controller = Player(-15).AddComponent<PlayerController2>();
        (controller.scoreText, controller.gameOver) = (Label("Score"), Label("GameOver"));
        Make("StartManager", 0, 0, 0).AddComponent<GameStartManager>().startText = StartText();
        var obstaclePrefab = Prefab("Obstacle", "Obstacle");
        obstaclePrefab.AddComponent<Obstacle>();
        Make("Spawner", 0, 0, 30).AddComponent<ObstacleSpawner>().obstaclePrefab = obstaclePrefab;
    }

    static void Walk()
    {
        var player = Player();
        player.AddComponent<Camminata>();
        player.AddComponent<Jump>();
        player.AddComponent<Rigidbody>();
        var firstPerson = Make("FirstPersonCamera", 0, 1.5f, 0);
        firstPerson.AddComponent<CameraController>();
        var view = Make("FP_TP", 0, 0, 0).AddComponent<FP_TP>();
        (view.primaPersona, view.terzaPersona) = (firstPerson.AddComponent<Camera>(), Make("ThirdPersonCamera", 0, 3, -6).AddComponent<Camera>());
        var lights = Make("Faretti", 0, 0, 0).AddComponent<Script_faretti>();
        // One light per corner at height 4: i 0 and 1 at x -5, i 2 and 3 at x 5, even i at z -5
        // and odd i at z 5.
        for (int i = 0; i < 4; i++)
            lights.lightScript[i] = Make("Light" + (i + 1), i < 2 ? -5 : 5, 4, i % 2 == 0 ? -5 : 5).AddComponent<Light>();
        Label("CoinText").gameObject.AddComponent<TextScript>();
        Body(Make("Pickup", 3, 0.5f, 0), true).AddComponent<Trigger_Script>();
        Body(Make("Wall", 0, 0.5f, 4), false).AddComponent<Collision_Script>();
    }
}
