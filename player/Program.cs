// The start: does the Unity player's part on the engine stand-in. It registers the scenes and
// prefabs, loads the first scene (or the one named on the command line), runs the frames, reads
// typed commands from standard input and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // Invariant culture makes number parsing and printing use a dot for decimals on any
        // machine. Number and Show also pass the invariant culture explicitly.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        // Registration must come before Start, because Start checks the scene name against the
        // registered scenes.
        Scenes.Register();
        // The first argument, if given, names the scene. An unknown name prints a message and ends
        // the program without reading any input.
        if (!Commands.Start(args.Length > 0 ? args[0] : Scenes.First)) return;
        // Commands are read until standard input ends, when ReadLine returns null. Each line, with
        // all its frames, finishes before the next line is read.
        string line;
        while ((line = Console.ReadLine()) != null) Commands.Run(line);
    }
}

public static class Commands
{
    /// <summary>
    /// Returns false and loads nothing for an unregistered name. Otherwise it loads the scene and
    /// runs one frame, so the scene's startup code has run before the first command.
    /// </summary>
    public static bool Start(string scene)
    {
        if (!Host.IsScene(scene))
        {
            Console.WriteLine("no scene named " + scene);
            return false;
        }
        Host.LoadScene(scene);
        Host.Frame();
        return true;
    }

