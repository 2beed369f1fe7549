// The example program does the engine's part: it builds the three scenes in code, loads the main menu,
// then runs the commands typed on standard input, one a line, and prints the screen after each.
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Does the engine host's work: builds each scene's objects in code and turns text commands into
/// button calls and frames.
/// </summary>
public static class Example
{
    /// <summary>
    /// Seconds per frame; "wait 1" runs Math.Round(1 / 0.02) = 50 frames.
    /// </summary>
    const float Step = 0.02f;
    /// <summary>
    /// Set by whichever scene builder ran last and printed in the screen's header. It is static, so
    /// it outlives the object clearing a scene load does.
    /// </summary>
    static int scene;

    /// <summary>
    /// Prints the start screen, then one screen per input line until ReadLine returns null at the
    /// end of input.
    /// </summary>
    public static void Main()
    {
        Console.WriteLine(Start());
        for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Run(line));
    }

    /// <summary>Starts the game afresh at the main menu and returns its screen.</summary>
    public static string Start()
    {
        // The array index is the build index that LoadScene takes: 0 is the menu, 1 the round and
        // 2 the results.
        SceneManager.scenes = new Action[] { MainMenuScene, RoundScene, ResultsScene };
        // Both values are static and outlive a restart, so a paused or steered earlier game would
        // otherwise carry over.
        Time.timeScale = 1;
        CrossPlatformInputManager.SetAxis("Horizontal", 0);
        // LoadScene only marks the scene as pending; Frame(0) clears the objects and builds the
        // menu without letting any time pass.
        SceneManager.LoadScene(0);
        Frame(0);
        return Screen();
    }

    /// <summary>Runs one command (a button's method, "axis X" or "wait S") and returns the screen.</summary>
    public static string Run(string command)
    {
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Invariant culture makes "0.3" parse whatever the machine's locale. A bad number falls
        // through to the button lookup.
        if (words.Length == 2 && words[0] is "axis" or "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
        {
            if (words[0] == "axis") CrossPlatformInputManager.SetAxis("Horizontal", value);
            else for (int i = (int)Math.Round(value / Step); i > 0; i--) Frame(Step);
            return Screen();
        }
        // The first active object, in creation order, whose script itself declares a public
        // parameterless method with exactly this name. Inherited methods are skipped.
        var button = Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>())
            .Select(script => (script, method: script.GetType().GetMethod(command.Trim(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes)))
            .FirstOrDefault(b => b.method != null);
        // An unknown command runs no frame, so time stands still.
        if (button.method == null) return $"no live script has {command.Trim()}";
        button.method.Invoke(button.script, null);
        // One frame lets the call take effect, for example a LoadScene it requested.
        Frame(Step);
        return Screen();
    }

    /// <summary>A loaded scene starts and shows before time goes on, as when the engine shows it.</summary>
    static void Frame(float seconds)
    {
        // The extra frame runs only after a load.
        if (Engine.Frame(seconds)) Engine.Frame(0);
    }

    /// <summary>
    /// The position line is shown only for objects with a Renderer or Camera, for example "Human 1
    /// White (0.0, 0.0, 4.0)". Invariant formatting keeps the decimal point.
    /// </summary>
    static string Screen()
    {
        var screen = new StringBuilder($"-- scene {scene} --\n");
        foreach (var o in Engine.objects.Where(o => o.activeSelf))
        {
            if (o.GetComponent<Text>() is Text text) screen.Append($"{o.name}: {text.text}\n");
            if (o.GetComponent<Renderer>() == null && o.GetComponent<Camera>() == null) continue;
            var material = o.GetComponent<Renderer>()?.material;
            var at = o.transform.position;
            screen.Append(FormattableString.Invariant($"{o.name}{(material == null ? "" : " " + material.name)} ({at.x:F1}, {at.y:F1}, {at.z:F1})\n"));
        }
        return screen.ToString();
    }

    static void MainMenuScene()
    {
        scene = 0;
        new GameObject("MainMenu").AddComponent<MainMenu>();
    }

    static void RoundScene()
    {
        scene = 1;
        new GameObject("Config").AddComponent<Config>();
        // The index is the group id: 0 for neutral, 1 for the player and 2 to 4 for the rivals,
        // which is why Rival 2 shows as Red.
        var materials = new[] { "White", "Blue", "Red", "Green", "Yellow" }.Select(colour => new Material(colour)).ToArray();
        var game = new GameObject("GameController").AddComponent<GameController>();
        game.timerText = Label("Timer");
        game.countHumansText = Enumerable.Range(1, 4).Select(group => Label("Group " + group)).ToArray();
        game.inGameMenu = Label("Menu", "Paused").gameObject;
        // Hidden until opened, and Screen skips inactive objects, so "Menu: Paused" appears only
        // while the menu is open.
        game.inGameMenu.SetActive(false);

        var player = Walker<Player>("Player", materials[1], new Vector3(0, 0, 0));
        player.id = 1;
        var controller = player.gameObject.AddComponent<PlayerController>();
        controller.player = player;
        // As a child, the target keeps 2 ahead of the player wherever the player goes.
        controller.target = Place("Target", new Vector3(0, 0, 2), player.transform);
        player.targetTransform = controller.target.transform;
        // Both cameras carry the MainCamera tag, so Camera.main is whichever of them is active,
        // the back camera at first.
        controller.cameras = new[] { Place("Back camera", new Vector3(0, 2, -4), player.transform), Place("Top camera", new Vector3(0, 8, -1), player.transform) };
        foreach (var camera in controller.cameras)
        {
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
        }
        controller.cameras[1].SetActive(false);
        var minimap = Place("Minimap", new Vector3(0, 20, 0));
        minimap.AddComponent<Camera>();
        minimap.AddComponent<MiniMapScript>().PlayerTransf = player.transform;

        // The rivals wander in a field of their own, off the player's way.
        var waypoints = new[] { (10, -5), (20, -5), (10, 5), (20, 5) }.Select(p => Place("Waypoint", new Vector3(p.Item1, 0, p.Item2)).transform).ToArray();
        for (int id = 2; id <= 4; id++)
        {
            // Ids 2, 3 and 4 start at z = -5, 0 and 5 on x = 15, inside the waypoints' square.
            var rival = Walker<AiPlayer>("Rival " + id, materials[0], new Vector3(15, 0, 5 * (id - 3)));
            rival.id = id;
            rival.idmaterials = materials;
            rival.humanRenerer = rival.GetComponent<Renderer>();
            rival.targetsTransforms = waypoints;
        }
        for (int i = 1; i <= 3; i++)
        {
            // Humans stand at z = 4, 7 and 10, straight ahead of the player.
            var human = Walker<Human>("Human " + i, materials[0], new Vector3(0, 0, 1 + 3 * i));
            human.idmaterials = materials;
            human.humanRenerer = human.GetComponent<Renderer>();
        }
    }

    static void ResultsScene()
    {
        scene = 2;
        var records = new GameObject("Records").AddComponent<Records>();
        records.playerScore = Label("Score");
        records.recordsTexts = Enumerable.Range(1, 4).Select(group => Label("Record " + group)).ToArray();
    }

    /// <summary>
    /// The parent is set first so that the position is taken relative to it; with no parent it is
    /// the world position.
    /// </summary>
    static GameObject Place(string name, Vector3 at, Transform parent = null)
    {
        var o = new GameObject(name);
        o.transform.parent = parent;
        o.transform.localPosition = at;
        return o;
    }

    static Text Label(string name, string text = "")
    {
        var label = new GameObject(name).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// The collider gives the walker a touch radius of 0.5. AICharacterControl, added before T, has
    /// its Update sent first.
    /// </summary>
    static T Walker<T>(string name, Material material, Vector3 at) where T : MonoBehaviour, new()
    {
        var o = Place(name, at);
        o.AddComponent<Renderer>().material = material;
        o.AddComponent<Collider>();
        o.AddComponent<AICharacterControl>();
        return o.AddComponent<T>();
    }
}
