using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

// PlayerPrefs and the scene list are static: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Opens a scene on fresh progress, as the player would reach it, and sends it Unity's messages.</summary>
static class Play
{
    public static string Active => SceneManager.GetActiveScene().name;

    public static void Load(string scene, bool freshProgress = true)
    {
        if (freshProgress) PlayerPrefs.DeleteAll();
        SceneManager.LoadScene(scene);
    }

    public static HomeScene Home(bool freshProgress = true)
    {
        Load("Home", freshProgress);
        var home = Scenes.Home();
        Scenes.Begin();
        return home;
    }

    public static GamePlayScene Mission(int level)
    {
        Load("GamePlay");
        PlayerPrefs.SetInt("Level", level);
        var game = Scenes.GamePlay();
        Scenes.Begin();
        return game;
    }

    public static void Trigger(Component target, GameObject other, string message = "OnTriggerEnter") =>
        target.gameObject.SendMessage(message, other.GetComponent<Collider>());

    public static string Output(Action action)
    {
        var old = Console.Out;
        var text = new StringWriter();
        Console.SetOut(text);
        try { action(); } finally { Console.SetOut(old); }
        return text.ToString();
    }
}
