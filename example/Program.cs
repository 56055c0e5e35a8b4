// The start: a console host that does Unity's part for the game's scripts. It sets the platform and the save
// folder, starts the ranking server stand-in, loads StartUP, then reads one command a line and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using UnityEngine.UI;

public sealed class Host : IDisposable
{
    /// <summary>
    /// Main reads this variable for the save folder. When it is unset or empty, the folder is
    /// CubePuzzle3D under the user's local application data.
    /// </summary>
    public const string DataPathVariable = "CUBEPUZZLE3D_DATA";
    /// <summary>
    /// When this variable is unset or empty, the constructor starts the in-process ranking server
    /// and points the game at it.
    /// </summary>
    public const string RankingUrlVariable = "CUBEPUZZLE3D_RANKING_URL";
    private const string UploadPath = "/Contents/Logic/CubePuzzle3D/Upload/";

    /// <summary>
    /// Null when an external ranking address was given, in which case Dispose has nothing to stop.
    /// </summary>
    private readonly WebApplication server;
    /// <summary>
    /// Commands queue touches and keys here until the next frame. Frame hands both lists over and
    /// empties them, so each input is seen in one frame only.
    /// </summary>
    private readonly List<Touch> touches = new List<Touch>();
    private readonly List<KeyCode> keys = new List<KeyCode>();

    /// <summary>Starts the game with its save folder; with no ranking address the server stand-in is started on a free port.</summary>
    public Host(string dataPath, string rankingUrl)
    {
        Directory.CreateDirectory(dataPath);
        PlayerLoop.Reset();
        // The platform, save folder, ranking URL and scene builder are all set before LoadScene,
        // so they are in place when StartUP's objects and scripts are created.
        UnityEngine.Application.platform = RuntimePlatform.Android;
        UnityEngine.Application.persistentDataPath = dataPath;
        if (string.IsNullOrEmpty(rankingUrl))
        {
            // Port 0 lets the system pick a free port, and the bound address is read back from
            // Urls after Start.
            server = RankingServer.Start("http://127.0.0.1:0");
            rankingUrl = server.Urls.First().TrimEnd('/') + UploadPath;
        }
        StartUP.URL = rankingUrl;
        PlayerLoop.SceneBuilder = Scenes.Build;
        PlayerLoop.LoadScene("StartUP");
    }

