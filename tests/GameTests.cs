// Each test loads the example's scene and runs its commands; the scene is static, so one at a time.
using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    const string Match = "click Network CreateInternetMatch room1";
    /// <summary>
    /// Collects all console output since the last Load; Run returns the whole of it, so asserts may
    /// match text printed by earlier lines.
    /// </summary>
    static StringWriter output;

    static string Run(params string[] lines)
    {
        foreach (string line in lines) Scene.Run(line);
        return output.ToString();
    }

    static string Load(params string[] lines)
    {
        // Redirected before the scene is built, so anything printed while Load runs is captured
        // too.
        Console.SetOut(output = new StringWriter());
        Scene.Load();
        return Run(lines);
    }

    static int Count(string name, params string[] lines)
    {
        Run(lines);
        return Scene.Find(name).transform.childCount;
    }

    static GameObject Player => Scene.Find("Player(Clone)");

    [Theory]
    [InlineData("Bombs", 3)]
    [InlineData("Ice", 10)]
    [InlineData("Big", 15)]
    public void SpawnersPlaceOneAt5sThatLastsItsLifeAndResetRemovesAll(string spawner, float life)
    {
        // wait 4.9 is 245 frames, just short of the 5-second spawn; 0.2 more crosses it.
        Load("wait 4.9");
        Assert.Equal(0, Count(spawner));
        Assert.Equal(1, Count(spawner, "wait 0.2"));
        Vector3 p = Scene.Find(spawner).transform.GetChild(0).position;
        Assert.InRange(p.x, -2.55f, 2.55f);
        Assert.InRange(p.y, -1.75f, 3f);
        // The float is turned into text after Load set the invariant culture, so it prints with a
        // dot; the object is then 0.1 s short of its life, and 0.3 s more passes it.
        Assert.Equal(1, Count(spawner, "wait " + (life - 0.2f)));
        Assert.Equal(spawner == "Big" ? 2 : 0, Count(spawner, "wait 0.3"));
        // Brings the total to 20.3 s, when each spawner holds an object again; RESET then clears
        // them.
        Assert.NotEqual(0, Count(spawner, "wait " + (15.1f - life)));
        Assert.Equal(0, Count(spawner, "click " + spawner + " RESET"));
    }

    [Fact]
    public void ShuffleLogsTheFirstObject()
    {
        Assert.StartsWith("Bomb\n", Load("click Test shuffle"));
    }

    [Fact]
    public void CreatingAMatchHostsWithALocalTrampoline()
    {
        Assert.Contains("Create match succeeded", Load(Match, "wait 0.02"));
        Assert.False(Scene.Find("Canvas").activeSelf);
        Assert.True(Scene.Find("Loading").activeSelf && NetworkServer.active);
        Assert.True(Player.GetComponent<trampoline>().enabled);
        Assert.Equal(8, Player.layer);
    }

    [Fact]
    public void FindingAMatchCreatesJoinsOrFailsWhenFull()
    {
        // The first call finds no match and creates one; the second joins it and the third finds
        // it full, leaving two players in the scene.
        Assert.Contains("No matches in requested room!\nCreate match succeeded", Load("click Network FindInternetMatch room1"));
        Scene.Find("Canvas").SetActive(true);
        Assert.Contains("Able to join a match", Run("click Network FindInternetMatch room1"));
        Assert.False(Scene.Find("Canvas").activeSelf || Scene.Find("Loading").activeSelf);
        Assert.Contains("Error: Join match failed", Run("click Network FindInternetMatch room1"));
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Player").Length);
    }

    [Fact]
    public void TheLocalPlayerSteersWithTheHorizontalInput()
    {
        // Speed 5 for 50 frames of 0.02 s moves about 5 units; the range allows for float
        // rounding.
        Load(Match, "axis 1", "wait 1");
        Assert.InRange(Player.transform.position.x, 4.8f, 5.2f);
        Run("axis -1", "wait 1");
        Assert.InRange(Player.transform.position.x, -0.1f, 0.1f);
    }

    [Fact]
    public void ABombEndsTheRoundOnAPlayerAndIsUsedUpByAnything()
    {
        // The first bomb, touched by the ground, is used up with its alpha set to 0, and it ends
        // nothing.
        Assert.DoesNotContain("Game Over", Load(Match, "wait 5.1", "touch Bombs Ground", "wait 1.9"));
        Assert.Equal(0, Scene.Find("Bombs").transform.GetChild(0).GetComponent<SpriteRenderer>().color.a);
        // At 20.1 s a later bomb touches the player, which ends the round, as the asserts below
        // check.
        Assert.Contains("Player\nWarning: Game Over", Run("wait 13.1", "touch Bombs Player(Clone)", "wait 20"));
        Assert.False(trampoline.instance.ismovable);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("Untagged", Player.tag);
        Assert.True(Scene.Find("GameOver").activeSelf);
        // At time scale 0 the 20-second wait moves no game time, so that bomb stays.
        Assert.Equal(1, Count("Bombs"));
    }

    [Fact]
    public void AFreezePowerUpStopsTheTrampolineForASecond()
    {
        Assert.Contains("Warning: freez", Load(Match, "wait 5.1", "axis 1", "touch Ice Player(Clone)", "wait 0.9"));
        float x = Player.transform.position.x;
        Assert.Contains("Warning: Unfreez", Run("wait 0.2"));
        // Unfreezing about 1 s after the touch leaves about 0.1 s of motion at 5 units a second,
        // so about 0.5 units.
        Assert.InRange(Player.transform.position.x, x + 0.3f, x + 0.6f);
        Assert.Equal(1, Count("Ice"));
        Assert.Equal(0, Count("Ice", "wait 1"));
        Run("wait 22.3", "touch Ice Player(Clone)", "wait 1.1");
        Assert.True(trampoline.instance.ismovable);
    }

    [Fact]
    public void SignInAnswersAfterTheFirstFrame()
    {
        Assert.DoesNotContain("logged in", Load());
        // One frame lets the sign-in answer, which is queued for the next frame, run.
        Assert.Contains("You've successfully logged in", Run("wait 0.02"));
    }

    [Fact]
    public void AScoreIsKeptOnlyOnceSignedIn()
    {
        // Before sign-in the report fails and is not stored, so only the later 42 is kept.
        Assert.Contains("LeaderBoard False", Load("click PlayServices AddScoreToLeaderboard 50"));
        Assert.Contains("LeaderBoard True", Run("wait 0.1", "click PlayServices AddScoreToLeaderboard 42"));
        Assert.Equal(42, ((PlayGamesPlatform)Social.Active).scores[GPGSIds.leaderboard_highscore]);
    }

    [Fact]
    public void TheLeaderboardShowsTheReportedScore()
    {
        Assert.Contains(GPGSIds.leaderboard_highscore + ": 42", Load("wait 0.1", "click PlayServices AddScoreToLeaderboard 42", "click PlayServices ShowLeaderboardsUI"));
    }
}
