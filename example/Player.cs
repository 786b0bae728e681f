// The stand-in for the Unity player: loads the Game_Play scene that Scene builds, runs it frame by
// frame and turns typed commands, one a line, into the taps, keys, tilts, frames and collisions the
// player would deliver. Start: dotnet run --project example [-- PLAYERPREFS_FILE]
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Player
{
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : PlayerPrefs.path);
        for (string line; (line = Console.ReadLine()) != null;)
        {
            if (line.Trim().Length == 0) continue;
            try { Do(line); }
            catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
        }
    }

    // Ends any scene before, loads the Game_Play scene with progress kept in prefsFile, runs its
    // first frame and shows the screen.
    public static void Start(string prefsFile)
    {
        Engine.Reset();
        PlayerPrefs.path = prefsFile;
        Engine.Load(Scene.Build);
        Engine.Frame();
        Show();
    }

    static GameObject plane => Game_Manager.instance.gamePlay_active_plane;

    static GameObject Named(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

    // One command, echoed, then the frame it lands in.
    public static void Do(string line)
    {
        Console.WriteLine("> " + line);
        string[] w = line.Trim().Split(' ');
        string rest = string.Join(" ", w.Skip(2));
        float F(int i) => float.Parse(w[i], System.Globalization.CultureInfo.InvariantCulture);
        switch (w[0])
        {
            case "click": Click(w[1], rest); break;
            case "slider": Named(w[1]).GetComponent<Slider>().value = F(2); break;
            case "key": Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); return;
            case "wait": for (int i = Mathf.RoundToInt(F(1) / Engine.step); i > 0; i--) Engine.Frame(); return;
            case "plane": plane.transform.position = new Vector3(F(1), F(2), F(3)); break;
            case "touch": Engine.Send(Named(w[1]), "OnTriggerEnter", plane.GetComponent<Collider>()); break;
            case "stay": Engine.Send(Named(w[1]), "OnTriggerStay", plane.GetComponent<Collider>()); break;
            case "hit": Engine.Send(Named(w[1]), "OnCollisionEnter", new Collision { gameObject = plane }); break;
            case "tilt": Engine.Tilt(new Vector3(F(1), F(2), F(3))); break;
            case "show": Show(); return;
            default: throw new ArgumentException("unknown command " + w[0]);
        }
        Engine.Frame();
    }

    // A tap on a button wired to a handler: UI_Manager's, or that of the component or active object
    // named before the dot.
    static void Click(string handler, string argument)
    {
        int dot = handler.LastIndexOf('.');
        string owner = dot < 0 ? "UI_Manager" : handler.Substring(0, dot), method = handler.Substring(dot + 1);
        Type type = typeof(UI_Manager).Assembly.GetType(owner);
        Component target = type != null ? (Component)UnityEngine.Object.FindObjectOfType(type)
            : Named(owner).GetComponents<Component>().FirstOrDefault(c => c.GetType().GetMethod(method) != null);
        MethodInfo m = target?.GetType().GetMethod(method) ?? throw new ArgumentException("no handler " + handler);
        object[] args = m.GetParameters().Select(p =>
            p.ParameterType == typeof(PointerEventData) ? new PointerEventData()
            : p.ParameterType == typeof(GameObject) ? Named(argument)
            : argument.Length == 0 || p.Position > 0 ? Type.Missing
            : Convert.ChangeType(argument, p.ParameterType, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        m.Invoke(target, args);
    }

    // The canvas's panels that are shown, by name.
    public static string Panels()
    {
        Transform canvas = GameObject.Find("Canvas").transform;
        return string.Join(",", Enumerable.Range(0, canvas.childCount).Select(i => canvas.GetChild(i).gameObject).Where(p => p.activeSelf).Select(p => p.name));
    }

    // The screen as text: the active panels, the active texts and sliders, and the plane.
    public static void Show()
    {
        Console.WriteLine("panels: " + Panels());
        foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>()) Console.WriteLine($"text {t.name}: {t.text}");
        foreach (Slider s in UnityEngine.Object.FindObjectsOfType<Slider>()) Console.WriteLine($"slider {s.name}: {s.value:0.##}");
        GameObject p = plane;
        if (p.activeInHierarchy)
            Console.WriteLine($"plane: position {p.transform.position} rotation {p.transform.eulerAngles} velocity {p.GetComponent<Rigidbody>().velocity} constraints {p.GetComponent<Rigidbody>().constraints}");
    }
}
