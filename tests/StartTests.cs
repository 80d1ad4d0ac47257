/*
 * End-to-end checks of the garden flow. They cover level buttons, buying and planting a rose,
 * praying through the prayer panel, camera keys, the Space key, and the gardener's walk to the
 * shed. Each test loads a scene with Play.Start, drives the mouse and keys through Play.Do, and
 * reads the score, points, bars, positions and found objects.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Theory]
    [InlineData("Forest", "GardenScene")]
    [InlineData("Mountain", "GardenScene")]
    [InlineData("Desert", "MinidokaScene")]
    [InlineData("Ocean", "GardenScene")]
    public void LevelButtonsLoadTheirGarden(string level, string scene)
    {
        // Starts on level selection instead of the garden. Desert is the only level expected to
        // open a different scene.
        Play.Start(Scenes.LevelSelection);
        Play.Do("press " + level, "wait 1");

        Assert.Equal(scene, Host.CurrentScene);
        Assert.Equal("Score: 50", Play.Score);
        Assert.Equal(100, Play.Bar("Gratitude"));
    }

    [Fact]
    public void ASeedDraggedOntoAFreeSpaceIsBoughtAndPlanted()
    {
        Play.Start();
        // Drags the seed at (-7, 3) onto space 0 at (-3, -1.5). The 50-point price empties the
        // score at once.
        Play.Do("drag -7 3 -3 -1.5");

        Assert.Equal("Score: 0", Play.Score);
        Assert.True(Play.Space(0).getOccupied());
        Assert.NotNull(GameObject.Find("seed(Clone)"));
        // The gardener reaches the space by three seconds, the seed is still there at seven, and a
        // rose has replaced it by nine.
        Play.Do("wait 3");
        Assert.Equal(new Vector3(-3f, -1.5f), GameObject.Find("JAGardener").transform.position);
        Play.Do("wait 4");
        Assert.NotNull(GameObject.Find("seed(Clone)"));
        Play.Do("wait 2");
        Assert.NotNull(Play.Space(0).getPlant().GetComponent<RoseScript>());
        Assert.Null(GameObject.Find("seed(Clone)"));
    }

    [Fact]
    public void NothingIsBoughtWithoutASpaceOrFiftyPoints()
    {
        Play.Start();
        // (0, 0.5) is expected to hold no space, so the drop buys nothing and the points stay at
        // 50.
        Play.Do("drag -7 3 0 0.5");
        Assert.Equal(50, Play.Points);
        Assert.Null(GameObject.Find("Rose(Clone)"));

        // After these three steps the points are expected at 0, and space 2 at (1, -1.5) stays
        // free with no rose.
        Play.Do("drag -5 3 -1 -1.5", "click 5 -4", "drag -7 3 1 -1.5");
        Assert.Equal(0, Play.Points);
        Assert.False(Play.Space(2).getOccupied());
        Assert.Null(GameObject.Find("Rose(Clone)"));
    }

    [Fact]
    public void PrayingAddsPointsAndTheGardenerTakesUpWhatTheVerseGives()
    {
        Play.Start();
        // The click at (6, 2) opens the prayer panel. While it is open the seed drag plants
        // nothing.
        Play.Do("click 6 2", "drag -7 3 -3 -1.5");
        Assert.True(Play.Find<PanelOpener>("PrayerPanel").getPanelOpen());
        Assert.False(Play.Space(0).getOccupied());

        // Book, chapter and verse are picked in turn. Points landing between 51 and 80 mean the
        // prayer adds from 1 to 30.
        Play.Do("press Hebrews", "press Hebrews 11 2", "press Hebrews 11:2");
        Assert.Null(GameObject.Find("PrayerPanel"));
        Assert.InRange(Play.Points, 51, 80);
        Assert.True(Play.Find<AudioSource>("Main Camera").isPlaying);
        Assert.Equal("hebrews 11 2", Play.Find<AudioSource>("Main Camera").clip.name);
        // Ten seconds on the gardener carries water and not fertilizer, and seventy seconds on the
        // water is gone.
        Play.Do("wait 10");
        Assert.True(Play.Carries("WaterIcon"));
        Assert.False(Play.Carries("FertilizerIcon"));
        Play.Do("wait 60");
        Assert.False(Play.Carries("WaterIcon"));
    }

    [Fact]
    public void BackClosesThePrayerWithNothingChosenAndFreesTheGardener()
    {
        Play.Start();
        Play.Do("click 6 2", "press Back");
        Assert.Null(GameObject.Find("PrayerPanel"));
        Assert.Equal(50, Play.Points);

        // A rose planted on space 3 at (3, -1.5) within twelve seconds shows the gardener was left
        // free.
        Play.Do("wait 10", "drag -7 3 3 -1.5", "wait 12");
        Assert.False(Play.Carries("WaterIcon") || Play.Carries("FertilizerIcon"));
        Assert.NotNull(Play.Space(3).getPlant().GetComponent<RoseScript>());
    }

    [Fact]
    public void ArrowsMoveTheCameraAndWAndSTiltIt()
    {
        Play.Start();
        Transform camera = GameObject.Find("Main Camera").transform;
        Play.Do("key RightArrow", "key UpArrow");
        // The right arrow moves x to 10 while the up arrow leaves y at 0.
        Assert.Equal(new Vector3(10f, 0f, 0f), camera.position);

        Play.Do("key W");
        // W tilts by -1, which reads 359 once the angle wraps, and the two S presses bring it to
        // 1.
        Assert.Equal(359f, camera.eulerAngles.x, 3);
        Play.Do("key S", "key S");
        Assert.Equal(1f, camera.eulerAngles.x, 3);
    }

    [Fact]
    public void SpaceDropsThePlayersBarsByTwenty()
    {
        Play.Start();
        Play.Do("key Space");

        // All four bars start full and read 80 after one Space press.
        foreach (string bar in new[] { "Kindness", "Perseverance", "Humility", "Gratitude" })
            Assert.Equal(80, Play.Bar(bar));
    }
}

public class ShedTests
{
    [Fact]
    public void TheGardenerWalksToTheShedAndIsThenFreeToPlant()
    {
        Play.Start();
        // The shed is at (6, -3). After nine seconds the gardener stands there, and the planting
        // that follows proves he is free.
        Play.Do("click 6 -3", "wait 9");
        Assert.Equal(new Vector3(6f, -3f), GameObject.Find("JAGardener").transform.position);

        Play.Do("drag -7 3 3 -1.5", "wait 12");
        Assert.NotNull(Play.Space(3).getPlant().GetComponent<RoseScript>());
    }
}
