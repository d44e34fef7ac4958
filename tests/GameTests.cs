/*
 * Drives the host with typed commands and checks the captured sound lines and the screen line,
 * covering the menu, flapping, scoring, pipes, pause and the saved best. The constructor reloads
 * the host before each test, and the Run helper feeds commands in order while recording every
 * sound they print.
 */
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
    /// <summary>
    /// The time scale is reset because a test can leave the game paused; Load then rebuilds the
    /// main menu, dropping any object not marked kept.
    /// </summary>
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
        // Only the last command's screen line is kept, with every "sound: " line printed along the
        // way put in front, as in "sound: click\nGame: ..." after "click Start".
        return commands.Aggregate("", (_, command) => Host.Run(command)).Insert(0, sounds.ToString());
    }

    static GameObject Find(string name) => SceneManager.objects.Find(o => o.name == name);

    [Fact]
    public void MenuShowsTheSavedBestAndStartOpensTheGame()
    {
        PlayerPrefs.SetInt("HighScore", 7);
        Assert.Contains("High Score: 7", Run(""));
        Assert.StartsWith("sound: click\nGame: ", Run("click Start"));
    }

    [Fact]
    public void QuitEndsThePlayer()
    {
        Run("click Quit");
        Assert.True(Application.isQuitting);
    }

    [Fact]
    public void FlapRisesOnlyWhileAliveAndRunning()
    {
        Assert.Matches("sound: jump\n.*Bird flap", Run("click Start", "press Jump"));
        Assert.DoesNotContain("jump", Run("click Pause", "press Jump"));
        Assert.Contains("Bird unflap", Run("click Resume", "crash", "press Jump"));
    }

    [Fact]
    public void CrashEndsTheRunOnceAndSavesOnlyAHigherBest()
    {
        PlayerPrefs.SetInt("HighScore", 2);
        Assert.Matches("score\nsound: death\n.*Game Over", Run("click Start", "pass", "crash", "crash"));
        Assert.Equal(2, PlayerPrefs.GetInt("HighScore", 0));
        // Three passes make a score of 3, above the saved 2, which the test expects the crash to
        // write to the file.
        Run("click Restart", "pass", "pass", "pass", "crash");
        Assert.Contains("HighScore=3", File.ReadAllText("PlayerPrefs.txt"));
    }

    [Fact]
    public void OnlyTheBirdScoresAndOnlyBeforeGameOver()
    {
        Assert.Matches("sound: score\n.*Logic 1", Run("click Start", "pass"));
        Find("Bird").layer = 0;
        Run("pass");
        Find("Bird").layer = 3;
        Assert.Contains("Logic 1", Run("crash", "pass"));
    }

    [Fact]
    public void PipesComeAtOnceThenEachSpawnRateWithinHeightOffset()
    {
        // "click Start" runs one frame in the new scene and "wait 1.9" runs 95 more, about 1.9 s;
        // "wait 0.2" adds 10 frames before the second pipe is counted.
        Run("click Start", "wait 1.9");
        Assert.Single(SceneManager.objects, o => o.name == "Pipe");
        Run("wait 0.2");
        Assert.Equal(2, SceneManager.objects.Count(o => o.name == "Pipe" && Math.Abs(o.transform.position.y) <= 2));
    }

    [Fact]
    public void PipesMoveLeftStandStillWhilePausedAndGoPastDeadZone()
    {
        Assert.Contains("Pipe (5.0,", Run("click Start", "wait 1", "click Pause", "wait 1"));
        var pipe = Find("Pipe");
        Run("click Resume", "wait 3");
        // Compared by reference, so a later pipe with the same name cannot pass for the first one.
        Assert.DoesNotContain(pipe, SceneManager.objects);
    }

    [Fact]
    public void PauseTogglesTimeAndIsRefusedAfterGameOver()
    {
        Assert.Contains("Paused", Run("click Start", "press Pause"));
        Assert.DoesNotContain("Paused", Run("press Pause", "click Pause", "press Pause"));
        Assert.DoesNotContain("Paused", Run("crash", "press Pause"));
    }

    [Fact]
    public void RestartReloadsTheGame() => Assert.Contains("Game: AudioManager, Logic 0,", Run("click Start", "pass", "click Restart"));

    [Fact]
    public void BackToMenuFromAPauseSetsTimeRunning()
    {
        Assert.Contains("Main Menu: ", Run("click Start", "click Pause", "click Menu"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void OneAudioManagerStaysAcrossLoads()
    {
        // Instantiate sends Awake to the copy, and the test expects only one AudioManager to
        // remain in the scene.
        UnityEngine.Object.Instantiate(PersistentAudio.instance);
        Assert.Single(SceneManager.objects, o => o.name == "AudioManager");
    }

    [Fact]
    public void ButtonsTakeTheAlphaThreshold()
    {
        Run("");
        Assert.Equal(0.1f, Find("Start").GetComponent<Image>().alphaHitTestMinimumThreshold);
    }
}
