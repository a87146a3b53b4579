using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the viewer on its menu and reads one command a line from standard input.
/// Options: --width N and --height N (screen size), --data DIR (save slots and preferences).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        int width = 1280, height = 800;
        string dataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "anatomy-viewer");
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--width")
                width = int.Parse(args[i + 1]);
            else if (args[i] == "--height")
                height = int.Parse(args[i + 1]);
            else if (args[i] == "--data")
                dataDir = args[i + 1];
        }

        Session session = new Session(width, height, dataDir);
        Console.WriteLine("viewer started (" + width + "x" + height + ", data in " + dataDir + "); type help for the commands");
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0)
                continue;
            try
            {
                Console.WriteLine(session.Execute(line));
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
            }
        }
    }
}
