// The start: builds the game's scene and plays it on commands read from standard input (README.md).
using System;

Host host = new Host();
string line;
while (!host.ended && (line = Console.ReadLine()) != null)
{
	host.Command(line);
}
