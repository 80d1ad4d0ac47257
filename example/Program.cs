// The host's part: starts at the level selection and plays the commands read from standard input.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene(Scenes.LevelSelection);
        Host.Step();
        Console.Write(Player.Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Player.Do(line);
            }
            catch (Exception e) when (e is IndexOutOfRangeException || e is ArgumentException || e is NullReferenceException)
            {
                Console.WriteLine("could not do \"" + line.Trim() + "\": " + e.Message);
            }
        }
    }
}
