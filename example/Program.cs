// The console host: plays Unity's part. It registers the build list, starts at the main menu, and reads one
// command a line from standard input; after each command it runs one frame and prints what the command shows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Stops at end of input, at a line that trims to quit, or once Engine.Quitting is set; a
    /// failing command prints its exception message and the loop goes on, while an empty result
    /// prints nothing.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.Quitting && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string shown;
            try { shown = Execute(line); }
            catch (Exception e) { shown = e.Message; }
            if (shown.Length > 0) Console.WriteLine(shown);
        }
    }

    /// <summary>
    /// Registers the scenes, loads the main menu and runs two frames before any command is read;
    /// tests call it again on its own to play a new launch of the game.
    /// </summary>
    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene("MainMenu");
        Engine.Frame();
        Engine.Frame();
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>
    /// Gives the value that call sends: a whole number becomes an int, a decimal with a dot a
    /// float, and anything else stays a string, so call Canvas NexStage 1 sends int 1.
    /// </summary>
    static object Argument(string s)
    {
        if (int.TryParse(s, out int i)) return i;
        if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
        return s;
    }

    /// <summary>
    /// Runs one command and returns its text. Every command that passes the checks ends with
    /// exactly one frame, run before anything is read back, so show and prefs report the state
    /// after that frame.
    /// </summary>
    public static string Execute(string line)
    {
        string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return "";
        // The object name is the second word, except for show, which joins all words after it with
        // single spaces: show Level Pack looks for Level Pack, and a bare show leaves the name
        // empty.
        string name = a[0] == "show" ? string.Join(" ", a.Skip(1)) : a.Length > 1 ? a[1] : "";
        GameObject target = a.Length > 1 ? Find(name, a[0] == "click").FirstOrDefault() : null;
        // A missing object is an error only for commands that act on one; key, mouse, gas and wait
        // look up their second word too but ignore the result.
        if (a.Length > 1 && !target && new[] { "call", "click", "set", "move", "enter", "exit", "show" }.Contains(a[0])) return "no active object " + name;
        Selectable control = target ? target.GetComponent<Selectable>() : null;
        // Clicks and sets are refused on a Selectable that is not interactable, before any frame
        // runs.
        if ((a[0] == "set" || a[0] == "click") && control && !control.interactable) return name + " is not interactable";
        string shown = "";
        switch (a[0])
        {
            case "call": target.SendMessage(a[2], a.Length > 3 ? Argument(a[3]) : null); break;
            case "click": target.GetComponent<Button>().onClick.Invoke(); break;
            case "set":
                // Tries a Slider, then a Dropdown, whose value is cut to an int, then a Toggle,
                // which any nonzero number turns on; so set Steer2 1 checks Steer2.
                if (target.GetComponent<Slider>()) target.GetComponent<Slider>().value = Number(a[2]);
                else if (target.GetComponent<Dropdown>()) target.GetComponent<Dropdown>().value = (int)Number(a[2]);
                else target.GetComponent<Toggle>().isOn = Number(a[2]) != 0;
                break;
            case "key": Engine.Press(a[1]); break;
            case "mouse": Input.mousePosition = new Vector3(Number(a[1]), Number(a[2]), 0); break;
            case "gas": GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().gasInput = Number(a[1]); break;
            case "move":
                target.transform.position = new Vector3(Number(a[2]), Number(a[3]), Number(a[4]));
                if (a.Length > 5) target.transform.rotation = Quaternion.Euler(0, Number(a[5]), 0);
                break;
            case "enter": target.SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("Player").GetComponent<Collider>()); break;
            case "exit": target.SendMessage("OnTriggerExit", GameObject.FindGameObjectWithTag("Player").GetComponent<Collider>()); break;
            case "wait":
                // Counts frames as seconds over the frame length, rounded, and runs one fewer here
                // because the frame below adds the last; wait 0, or any time under one and a half
                // frames, still runs one frame.
                for (int i = (int)Math.Round(Number(a[1]) / Engine.FrameSeconds); i > 1; i--) Engine.Frame();
                break;
            case "show": break;
            case "prefs": break;
            default: return "unknown command " + a[0];
        }
        Engine.Frame();
        // With an object, shows every active match, not just the first; a bare show prints the
        // scene, time scale, quality level and whether audio is paused.
        if (a[0] == "show") shown = target ? string.Join("\n", Find(name, false).Select(Show)) : "scene " + Engine.scenes[Engine.loaded].name + " timeScale " + Time.timeScale
            + " quality " + QualitySettings.GetQualityLevel() + " audio " + (AudioListener.pause ? "paused" : "playing");
        // The saved preferences file as text, or nothing when none has been written.
        if (a[0] == "prefs") shown = File.Exists(PlayerPrefs.FilePath) ? File.ReadAllText(PlayerPrefs.FilePath).TrimEnd() : "";
        return shown;
    }

    // The active objects of that name, then down their children by name or index (NAME/CHILD/...); for a
    // click, those that have a button. The first is the target; show prints them all.
    static IEnumerable<GameObject> Find(string path, bool button)
    {
        string[] parts = path.Split('/');
        foreach (GameObject g in Engine.Live().Where(g => g.name == parts[0]))
        {
            Transform t = g.transform;
            foreach (string part in parts.Skip(1))
                t = t == null ? null : int.TryParse(part, out int i) ? (i >= 0 && i < t.childCount ? t.GetChild(i) : null) : t.children.Find(c => c.name == part);
            if (t != null && (!button || t.GetComponent<Button>())) yield return t.gameObject;
        }
    }

    /// <summary>
    /// Materials print their colour and rotations their Euler angles; other engine objects print
    /// their name, or null once destroyed, and dictionaries print each key with its value formatted
    /// the same way.
    /// </summary>
    static string Value(object v)
    {
        if (v is Material m) return m ? m.color.ToString() : "null";
        if (v is Quaternion q) return q.eulerAngles.ToString();
        if (v is UnityEngine.Object o) return o ? o.name : "null";
        if (v is IDictionary d) return "{" + string.Join(", ", d.Keys.Cast<object>().Select(k => k + ": " + Value(d[k]))) + "}";
        return v == null ? "null" : v.ToString();
    }

    static bool Simple(Type t)
    {
        return typeof(IDictionary).IsAssignableFrom(t) || t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(Vector3) || t == typeof(Vector2) || t == typeof(Color) || typeof(UnityEngine.Object).IsAssignableFrom(t);
    }

    // The object, where it is, and the plain state of each of its components.
    static string Show(GameObject go)
    {
        var text = new StringBuilder(go.name + (go.activeInHierarchy ? " active" : " inactive") + " at " + go.transform.position
            + " scale " + go.transform.localScale + " rotation " + go.transform.localEulerAngles);
        if (go.transform.childCount > 0) text.Append("\n  children: " + string.Join(", ", go.transform.children.Select(t => t.name)));
        foreach (Component c in go.components)
        {
            if (c is Transform) continue;
            text.Append("\n  " + c.GetType().Name + ":");
            foreach (MemberInfo m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
            {
                if (m.DeclaringType == typeof(Component) || m.DeclaringType == typeof(UnityEngine.Object)) continue;
                // Methods, indexers and members of other types give the marker -, which drops them
                // below; a null value prints as the member name with nothing after it.
                object v = m is FieldInfo f && Simple(f.FieldType) ? f.GetValue(c)
                    : m is PropertyInfo p && p.GetIndexParameters().Length == 0 && Simple(p.PropertyType) ? p.GetValue(c) : "-";
                if (!"-".Equals(v)) text.Append(" " + m.Name + "=" + (v == null ? "" : Value(v)));
            }
        }
        return text.ToString();
    }
}
