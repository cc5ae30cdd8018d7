// Starts the game on scene 0 and reads commands, one a line, until the end of the input.
using System;
using System.IO;

public static class Program
{
    public static void Main(string[] args)
    {
        string data = args.Length == 2 && args[0] == "--data" ? args[1] : Path.Combine(Path.GetTempPath(), "slingshot-data");
        Host host = new Host(data);
        Console.WriteLine("Scene 0 loaded; saved data in " + data + ".\n" + Host.Help);
        host.Run("frames 1");
        for (string line; (line = Console.ReadLine()) != null;) host.Run(line);
    }
}
