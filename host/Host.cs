// The start, in the Unity player's place: it builds the scenes in code and runs typed commands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Each button's name to the action "click &lt;name&gt;" runs; the scene builders clear it
    /// first, so only the current scene's buttons answer.
    /// </summary>
    static Dictionary<string, Action> buttons = new();
    /// <summary>
    /// Pipe template built in Load and never added to SceneManager.objects, so it gets no frames
    /// and only its spawned copies are printed.
    /// </summary>
    static GameObject pipe;

    /// <summary>
    /// The AudioSource belongs to no GameObject; only its clip name matters, since playing it
    /// prints "sound: " and that name.
    /// </summary>
    static AudioSource Sound(string name) => new() { clip = new() { name = name } };

    static GameObject Button(string name, Action click)
    {
        buttons[name] = click;
        return new GameObject(name, new Image(), new Clickable());
    }

    static GameObject[] MainMenu()
    {
        buttons.Clear();
        var logic = new Logic { clip = Sound("click").clip };
        var highScore = new HighScore { highScoreText = new() };
        return new[] { new GameObject("HighScore", logic, highScore, highScore.highScoreText), Button("Start", logic.StartGame), Button("Quit", logic.QuitGame) };
    }

    static GameObject[] Game()
    {
        buttons.Clear();
        // Inactive at first, so RunFrame skips them and Run leaves them out of its line until
        // something activates them.
        var gameOver = new GameObject("Game Over") { activeSelf = false };
        var paused = new GameObject("Paused") { activeSelf = false };
        var logic = new LogicScript { scoreText = new() { text = "0" }, score = Sound("score"), death = Sound("death"), gameOver = gameOver };
        var pauseMenu = new PauseMenu { pauseMenu = paused, gameOver = gameOver, clip = logic.clip = Sound("click").clip };
        var bird = new Birdscript
        {
            myRigidBody = new(), mySpriteRenderer = new(), jumpSound = Sound("jump"), logic = logic,
            flap = new() { name = "flap" }, unflap = new() { name = "unflap" },
        };
        // This order is the order in which objects are added, sent Awake, updated and printed.
        return new[]
        {
            new GameObject("Logic", logic, logic.scoreText, pauseMenu) { tag = "Logic" },
            new GameObject("Bird", bird, bird.myRigidBody, bird.mySpriteRenderer, new Collider2D()) { layer = 3 },
            new GameObject("Pipe Spawner", new PipeSpawn { pipe = pipe }) { transform = { position = new(10, 0, 0) } },
            Button("Pause", pauseMenu.PauseGame), Button("Resume", pauseMenu.ResumeGame),
            Button("Restart", logic.RestartGame), Button("Menu", logic.BackToMenu), gameOver, paused,
        };
    }

    public static void Load()
    {
        var audio = new PersistentAudio { audioSource = new() };
        Resources.prefabs["AudioManager"] = new GameObject("AudioManager", audio, audio.audioSource);
        pipe = new GameObject("Pipe", new PipeSpawner(), new ScoreAdd());
        SceneManager.scenes["Main Menu"] = MainMenu;
        SceneManager.scenes["Game"] = Game;
        // Runs each static method marked RuntimeInitializeOnLoadMethod in the assembly, with no
        // arguments, before the first scene loads; it runs again on every Load.
        foreach (var method in typeof(Host).Assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
            if (method.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute))) method.Invoke(null, null);
        SceneManager.LoadScene("Main Menu");
    }

    // A crash or a pass comes after the frame, once the scripts have started.
    public static string Run(string command)
    {
        // Text after the first space; with no space IndexOf gives -1 and the whole command is
        // kept, so "crash" gives "crash".
        var argument = command[(command.IndexOf(' ') + 1)..];
        var bird = SceneManager.objects.Find(o => o.name == "Bird");
        if (command.StartsWith("click ") && buttons.TryGetValue(argument, out var click)) click();
        // The flag is cleared at the end of RunFrame, so exactly one frame's Updates see the
        // press.
        if (command.StartsWith("press ")) InputSystem.actions.FindAction(argument).pressed = true;
        // Round(seconds × 50) frames, counting the one below: "wait 1.9" runs 94 here plus 1, that
        // is 95 frames of 0.02 s.
        if (command.StartsWith("wait ") && float.TryParse(argument, out var seconds))
            for (int i = 1; i < Math.Round(seconds * 50); i++) SceneManager.RunFrame();
        SceneManager.RunFrame();
        if (command == "crash") bird?.SendMessage("OnCollisionEnter2D", new Collision2D());
        if (command == "pass") SceneManager.objects.Find(o => o.name == "Pipe")?.SendMessage("OnTriggerEnter2D", bird.GetComponent<Collider2D>());
        // Each active object as its name, then its position to one decimal unless it is at the
        // origin, then its text or else its sprite name, as in "Pipe (5.0, 1.2)" or "Logic 0".
        return SceneManager.GetActiveScene().name + ": " + string.Join(", ", SceneManager.objects.Where(o => o.activeSelf).Select(o =>
        {
            var p = o.transform.position;
            var shown = o.GetComponent<TMP_Text>()?.text ?? o.GetComponent<SpriteRenderer>()?.sprite?.name;
            return (o.name + (p != default ? $" ({p.x:0.0}, {p.y:0.0}) " : " ") + shown).TrimEnd();
        }));
    }

    public static void Main()
    {
        Load();
        // The first pass runs the empty line, which prints the opening screen; the loop ends at
        // end of input or after Application.Quit.
        for (var line = ""; line != null && !Application.isQuitting; line = Console.ReadLine()) Console.WriteLine(Run(line));
    }
}
