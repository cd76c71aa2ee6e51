/*
 * Runs the example game from standard input, one command per line, until input ends or
 * SceneManager.quit is set. Main registers the scene builders, logs each scene load and loads
 * scene 0. Command then passes each line to Run, which splits it into words. The first word
 * chooses the action: wait runs game time, key, unkey and axis set input, click fires a button,
 * drag and release drive the tagged joystick, and show prints the scene's objects.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The example host: loads scene 0 and runs frames of game time, one typed command a line.
/// An optional argument WIDTHxHEIGHT sets the screen.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length > 0)
        {
            string[] size = args[0].Split('x');
            // The argument is split at 'x', so "1280x720" calls SetResolution(1280, 720, true);
            // the third argument is fullscreen.
            Screen.SetResolution(int.Parse(size[0]), int.Parse(size[1]), true);
        }
        // Registration must come before LoadScene(0), or index 0 would have no builder.
        Scenes.Register();
        SceneManager.sceneLoaded += index => Console.WriteLine($"scene {index} loaded");
        SceneManager.LoadScene(0);
        string line;
        while (!SceneManager.quit && (line = Console.ReadLine()) != null) Command(line);
        // This is printed only when the game itself quit, not when input simply ran out.
        if (SceneManager.quit) Console.WriteLine("quit");
        return 0;
    }

    public static void Command(string line)
    {
        try
        {
            // Missing or bad arguments surface as the caught exceptions. "axis X" has no words[2]
            // and throws IndexOutOfRangeException, "wait" alone parses null and throws
            // ArgumentNullException, and "wait abc" throws FormatException; each prints "unknown
            // command".
            Run(line);
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentNullException)
        {
            Console.WriteLine($"unknown command: {line}");
        }
    }

    static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // With one word, arg is null, which Number later rejects.
        string arg = words.Length > 1 ? words[1] : null;
        // An empty or blank line gives no words, so it falls to the default branch.
        switch (words.Length > 0 ? words[0] : "")
        {
            case "wait": SceneManager.Run(Number(arg)); break;
            case "key": Input.SetKey(arg, true); break;
            case "unkey": Input.SetKey(arg, false); break;
            case "axis": Input.SetAxis(arg, Number(words[2])); break;
            case "click": Click(arg); break;
            // Both numbers become a screen position for OnDrag; without a tagged joystick, the
            // null-conditional skips the call.
            case "drag": Joystick()?.OnDrag(new PointerEventData { position = new Vector2(Number(arg), Number(words[2])) }); break;
            case "release": Joystick()?.OnPointerUp(new PointerEventData()); break;
            case "show": Show(); break;
            default: Console.WriteLine($"unknown command: {line}"); break;
        }
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse as one half in any system locale.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static Joystick Joystick() => GameObject.FindGameObjectWithTag("Joystick")?.GetComponent<Joystick>();

    static void Click(string name)
    {
        Button button = GameObject.Find(name)?.GetComponent<Button>();
        if (button == null) Console.WriteLine($"no button {name} on screen");
        else if (!button.interactable) Console.WriteLine($"{name} is not interactable");
        else button.onClick.Invoke();
    }

    static void Show()
    {
        foreach (GameObject go in SceneManager.Objects())
        {
            Text text = go.GetComponent<Text>();
            Camera cam = go.GetComponent<Camera>();
            // Empty texts are left out, and only cameras add their viewport rect.
            Console.WriteLine($"{go.name} {go.transform.position}" + (text != null && text.text != "" ? $" \"{text.text}\"" : "") + (cam != null ? $" viewport {cam.rect}" : ""));
        }
    }
}
