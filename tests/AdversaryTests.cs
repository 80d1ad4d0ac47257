/*
 * Runs the game through Play and Host and checks the evil meter and the four adversaries: when one
 * is spawned, what the icon, sound and bars do then, and how each acts in each evil band. Play.Do
 * runs its scripted commands in order. Most tests pin the meter with Evil and put an adversary
 * prefab in place with Place rather than waiting for one to spawn.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdversaryTests
{
    /// <summary>
    /// Spawned copies carry the "(Clone)" suffix that Instantiate adds to a prefab's name, and
    /// GameObject.Find has to match it.
    /// </summary>
    private static readonly string[] Adversaries = { "FloodPS(Clone)", "tornado(Clone)", "scorpion(Clone)", "draught(Clone)" };

    // Holds the evil meter at a value: DevilAI stops rating while the test sets it.
    private static void Evil(float value)
    {
        Play.Find<DevilAI>("EvilAI").enabled = false;
        Play.Find<Slider>("EvilMeter").value = value;
    }

    private static GameObject Place(string prefab, Vector3 at)
    {
        GameObject placed = Play.Place(prefab, at);
        Host.Step();
        return placed;
    }

    [Fact]
    public void TheEvilMeterRatesTheBarsAndTheOccupiedSpaces()
    {
        Play.Start();
        Play.Do("wait 1.1");
        Assert.Equal(50, Play.Bar("EvilMeter"));

        Play.Find<ClickManagerScript>("ClickManager").setPoints(150);
        // With points set to 150, three drags from (-7, 3) onto points along y = -1.5 take the
        // meter from 50 down to 37.5.
        Play.Do("drag -7 3 -3 -1.5", "drag -7 3 -1 -1.5", "drag -7 3 1 -1.5", "wait 1.1");
        // The third argument is xUnit's precision, the number of decimal places compared for
        // doubles.
        Assert.Equal(37.5, Play.Bar("EvilMeter"), 3);

        // Four Space presses then raise the meter by 50, from 37.5 to 87.5.
        Play.Do("key Space", "key Space", "key Space", "key Space", "wait 1.1");
        Assert.Equal(87.5, Play.Bar("EvilMeter"), 3);
    }

    [Fact]
    public void AnAdversaryComesAtSixtySecondsAndEveryNinetyAfter()
    {
        Play.Start(seed: 2);
        // With seed 2 nothing has spawned by 59 seconds, but two seconds later the drought has.
        Play.Do("wait 59");
        Assert.DoesNotContain(Adversaries, a => GameObject.Find(a) != null);

        Play.Do("wait 2");
        Assert.NotNull(GameObject.Find("draught(Clone)"));
        Assert.Equal("AdversaryDroughtEM", Play.EvilIcon);
        Assert.Equal("Drought", Play.Find<ContainerSoundFX>("Container").adversaryFX.clip.name);
        Assert.Equal(80, Play.Bar("Kindness"));

        // At about 91 seconds the drought is gone; at about 151, ninety after the first, another
        // adversary is present and Kindness is 20 lower again.
        Play.Do("wait 30");
        Assert.DoesNotContain(Adversaries, a => GameObject.Find(a) != null);
        Assert.Equal("healthBar", Play.EvilIcon);
        Play.Do("wait 60");
        Assert.Contains(Adversaries, a => GameObject.Find(a) != null);
        Assert.Equal(60, Play.Bar("Kindness"));
    }

    [Fact]
    public void TheBandEdgesPickTheAdversariesBehaviour()
    {
        Play.Start();
        PlantParent rose = Play.PlantRose();
        Transform sea = Place("FloodPS", new Vector3(-0.3f, 5.52f, 0f)).transform.GetChild(0);
        var tornado = Place("tornado", new Vector3(8f, 0f, 0f)).GetComponent<Tornado>();
        var scorpion = Place("scorpion", new Vector3(8f, -4f, 0f)).GetComponent<Scorpion>();

        // Each tuple is an evil value at a band edge with the damage and the tornado and scorpion
        // mode expected there: 32 still reads as the low band, 33 through 59 as the middle, 60 as
        // the top.
        foreach (var (evil, damage, mode) in new[] { (32f, 1, "evade"), (33f, 5, "wander"), (59f, 5, "wander"), (60f, 10, "attack") })
        {
            Evil(evil);
            Play.Do("wait 1.5");
            Assert.Equal(damage, rose.damage);
            // The flood's first child is scaled 1, 2 or 3 in y for damage 1, 5 or 10.
            Assert.Equal(damage == 1 ? 1 : damage == 5 ? 2 : 3, sea.localScale.y);
            Assert.Equal(mode, tornado.change);
            Assert.Equal(mode, scorpion.change);
        }
        Assert.Equal("AdversaryScorpionEM", Play.EvilIcon);
    }

    [Fact]
    public void ATornadoEvadesTheGardenerAndAtHighEvilDestroysTheNearestPlant()
    {
        Play.Start();
        PlantParent rose = Play.PlantRose();
        Evil(10);
        Vector3 gardener = GameObject.Find("JAGardener").transform.position;
        var tornado = Place("tornado", gardener + new Vector3(1f, 0f, 0f)).GetComponent<Tornado>();
        Assert.Equal("AdversaryTornadoEM", Play.EvilIcon);
        Assert.True(Vector3.Distance(gardener, tornado.location) > 5);

        Evil(80);
        // At evil 80 the rose dies and its space is freed within 8 seconds, yet onceAttack turns
        // true only 10.5 seconds after that.
        Play.Do("wait 8");
        Assert.True(rose == null);
        Assert.False(Play.Space(0).getOccupied());
        Assert.False(tornado.onceAttack);
        Play.Do("wait 10.5");
        Assert.True(tornado.onceAttack);
    }

    [Fact]
    public void ATornadoWhosePlantDiesBeforeItComesLooksAgain()
    {
        Play.Start();
        PlantParent rose = Play.PlantRose();
        Evil(80);
        Vector3 space = Play.Space(0).transform.position;
        var tornado = Place("tornado", space + new Vector3(1.5f, 0f, 0f)).GetComponent<Tornado>();
        Assert.False(tornado.onceA);
        rose.setHealth(1);
        Play.Do("wait 8");
        Assert.True(rose == null);
        Assert.True(tornado.onceA);
        // NotEqual goes through Vector3.Equals, which counts points within 1e-5 as equal, so the
        // tornado must have moved measurably off the space.
        Assert.NotEqual(space, tornado.transform.position);
    }

    [Fact]
    public void AScorpionAtHighEvilStingsAGardenerWithinFiveUnits()
    {
        Play.Start();
        Evil(80);
        Vector3 gardener = GameObject.Find("JAGardener").transform.position;
        var scorpion = Place("scorpion", gardener + new Vector3(2f, 0f, 0f)).GetComponent<Scorpion>();
        Play.Do("wait 2.5");
        Assert.Equal(70, Play.Bar("Humility"));
        Assert.False(scorpion.onceAttack);
        Play.Do("wait 20");
        Assert.True(scorpion.onceAttack);
    }

    [Fact]
    public void ADroughtComesDownThenShowsCloudsAndDamagesByBand()
    {
        Play.Start();
        PlantParent rose = Play.PlantRose();
        Evil(10);
        var drought = Place("draught", Vector3.zero).GetComponent<Draught>();
        Assert.True(drought.transform.position.y > 10);
        Play.Do("wait 5");
        Assert.True(drought.travel);

        foreach (var (evil, clouds, damage) in new[] { (10f, 2, 1), (45f, 1, 5), (80f, 0, 10) })
        {
            Evil(evil);
            Play.Do("wait 1.5");
            // Clouds go 2, 1, 0 and damage 1, 5, 10 as evil goes 10, 45, 80.
            Assert.Equal(clouds, drought.GetComponentsInChildren<DraughtCloud>().Length);
            Assert.Equal(damage, rose.damage);
        }
    }

    [Fact]
    public void AFloodSetsThePlantsDamageAndRainByTheEvilBand()
    {
        Play.Start();
        PlantParent rose = Play.PlantRose();
        Evil(80);
        var flood = Place("FloodPS", new Vector3(-0.3f, 5.52f, 0f));
        Play.Do("wait 1.5");
        Assert.Equal("AdversaryFloodEM", Play.EvilIcon);
        Assert.Equal(10, rose.damage);
        Assert.Equal(50, flood.GetComponent<ParticleSystem>().emission.rateOverTime);
    }
}
