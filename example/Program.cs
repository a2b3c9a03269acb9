// The start: reads one host action a line from standard input and prints what the screens show
// after each, until the end of input or until the game quits. PlayerPrefs are kept in PlayerPrefs.txt.
using System;
using UnityEngine;

Host.Start(prefsFile: "PlayerPrefs.txt");
Console.WriteLine(Host.Show());
string line;
while (!Application.quit && (line = Console.ReadLine()) != null)
{
	if (line.Trim() == "") continue;
	Console.WriteLine("> " + line.Trim());
	Host.Do(line);
	Console.WriteLine(Host.Show());
}
Host.Stop();
