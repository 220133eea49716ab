/*
 * Drives each scene through Program.Play and Program.Step as typed input lines would, then checks
 * the printed text changes, Time.timeScale, object positions and script fields. The constructor
 * points Console at a StringWriter, Run returns only what a batch of frames added to it, and Find
 * and Get look objects up in Host.Objects as the last frame left them. Some tests set script
 * fields or move objects between frames to reach a state quickly, such as a count one short of
 * winning.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// What each scene does, driven through the example's frame loop by input lines as a user types them.
public class SceneTests
{
    /// <summary>
    /// xUnit makes an instance per test, so each test has its own writer; Debug.Log writes to
    /// Console too, so logged messages land here.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public SceneTests() => Console.SetOut(output);

    // Runs one frame per line and returns what those frames printed.
    string Run(params string[] lines)
    {
        // Only what these frames add is returned, so output from earlier frames never satisfies a
        // Contains.
        int start = output.GetStringBuilder().Length;
        foreach (var line in lines) Program.Step(line);
        return output.GetStringBuilder().ToString(start, output.GetStringBuilder().Length - start);
    }

    static string[] Frames(int count, string line = "") => Enumerable.Repeat(line, count).ToArray();
    /// <summary>
    /// The last match, so the newest of same-named clones; prefabs are never in Host.Objects, so
    /// Find("Coin") is the scene coin, and null means removed at a frame's end or never made.
    /// </summary>
    static GameObject Find(string name) => Host.Objects.LastOrDefault(o => o.name == name);
    static T Get<T>() where T : Object => Object.FindObjectOfType<T>();

    [Fact]
    public void CoinsMoveWithTheAxesAndTheTenthCoinWins()
    {
        Program.Play("coins");
        // Play cleared the axes, so Horizontal is 0 in the Space frame; x 0.2 is expected after
        // the next frame.
        Run("Space", "Horizontal=1");
        Assert.Equal(0.2f, Find("Player").transform.position.x, 3);
        // The axis keeps its value, so these blank frames carry the player on toward the coin at x
        // 3.
        Assert.Contains("Score: Punteggio: 1", Run(Frames(14)));
        Assert.False(Find("Coin").activeSelf);
        var clone = Find("Coin(Clone)").transform.position;
        Assert.InRange(clone.x, -12, 12);
        Assert.InRange(clone.z, -12, 12);
        // Play resets timeScale to 1, time to 0, the input and the whole scene before the count is
        // set.
        Program.Play("coins");
        Get<PlayerController>().coinsCollected = 9;
        Assert.Contains("GameOver: You Win", Run("Space,Horizontal=1") + Run(Frames(14)));
        Assert.Equal(0, Time.timeScale);
        Assert.Null(Find("Coin(Clone)"));
    }

    [Fact]
    public void PenaltyCoinTakesAPointAndAlwaysEndsTheGame()
    {
        Program.Play("coins");
        Get<PlayerController>().coinsCollected = 3;
        string shown = Run("Space,Horizontal=-1") + Run(Frames(14));
        Assert.Contains("Score: Punteggio: 2", shown);
        Assert.Contains("GameOver: Game Over", shown);
        Assert.Equal(0, Time.timeScale);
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
        // Bounded, so a ghost that never arrives fails the asserts below instead of looping
        // forever.
        for (int i = 0; i < 100 && first.stelleRaccolte == 1; i++)
            Run("");
        Assert.Equal(0, first.stelleRaccolte);
        Assert.NotNull(Find("Ghost(Clone)"));
        // A reload replaces every object, so a different PlayerControllerSfera instance marks that
        // it happened.
        for (int i = 0; i < 500 && Object.FindObjectOfType<PlayerControllerSfera>() == first; i++)
            Run("");
        // The whole output: the Game Over was printed from the old Text inside the loop's last
        // Run.
        Assert.Contains("GameOver: Game Over", output.ToString());
        var reloaded = Object.FindObjectOfType<PlayerControllerSfera>();
        Assert.NotSame(first, reloaded);
        Time.timeScale = 0; // as the tenth star leaves it
        Run("A");
        Assert.NotSame(reloaded, Object.FindObjectOfType<PlayerControllerSfera>());
        // A reload through Host's end of frame leaves timeScale alone, so this 1 has to come from
        // the scripts.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void MouseLookFollowsTheMouseWithPitchHeldWithin80BothWays()
    {
        Program.Play("walk");
        var view = Find("FirstPersonCamera").transform;
        // 50 degrees of yaw after 10 frames at Mouse X 1 is 5 degrees a frame.
        Run(Frames(10, "Mouse X=1"));
        Assert.Equal(50, view.eulerAngles.y, 1);
        // The blank frame keeps Mouse Y at 2; two frames give -20 of pitch, read as 340 since
        // eulerAngles runs from 0 to 360.
        Run("Mouse X=0,Mouse Y=2", "");
        Assert.Equal(340, view.eulerAngles.x, 1);
        // 58 more frames would make -600, but the pitch stops at -80, read as 280.
        Run(Frames(58));
        Assert.Equal(280, view.eulerAngles.x, 1);
        // 60 frames at -2 would add 600 from -80; the pitch stops at 80.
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

    [Fact]
    public void SphereCollectiblesCountAndTheEighthWins()
    {
        Program.Play("sphere");
        string shown = Run(Frames(85, "Space,Horizontal=1"));
        for (int i = 1; i <= 8; i++)
            Assert.Contains("Score: Score: " + i, shown);
        Assert.Contains("GameOver: YOU WIN!", shown);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void StarsSpinCountAndTheTenthWinsWhileTheGoalCountsSilently()
    {
        Program.Play("stars");
        var player = Get<PlayerControllerSfera>();
        Run("Space");
        // Placed on the goal at x -3; the next frame's contact pass finds the touch.
        player.transform.position = Find("Goal").transform.position;
        Assert.DoesNotContain("Stelle", Run(""));
        Assert.Equal(1, player.stelleRaccolte);
        Assert.Equal(4, Find("Star").transform.eulerAngles.y, 1);
        Assert.Contains("Stars: Stelle Raccolte: 2", Run(Frames(29, "Horizontal=1")));
        var clone = Find("Star(Clone)").transform.position;
        Assert.InRange(clone.x, -10, 10);
        Assert.InRange(clone.z, -10, 10);
        Program.Play("stars");
        Get<PlayerControllerSfera>().stelleRaccolte = 9;
        Assert.Contains("GameOver:  You Win ", Run(Frames(15, "Horizontal=1")));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ObstaclesPassedScoreUntil100WinsWhileTheCubeStaysWithinItsBoundary()
    {
        Program.Play("obstacles");
        Assert.Contains("Score: Score: 1", Run(Frames(305, "Space,Horizontal=1,Vertical=1")));
        // x stops at 20 and z stays -15 despite Vertical 1; comparing ToString at two decimals
        // hides float noise.
        Assert.Equal(new Vector3(20, 0.5f, -15).ToString(), Find("Player").transform.position.ToString());
        Assert.Equal(1, Get<PlayerController2>().score);
        Get<PlayerController2>().score = 99;
        Assert.Contains("GameOver: You Win!", Run(Frames(100)));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void StartScreensShowTheTextUntilSpaceAndGameStartManagerResumesOnlyTheStartPause()
    {
        Program.Play("coins");
        var startText = Find("StartText");
        Run("");
        Assert.True(startText.activeSelf);
        // A timeScale of 0 also makes Host's deltaTime 0.
        Assert.Equal(0, Time.timeScale);
        Run("Space");
        Assert.False(startText.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Find("Player").transform.position = Find("CoinLess").transform.position;
        // After a penalty-coin Game Over, Space leaves timeScale at 0, since only the start pause
        // is undone.
        Assert.Contains("GameOver: Game Over", Run("", "Space"));
        Assert.Equal(0, Time.timeScale);
        startText.SetActive(true);
        Time.timeScale = 0.5f;
        Run("Space");
        Assert.True(startText.activeSelf);
        Assert.Equal(0.5f, Time.timeScale);

        Program.Play("sphere");
        Run("");
        Assert.True(Find("StartText").activeSelf);
        Run("Space");
        Assert.False(Find("StartText").activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Theory]
    [InlineData("coins")]
    [InlineData("sphere")]
    [InlineData("stars")]
    public void FollowCamerasKeepTheirStartingOffset(string scene)
    {
        Program.Play(scene);
        Run(Frames(10, "Space,Vertical=-1"));
        // The built offset: camera (0, 10, -10) minus player (0, 0.5, 0).
        Assert.Equal(new Vector3(0, 9.5f, -10).ToString(), (Find("Camera").transform.position - Find("Player").transform.position).ToString());
        Assert.Equal(-2, Find("Player").transform.position.z, 3);
    }

    [Fact]
    public void VSwitchesBetweenTheTwoCameras()
    {
        Program.Play("walk");
        Camera first = Find("FirstPersonCamera").GetComponent<Camera>(), third = Find("ThirdPersonCamera").GetComponent<Camera>();
        Run("");
        Assert.True(first.enabled && !third.enabled);
        Run("V");
        Assert.True(!first.enabled && third.enabled);
        Run("V");
        Assert.True(first.enabled && !third.enabled);
    }

    [Fact]
    public void WalkAlongItsOwnAxesAndJumpUp()
    {
        Program.Play("walk");
        var player = Find("Player").transform;
        // Turned 90 degrees about y, the player's forward is +x, so 5 frames at Vertical 1 move it
        // 1 along x.
        player.rotation = Quaternion.Euler(0, 90, 0);
        Run(Frames(5, "Vertical=1"));
        Assert.Equal(new Vector3(1, 0.5f, 0).ToString(), player.position.ToString());
        // Vertical is zeroed since axes keep their value; the jump shows only as upward velocity,
        // as the Rigidbody stub simulates no flight.
        Run("Vertical=0,Space");
        Assert.True(player.GetComponent<Rigidbody>().velocity.y > 0);
    }

    [Fact]
    public void LSwitchesAllFourLightsOffAndOn()
    {
        Program.Play("walk");
        var lights = Get<Script_faretti>().lightScript;
        Run("L");
        Assert.All(lights, light => Assert.False(light.enabled));
        Run("L");
        Assert.All(lights, light => Assert.True(light.enabled));
    }

    [Fact]
    public void APickupVanishesOnTouchAndABumpIsLogged()
    {
        Program.Play("walk");
        // Destroyed on touch, the pickup leaves Host.Objects at the frame's end, so Find gives
        // null.
        Run(Frames(15, "Horizontal=1"));
        Assert.Null(Find("Pickup"));
        // 0.5 from the wall at z 4, within the unit distance, and both colliders are solid, so
        // OnCollisionEnter is sent.
        Find("Player").transform.position = new Vector3(0, 0.5f, 3.5f);
        Assert.Contains("Hai urtato con Player", Run("Horizontal=0"));
    }

    [Fact]
    public void AWallHidesWhileThePlayerIsNearAndOneWithoutMeshLogsAnError()
    {
        Program.Play("stars");
        var mesh = Find("Wall").GetComponent<MeshRenderer>();
        // Made with new, this object is in the scene at once and starts in the next frame.
        new GameObject("Bare").AddComponent<WallVisibility>().player = Find("Player").transform;
        Assert.Contains("MeshRenderer non trovato sull'oggetto: Bare", Run(Frames(6, "Space,Vertical=-1")));
        Assert.False(mesh.enabled);
        Run(Frames(6, "Vertical=1"));
        Assert.True(mesh.enabled);
    }

    // The rules the games rest on.
    [Fact]
    public void EnemyRespawnsAbove0AndEndsTheGameAt0()
    {
        Program.Play("coins");
        Get<PlayerController>().coinsCollected = 2;
        string shown = Run("Space");
        for (int i = 0; i < 1000 && Time.timeScale > 0; i++)
            shown += Run("");
        Assert.Contains("Score: Punteggio: 1", shown);
        Assert.Contains("GameOver: GAME OVER", shown);
        Assert.Equal(0, Get<PlayerController>().coinsCollected);
    }

    [Fact]
    public void EachHitCostsAPointAndBelow0TheCubeDies()
    {
        Program.Play("obstacles");
        var player = Get<PlayerController2>();
        player.score = 1;
        var prefab = Get<ObstacleSpawner>().obstaclePrefab;
        Run("Space");
        // Instantiate puts the clone into the scene at the player's position, so its touch is
        // found in the next frame.
        Object.Instantiate(prefab, player.transform.position, Quaternion.identity);
        Assert.Contains("Score: Score: 0", Run("", ""));
        Assert.Equal(1, Time.timeScale);
        Object.Instantiate(prefab, player.transform.position, Quaternion.identity);
        Assert.Contains("GameOver: You Died!", Run("", ""));
        Assert.Equal(0, Time.timeScale);
        Assert.Null(Find("Obstacle(Clone)"));
    }

    [Fact]
    public void TheSpawnerMakesAnObstacleAfter1sAndThenEvery2s()
    {
        Program.Play("obstacles");
        int Obstacles() => Host.Objects.Count(o => o.name == "Obstacle(Clone)");
        Run("Space");
        // Scaled time grows 0.02 a frame, so 50 frames are 1 s and 100 frames 2 s; these 49 stay
        // short of the first spawn, which the next frame reaches.
        Run(Frames(49));
        Assert.Equal(0, Obstacles());
        Run("");
        Assert.Equal(1, Obstacles());
        Assert.InRange(Find("Obstacle(Clone)").transform.position.x, -20, 19);
        Run(Frames(99));
        Assert.Equal(1, Obstacles());
        Run("");
        Assert.Equal(2, Obstacles());
    }
}
