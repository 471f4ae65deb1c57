// The start: loads scene 0, then runs the commands typed on standard input, one a line, and prints
// the state after each, until the input ends or the game quits.
using System;

Console.WriteLine(Game.Help);
Game.Start();
Console.WriteLine(Game.State());
string line;
while (!Game.quit && (line = Console.ReadLine()) != null)
{
    try
    {
        string reply = Game.Do(line);
        if (reply != null)
            Console.WriteLine(reply);
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
    {
        Console.WriteLine(e.Message + Environment.NewLine + Game.Help);
    }
    Console.WriteLine(Game.State());
}
