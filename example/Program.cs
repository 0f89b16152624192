using System;

// Starts the game, then runs commands from standard input until its end or "quit".
Commands commands = new Commands("playerprefs.txt");
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    Console.Write(commands.Run(line));
}
