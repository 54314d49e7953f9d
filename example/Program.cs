// Starts the game at the splash, then reads one command a line from standard input and prints the screen after each.
using System;

public static class Program
{
	public static void Main()
	{
		Host host = new Host(Environment.TickCount);
		host.Start();
		Console.Write(host.Show());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line.Trim());
			bool more;
			try { more = host.Run(line); }
			catch (Exception e) when (e is ArgumentException || e is FormatException) { Console.WriteLine("  " + e.Message); continue; }
			Console.Write(host.Show());
			if (!more) break;
		}
	}
}
