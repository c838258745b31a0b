// The example: plays the game from typed commands, one a line, as Unity's player would run it.
// Commands: click X Y, press NAME, hold X Y SECONDS, drag X1 Y1 X2 Y2 SECONDS, key NAME, type TEXT,
// wait SECONDS, screen, objects, prefs, quit. Coordinates are GUI pixels, y from the top.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        string prefs = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity-stand-in", "PlayerPrefs.txt");
        Scenes.Register();
        Engine.Boot(prefs);
        string line;
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line.Trim());
            float[] n = w.Skip(1).Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0f).ToArray();
            string rest = line.Trim().Substring(w[0].Length).Trim();
            switch (w[0])
            {
                case "click": Engine.Click(n[0], n[1]); break;
                case "hold": Engine.Hold(n[0], n[1], n[2]); break;
                case "drag": Engine.Drag(n[0], n[1], n[2], n[3], n[4]); break;
                case "key": Engine.Key(Enum.Parse<KeyCode>(rest)); break;
                case "type": Engine.Type(rest); break;
                case "wait": Engine.Wait(n[0]); break;
                case "press":
                    if (!Engine.Press(rest))
                    {
                        Console.WriteLine("no button " + rest + " on the screen");
                    }
                    break;
                case "screen": Print(Engine.Drawn.Select(e => e.ToString())); break;
                case "objects": Print(Engine.DescribeObjects()); break;
                case "prefs": Print(Engine.DescribePrefs()); break;
                default: Console.WriteLine("unknown command " + w[0]); break;
            }
        }
        PlayerPrefs.Save();
    }

    static void Print(System.Collections.Generic.IEnumerable<string> lines)
    {
        foreach (string l in lines)
        {
            Console.WriteLine("  " + l);
        }
    }
}
