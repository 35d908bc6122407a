using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state is static, as Unity's is, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the start program's own scenes through its commands, with saved data in a new folder.
/// </summary>
public abstract class PlayerTest : IDisposable
{
    protected readonly string folder = Directory.CreateTempSubdirectory().FullName;
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    static PlayerTest()
    {
        Scenes.Register();
        Engine.RegisterScene("Nothing", () => { });
    }

    protected PlayerTest()
    {
        Console.SetOut(output);
        CultureInfo.CurrentCulture = new CultureInfo("en-US");
        Application.persistentDataPath = folder;
        UnityEngine.Random.InitState(7);
        Social.Progress.Clear();
        Social.Scores.Clear();
        Engine.Launch("Nothing");
        Engine.Errors.Clear();
    }

    /// <summary>A launch of the app: the menu, once it has faded in.</summary>
    protected void Launch()
    {
        Engine.Launch("GameOver");
        Run("wait 1.1");
    }

    /// <summary>From the menu into play, with a save file that says the tutorial was passed.</summary>
    protected Game Play()
    {
        Launch();
        DataHolder.holder.passTutorial();
        Run("press MenuSystem.PlayAgain");
        Until(() => Falling() != null);
        return Find<Game>();
    }

    /// <summary>Runs commands and returns what they printed.</summary>
    protected string Run(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (var command in commands) Program.Run(command);
        return output.ToString().Substring(start);
    }

    /// <summary>All that the test has printed so far.</summary>
    protected string Printed => output.ToString();

    protected void Until(Func<bool> condition)
    {
        for (int i = 0; i < 20000 && !condition(); i++) Engine.Frame();
    }

    protected static T Find<T>() where T : Object => Object.FindObjectOfType<T>();

    protected static Block Falling() => Object.FindObjectsOfType<Block>().FirstOrDefault(b => b.enabled && b.isSpreadable);

    /// <summary>Steers the falling block to a column with the arrow keys, drops it with a click, and waits until it lands.</summary>
    protected Block Drop(int column)
    {
        Until(() => Falling() != null);
        var block = Falling();
        for (int i = 0; i < 5 && block.transform.position.x != column; i++)
            Run(block.transform.position.x < column ? "key RightArrow" : "key LeftArrow");
        Run("click");
        Until(() => !block.enabled);
        return block;
    }

    protected static bool Is(Block block, int type, int colorType) => block != null && block.type == type && block.colorType == colorType;

    /// <summary>A landed block at a grid cell, made as the game's own test boards make them.</summary>
    protected static Block Put(Game game, int x, int row, int type, int colorType)
    {
        var block = game.makeNewTestBlock(x, row - 2);
        block.type = type;
        block.colorType = colorType;
        return block;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(folder, true);
        Assert.Empty(Engine.Errors);
    }
}
