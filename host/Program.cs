// The start: what the engine does at launch. It reads the saved prefs, loads "StartScene" with its
// "Main" object, runs frames for the given seconds (default 2), prints each scene as it loads and
// the saved "TotalMain", and saves the prefs on quit.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static void Main(string[] args)
    {
        float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 2f;
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            Console.WriteLine("Scene: " + scene.name);
            if (scene.name == "StartScene") BuildStartScene();
        };
        SceneManager.LoadScene("StartScene");
        Engine.Run(seconds);
        Console.WriteLine("TotalMain: " + PlayerPrefs.GetString("TotalMain"));
        PlayerPrefs.Save();
    }

    /// <summary>What the StartScene file holds: "Main" with Main and an AudioSource.</summary>
    static void BuildStartScene()
    {
        var main = new GameObject("Main");
        main.SetActive(false);
        main.AddComponent<AudioSource>();
        var script = main.AddComponent<global::Main>();
        script.MunicionMain = new int[5];
        script.DelayInicio = 5;
        main.SetActive(true);
    }
}
