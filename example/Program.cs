using System;
using UnityEngine;

// The start: does the engine's part. Builds the named scene (Title when none), then reads one command a line
// from standard input (see Commands) and prints what happens.
public static class Program
{
    public static int Main(string[] args)
    {
        Scenes.RegisterAll();
        string scene = args.Length > 0 ? args[0] : "Title";
        try
        {
            Host.LoadScene(scene);
        }
        catch (InvalidOperationException e)
        {
            Console.WriteLine("error: " + e.Message);
            return 1;
        }
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "quit")
                break;
            Commands.Execute(line);
        }
        return 0;
    }
}
