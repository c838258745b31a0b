using System;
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
        // The leaderboard goes to this machine; a closed port unless a test starts the replacement.
        if (Environment.GetEnvironmentVariable("SCOREOID_URL") == null)
        {
            Environment.SetEnvironmentVariable("SCOREOID_URL", "http://127.0.0.1:1");
        }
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

    // Runs frames until the condition holds, for at most the given seconds, and asserts it.
    public static void WaitFor(Func<bool> condition, float seconds)
    {
        for (int i = 0; i < seconds * 50 && !condition(); i++)
        {
            Engine.Step();
        }
        Assert.True(condition());
    }

    public static void Press(string name)
    {
        Assert.True(Engine.Press(name), name + " is not on the screen");
    }

    // Opens a level of the hunt as the menus do, with a long round unless told otherwise.
    public static FPSInputController Hunt(string animal, string level, int seconds = 360, int target = 13)
    {
        AppLevelData.HuntingAnimalSelected = animal;
        AppLevelData.Instance.SetTarget(target);
        AppLevelData.Instance.SetTimeDuration(seconds);
        Start(level);
        return GameObject.Find("Player").GetComponent<FPSInputController>();
    }

    // Turns the player toward the object by drags in the aim zone (10 pixels a degree), then taps
    // the shoot button.
    public static void Shoot(GameObject target)
    {
        Transform player = GameObject.Find("Player").transform;
        Vector3 p = target.transform.position;
        float turn = Mathf.Atan2(p.x, p.z) * Mathf.Rad2Deg - (player.eulerAngles.y > 180 ? player.eulerAngles.y - 360 : player.eulerAngles.y);
        for (float step; Mathf.Abs(turn) > 0.01f; turn -= step)
        {
            step = Mathf.Clamp(turn, -30, 30);
            Engine.Drag(320, 400, 320 + step * 10, 400, 0.2f);
        }
        Game.Press("ShootBtnStyle");
    }
}
