using System;
using UnityEngine;

// Starts the game at its first scene and reads the host's commands from standard input, one a line.
Session.Start ();
string line;
while (!Application.HasQuit && (line = Console.ReadLine ()) != null) {
    Session.Run (line);
}
