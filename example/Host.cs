// Plays the engine's part: builds scene 0, loads it, and plays each line of input as one frame.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// parts and the index-based code depend on each other. BuildScene hands the opacity fields their
/// objects by position, and Colours uses the same index into shown. Reordering this array therefore
/// moves every assignment, and it also changes which part the camera orbits, since that is always
/// entry 0.
/// </summary>
public static class Host
{
    public static readonly string[] parts = { "skin1", "skin2", "lung", "brain1", "brain2", "cerebellum1", "hair", "hairband" };
    /// <summary>
    /// The object the pointer was over in the last frame, kept so that Frame sends OnMouseExit and
    /// OnMouseEnter only when that object changes.
    /// </summary>
    static GameObject over;
    /// <summary>
    /// The colour each part had when it was last printed, indexed like parts. A fresh array holds
    /// default all-zero colours, so after a load every part whose colour differs from that prints
    /// once.
    /// </summary>
    static Color[] shown = new Color[parts.Length];

    public static void BuildScene(bool fixedOrbit)
    {
        // Each new GameObject adds itself to GameObject.scene in its constructor. Because this
        // builder runs inside Application.Load, after the scene list has been replaced, the
        // objects land in the new scene.
        GameObject[] partObjects = parts.Select(name => new GameObject(name)).ToArray();
        foreach (GameObject part in partObjects)
        {
            part.AddComponent<Renderer>();
            part.AddComponent<Hover>();
        }
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -30);
        // The two orbit classes are used through dynamic, so target and cam are looked up at run
        // time on whichever one was added. A member missing from either would fail only when this
        // line runs.
        dynamic orbit = fixedOrbit ? camera.AddComponent<MouseOrbitFixed>() : camera.AddComponent<MouseOrbit>();
        orbit.target = partObjects[0].transform;
        orbit.cam = camera.transform;
        GameObject character = new GameObject("character");
        character.transform.position = new Vector3(0, 5.94f, 0);
        character.AddComponent<keyMove>().characterMove = character.transform;
        objectOpacity opacity = new GameObject("opacity").AddComponent<objectOpacity>();
        opacity.skin1 = partObjects[0];
        opacity.skin2 = partObjects[1];
        opacity.lung = partObjects[2];
        opacity.brain1 = partObjects[3];
        opacity.brain2 = partObjects[4];
        opacity.cerebellum1 = partObjects[5];
        opacity.hair = partObjects[6];
        opacity.hairband = partObjects[7];
    }

    // Loads scene 0 and returns every part's colour.
    public static string Load(bool fixedOrbit)
    {
        // Set before loading, so the value is in place when Awake and Start run during
        // Application.Load.
        Screen.height = 600;
        // The builder is stored under index 0, which means a later Application.LoadLevel(0)
        // rebuilds the scene with the same fixedOrbit choice.
        Application.levels[0] = () => BuildScene(fixedOrbit);
        Application.Load(0);
        return Loaded();
    }

    static string Loaded()
    {
        // The previous objects are gone with the old scene, so the pointer is forgotten without
        // sending them OnMouseExit, and every colour will print again.
        over = null;
        shown = new Color[parts.Length];
        return Colours();
    }

    // The colours of the parts that changed since they were last shown.
    static string Colours() => string.Concat(parts.Select((name, i) =>
    {
        // Takes the first object with the part's name; a missing part gives null and throws
        // NullReferenceException here.
        Color colour = GameObject.Find(name).renderer.material.color;
        bool changed = !colour.Equals(shown[i]);
        shown[i] = colour;
        // For example, if lung turned green since the last print, this adds " lung (0, 1, 0, 1)";
        // unchanged parts add nothing.
        return changed ? $" {name} {colour}" : "";
    }));

    // Plays one line of input as one frame and returns what it prints.
    public static string Frame(string line)
    {
        // Input, the button list and the step time are cleared every frame, so nothing carries
        // over from the previous line unless that line's words set it again.
        Input.axes.Clear();
        Input.buttons.Clear();
        Input.keys.Clear();
        Time.deltaTime = 0.02f;
        GUI.buttons.Clear();
        GameObject pointed = null;
        foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // Everything after the first '=' is split on commas. A word with no '=' gives IndexOf
            // -1, so the whole word becomes the single value; "reset", for instance, yields
            // ["reset"], which its case ignores.
            string[] values = word.Substring(word.IndexOf('=') + 1).Split(',');
            try
            {
                switch (word.Split('=')[0])
                {
                    // Words apply in order, and a failure inside one keeps what that word had
                    // already set. For example, "keys=UpArrow,Foo" adds UpArrow and then fails on
                    // Foo, and "mouse=1" sets Mouse X before values[1] throws.
                    case "keys": foreach (string key in values) Input.keys.Add(Enum.Parse<KeyCode>(key)); break;
                    case "button": foreach (string button in values) Input.buttons.Add(int.Parse(button)); break;
                    case "mouse": Input.axes["Mouse X"] = float.Parse(values[0]); Input.axes["Mouse Y"] = float.Parse(values[1]); break;
                    case "scroll": Input.axes["Mouse ScrollWheel"] = float.Parse(values[0]); break;
                    case "at": Input.mousePosition = new Vector3(float.Parse(values[0]), float.Parse(values[1]), 0); break;
                    // An unknown name throws here, which leaves pointed as it was before this
                    // word, null unless an earlier over word set it.
                    case "over": pointed = GameObject.Find(values[0]) ?? throw new ArgumentException(); break;
                    case "dt": Time.deltaTime = float.Parse(values[0]); break;
                    // If the scene holds no objectOpacity, FindObjectOfType gives null and the
                    // call throws; that is reported like any other bad word.
                    case "reset": UnityEngine.Object.FindObjectOfType<objectOpacity>().ResetLevel(); break;
                    case "quit": UnityEngine.Object.FindObjectOfType<objectOpacity>().QuitGame(); break;
                    default: throw new ArgumentException();
                }
            }
            catch (Exception)
            {
                // Every failure, whether a bad key, a bad number or a missing object, is reported
                // the same way, and the rest of the line still plays.
                Console.Error.WriteLine("unknown word: " + word);
            }
        }
        // The order is exit from the old object, enter on the new one, then OnMouseOver on every
        // frame the pointer rests on something, all before the scene's FixedUpdate, Update and
        // OnGUI.
        if (over != pointed)
        {
            over?.SendMessage("OnMouseExit");
            pointed?.SendMessage("OnMouseEnter");
        }
        over = pointed;
        over?.SendMessage("OnMouseOver");
        GameObject.SendToScene("FixedUpdate");
        GameObject.SendToScene("Update");
        GameObject.SendToScene("OnGUI");
        Camera camera = Camera.main;
        // Calling Colours here also updates shown, so a colour is printed only in the frame it
        // changes. Camera.main being null would throw.
        string printed = $"size {camera.orthographicSize:0.###} camera {camera.transform.position} {camera.transform.eulerAngles}"
            + $" character {GameObject.Find("character").transform.position}{Colours()}"
            + string.Concat(GUI.buttons.Select(button => $" button \"{button.text}\" {button.position} {button.background}"));
        // A LoadLevel call during this frame only marks the level. The swap happens after this
        // frame's state is printed, and the new scene's colours follow on a second line.
        if (Application.pendingLevel >= 0)
        {
            Application.Load(Application.pendingLevel);
            printed += Environment.NewLine + "loaded:" + Loaded();
        }
        return printed;
    }

    // Plays each line as a frame until the input ends or the player quits.
    public static void Run(TextReader input, TextWriter output)
    {
        string line;
        // isPlaying is checked before each read, so once a frame calls Quit, no further line is
        // read.
        while (Application.isPlaying && (line = input.ReadLine()) != null)
        {
            output.WriteLine(Frame(line));
        }
    }

    public static void Main(string[] args)
    {
        // With the invariant culture, float.Parse accepts '.' as the decimal point, and the
        // printed vectors and colours use it too.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Console.WriteLine("loaded:" + Load(args.Contains("MouseOrbitFixed")));
        Run(Console.In, Console.Out);
    }
}
