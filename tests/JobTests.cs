using UnityEngine;
using Xunit;

// The stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    [Fact]
    public void PlayerControllerMovesBySpeedTimesTime()
    {
        Host.Play(0, () => new GameObject("Player").AddComponent<PlayerController>());
        Input.SetAxis("Horizontal", 1);
        for (int i = 0; i < 10; i++) Host.Frame();
        Assert.Equal(2f, Object.FindObjectOfType<PlayerController>().transform.position.x, 3);
    }
}
