// The host's part (what the engine's editor would hold): builds with the engine stand-in the scenes
// and prefabs that the scripts expect. Art and sound are blank placeholders with the right names.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    public const string LevelSelection = "LevelSelection";

    // Every clip name that PanelOpener passes to setBibleVerse.
    private const string VerseClips = "Hebrews_11_1|hebrews 11 2|psalms 79 8|psalms 80 3|psalms 80 14|psalms 82 3|psalms 82 4|"
        + "psalms 82 8|psalms 85 4|psalms 85 7|psalms 85 8|psalms 86 1|psalms 86 2|psalms 86 4|psalms 86 6|psalms 86 7|"
        + "psalms 86 11|psalms 86 12|psalms 86 16|psalms 86 17|psalms 89 50|psalms 89 52|hebrews 11 3|hebrews 11 4|"
        + "hebrews 11 5|hebrews 11 6|hebrews 11 7|hebrews 11 8|hebrews 11 9|hebrews 11 10|hebrews 11 11|hebrews 11 12|"
        + "hebrews 11 13|hebrews 11 14|hebrews 11 15|hebrews 11 16|hebrews 11 17|hebrews 11 18|hebrews 11 19|"
        + "hebrews 11 20|hebrews 11 21|hebrews 11 22|psalms 88|psalms 90 12|psalms 90 15|psalms 90 16|psalms 90 17|"
        + "psalms 102 1|psalms 102 2|psalms 103 1|psalms 103 2|psalms 103 3|psalms 103 4|psalms 103 5|psalms 90 14";
    private const string SoundEffects = "Drought|Sea|scorpion|scorpionAttack|Tornado|FallingIce|SnowFlake|Vacuum|"
        + "ExclamationYes|OneFootStep|PlantingSounds|Clapping";
    public static readonly string[] Seeds = { "Rose", "Poppy", "SunFlower", "Cactus", "Cowboy", "Racoon" };

    private static bool registered;
    private static GameObject buttonPrefab, plantingPS;

    public static void Register()
    {
        if (registered) return;
        registered = true;
        Host.ResourcesFolder = Path.Combine(AppContext.BaseDirectory, "Resources");
        BuildAssets();
        Host.Scene(LevelSelection, BuildLevelSelection);
        Host.Scene("GardenScene", BuildGarden);
        Host.Scene("MinidokaScene", BuildGarden);
    }

    private static void BuildAssets()
    {
        foreach (string name in new[] { "healthBar", "AdversaryFloodEM", "AdversaryTornadoEM", "AdversaryScorpionEM", "AdversaryDroughtEM" })
            Host.Asset(name, new Sprite());
        buttonPrefab = Host.Prefab("Button", b =>
        {
            b.AddComponent<Button>();
            Make("Text", b.transform).AddComponent<Text>();
        });
        plantingPS = Host.Prefab("PlantingPS", p => p.AddComponent<ParticleSystem>());
        GameObject iceBlast = Host.Prefab("IceBlastPS", p => p.AddComponent<ParticleSystem>());
        Host.Prefab("seed", s => Show(s));
        Host.Prefab("Iceberg2", s => Show(s));
        Plant<RoseScript>("Rose");
        Plant<PoppyScript>("Poppy");
        Plant<SunFlowerScript>("SunFlower");
        Plant<CactusScript>("Cactus");
        Plant<CowboyScript>("Cowboy");
        Plant<RacoonScript>("Racoon");
        Host.Prefab("Iceberg", i =>
        {
            Show(i);
            i.AddComponent<BoxCollider2D>();
            i.AddComponent<IceCrystalScript>().iceBlastPS = iceBlast;
        });
        Host.Prefab("PS_Electric_Explosion", v =>
        {
            v.AddComponent<ParticleSystem>();
            v.AddComponent<VacuumDefenseScript>();
        });
        Host.Prefab("FloodPS", f =>
        {
            f.AddComponent<ParticleSystem>();
            f.AddComponent<Flood>();
            Show(Make("Sea", f.transform)).AddComponent<Animator>();
        });
        Adversary<Tornado>("tornado");
        Adversary<Scorpion>("scorpion");
        Host.Prefab("draught", d =>
        {
            Show(d);
            d.AddComponent<Draught>();
        });
        foreach (string cloud in new[] { "cloud2", "cloud3" })
            Host.Prefab(cloud, c =>
            {
                Show(c);
                c.AddComponent<DraughtCloud>();
            });
    }

    private static void Plant<T>(string name) where T : PlantParent, new()
    {
        Host.Prefab(name, p =>
        {
            Show(p);
            T plant = p.AddComponent<T>();
            plant.water = Show(Make("Water", p.transform, -0.3f, 0.4f));
            plant.fertilizer = Show(Make("Fertilizer", p.transform, 0.3f, 0.4f));
            GameObject canvas = Make("HealthCanvas", p.transform, 0f, -0.5f);
            plant.HealthCanvas = canvas.AddComponent<Canvas>();
            canvas.SetActive(false);
            GameObject bar = Make("Slider", canvas.transform);
            plant.slider = bar.AddComponent<Slider>();
            plant.fill = Make("Fill", bar.transform).AddComponent<Image>();
            plant.gradient = new Gradient();
        });
    }

    private static void Adversary<T>(string name) where T : MonoBehaviour, new()
    {
        Host.Prefab(name, a =>
        {
            Show(a);
            a.AddComponent<BoxCollider2D>();
            a.AddComponent<T>();
            a.tag = name;
        });
    }

    private static GameObject Make(string name, Transform parent = null, float x = 0f, float y = 0f)
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent, false);
        g.transform.localPosition = new Vector3(x, y, 0f);
        return g;
    }

    // Gives the object a blank sprite named after it.
    private static GameObject Show(GameObject g)
    {
        g.AddComponent<SpriteRenderer>().sprite = new Sprite { name = g.name };
        return g;
    }

    private static GameObject Clickable(string name, Transform parent, float x, float y)
    {
        GameObject g = Show(Make(name, parent, x, y));
        g.AddComponent<BoxCollider2D>();
        g.layer = LayerMask.NameToLayer("PlantSpace");
        return g;
    }

    private static void AddButton(string label, Transform parent, UnityAction onClick)
    {
        GameObject b = Make(label, parent);
        b.AddComponent<Button>().onClick.AddListener(onClick);
        Make("Text", b.transform).AddComponent<Text>().text = label;
    }

    private static GameObject AddCamera()
    {
        GameObject camera = Make("Main Camera");
        camera.transform.position = new Vector3(0f, 0f, -10f);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        return camera;
    }

    private static void BuildLevelSelection()
    {
        AddCamera();
        var levels = Make("LevelSelection").AddComponent<LevelSelectionScript>();
        Transform canvas = Make("Canvas").transform;
        AddButton("Forest", canvas, levels.LoadForest);
        AddButton("Mountain", canvas, levels.LoadMountain);
        AddButton("Desert", canvas, levels.LoadDesert);
        AddButton("Ocean", canvas, levels.LoadOcean);
    }

    private static AudioClip[] Clips(string names) => Array.ConvertAll(names.Split('|'), n => new AudioClip { name = n });

    private static HealthBarScript Bar(string name, Transform parent)
    {
        GameObject bar = Make(name, parent, 0f, -0.4f * parent.childCount);
        var script = bar.AddComponent<HealthBarScript>();
        script.slider = bar.AddComponent<Slider>();
        script.slider.maxValue = 100;
        script.slider.value = 100;
        script.fill = Make("Fill", bar.transform).AddComponent<Image>();
        script.gradient = new Gradient();
        return script;
    }

    private static void BuildGarden()
    {
        GameObject camera = AddCamera();
        camera.AddComponent<AudioSource>();
        camera.AddComponent<CameraSoundScript>().audioClips = Clips(VerseClips);
        camera.AddComponent<camerScript>();

        Defenses defenses = Make("Defenses").AddComponent<Defenses>();
        Transform canvas = Make("Canvas").transform;
        canvas.gameObject.AddComponent<Canvas>();
        Transform bars = Make("Bars", canvas, -6f, 4.5f).transform;
        HealthBarScript kindness = Bar("Kindness", bars), perseverance = Bar("Perseverance", bars);
        HealthBarScript humility = Bar("Humility", bars), gratitude = Bar("Gratitude", bars);
        HealthBarScript evilBar = Bar("EvilMeter", bars);
        evilBar.slider.value = 0;
        Make("EvilIcon", evilBar.transform).AddComponent<Image>().sprite = Resources.Load<Sprite>("healthBar");
        AddButton("Ointment", canvas, defenses.PlayOintmentPE);
        AddButton("Iceberg", canvas, defenses.CreateIceberg);
        AddButton("Vacuum", canvas, defenses.CreateVacuumPS);
        GameObject panel = Make("PrayerPanel", canvas);
        Make("Score", canvas, 6f, 4.5f).AddComponent<Text>();

        GameObject clickManager = Make("ClickManager");
        clickManager.AddComponent<ClickManagerScript>().CanvasForPanel = panel;

        var sound = Make("Container").AddComponent<ContainerSoundFX>();
        sound.audioSourceFX = sound.gameObject.AddComponent<AudioSource>();
        sound.adversaryFX = sound.gameObject.AddComponent<AudioSource>();
        sound.powerUpFX = sound.gameObject.AddComponent<AudioSource>();
        sound.soundFX = Clips(SoundEffects);

        GameObject rows = Make("Rows");
        for (int i = 0; i < 8; i++)
        {
            GameObject space = Clickable("PlantSpace (" + i + ")", rows.transform, -3f + 2f * (i % 4), i < 4 ? -1.5f : -3.5f);
            space.AddComponent<PlantSpaceScript>().ClickManagerGO = clickManager;
        }
        Clickable("church", null, 6f, 2f);
        Clickable("evilShed", null, 6f, -3f);
        for (int i = 0; i < Seeds.Length; i++)
            Clickable(Seeds[i] + " Selection", null, -7f + 2f * i, 3f);

        GameObject evil = Make("EvilAI");
        evil.AddComponent<Evil>();
        DevilAI devil = evil.AddComponent<DevilAI>();
        devil.container = evil;
        devil.HealthBar = kindness.gameObject;
        devil.PerseveranceHB = perseverance.gameObject;
        devil.HumilityHB = humility.gameObject;
        devil.GratitudeHB = gratitude.gameObject;
        devil.EvilHB = evilBar.gameObject;
        devil.row1 = rows;

        GameObject gardener = Show(Make("JAGardener", null, -6f, 0f));
        Show(Make("WaterIcon", gardener.transform, 0f, 0.8f)).SetActive(false);
        Show(Make("FertilizerIcon", gardener.transform, 0f, 0.8f)).SetActive(false);
        Make("OintmentPE", gardener.transform).AddComponent<ParticleSystem>();
        JAGardener jag = gardener.AddComponent<JAGardener>();
        jag.ClickManagerGO = clickManager;
        jag.CanvasForPanel = panel;
        jag.ps = plantingPS.GetComponent<ParticleSystem>();
        jag.healthBar = kindness;
        jag.perseveranceHB = perseverance;
        jag.humilityHB = humility;
        jag.gratitudeHB = gratitude;

        PanelOpener opener = panel.AddComponent<PanelOpener>();
        opener.Panel = panel;
        opener.buttonPrefab = buttonPrefab;
        opener.buttonContainer = Make("Buttons", panel.transform).transform;
        opener.row1 = rows;
        opener.JAG = gardener;
        panel.SetActive(false);
    }
}
