// The start: plays the Unity player's part. Loads a scene (the game, "loading", unless another is
// named), then reads commands from standard input, one a line, and drives the engine with them.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Registers the scene builders, then loads the scene named by the first argument, or "loading"
    /// if there is none. Runs one frame before any input is read, then answers each line. Stops at
    /// end of input, on a line that trims to "quit", or once Engine.quitRequested is set. Returns 0
    /// in all of these cases.
    /// </summary>
    public static int Main(string[] args)
    {
        Scenes.Register();
        Engine.LoadScene(args.Length > 0 ? args[0] : "loading");
        Engine.Frame();
        string line;
        // quitRequested is tested before ReadLine, so a command that sets it ends the loop without
        // reading another line. ReadLine returns null once standard input is closed.
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // Blank lines get no answer. Every other line is trimmed before Run sees it, so
            // leading spaces can't make the first word empty.
            if (line.Trim().Length > 0) Console.WriteLine("> " + Run(line.Trim()));
        }
        return 0;
    }

    static GameObject Named(string name)
    {
        // GameObject.Find only sees active objects, so children of a hidden panel can't be named
        // here. The null it returns becomes an ArgumentException, which Run turns into an "error:"
        // answer.
        return GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same way on any machine locale. Bad text throws
    /// FormatException, which Run catches.
    /// </summary>
    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>
    /// Camera.main is the camera tagged "MainCamera", which every scene builder creates.
    /// </summary>
    static Vector3 ScreenPoint(GameObject go) { return UnityEngine.Camera.main.WorldToScreenPoint(go.transform.position); }

    /// <summary>Carries out one command and gives its answer.</summary>
    public static string Run(string command)
    {
        // Words are split on single spaces, so two spaces in a row yield an empty word. A missing
        // argument throws IndexOutOfRangeException, which the catch below reports.
        string[] w = command.Split(' ');
        try
        {
            switch (w[0])
            {
                case "frames": Engine.Frames(int.Parse(w[1])); break;
                // Converts seconds to fixed steps. For example, with fixedDeltaTime 0.02, "wait
                // 1.5" gives 1.5 / 0.02 = 75 frames.
                case "wait": Engine.Frames((int)Math.Round(Number(w[1]) / Time.fixedDeltaTime)); break;
                case "click":
                    // A Button takes priority over a collider. onClick listeners run at once,
                    // inside this call, and no frame is advanced afterwards.
                    GameObject target = Named(w[1]);
                    Button button = target.GetComponent<Button>();
                    if (button && !button.interactable) return w[1] + " is not interactable";
                    if (button) button.onClick.Invoke();
                    else if (target.GetComponent<Collider>() || target.GetComponent<Collider2D>()) target.SendMessage("OnMouseDown");
                    else return w[1] + " is neither a button nor a collider";
                    break;
                case "tap":
                    Input.SetTouch(ScreenPoint(Named(w[1])));
                    Engine.Frames(2);
                    break;
                // "press" and "move" share one case: both hold the mouse button down at screen
                // point (x, y). A move therefore drags.
                case "press":
                case "move":
                    Input.SetMouse(true, new Vector3(Number(w[1]), Number(w[2]), 0));
                    Engine.Frame();
                    break;
                case "release":
                    // Only the button state changes; the pointer stays where the last press or
                    // move left it.
                    Input.SetMouse(false, Input.mousePosition);
                    Engine.Frame();
                    break;
                case "touch":
                    Input.SetTouch(new Vector2(Number(w[1]), Number(w[2])));
                    Engine.Frame();
                    break;
                case "key":
                    // The key name is matched to KeyCode ignoring case. An unknown name throws
                    // ArgumentException, which is caught.
                    Input.SetKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
                    Engine.Frame();
                    break;
                // Joins every word after the object name with single spaces, so the text may
                // contain spaces. "type field" with nothing after it sets an empty string.
                case "type": Named(w[1]).GetComponent<InputField>().text = string.Join(" ", w.Skip(2)); break;
                case "select": Named(w[1]).GetComponent<Dropdown>().value = int.Parse(w[2]); break;
                case "place":
                    Transform moved = Named(w[1]).transform;
                    // With four words the object moves to (x, y) and keeps its own z. With three
                    // it takes the other named object's position, z included.
                    moved.position = w.Length > 3 ? new Vector3(Number(w[2]), Number(w[3]), moved.position.z) : Named(w[2]).transform.position;
                    break;
                case "pause": Engine.SendToAll("OnApplicationPause", true); break;
                case "resume": Engine.SendToAll("OnApplicationPause", false); break;
                case "scene":
                    UnityEngine.SceneManagement.SceneManager.LoadScene(w[1]);
                    Engine.Frame();
                    break;
                case "show": return Show();
                default: return "unknown command " + w[0];
            }
            return "ok";
        }
        catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException || e is NullReferenceException)
        {
            return "error: " + e.Message;
        }
    }

    /// <summary>What a player sees: each active text and button, in the scene's order.</summary>
    public static string Show()
    {
        // The first line is "scene" and the active scene's name. It is followed by the listing of
        // each root object in Engine.Roots order.
        return string.Join("\n", Engine.Roots().SelectMany(Visible).Prepend("scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name));
    }

    static System.Collections.Generic.IEnumerable<string> Visible(GameObject go)
    {
        // An object inactive in the hierarchy ends its whole subtree, because its children can't
        // be active either.
        if (!go.activeInHierarchy) yield break;
        Text text = go.GetComponent<Text>();
        // A text is listed only if it is enabled and not fully transparent. One object can yield
        // both a text line and a button line. The indent stays at two spaces at every depth.
        if (text && text.enabled && text.color.a > 0) yield return "  text " + go.name + ": " + text.text;
        Button button = go.GetComponent<Button>();
        if (button) yield return "  button " + go.name + (button.interactable ? "" : " (not interactable)");
        // The walk is depth first, and children come in transform order.
        foreach (Transform child in go.transform)
            foreach (string line in Visible(child.gameObject)) yield return line;
    }
}
