// The start: plays the Unity engine's part for the game's scripts. It loads a scene, runs frames of
// 1/60 s and feeds the user's commands as input, and prints only what the screen shows.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using ProBuilder2.Common;
using UnityEngine;
using UnityEngine.UI;

public class Game
{
    readonly TextWriter screen;

    public Game(string scene, TextWriter screen)
    {
        this.screen = screen;
        // Show prints floats through interpolation and Vector3 text in the current culture. Making
        // it invariant keeps a point as the decimal mark on any host.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        Engine.Start(scene);
    }

    static void Main(string[] args)
    {
        var game = new Game(args.Length > 0 ? args[0] : "Kitchen", Console.Out);
        // Reading stops once a script has quit the engine or the input ends.
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
            game.Do(line);
    }

    static void Frame() => Engine.Frame(1 / 60f);
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    public void Do(string line)
    {
        var command = line.Split(' ', 2)[0];
        // Set keeps everything after the name as one value, and the other commands keep everything
        // after the third word. "set PlayerName Ann Lee" sets "Ann Lee", and "send Plate Order a
        // b" passes "a b".
        var w = line.Split(' ', command == "set" ? 3 : 4);
        try
        {
            switch (command)
            {
                case "wait":
                    // Seconds round to whole 1/60 s frames, so "wait 0.5" runs 30 frames and
                    // anything under 1/120 s runs none.
                    for (int i = (int)Math.Round(Number(w[1]) * 60); i > 0 && !Engine.quit; i--) Frame();
                    break;
                case "down":
                case "up":
                case "key":
                    var key = Enum.Parse<KeyCode>(w[1]);
                    // A key press and its release each run their own frame, because input is
                    // cleared after every frame.
                    if (command != "up") Press(key, true);
                    if (command != "down") Press(key, false);
                    break;
                case "mouse":
                    Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0);
                    break;
                case "look":
                    Engine.Axis("Mouse X", Number(w[1]));
                    Engine.Axis("Mouse Y", Number(w[2]));
                    Frame();
                    break;
                // Find reports an unknown name, and the command then falls to the empty send case
                // below.
                case "send" when Find(w[1]) is GameObject receiver:
                    string arg = w.Length > 3 ? w[3] : null;
                    // The argument goes as a bool or a float when it parses as one, otherwise as
                    // the text; with no argument it is null.
                    receiver.SendMessage(w[2], bool.TryParse(arg, out var b) ? b
                        : float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : (object)arg);
                    Frame();
                    break;
                case "set" when Find(w[1]) is GameObject control:
                    Set(control, w.Length > 2 ? w[2] : "");
                    Frame();
                    break;
                case "send":
                case "set":
                    break;
                case "show":
                    Show();
                    break;
                default:
                    screen.WriteLine("unknown command: " + line);
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            // Only bad numbers, missing words and unknown key names land here; any other exception
            // leaves Do.
            screen.WriteLine("cannot do: " + line);
        }
    }

    static void Press(KeyCode key, bool pressed)
    {
        Engine.Key(key, pressed);
        Frame();
    }

    GameObject Find(string name)
    {
        var g = Engine.Scene().FirstOrDefault(o => o.name == name);
        if (g == null) screen.WriteLine("unknown object: " + name);
        return g;
    }

    /// <summary>What typing in a field or moving a slider, toggle or dropdown does.</summary>
    static void Set(GameObject g, string value)
    {
        // Every matching component is set in turn. A value that fails to parse throws before the
        // frame runs.
        if (g.GetComponent<InputField>() is InputField field) field.text = value;
        if (g.GetComponent<Slider>() is Slider slider) slider.value = Number(value);
        if (g.GetComponent<Toggle>() is Toggle toggle) toggle.isOn = bool.Parse(value);
        if (g.GetComponent<Dropdown>() is Dropdown dropdown) dropdown.value = int.Parse(value);
    }

    void Show()
    {
        screen.WriteLine($"cursor {Cursor.lockState} visible {Cursor.visible}");
        foreach (var g in Engine.Scene())
        {
            int depth = 0;
            for (var p = g.transform.parent; p != null; p = p.parent) depth++;
            var s = $"{new string(' ', depth * 2)}{g.name} at {g.transform.position} facing {g.transform.forward}";
            if (g.GetComponent<Text>() is Text text) s += $" text \"{text.text.Replace("\n", "\\n")}\"";
            if (g.GetComponent<Image>() is Image image) s += $" fill {image.fillAmount:F2}";
            if (g.GetComponent<InputField>() is InputField field) s += $" field \"{field.text}\"";
            if (g.GetComponent<Slider>() is Slider slider) s += $" value {slider.value}";
            if (g.GetComponent<Toggle>() is Toggle toggle) s += $" on {toggle.isOn}";
            // A value outside the options prints no option rather than throwing.
            if (g.GetComponent<Dropdown>() is Dropdown dropdown && dropdown.value < dropdown.options.Count) s += $" option \"{dropdown.options[dropdown.value]}\"";
            // Vertices are grouped by colour, and each group prints its count and mean position. A
            // cube with one red face shows red x4 at that face's centre.
            if (g.GetComponent<pb_Object>() is pb_Object pb)
                foreach (var c in Enumerable.Range(0, pb.colors.Length).GroupBy(i => pb.colors[i]))
                    s += $" colour {c.Key} x{c.Count()} at {c.Aggregate(Vector3.zero, (sum, i) => sum + pb.vertices[i]) / c.Count()}";
            screen.WriteLine(s);
        }
    }
}
