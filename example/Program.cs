// Console host: reads one command a line from standard input (see README.md).
using System;

Host.Open();
string line;
while ((line = Console.ReadLine()) != null) {
	if (line.Trim().Length > 0) { Host.Run(line); }
}
