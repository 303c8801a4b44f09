using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Does Unity's part: loads the scene, plays frames and clicks the buttons typed on the input.
public static class Program
{
    public static void Main()
    {
        // AdMob first, so that its Start finds "/Holder" before MainScript's Start asks for ads.
        new GameObject("AdMob").AddComponent<AdMobScript>();
        new GameObject("Holder").AddComponent<MainScript>();
        new GameObject("Purchaser").AddComponent<Purchaser>();
        new GameObject("Cube").AddComponent<Renderer>();
        new GameObject("Points").AddComponent<Text>();
        new GameObject("WatchVideo");
        new GameObject("RemoveAds");
        var buttons = new GameObject("Canvas").AddComponent<ButtonsScript>();
        Engine.Run(0);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;

            var button = typeof(ButtonsScript).GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (words[0] == "wait" && words.Length == 2)
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            else if (button != null)
                button.Invoke(buttons, null);
            else
                Console.WriteLine("no button " + words[0]);
        }
    }
}
