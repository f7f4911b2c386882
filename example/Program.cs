// Plays the game from standard input, one action a line, until the input ends or the game quits.
using System;
using UnityEngine;

Game game = new Game();
game.Show();
string line;
while (!EngineHost.HasQuit && (line = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + line);
    game.Do(line);
}
