// dotnet run --project host [commands.txt]: starts at the title scene and reads commands, one a line,
// from the file named or from standard input, then exits at the end of the input.
using System;
using System.IO;

public static class Program
{
	public static void Main (string[] _args) {
		TextReader input = _args.Length > 0 ? File.OpenText(_args[0]) : Console.In;
		Game.Boot(Console.Out);
		string line;
		while ((line = input.ReadLine()) != null) Game.Run(line, Console.Out);
	}
}
