/*
 * Reads commands from standard input one line at a time and runs each against the scene. The scene
 * advances only through fixed 1/30-second engine steps: one right after building, then as many as
 * a wait asks for. Run splits each line on spaces and dispatches on the first word.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The game's start: builds the scene, runs it on the engine stand-in's frame step and plays it from
/// typed commands, one a line (see README).
/// </summary>
public static class Program {
    const float Frame = 1f / 30f;

    public static void Main() {
        Scene.Build();
        Engine.Step(Frame);
        string line;
        // A quit requested by one command stops the loop before the next line is read.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null) {
            // A command with too few words or an unparsable number throws; the message is printed
            // and reading goes on.
            try {
                Run(line);
            }
            catch (Exception e) {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    public static void Run(string line) {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A blank line splits to no words and falls to the empty case.
        switch (words.Length == 0 ? "" : words[0]) {
            case "":
                break;
            case "send":
                Send(words[1], words[2], words.Length > 3 ? Arg(words[3]) : null);
                break;
            case "swipe":
                Player.self.OnGesture(Enum.Parse<Gesture>(words[1]));
                break;
            case "wait":
                // For "wait 1", 1 / (1/30) rounds to 30 steps; "wait 0.01" rounds to 0 steps.
                for (int i = Mathf.RoundToInt(float.Parse(words[1]) / Frame); i > 0 && !Application.quitRequested; i--) {
                    Engine.Step(Frame);
                }
                break;
            case "prefs":
                PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
                break;
            case "show":
                Show();
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    /// <summary>
    /// A click reaches an object only through an enabled collider, as NGUI's camera finds it.
    /// </summary>
    static void Send(string name, string message, object arg) {
        GameObject go = GameObject.Find(name);
        if (go == null) {
            Console.WriteLine("no active object: " + name);
            return;
        }
        Collider collider = go.GetComponent<Collider>();
        // Only OnClick is checked; other messages, and objects without a collider, go straight
        // through.
        if (message == "OnClick" && collider != null && !collider.enabled) {
            Console.WriteLine(name + " takes no clicks");
            return;
        }
        go.SendMessage(message, arg);
    }

    /// <summary>
    /// Bool is tried first, so "true" arrives as a bool, "12" as an int, and anything else as the
    /// word itself.
    /// </summary>
    static object Arg(string word) {
        bool flag;
        int number;
        if (bool.TryParse(word, out flag)) {
            return flag;
        }
        return int.TryParse(word, out number) ? number : word;
    }

    static void Show() {
        // Panels come from every public GameObject field that PanelManager itself declares, read
        // from PanelManager.me and listed by name when active.
        Console.WriteLine("panels: " + string.Join(" ", typeof(PanelManager).GetFields()
            .Where(f => f.DeclaringType == typeof(PanelManager) && f.FieldType == typeof(GameObject))
            .Select(f => (GameObject)f.GetValue(PanelManager.me))
            .Where(go => go.active)
            .Select(go => go.name)));
        foreach (UILabel label in Engine.Active<UILabel>()) {
            Console.WriteLine(label.gameObject.name + ": " + label.text);
        }
        foreach (UISprite sprite in Engine.Active<UISprite>()) {
            Console.WriteLine(sprite.gameObject.name + ": " + sprite.spriteName);
        }
        foreach (UISlider slider in Engine.Active<UISlider>()) {
            Console.WriteLine(slider.gameObject.name + ": " + slider.sliderValue);
        }
        foreach (string text in GUI.labels) {
            Console.WriteLine("GUI: " + text);
        }
    }
}
