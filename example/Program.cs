// The start: a console program that plays the Unity player's part. It builds the game's five scenes in
// code, runs 50 frames a second through the engine stand-in's frame loop, and takes the user's input as
// commands on standard input, one a line, until the input ends.
using System;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Each input line is one command; the loop ends when ReadLine gives null at the end of input.
/// Whatever a command returns, an empty string included, is written with no newline added, so each
/// reply ends with its own.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Game.Start();
        for (string line; (line = Console.ReadLine()) != null;)
            Console.Write(Game.Run(line));
    }
}

public static class Game
{
    /// <summary>
    /// Prefab bodies, kept here because loading scene 0 clears them from the scene. Build hands
    /// them to the level scripts that copy them into it.
    /// </summary>
    private static Rigidbody canonball, sphere;

    /// <summary>Makes the prefabs, then loads scene 0. Loading empties the scene, so the prefabs stay
    /// outside it until they are instantiated.</summary>
    public static void Start()
    {
        var target = Add("Target", "target").AddComponent<Rigidbody>();
        canonball = Add("Canonball").AddComponent<Rigidbody>();
        // The canonball prefab's script points at the target prefab, not at an object in the
        // scene. Instantiate copies field values, so every canonball copy starts out pointing at
        // that same prefab.
        canonball.gameObject.AddComponent<BulletController>().randomTarget = target;
        sphere = Add("Sphere", "sphere").AddComponent<Rigidbody>();
        Engine.Start(Build);
    }

    /// <summary>Makes the objects of scene n: 0 the menu, 1 to 3 the levels, 4 the end screen.</summary>
    private static void Build(int level)
    {
        // Every scene gets this camera, found through its MainCamera tag. With orthographicSize 10
        // and a 600-pixel screen it is 30 pixels a unit, so the view spans about -13.3 to 13.3 in
        // x and -10 to 10 in y.
        Add("Camera", "MainCamera", 0, 0, -10).AddComponent<Camera>().orthographicSize = 10;
        // Only 0 and 4 return early, so every other number, 1 to 3 or larger, gets the level
        // layout below.
        if (level == 0)
        {
            var menu = Add("MainMenu").AddComponent<MainMenuController>();
            menu.theme = new GUISkin();
            menu.usernamefont = menu.highscoresfont = new Font();
            return;
        }
        if (level == 4)
        {
            Add("GameOver").AddComponent<GameOverScript>().theme = new GUISkin();
            return;
        }
        // The three player scripts share this object and its Transform. Because the object is made
        // afresh for each level, amountofForce starts at 0 on each one.
        var player = Add("Player", "Player", -4, -6, 0);
        player.AddComponent<PersonController>().moveSpeed = 5;
        var shooting = player.AddComponent<PersonShootingController>();
        shooting.canonball = canonball;
        shooting.amountofForce = 0;
        var pivot = player.AddComponent<PivotController>();
        pivot.rotationSpeed = 10;
        pivot.myFont = new Font();

        var net = Add("Net", "Untagged", -2, 1, 5);
        Paint(net, "NetMaterial");
        // Only the top net gets an Animation, so Show prints a clip for it alone.
        net.AddComponent<Animation>();
        net.AddComponent<NetController>();
        var netMovement = net.AddComponent<NetMovementController>();
        netMovement.moveSpeed = 2;
        netMovement.changeMaterials = Materials("NetUpMaterial", "NetDownMaterial");

        var sideNet = Add("SideNet", "Untagged", 8, -2, 5);
        Paint(sideNet, "NetMaterial");
        sideNet.AddComponent<NetController>();
        var sideNetMovement = sideNet.AddComponent<NetMoveController>();
        sideNetMovement.moveSpeed = 2;
        sideNetMovement.changeMaterials = Materials("NetUpMaterial", "NetDownMaterial");

        var stick = Add("Stick", "Untagged", 6, -6, 0);
        Paint(stick, "StickMaterial");
        stick.AddComponent<BallHittingController>().materials = Materials("StickMaterial", "BasketballStickMaterial");

        Add("Basket", "Untagged", 0, -8, 5).AddComponent<BasketController>().moveSpeed = 5;
        Add("Floor", "Untagged", 0, -10, 0).AddComponent<floorController>();
        var generator = Add("SphereGenerator").AddComponent<SphereGenerator>();
        generator.sphere = sphere;
        generator.delay = 2;
        generator.maxSpheres = 5;
        // These three have no components; only their name, tag and position count.
        Add("PowerUp", "powerup", 3, 3, 5);
        Add("PowerUpPivot", "poweruppivot", 3, 3, 5);
        Add("Target", "target", 0, 3, 5);
        Add("Timer").AddComponent<timingScript>();
        var fade = Add("Fade").AddComponent<LoadingLevel>();
        fade.fadeTexture = new Texture2D { name = "Blank" };
        fade.fadeTime = 2;
    }

