/*
 * Checks two rules directly on their components without loading a scene: Evil's desirability score
 * and BoundingCircle overlap.
 */
using UnityEngine;
using Xunit;

// The engine stand-in is one shared world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RulesTests
{
    [Fact]
    public void EvilRatesHealthAndPlantCountThroughItsRules()
    {
        Evil evil = new GameObject("Evil").AddComponent<Evil>();

        // Health 400 with no plants gives 50, five plants cut it to 12.5, and health 150 gives
        // 87.5. Only the first entry is compared, to six decimals.
        Assert.Equal(50, evil.GetDesirability(400, 0)[0], 6);
        Assert.Equal(12.5, evil.GetDesirability(400, 5)[0], 6);
        Assert.Equal(87.5, evil.GetDesirability(150, 0)[0], 6);
    }

    [Fact]
    public void BoundingCirclesOverlapCloserThanTwiceTheRadius()
    {
        var circle = new BoundingCircle(Vector3.zero, 1f);

        Assert.True(circle.isOverlappedWith(new BoundingCircle(new Vector3(1.5f, 0f, 0f), 1f)));
        // Centres two units apart only touch at radius 1, which does not count as overlap.
        Assert.False(circle.isOverlappedWith(new BoundingCircle(new Vector3(2f, 0f, 0f), 1f)));
    }
}
