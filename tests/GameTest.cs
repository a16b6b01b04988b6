using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game's singletons are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game as the start does, on the scene it builds, with no saved progress.</summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter _stdout = Console.Out, _stderr = Console.Error;
    protected readonly StringWriter Screen = new StringWriter(), Log = new StringWriter();
    readonly GameConsole _console;

    protected GameTest()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "parking-tests", Guid.NewGuid().ToString());
        Console.SetOut(Screen);
        Console.SetError(Log);
        _console = new GameConsole(Screen);
        Restart();
    }

    /// <summary>Builds the scene again, keeping the saved progress, as a restart of the game does.</summary>
    protected void Restart()
    {
        GameScene.Build();
        Do("wait 1");
    }

    /// <summary>Runs the player's commands; returns what they printed.</summary>
    protected string Do(params string[] commands)
    {
        var start = Screen.ToString().Length;
        foreach (var command in commands)
            _console.Execute(command);
        return Screen.ToString().Substring(start);
    }

    protected static bool Shown<T>() where T : GuiALRORIO<T> { return GuiALRORIO<T>.PT.IsVisible; }

    protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

    public void Dispose()
    {
        Console.SetOut(_stdout);
        Console.SetError(_stderr);
        if (Directory.Exists(Application.persistentDataPath))
            Directory.Delete(Application.persistentDataPath, true);
    }
}
