using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's stand-in keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program through the start's own scene and commands, in a data folder of its own,
/// and catches what the program prints (sounds, addresses).
/// </summary>
public abstract class ViewerTest : IDisposable
{
    protected readonly string dataDir = Path.Combine(Path.GetTempPath(), "viewer-tests", Guid.NewGuid().ToString("N"));
    protected readonly StringWriter printed = new StringWriter();
    readonly TextWriter console = Console.Out;
    protected Session s;

    protected ViewerTest()
    {
        Console.SetOut(printed);
        s = new Session(1280, 800, dataDir);
    }

    /// <summary>Runs the commands; each must have done what it says. Returns the last one's line.</summary>
    protected string Do(params string[] commands)
    {
        string line = "";
        foreach (string c in commands)
        {
            line = s.Execute(c);
            Assert.False(line.StartsWith("no ") || line.Contains("reached no") || line.Contains("out of view") ||
                line.Contains("not shown") || line.Contains("covered"), c + " -> " + line);
        }
        return line;
    }

    protected void Restart()
    {
        s = new Session(1280, 800, dataDir);
    }

    protected string Model { get { return s.ModelText(); } }
    protected string Screen { get { return s.ScreenText(); } }

    public void Dispose()
    {
        Console.SetOut(console);
        if (Directory.Exists(dataDir))
            Directory.Delete(dataDir, true);
    }
}
