using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The start: does the part of Unity's player that runs the game, with typed commands for the
// mouse and keys, and prints what the scripts draw.
public static class Program
{
    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.BuildLevel = level =>
        {
            Console.WriteLine("level " + level + " loads");
            Scenes.Build(level);
        };
        Engine.Load(0);
        Engine.Frame();
        Console.WriteLine(Screen());
        string line;
        while (!Engine.Quit && (line = Console.ReadLine()) != null)
        {
            Command(line);
            Console.WriteLine(Screen());
        }
    }

    // One typed command: click NAME, key K, wait S, move NAME x y z or where NAME.
    public static void Command(string line)
    {
        var words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "click":
                var control = GUI.Drawn.FirstOrDefault(c => c.Text == rest || c.Text == "" && c.Style.name == rest);
                if (control.Style == null)
                {
                    Console.WriteLine(rest + " is not drawn");
                    return;
                }
                GUI.Click = (control.Rect.x + control.Rect.width / 2, control.Rect.y + control.Rect.height / 2);
                Engine.Frame();
                return;
            case "key":
                if (!Enum.TryParse(rest, out KeyCode key))
                {
                    Console.WriteLine("no key " + rest);
                    return;
                }
                Input.Key = key;
                Engine.Frame();
                return;
            case "wait":
                for (int frame = (int)Math.Round(float.Parse(rest) / Engine.Step); frame > 0; frame--)
                    Engine.Frame();
                return;
            case "move":
            case "where":
                var parts = rest.Split(' ');
                var found = GameObject.Find(parts[0]);
                if (found == null)
                    Console.WriteLine("no object " + parts[0]);
                else if (words[0] == "move")
                    found.transform.position = new Vector3(float.Parse(parts[1]), float.Parse(parts[2]), float.Parse(parts[3]));
                else
                    Console.WriteLine(found.transform.position.x + " " + found.transform.position.y + " " + found.transform.position.z);
                return;
            default:
                Console.WriteLine("unknown command: " + line);
                return;
        }
    }

    // The level and each control drawn in the last frame: its text, or its style's name where it has none.
    public static string Screen() =>
        "[level " + Engine.Level + "] " + string.Join(" | ", GUI.Drawn.Select(c => c.Text == "" ? c.Style.name : c.Text));
}
