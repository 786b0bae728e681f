using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the scene that example/ builds, with a PlayerPrefs file of its own, and drives it by the
// player's commands; keeps what the game printed.
public class Game
{
    public readonly string prefs;
    readonly StringWriter output = new StringWriter();

    public Game(string prefs = null)
    {
        this.prefs = prefs ?? NewFile();
        Console.SetOut(output);
        Player.Start(this.prefs);
    }

    static string NewFile() => Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");

    // A start on progress saved before: pairs of a key and an int or float value.
    public static Game Saved(params object[] pairs)
    {
        PlayerPrefs.path = NewFile();
        for (int i = 0; i < pairs.Length; i += 2)
            if (pairs[i + 1] is int n) PlayerPrefs.SetInt((string)pairs[i], n);
            else PlayerPrefs.SetFloat((string)pairs[i], (float)pairs[i + 1]);
        return new Game(PlayerPrefs.path);
    }

    public string Output => output.ToString();

    // Runs the commands; answers what they printed.
    public string Do(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string c in commands) Player.Do(c);
        return Output.Substring(from);
    }

    public static UI_Manager ui => UI_Manager.instance;
    public static Game_Manager game => Game_Manager.instance;
    public static GameObject plane => game.gamePlay_active_plane;

    public static string Panels() => Player.Panels();

    // The text of the active Text named so.
    public static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    // Menu to level: garage, level selection, the level chosen, loading.
    public string Play(int level = 0) => Do("click playBtnClicked_menu", "click nextBtnClicked_garaj", "click levelBtnClicked_levelSelection " + level, "click startBtnClicked_levelSelection", "wait 1");
}