    private static GameObject Add(string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
    {
        // The constructor has already put the object in the current scene, so objects made while
        // Build runs land in the scene being loaded.
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = new Vector3(x, y, z);
        return gameObject;
    }

    private static void Paint(GameObject gameObject, string material) =>
        gameObject.AddComponent<Renderer>().sharedMaterial = new Material { name = material };

    private static Material[] Materials(params string[] names) => names.Select(name => new Material { name = name }).ToArray();

    /// <summary>Runs one command and returns what it prints. Each command but wait and show ends with
    /// two frames: the one that takes the input (the text, the click, the key's release, the collision's
    /// effect) and one in which its result is drawn.</summary>
    public static string Run(string line)
    {
        // Splitting on spaces and dropping empty entries makes a blank or all-space line give no
        // words, which is handled as case null.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // rest keeps the inner spaces of everything after the first word: "click  Play Game "
        // gives "Play Game". Trimming the line first makes the substring start right after the
        // command word even when the line has leading spaces.
        var rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : "";
        float value = 0, seconds = 0;
        switch (words.FirstOrDefault())
        {
            case null:
                return "";
            // The text or caption lasts only until the next frame's OnGUI, after which the engine
            // clears it; the closing frames supply that frame.
            case "type" when words.Length > 1:
                GUI.typed = rest;
                break;
            case "click" when words.Length > 1:
                GUI.click = rest;
                break;
            // The key is down for the rounded number of frames and released before the closing
            // frames, so the first of those sees GetKeyUp. A time under 0.01 s rounds to no
            // frames, and then the release goes unseen because the key was never down at the end
            // of a frame.
            case "hold" when words.Length == 3 && float.TryParse(words[2], out seconds):
                Input.keys.Add(words[1]);
                Frames(seconds);
                Input.keys.Remove(words[1]);
                break;
            // Once the axis is removed, GetAxis falls back to 0, so the closing frames see no
            // input.
            case "axis" when words.Length == 4 && float.TryParse(words[2], out value) && float.TryParse(words[3], out seconds):
                Input.axes[words[1]] = value;
                Frames(seconds);
                Input.axes.Remove(words[1]);
                break;
            case "wait" when words.Length == 2 && float.TryParse(words[1], out seconds):
                Frames(seconds);
                return "";
            // The collision is sent at once, between frames, to the scripts of both objects. Its
            // effects are taken up in the closing frames.
            case "hit" when words.Length == 3:
                var first = Find(words[1]);
                var second = Find(words[2]);
                if (first == null || second == null)
                    return "no object named " + (first == null ? words[1] : words[2]) + "\n";
                Engine.Collide(first, second);
                break;
            case "out" when words.Length == 2:
                var leaving = Find(words[1]);
                if (leaving == null)
                    return "no object named " + words[1] + "\n";
                Engine.LeaveView(leaving);
                break;
            // show runs no frame, so it prints what the last frame drew and the scene as it
            // stands.
            case "show" when words.Length == 1:
                return Show();
            // An unknown word, a wrong word count or a number that doesn't parse all end here, and
            // nothing runs.
            default:
                return "not a command: " + line + " (type, click, hold, axis, wait, hit, out, show)\n";
        }
        // Two frames at 50 a second.
        Frames(0.04f);
        return "";
    }

    private static void Frames(float seconds)
    {
        // The count comes from real seconds at 50 frames a second, whatever Time.timeScale is: 1.5
        // gives 75 frames, and zero or a negative time gives none.
        for (int i = 0; i < Math.Round(seconds * 50); i++)
            Engine.Frame();
    }

    /// <summary>
    /// Gives the first name match in the current scene. Prefabs are outside the scene, and copies
    /// are named like Canonball(Clone).
    /// </summary>
    private static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

    private static string Show()
    {
        // Invariant formatting keeps the decimal point a dot whatever the machine's culture.
        var text = new StringBuilder(FormattableString.Invariant($"level {Application.loadedLevel}, time {Time.time:0.00}\n"));
        foreach (var drawn in GUI.drawn)
            text.Append("  ").Append(drawn).Append('\n');
        // Objects are listed in scene order: creation order, with copies appended.
        foreach (var o in Engine.objects)
        {
            text.Append($"  {o.name} [{o.tag}] at {o.transform.position} angles {o.transform.eulerAngles}");
            if (o.GetComponent(typeof(Renderer)) is Renderer renderer)
                text.Append(" material " + renderer.sharedMaterial.name);
            if (o.GetComponent(typeof(Rigidbody)) is Rigidbody body)
                text.Append(FormattableString.Invariant($" drag {body.drag} force {body.force}"));
            if (o.GetComponent(typeof(Animation)) is Animation animation && animation.playing != null)
                text.Append(" clip " + animation.playing);
            text.Append('\n');
        }
        return text.ToString();
    }
}
