// Runs the game's scripts in place of Unity, with one command a line from standard input.
using System;
using UnityEngine;

Host.Start();
string line;
while (!EngineLoop.QuitRequested && (line = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + line);
    try
    {
        Host.Run(line);
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + e.Message);
    }
}
// Unity writes PlayerPrefs when the application ends.
PlayerPrefs.Save();
