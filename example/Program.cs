// The start: loads the Play scene and reads one command a line until the input ends or the game quits.
using System;
using UnityEngine;

bool quit = false;
Application.quitting += () => quit = true;
Host.Start();
string line;
while (!quit && (line = Console.ReadLine()) != null)
    Console.Write(Host.Run(line));
