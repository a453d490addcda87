// The host program: the Unity player for the game on the console. It starts with the PlayerPrefs saved in the folder
// UNITY_PERSISTENT_DATA_PATH names (kept between runs), loads the first scene (MainGamePlay), then plays the commands
// read from standard input, one a line, until the input ends, and prints the screen after each.
using System;

static class Program
{
    static void Main()
    {
        Host.Start(keepSaved: true);
        Host.Wait(Host.Settle);
        Console.WriteLine(Host.Show());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line.Trim());
            Console.WriteLine(Host.Run(line));
        }
    }
}
