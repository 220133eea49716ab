using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job driven through the example's scene and frame loop, by input lines as a user types them.
public class JobTests
{
    readonly StringWriter output = new StringWriter();

    public JobTests() => Console.SetOut(output);

    string Run(params string[] lines)
    {
        foreach (var line in lines) Program.Step(line);
        return output.ToString();
    }

    static string[] Frames(int count, string line = "") => Enumerable.Repeat(line, count).ToArray();
    static GameObject Find(string name) => Host.Objects.FirstOrDefault(o => o.name == name);

    [Fact]
    public void CoinsMoveWithTheAxesAndACoinTakenRespawns()
    {
        Program.Play("coins");
        Run("Space", "Horizontal=1");
        Assert.Equal(0.2f, Find("Player").transform.position.x, 3);
        string shown = Run(Frames(14));
        Assert.Contains("Score: Punteggio: 1", shown);
        Assert.False(Find("Coin").activeSelf);
        var clone = Find("Coin(Clone)").transform.position;
        Assert.InRange(clone.x, -12, 12);
        Assert.InRange(clone.z, -12, 12);
    }

    [Fact]
    public void EnemyReachesThePlayerAndEndsTheGameAtZero()
    {
        Program.Play("coins");
        Run("Space");
        string shown = Run(Frames(119));
        Assert.Contains("GameOver: GAME OVER", shown);
        Assert.Contains("Score: Punteggio 0!", shown);
        Assert.Null(Find("Enemy(Clone)"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void GhostsCostAStarAndReloadTheSceneBelowZeroOrOnA()
    {
        Program.Play("stars");
        var first = Object.FindObjectOfType<PlayerControllerSfera>();
        first.stelleRaccolte = 1;
        Run(Frames(75));
        Assert.Equal(0, first.stelleRaccolte);
        Assert.NotNull(Find("Ghost(Clone)"));
        for (int i = 0; i < 500 && Object.FindObjectOfType<PlayerControllerSfera>() == first; i++)
            Run("");
        Assert.Contains("GameOver: Game Over", output.ToString());
        var reloaded = Object.FindObjectOfType<PlayerControllerSfera>();
        Assert.NotSame(first, reloaded);
        Run("A");
        Assert.NotSame(reloaded, Object.FindObjectOfType<PlayerControllerSfera>());
    }

    [Fact]
    public void MouseLookFollowsTheMouseWithPitchHeldWithin80BothWays()
    {
        Program.Play("walk");
        var view = Find("FirstPersonCamera").transform;
        Run(Frames(10, "Mouse X=1"));
        Assert.Equal(50, view.eulerAngles.y, 1);
        Run("Mouse X=0,Mouse Y=2", "");
        Assert.Equal(340, view.eulerAngles.x, 1);
        Run(Frames(58));
        Assert.Equal(280, view.eulerAngles.x, 1);
        Run(Frames(60, "Mouse Y=-2"));
        Assert.Equal(80, view.eulerAngles.x, 1);
    }

    [Fact]
    public void CoinCounterShowsTheCountBetween0And10()
    {
        Program.Play("walk");
        Assert.Contains("CoinText: START", Run(""));
        Assert.EndsWith("CoinText: Coin 1", Run("B").Trim());
        Assert.DoesNotContain("Coin 11", Run(Frames(12, "B")));
        Assert.Equal("Coin 10", Find("CoinText").GetComponent<UnityEngine.UI.Text>().text);
        Assert.DoesNotContain("Coin -1", Run(Frames(12, "C")));
        Assert.Equal("Coin 0", Find("CoinText").GetComponent<UnityEngine.UI.Text>().text);
    }
}
