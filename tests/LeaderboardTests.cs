/*
 * Plays rounds of the stag hunt against a local score server and checks name registration,
 * best-score posting and play with the server gone. xUnit builds a new instance for each test, so
 * each test gets its own server on its own free loopback port. The constructor starts that server
 * and points the score URL variable at it, and Dispose stops it and clears the variable. RoundWon
 * is the shared setup: it plays one winning round up to the name prompt.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using LocalLeaderboard;
using UnityEngine;
using Xunit;

// Against the local replacement server, on a free loopback port.
public class LeaderboardTests : IDisposable
{
    readonly IDisposable server;

    public LeaderboardTests()
    {
        // Binding to port 0 makes the system choose a free port, whose number is read back and
        // released so ScoreServer can take it.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        server = ScoreServer.Start(port);
        // Set only once the server is up, so score calls made during the test go to it.
        Environment.SetEnvironmentVariable("SCOREOID_URL", "http://127.0.0.1:" + port);
    }

    public void Dispose()
    {
        server.Dispose();
        Environment.SetEnvironmentVariable("SCOREOID_URL", null);
    }

    // A round with target 1 on fresh prefs: the first kill ends it and asks a new player's name.
    static FPSInputController RoundWon()
    {
        FPSInputController hunt = Game.Hunt("Stag", "1", 360, 1);
        // Shoots the stag nearest the world origin; with a target of one, this kill alone ends the
        // round.
        Game.Shoot(GameObject.FindGameObjectsWithTag("Stag").OrderBy(a => a.transform.position.magnitude).First());
        Engine.Wait(1.5f);
        Assert.Contains(Engine.Drawn, e => e.style == "SubmitBtnStyle");
        return hunt;
    }

    [Fact]
    public void NameEntryRefusesATakenNameAndSkipLeadsOn()
    {
        FPSInputController hunt = RoundWon();
        Assert.Equal(2, PlayerPrefs.GetInt(AppLevelData.GAME_INDEX));
        Engine.Type("Ranger");
        Game.Press("SubmitBtnStyle");
        Assert.True(hunt.GameOverDialog);
        Assert.Equal("true", PlayerPrefs.GetString(AppLevelData.PLAYER_EXISTS_KEY));
        Assert.Equal("Ranger", PlayerPrefs.GetString(AppLevelData.PLAYER_NAME_KEY));
        Assert.True(LeaderBoards.GetPlayer("Ranger"));
        Assert.False(LeaderBoards.GetPlayer("Tracker"));

        // The second round asks for a name again, and entering the name already on the server must
        // keep the game-over dialog closed and show the refusal.
        hunt = RoundWon();
        Engine.Type("Ranger");
        Game.Press("SubmitBtnStyle");
        Assert.False(hunt.GameOverDialog);
        Assert.Contains(Engine.Drawn, e => e.text == "Username already exists enter another name");
        Game.Press("SkipBtnStyle");
        Assert.True(hunt.GameOverDialog);
        // With false as the default, an absent key passes too: skipping must not leave the player
        // marked as existing.
        Assert.Equal("false", PlayerPrefs.GetString(AppLevelData.PLAYER_EXISTS_KEY, "false"));
    }

    // A completed level whose score beats the best posts it; the next level shows it as the top.
    [Fact]
    public void BestScoreIsPostedAndComesBackAsTheTopScore()
    {
        Game.Hunt("Stag", "1");
        // The round is played as an already registered player named Ranger.
        PlayerPrefs.SetString(AppLevelData.PLAYER_EXISTS_KEY, "true");
        PlayerPrefs.SetString(AppLevelData.PLAYER_NAME_KEY, "Ranger");
        for (int i = 0; i < 3; i++)
        {
            // Stags already hit are filtered out, so each of the three shots takes a fresh one.
            Game.Shoot(GameObject.FindGameObjectsWithTag("Stag").Where(a => !a.GetComponent<StagScript>().is_bullet_hit).OrderBy(a => a.transform.position.magnitude).First());
            Engine.Wait(1.1f);
        }
        Engine.Wait(3.1f);
        // Three kills give 300, which must be both the server's best score and the stored best.
        Assert.Equal(300, LeaderBoards.GetBestScore());
        Assert.Equal(300, PlayerPrefs.GetInt(AppLevelData.BEST_SCORE_KEY));
        Game.Press("PDNextBtnStyle");
        Assert.Equal(300, AppLevelData.Instance.OverAllTopScore);
    }

    [Fact]
    public void UnreachableServiceLeavesTheLevelPlayable()
    {
        // Stopping the server first leaves the URL pointing at a closed port, and the top score is
        // zeroed so an earlier value cannot satisfy the checks.
        server.Dispose();
        AppLevelData.Instance.OverAllTopScore = 0;
        Game.Hunt("Stag", "1");
        // The failed request must be logged as a WebException, while the kill count and the 1/3
        // counter still advance.
        Assert.Contains("WebException", Game.Output.ToString());
        Game.Shoot(GameObject.FindGameObjectsWithTag("Stag").OrderBy(a => a.transform.position.magnitude).First());
        Engine.Wait(1.1f);
        Assert.Equal(1f, AppLevelData.Instance.Killed);
        Assert.Contains(Engine.Drawn, e => e.text == "1/3");
    }
}
