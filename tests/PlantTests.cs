/*
 * Starts with seed 1 and plants a rose, then checks its health falling and its death freeing its
 * space, tending it with the wrong and then the right item, and its health bar showing only while
 * Shift is held.
 */
using UnityEngine;
using Xunit;

public class PlantTests
{
    private static PlantParent PlantRose(int seed)
    {
        Play.Start(seed: seed);
        return Play.PlantRose();
    }

    [Fact]
    public void APlantLosesHealthShowsANeedAndDiesFreeingItsSpace()
    {
        PlantParent rose = PlantRose(1);
        Assert.Equal("rose", rose.plantType);
        // Both needs are bools, so inequality means the rose needs exactly one of water and soil.
        Assert.True(rose.returnWater() != rose.returnSoil());
        int health = rose.getHealth();
        Play.Do("wait 2");
        Assert.Equal(health - 1, rose.getHealth());
        Assert.Equal(health - 1, rose.slider.value);

        rose.setDamage(50);
        Play.Do("wait 4");
        Assert.True(rose == null);
        Assert.False(Play.Space(0).getOccupied());
    }

    [Fact]
    public void TendingWithTheNeededItemRestoresHealthAndScoresFifty()
    {
        PlantParent rose = PlantRose(1);
        Assert.True(rose.returnWater());

        Play.Do("click 6 2", "press Hebrews", "press Hebrews 11 1", "press Hebrews 11:1", "wait 8");
        Assert.True(Play.Carries("FertilizerIcon"));
        int points = Play.Points;
        // The fertilizer is not what a rose needing water wants, so tending with it leaves health
        // falling below 99 and scores nothing.
        Play.Do("click -3 -1.5", "wait 10");
        Assert.True(rose.getHealth() < 99);
        Assert.Equal(points, Play.Points);

        Play.Do("click 6 2", "press Hebrews", "press Hebrews 11 2", "press Hebrews 11:2", "wait 8");
        points = Play.Points;
        Play.Do("click -3 -1.5", "wait 7.5");
        Assert.InRange(rose.getHealth(), 99, 100);
        Assert.Equal(points + 50, Play.Points);
    }

    [Fact]
    public void HoldingShiftShowsThePlantsHealthBars()
    {
        PlantRose(1);
        Play.Do("keydown LeftShift");
        Assert.NotNull(GameObject.Find("HealthCanvas"));
        Play.Do("keyup LeftShift");
        Assert.Null(GameObject.Find("HealthCanvas"));
    }
}
