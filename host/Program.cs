// The start: does Unity's part for the game's scripts. It loads StartScreen, runs it, then reads
// one command a line from standard input until its end or "quit".
using System;

namespace Host
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Shell.Start();
            string line;
            while ((line = Console.ReadLine()) != null && Shell.Execute(line))
            {
            }
            Shell.Execute("quit");
        }
    }
}