    // Runs one typed command and the frames it takes.
    public static void Run(string line)
    {
        // A '#' at the start of the line or after whitespace drops the rest of the line as a
        // comment, while a '#' inside a word, as in NAME#2, stays. The split is on any whitespace:
        // "click Play#2  # second" gives ["click", "Play#2"].
        string[] w = Regex.Replace(line, @"(^|\s)#.*", "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        // The arguments rejoined with single spaces, used whole as an object name or a key name.
        string rest = string.Join(" ", w.Skip(1));
        // Every argument becomes a float, or NaN where it isn't a number, so the guards below
        // check both the count and NaN.
        float[] n = w.Skip(1).Select(Number).ToArray();
        GameObject go;
        // When a case's guard fails, matching continues with the later cases. The last click and
        // tap cases catch a failed Find, which has already printed its message, so they return
        // without printing a second one.
        switch (w[0])
        {
            // "wait S" runs S seconds of frames.
            case "wait" when n.Length == 1 && !float.IsNaN(n[0]):
                Host.Run(n[0]);
                return;
            case "look":
                Look();
                return;
            // "touch X Y" is a swipe with no steps: one pressed frame at the point, then the
            // release.
            case "touch" when n.Length == 2 && !n.Any(float.IsNaN):
                Swipe(n[0], n[1], n[0], n[1], 0);
                return;
            case "swipe" when n.Length == 4 && !n.Any(float.IsNaN):
                Swipe(n[0], n[1], n[2], n[3], 10);
                return;
            // "stick H V S" holds both axes for S seconds, then zeroes them and runs one more
            // frame so scripts see the stick let go.
            case "stick" when n.Length == 3 && !n.Any(float.IsNaN):
                Input.SetAxis("Horizontal", n[0]);
                Input.SetAxis("Vertical", n[1]);
                Host.Run(n[2]);
                Input.SetAxis("Horizontal", 0);
                Input.SetAxis("Vertical", 0);
                Host.Frame();
                return;
            case "key":
                KeyCode key;
                // The key name is matched ignoring case. An unknown name breaks out to the "can't
                // read" message.
                if (!Enum.TryParse(rest, true, out key)) break;
                Input.PressKey(key);
                Host.Frame();
                return;
            case "click" when (go = Find(rest)) != null:
                Click(go);
                return;
            case "tap" when (go = Find(rest)) != null:
                go.SendMessage("OnMouseDown");
                Host.Frame();
                return;
            // "drag NAME DX DY": the last two words are the offset and every word between makes up
            // the name, so names may contain spaces. Their sum is NaN if either one is.
            case "drag" when w.Length >= 4 && !float.IsNaN(n[n.Length - 1] + n[n.Length - 2]):
                if ((go = Find(string.Join(" ", w.Skip(1).Take(w.Length - 3)))) != null) Drag(go, n[n.Length - 2], n[n.Length - 1]);
                return;
            case "menu" when w.Length >= 3:
                // Tries the shortest object name first. "menu A B Run Test" tries "A", then "A B",
                // then "A B Run", and the first active match takes the remaining words as the
                // item. Find stays silent here, so a miss prints only the one message below.
                for (int k = 1; k < w.Length - 1; k++)
                {
                    if ((go = Find(string.Join(" ", w.Skip(1).Take(k)), false)) != null)
                    {
                        Menu(go, string.Join(" ", w.Skip(k + 1)));
                        return;
                    }
                }
                Console.WriteLine("no active object for: " + rest);
                return;
            case "click":
            case "tap":
                return;
        }
        // Reached by unknown commands, wrong argument counts, non-numbers and unknown key names.
        Console.WriteLine("? can't read: " + line.Trim());
    }

    static float Number(string s)
    {
        float f;
        return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : float.NaN;
    }

    // NAME is an active object's name; NAME#2 the second of that name.
    static GameObject Find(string name, bool say = true)
    {
        // A '#' at position 0 is part of the name, not a suffix. When the suffix isn't an integer,
        // TryParse sets nth to 0 and the name is searched whole, e.g. "A#b".
        int nth = 1;
        int at = name.LastIndexOf('#');
        if (at > 0 && int.TryParse(name.Substring(at + 1), out nth)) name = name.Substring(0, at);
        // Math.Max turns the 0 from a failed parse, or a suffix of 0 or below, into the first
        // match.
        GameObject go = Host.Find(name, Math.Max(1, nth));
        if (go == null && say) Console.WriteLine("no active object named " + name);
        return go;
    }

    static void Click(GameObject go)
    {
        // A Button is preferred over a Toggle. The toggle is flipped through isOn. One frame runs
        // in every case, even when the object is neither.
        if (go.GetComponent<Button>() != null) go.GetComponent<Button>().onClick.Invoke();
        else if (go.GetComponent<Toggle>() != null) go.GetComponent<Toggle>().isOn = !go.GetComponent<Toggle>().isOn;
        else Console.WriteLine(go.name + " is no button or toggle");
        Host.Frame();
    }

    // A finger on the screen: down at the first point, through the steps, up at the last.
    static void Swipe(float x1, float y1, float x2, float y2, int steps)
    {
        // Runs steps + 1 pressed frames. With 10 steps the finger is at t = 0, 0.1 … 1. With 0
        // steps it makes a single frame at t = 1, the end point, which for touch is also the
        // start. The release frame follows at the end point.
        for (int i = 0; i <= steps; i++)
        {
            Input.SetMouse(Vector3.Lerp(new Vector3(x1, y1, 0), new Vector3(x2, y2, 0), steps == 0 ? 1 : (float)i / steps), true);
            Host.Frame();
        }
        Input.SetMouse(new Vector3(x2, y2, 0), false);
        Host.Frame();
    }

    // Pointer down, drags of at most 60 pixels a frame, then the end of the drag.
    static void Drag(GameObject go, float dx, float dy)
    {
        // The pointer starts at the screen centre, and each step moves it by delta.
        PointerEventData data = new PointerEventData { position = new Vector2(Screen.width / 2f, Screen.height / 2f) };
        foreach (IPointerDownHandler h in go.GetComponents<IPointerDownHandler>()) h.OnPointerDown(data);
        Host.Frame();
        // The number of steps is the larger axis distance divided by 60, rounded up, and at least
        // 1. With dx 150 and dy -30: 150 / 60 = 2.5, so 3 steps of (50, -10). A zero offset still
        // makes one drag with zero delta.
        int steps = Math.Max(1, (int)Math.Ceiling(Math.Max(Math.Abs(dx), Math.Abs(dy)) / 60f));
        for (int i = 0; i < steps; i++)
        {
            data.delta = new Vector2(dx / steps, dy / steps);
            data.position += data.delta;
            data.dragging = true;
            foreach (IDragHandler h in go.GetComponents<IDragHandler>()) h.OnDrag(data);
            Host.Frame();
        }
        // The end of the drag is sent before pointer up, with dragging already false for both.
        data.dragging = false;
        foreach (IEndDragHandler h in go.GetComponents<IEndDragHandler>()) h.OnEndDrag(data);
        foreach (IPointerUpHandler h in go.GetComponents<IPointerUpHandler>()) h.OnPointerUp(data);
        Host.Frame();
    }

    // Runs the editor menu item of that name on the object's scripts.
    static void Menu(GameObject go, string item)
    {
        // Searches each script's public and non-public instance methods. Only the first method
        // whose ContextMenu text equals the item exactly is run, followed by one frame.
        foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>())
        {
            foreach (MethodInfo mi in m.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                ContextMenu menu = mi.GetCustomAttribute<ContextMenu>();
                if (menu != null && menu.menuItem == item)
                {
                    // As in Unity's editor, an item that throws is logged and changes nothing more.
                    try { mi.Invoke(m, null); }
                    catch (TargetInvocationException e) { Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (in " + item + ")"); }
                    Host.Frame();
                    return;
                }
            }
        }
        Console.WriteLine(go.name + " has no menu item " + item);
    }

    public static void Look()
    {
        // A header with the loaded scene's name, then the root objects with their children.
        Console.WriteLine("[" + Application.loadedLevelName + "]");
        foreach (GameObject go in Host.Objects.Where(g => g.transform.parent == null)) Look(go, 0);
    }

    static void Look(GameObject go, int depth)
    {
        Vector3 s = go.transform.lossyScale;
        // An inactive object, or one scaled to zero on x or y, is skipped together with its whole
        // subtree, because the return also skips the children.
        if (!go.activeSelf || s.x == 0 || s.y == 0) return;
        List<string> shows = new List<string>();
        Text text = go.GetComponent<Text>();
        Image image = go.GetComponent<Image>();
        Toggle toggle = go.GetComponent<Toggle>();
        Renderer render = go.GetComponent<Renderer>();
        tk2dSprite sprite = go.GetComponent<tk2dSprite>();
        if (text != null && text.enabled) shows.Add("\"" + text.text + "\"");
        // The colour is shown only when it isn't plain white. An image with no sprite reads "image
        // none".
        if (image != null && image.enabled) shows.Add("image " + (image.sprite != null ? image.sprite.name : "none") + (image.color.Equals(Color.white) ? "" : " " + Show(image.color)));
        if (toggle != null) shows.Add(toggle.isOn ? "on" : "off");
        // Renderers show the world position and the shared material's colour.
        if (render != null && render.enabled) shows.Add("at " + Show(go.transform.position) + " " + Show(render.sharedMaterial.color));
        if (sprite != null) shows.Add("sprite " + Show(sprite.color));
        // An object with nothing to show prints no line, but its children are still visited,
        // indented two more spaces.
        if (shows.Count > 0) Console.WriteLine(new string(' ', depth * 2) + go.name + ": " + string.Join(", ", shows));
        foreach (Transform child in go.transform) Look(child.gameObject, depth + 1);
    }

    /// <summary>
    /// At most two decimals, with trailing zeros dropped: 1.50 prints as 1.5 and 2.00 as 2.
    /// </summary>
    static string Show(Vector3 v) { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", v.x, v.y, v.z); }
    static string Show(Color c) { return string.Format(CultureInfo.InvariantCulture, "rgba({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", c.r, c.g, c.b, c.a); }
}
