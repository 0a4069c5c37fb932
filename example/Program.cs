// The host: it plays Unity's part for the game's scripts. It builds each scene and prefab in code,
// runs frames on the engine stand-in and reads typed commands, one per line, from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AssemblyCSharpfirstpass;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host
{
    /// <summary>The handler each button's script offers, for buttons not driven by OnMouseDown.</summary>
    private static readonly Dictionary<GameObject, Action> Buttons = new Dictionary<GameObject, Action>();

    public static void Main()
    {
        Setup();
        Execute("scene SceneLogo");
        string line;
        while ((line = Console.ReadLine()) != null)
            Execute(line);
    }

    /// <summary>Registers the scenes and the prefabs; the engine is reset first.</summary>
    public static void Setup()
    {
        Engine.Reset();
        Buttons.Clear();
        if (Resources.Load("SongUIGrid") == null)
            RegisterPrefabs();
        RegisterScenes();
    }

    /// <summary>
    /// scene NAME · wait SECONDS · click OBJECT · tap · key KEY · hold KEY SECONDS · tilt X Y Z ·
    /// signin ok|fail · show. Lines starting with # are comments.
    /// </summary>
    public static void Execute(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
            return;
        string rest = string.Join(" ", words.Skip(1));
        switch (words[0])
        {
            case "scene":
                Application.LoadLevel(rest);
                Engine.Step();
                break;
            case "wait":
                Engine.Run(Number(words[1]));
                break;
            case "click":
                Click(rest);
                break;
            case "tap":
                Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
                Input.SetMouseButton(true);
                Engine.Step();
                Input.SetMouseButton(false);
                break;
            case "key":
            case "hold":
                KeyCode key = Enum.Parse<KeyCode>(words[1], true);
                Input.SetKey(key, true);
                Engine.Run(words[0] == "key" ? Engine.FrameTime : Number(words[2]));
                Input.SetKey(key, false);
                break;
            case "tilt":
                Input.gyro.rotationRateUnbiased = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
                break;
            case "signin":
                Social.SignInSucceeds = rest != "fail";
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    /// <summary>
    /// Clicks the active object of that name, or else the clickable one whose label reads so, and
    /// runs a frame.
    /// </summary>
    public static void Click(string target)
    {
        List<GameObject> active = Engine.ActiveObjects.ToList();
        GameObject go = active.FirstOrDefault(g => g.name == target)
            ?? active.FirstOrDefault(g => g.GetComponentInChildren<Text>()?.text == target && IsClickable(g));
        if (go == null)
            Console.WriteLine("nothing to click: " + target);
        else if (Buttons.TryGetValue(go, out Action handler))
            handler();
        else
            Engine.Click(go);
        Engine.Step();
    }

    /// <summary>Prints the scene, every text on screen and what else a player would see.</summary>
    public static void Show()
    {
        Console.WriteLine("[" + Application.loadedLevelName + "] " + Time.time.ToString("0.0") + " s");
        if (GameConfig.CurrentLevelXml != null)
            Console.WriteLine("  chosen level: " + GameConfig.CurrentLevelXml.idRelease + ", " + GameConfig.CurrentLevelXml.songNameUI);
        foreach (GameObject go in Engine.ActiveObjects)
        {
            Text text = go.GetComponent<Text>();
            if (text != null && text.enabled && text.text != "")
                Console.WriteLine("  " + go.name + ": " + text.text.Replace("\n", " | ") + Faded(go));
            if (go.tag == "Player")
                Console.WriteLine("  " + go.name + " at " + go.transform.position);
        }
    }

    /// <summary>A level cell's label notes when its tag or background is faded or greyed.</summary>
    private static string Faded(GameObject label)
    {
        Transform cell = label.transform.parent;
        if (cell == null || cell.GetComponent<SongUIManager>() == null)
            return "";
        Image tag = cell.GetComponentInChildren<Image>();
        return tag.color.a < 1f ? " (faded)" : tag.color == Color.gray ? " (greyed)" : "";
    }

    private static bool IsClickable(GameObject go) => Buttons.ContainsKey(go) || go.GetComponent<MonoBehaviour>() != null;

    private static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);
}
