using System;

// Starts scene N of the build list (0 by default), then runs one command a line from standard input.
Host.Start(args.Length > 0 ? int.Parse(args[0]) : 0);
for (string line; (line = Console.ReadLine()) != null;) Host.Run(line);
