using System;
using UnityEngine;

/// <summary>
/// Starts the game and passes it the host's input from standard input, one line at a time.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Session.Build();

        // Prints the moves that the player listening to the touch steering would get.
        Session.screenTouch.touchEventList.Add(_dir => Console.WriteLine("[touch] " + _dir));

        string _line;
        while (null != (_line = Console.ReadLine()))
        {
            Console.WriteLine("> " + _line);
            Session.Do(_line);
        }
    }
}
