using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests share one class.
public class GameTests
{
    public GameTests()
    {
        Time.timeScale = 1;
        Host.Load();
    }

    // The sounds played, then the last screen line.
    static string Run(params string[] commands)
    {
        var sounds = new StringWriter();
        Console.SetOut(sounds);
        return commands.Aggregate("", (_, command) => Host.Run(command)).Insert(0, sounds.ToString());
    }

    [Fact]
    public void MenuShowsTheSavedBestAndStartOpensTheGame()
    {
        PlayerPrefs.SetInt("HighScore", 7);
        Assert.Contains("High Score: 7", Run(""));
        Assert.StartsWith("sound: click\nGame: ", Run("click Start"));
    }
}
