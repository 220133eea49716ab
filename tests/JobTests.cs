using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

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
}
