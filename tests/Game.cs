using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does, on fresh prefs, with the console captured.
static class Game
{
    public static StringWriter Output;

    public static void Start(string scene = null)
    {
        Scenes.Register();
        Output = new StringWriter();
        Engine.Out = Output;
        Engine.Boot(Path.GetTempFileName());
        if (scene != null)
        {
            Application.LoadLevel(scene);
            Engine.Step();
            Engine.Step();
        }
    }

    public static void Press(string name)
    {
        Assert.True(Engine.Press(name), name + " is not on the screen");
    }
}
