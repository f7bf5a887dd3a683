// The console host: plays Unity's part. It registers the build list, starts at the main menu, and reads one
// command a line from standard input; after each command it runs one frame and prints what the command shows.
using System;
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
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.Quitting && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string shown = Execute(line);
            if (shown.Length > 0) Console.WriteLine(shown);
        }
    }

    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene("MainMenu");
        Engine.Frame();
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static object Argument(string s)
    {
        if (int.TryParse(s, out int i)) return i;
        if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
        return s;
    }

    public static string Execute(string line)
    {
        string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) return "";
        // The first active object of that name; for a click, the first that has a button.
        GameObject target = a.Length > 1 ? Engine.Live().Find(g => g.name == a[1] && (a[0] != "click" || g.GetComponent<Button>())) : null;
        if (a.Length > 1 && !target && new[] { "call", "click", "set", "move", "enter", "exit", "show" }.Contains(a[0])) return "no active object " + a[1];
        string shown = "";
        switch (a[0])
        {
            case "call": target.SendMessage(a[2], a.Length > 3 ? Argument(a[3]) : null); break;
            case "click": target.GetComponent<Button>().onClick.Invoke(); break;
            case "set":
                if (target.GetComponent<Slider>()) target.GetComponent<Slider>().value = Number(a[2]);
                else if (target.GetComponent<Dropdown>()) target.GetComponent<Dropdown>().value = (int)Number(a[2]);
                else target.GetComponent<Toggle>().isOn = Number(a[2]) != 0;
                break;
            case "key": Engine.Press(a[1]); break;
            case "mouse": Input.mousePosition = new Vector3(Number(a[1]), Number(a[2]), 0); break;
            case "gas": GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>().gasInput = Number(a[1]); break;
            case "move": target.transform.position = new Vector3(Number(a[2]), Number(a[3]), Number(a[4])); break;
            case "enter": target.SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("Player").GetComponent<Collider>()); break;
            case "exit": target.SendMessage("OnTriggerExit", GameObject.FindGameObjectWithTag("Player").GetComponent<Collider>()); break;
            case "wait":
                for (int i = (int)Math.Round(Number(a[1]) / Engine.FrameSeconds); i > 1; i--) Engine.Frame();
                break;
            case "show": break;
            case "prefs": break;
            default: return "unknown command " + a[0];
        }
        Engine.Frame();
        if (a[0] == "show") shown = Show(target);
        if (a[0] == "prefs") shown = File.Exists(PlayerPrefs.FilePath) ? File.ReadAllText(PlayerPrefs.FilePath).TrimEnd() : "";
        return shown;
    }

    static bool Simple(Type t)
    {
        return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(Vector3) || t == typeof(Vector2) || t == typeof(Color) || typeof(UnityEngine.Object).IsAssignableFrom(t);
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
                object v = m is FieldInfo f && Simple(f.FieldType) ? f.GetValue(c)
                    : m is PropertyInfo p && p.GetIndexParameters().Length == 0 && Simple(p.PropertyType) ? p.GetValue(c) : "-";
                if (!"-".Equals(v)) text.Append(" " + m.Name + "=" + (v is UnityEngine.Object o ? (o ? o.name : "null") : v));
            }
        }
        return text.ToString();
    }
}
