/*
 * Tests the three power-ups bought from the click manager's points. Each test reloads the garden
 * with Play.Start, sets the points directly, presses a power-up button and then checks points,
 * effects and sounds, using scripted waits for the timed parts. The asserts expect each power-up
 * to cost a hundred points: 150 drops to 50, and 100 drops to 0.
 */
using UnityEngine;
using Xunit;

public class PowerUpTests
{
    /// <summary>
    /// Looked up on every use because each test loads the scene again, which replaces the manager.
    /// </summary>
    private static ClickManagerScript Clicks => Play.Find<ClickManagerScript>("ClickManager");

    [Fact]
    public void OintmentHealsTheGardenerForAHundredPoints()
    {
        Play.Start();
        Clicks.setPoints(150);
        // Space first drops every bar to 80, so Gratitude reading 100 afterwards shows that the
        // ointment raised it.
        Play.Do("key Space", "press Ointment");

        Assert.Equal(50, Play.Points);
        Assert.True(Play.Find<ParticleSystem>("OintmentPE").isPlaying);
        Assert.Equal(100, Play.Bar("Gratitude"));
        AudioSource sound = Play.Find<ContainerSoundFX>("Container").powerUpFX;
        Assert.Equal("ExclamationYes", sound.clip.name);
        Assert.True(sound.isPlaying);
        // The test expects the power-up clip to finish within five seconds.
        Play.Do("wait 5");
        Assert.False(sound.isPlaying);
    }

    [Fact]
    public void AnIcebergFallsWhereTheMouseIsReleasedAndFreezesTheAdversaries()
    {
        Play.Start();
        Clicks.setPoints(100);
        var tornado = Play.Place("tornado", new Vector3(-8f, -4f, 0f)).GetComponent<Tornado>();
        // The tornado is placed far from the drop point at (6, 2) and the scorpion near it. The
        // test expects the scorpion to be destroyed but the tornado only paused.
        GameObject scorpion = Play.Place("scorpion", new Vector3(6f, 4f, 0f));
        Play.Do("press Iceberg");
        Assert.Equal(0, Play.Points);
        Assert.NotNull(GameObject.Find("Iceberg(Clone)"));

        Play.Do("click 6 2", "wait 1");
        // A click at (6, 2) normally opens the prayer panel, so its absence shows that the iceberg
        // took the click.
        Assert.Null(GameObject.Find("PrayerPanel"));
        Assert.Equal(new Vector2(6f, 2f), (Vector2)GameObject.Find("Iceberg(Clone)").transform.position);
        Assert.True(scorpion == null);
        Assert.True(tornado.pause);
        // About six seconds after the drop the blast appears, and by about thirteen seconds all
        // three clones are gone.
        Play.Do("wait 5");
        Assert.NotNull(GameObject.Find("IceBlastPS(Clone)"));
        Play.Do("wait 7");
        Assert.Null(GameObject.Find("Iceberg(Clone)"));
        Assert.Null(GameObject.Find("Iceberg2(Clone)"));
        Assert.Null(GameObject.Find("IceBlastPS(Clone)"));
    }

    [Fact]
    public void ASecondIcebergFreezesAFloodAgainAfterItThawed()
    {
        Play.Start();
        Clicks.setPoints(200);
        // The Animator on the flood's first child stands for the moving sea, and it being disabled
        // counts as frozen.
        var sea = Play.Place("FloodPS", new Vector3(-0.3f, 5.52f, 0f)).transform.GetChild(0).GetComponent<Animator>();
        Play.Do("press Iceberg", "click 6 2", "wait 1");
        Assert.False(sea.enabled);
        Play.Do("wait 11");
        Assert.True(sea.enabled);

        // The 200 starting points pay for both icebergs, and the first freeze has already lifted
        // after twelve seconds.
        Play.Do("press Iceberg", "click 6 2", "wait 1");
        Assert.False(sea.enabled);
        Play.Do("wait 11");
        Assert.True(sea.enabled);
    }

    [Fact]
    public void TheVacuumRemovesATornadoNearWhereTheMouseIsReleased()
    {
        Play.Start();
        Clicks.setPoints(100);
        GameObject tornado = Play.Place("tornado", new Vector3(4f, -4.5f, 0f));
        // The release at (5, -4) lies about 1.1 units from the tornado at (4, -4.5).
        Play.Do("press Vacuum", "click 5 -4");

        var vacuum = Play.Find<ParticleSystem>("PS_Electric_Explosion(Clone)");
        Assert.True(vacuum.isPlaying);
        Assert.Equal(new Vector2(5f, -4f), (Vector2)vacuum.transform.position);
        Assert.False(Clicks.usingPowerUp);
        Assert.True(tornado != null);
        Play.Do("wait 1");
        // The tornado survives the release frame and is gone after a second, and the evil icon
        // goes back to its health bar.
        Assert.True(tornado == null);
        Assert.Equal("healthBar", Play.EvilIcon);
    }

    [Fact]
    public void BelowAHundredPointsNoPowerUpIsBought()
    {
        Play.Start();
        // One point below the price, so all three presses must be refused.
        Clicks.setPoints(99);
        Play.Do("press Ointment", "press Iceberg", "press Vacuum");

        Assert.Equal(99, Play.Points);
        Assert.False(Play.Find<ParticleSystem>("OintmentPE").isPlaying);
        Assert.Null(GameObject.Find("Iceberg(Clone)"));
        Assert.Null(GameObject.Find("PS_Electric_Explosion(Clone)"));
        Assert.False(Clicks.usingPowerUp);
    }
}