    public static int Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        string dataPath = Environment.GetEnvironmentVariable(DataPathVariable);
        if (string.IsNullOrEmpty(dataPath))
        {
            dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CubePuzzle3D");
        }
        using (Host host = new Host(dataPath, Environment.GetEnvironmentVariable(RankingUrlVariable)))
        {
            string line;
            // The loop ends when a script calls Application.Quit or when input runs out, since
            // ReadLine gives null at the end of the stream.
            while (!UnityEngine.Application.quitRequested && (line = Console.ReadLine()) != null)
            {
                // Blank lines are skipped without printing the screen. Every other line prints it,
                // even when its command failed.
                if (line.Trim().Length == 0) continue;
                host.Execute(line);
                Console.Write(host.Screen());
            }
        }
        return 0;
    }

    /// <summary>Runs one command: a script's public method, set, touch, key or frames.</summary>
    public void Execute(string line)
    {
        // Repeated spaces are dropped. A blank line leaves no words, so words[0] throws inside the
        // try and is reported.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words[0])
            {
                case "frames":
                    // For example, frames 30 runs 30 frames of 1/60 s each, and frames 2 0.5 runs
                    // two half-second frames. The loop stops early once a script asks to quit.
                    int count = int.Parse(words[1]);
                    float seconds = words.Length > 2 ? float.Parse(words[2], CultureInfo.InvariantCulture) : 1f / 60f;
                    for (int i = 0; i < count && !UnityEngine.Application.quitRequested; i++)
                    {
                        Frame(seconds);
                    }
                    break;
                case "touch":
                    // For example, touch began 540 960 queues one touch. The phase name ignores
                    // case, and nothing reaches the scripts until the next frame.
                    touches.Add(new Touch
                    {
                        phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), words[1], true),
                        position = new Vector2(float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture)),
                    });
                    break;
                case "key":
                    keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
                    break;
                case "set":
                    // The rest of the line is rejoined so that values with spaces survive, though
                    // runs of spaces become one.
                    Set(words[1], string.Join(" ", words.Skip(2)));
                    break;
                default:
                    Click(words[0]);
                    break;
            }
        }
        catch (Exception e)
        {
            // Bad numbers, missing words, unknown names and failed lookups all end here with a ?
            // line, and the command loop carries on.
            Console.WriteLine("? " + line + " (" + e.Message + ")");
        }
    }

    private void Frame(float seconds)
    {
        // ToArray hands PlayerLoop copies, so clearing the lists afterwards does not empty that
        // frame's input.
        PlayerLoop.Frame(seconds, touches.ToArray(), keys.ToArray());
        touches.Clear();
        keys.Clear();
    }

    /// <summary>Calls a script's public method as the button's OnClick does, in a frame of its own; a hidden or disabled button does nothing.</summary>
    private void Click(string method)
    {
        string button;
        // The button name comes from ButtonOf, otherwise from the text before the last underscore,
        // so RegisterButton_Clicked gives RegisterButton. A method name with no underscore gives
        // an empty button name, which matches no object.
        if (!Scenes.ButtonOf.TryGetValue(method, out button)) button = method.Substring(0, Math.Max(0, method.LastIndexOf('_')));
        // When no object of that name has a Button, obj is null and the method is still called,
        // with no visibility check.
        GameObject obj = PlayerLoop.AllTransforms().Select(t => t.gameObject).FirstOrDefault(g => g.name == button && g.GetComponents<Button>().Length > 0);
        if (obj != null && !Shown(obj))
        {
            Console.WriteLine("? " + button + " is not usable now");
            return;
        }
        // The first script in AllTransforms order that has a public parameterless method of that
        // name, instance or static, is the one called.
        foreach (MonoBehaviour script in Scripts())
        {
            MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, Type.EmptyTypes);
            if (m == null) continue;
            try
            {
                m.Invoke(m.IsStatic ? null : script, null);
            }
            catch (TargetInvocationException e)
            {
                // An exception thrown by the method is printed to standard error, and the frame
                // below still runs.
                Console.Error.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
            // Each call gets one 1/60 s frame of its own, which also delivers any queued touches
            // and keys.
            Frame(1f / 60f);
            return;
        }
        throw new ArgumentException("no such method in this scene");
    }

    private void Set(string name, string value)
    {
        // First throws when no object has this name or the object has no Selectable. Execute
        // reports the error.
        GameObject obj = PlayerLoop.AllTransforms().First(t => t.gameObject.name == name).gameObject;
        Selectable control = obj.GetComponents<Selectable>().First();
        // A control that is not interactable keeps its value, and its change handler is not
        // called.
        if (!control.interactable)
        {
            Console.WriteLine("? " + name + " is not usable now");
            return;
        }
        if (control is InputField)
        {
            ((InputField)control).text = value;
        }
        else if (control is Toggle)
        {
            // Only on or true, both case-sensitive, turn the toggle on. Any other value turns it
            // off.
            bool on = value == "on" || value == "true";
            // The toggles under one parent form the scene's ToggleGroup: turning one on turns the others off.
            if (on)
            {
                // This loop also turns the chosen toggle off. The line after it sets its final
                // state.
                foreach (Transform sibling in obj.transform.parent)
                {
                    foreach (Toggle other in sibling.gameObject.GetComponents<Toggle>()) other.isOn = false;
                }
            }
            ((Toggle)control).isOn = on;
        }
        else if (control is Scrollbar)
        {
            ((Scrollbar)control).value = float.Parse(value, CultureInfo.InvariantCulture);
        }
        string handler;
        // After a value change, the handler runs through Click, so it gets the same visibility
        // check and frame as a button. For example, set Toggle3 on calls GameKindToggle_changed,
        // checked against an object named GameKindToggle.
        if (Scenes.ChangeHandlers.TryGetValue(name, out handler))
        {
            Click(handler);
        }
    }

    private static IEnumerable<MonoBehaviour> Scripts()
    {
        return PlayerLoop.AllTransforms().SelectMany(t => t.gameObject.GetComponents<MonoBehaviour>());
    }

    /// <summary>The scene's name, each enabled Text as `Object: text`, the toggles and the names of the enabled Buttons.</summary>
    public string Screen()
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine("[" + PlayerLoop.ActiveScene + "]");
        List<string> buttons = new List<string>();
        List<string> toggles = new List<string>();
        foreach (Transform t in PlayerLoop.AllTransforms())
        {
            GameObject g = t.gameObject;
            foreach (Text text in g.GetComponents<Text>().Where(x => x.enabled && !string.IsNullOrEmpty(x.text)))
            {
                // The \r\n pair is replaced before \n so a Windows line break becomes one space,
                // not two.
                sb.AppendLine(g.name + ": " + text.text.Replace("\r\n", " ").Replace("\n", " "));
            }
            foreach (Selectable s in g.GetComponents<Selectable>().Where(x => x.enabled))
            {
                // A button is listed only when its Selectable is enabled and Shown passes. A
                // toggle is always listed, and is marked unusable when it is not interactable.
                if (s is Button && Shown(g)) buttons.Add(g.name);
                Toggle toggle = s as Toggle;
                if (toggle != null) toggles.Add(g.name + (toggle.isOn ? " on" : " off") + (toggle.interactable ? string.Empty : " (unusable)"));
            }
        }
        // The Toggles line appears only when there are toggles. The Buttons line always appears,
        // even when it is empty.
        if (toggles.Count > 0) sb.AppendLine("Toggles: " + string.Join(", ", toggles));
        sb.AppendLine("Buttons: " + string.Join(" ", buttons));
        return sb.ToString();
    }

    private static bool Shown(GameObject button)
    {
        // Only the first Image counts. Callers pass only objects that have a Button, so
        // GetComponent<Button> is not null here.
        Image image = button.GetComponents<Image>().FirstOrDefault();
        return button.GetComponent<Button>().enabled && (image == null || image.enabled);
    }

    public void Dispose()
    {
        // Wait blocks until the server has stopped.
        if (server != null) server.StopAsync().Wait();
    }
}
