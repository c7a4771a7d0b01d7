// The example: plays the engine's part for the game. It starts the Loading scene, then reads commands from
// standard input, one a line, runs the frames and prints what the player would see.
//   frames N | click NAME | touch X Y PHASE | mouse X Y Down|Up | key Escape | gyro X Y | show | prefs
// Arguments: [PlayerPrefs file] (default PlayerPrefs.txt in the working folder); the data folder is ./data.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const float Frame = 1f / 60f;

    public static int Main(string[] args)
    {
        string prefs = Path.GetFullPath(args.Length > 0 ? args[0] : "PlayerPrefs.txt");
        SceneBuilder.Start(prefs, Path.GetFullPath("data"));
        Console.WriteLine($"started: PlayerPrefs in {prefs}; type frames N, click NAME, touch X Y PHASE, mouse X Y Down|Up, key Escape, gyro X Y, show, prefs");
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            switch (w[0])
            {
                case "frames": Frames(int.Parse(w[1])); break;
                case "click": Click(w[1]); break;
                case "touch":
                    Engine.Touch(Number(w[1]), Number(w[2]), Enum.Parse<TouchPhase>(w[3]));
                    Frames(1);
                    break;
                case "mouse":
                    Engine.Mouse(Number(w[1]), Number(w[2]), w[3] == "Down");
                    Frames(1);
                    break;
                case "key":
                    Engine.PressKey(Enum.Parse<KeyCode>(w[1]));
                    Frames(1);
                    break;
                case "gyro": Engine.SetGyro(Number(w[1]), Number(w[2])); break;
                case "show": Show(); break;
                case "prefs":
                    foreach (var kv in PlayerPrefs.All) Console.WriteLine($"  {kv.Key} = {kv.Value}");
                    break;
                default: Console.WriteLine("unknown command: " + w[0]); break;
            }
        }
        if (Engine.QuitRequested) Console.WriteLine("the game quit");
        return 0;
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    public static void Frames(int n)
    {
        for (int i = 0; i < n && !Engine.QuitRequested; i++) Engine.Step(Frame);
    }

    /// <summary>The screen shown now: the root object with a Canvas.</summary>
    public static GameObject CurrentScreen() =>
        Engine.SceneObjects.LastOrDefault(g => g.transform.parent == null && g.GetComponent<Canvas>() != null);

    /// <summary>Presses a button of the screen shown now, as a tap on it would, in the next frame.</summary>
    public static void Click(string name)
    {
        Engine.Step(Frame, () =>
        {
            var screen = CurrentScreen();
            var button = screen?.transform.FindChild(name);
            if (button == null) Console.WriteLine($"no button {name} on this screen");
            else screen.SendMessage("OnBtnClick", button.gameObject);
        });
    }

    static void Show()
    {
        var screen = CurrentScreen();
        Console.WriteLine("screen: " + (screen == null ? "none" : screen.name.Replace("(Clone)", "")));
        if (screen != null) ShowParts(screen.transform, "");
        var cam = Camera.main;
        Console.WriteLine($"camera: position {cam.transform.position} angles {cam.transform.eulerAngles}");
        foreach (var go in Engine.SceneObjects.Where(g => g.tag != "Untagged" && g.tag != "MainCamera" && g.activeInHierarchy))
        {
            Vector3 p = cam.WorldToScreenPoint(go.transform.position);
            bool hidden = Physics.Raycast(new Ray(cam.transform.position, go.transform.position - cam.transform.position), out var hit,
                                          Vector3.Distance(cam.transform.position, go.transform.position)) && hit.transform.root != go.transform.root;
            if (!hidden && p.z > 0 && p.x >= 0 && p.x <= UnityEngine.Screen.width && p.y >= 0 && p.y <= UnityEngine.Screen.height)
                Console.WriteLine($"  in view: {go.tag} {go.name} at screen ({p.x:F0}, {p.y:F0}), {p.z:F1} away");
        }
    }

    static void ShowParts(Transform t, string path)
    {
        foreach (Transform c in t)
        {
            if (!c.gameObject.activeSelf) continue;
            var text = c.GetComponent<Text>();
            var sprite = c.GetComponent<SpriteRenderer>();
            if (text != null) Console.WriteLine($"  {path}{c.name}: {text.text}");
            else if (sprite != null && sprite.enabled) Console.WriteLine($"  {path}{c.name} (shown)");
            ShowParts(c, path + c.name + "/");
        }
    }
}
