// The example: the engine's part for the game. It starts on the menu scene (build index 1) and reads
// the commands from standard input, one a line (see Commands.cs and the README).
using System;
using UnityEngine;

Scenes.Register();
Application.LoadLevel(1);
Host.Frame();
string line;
while (!Host.quit && (line = Console.ReadLine()) != null)
{
    try
    {
        Commands.Run(line);
    }
    catch (Exception e) when (e is ArgumentException || e is FormatException || e is NullReferenceException)
    {
        Console.WriteLine("? " + e.Message);
    }
}
