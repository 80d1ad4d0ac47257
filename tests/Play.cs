using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Starts a scene as example/ builds it, with no key or button held, and reads what it shows.
public static class Play
{
    public static void Start(string scene = "GardenScene", int seed = 1)
    {
        Scenes.Register();
        UnityEngine.Random.InitState(seed);
        Host.Mouse(Vector3.zero, false);
        foreach (KeyCode key in Enum.GetValues<KeyCode>()) Host.Key(key, false);
        SceneManager.LoadScene(scene);
        Host.Step();
        Host.Step();
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines) Player.Do(line);
    }

    // Places a prefab as JAGardener does.
    public static GameObject Place(string prefab, Vector3 at) =>
        UnityEngine.Object.Instantiate((GameObject)Resources.Load(prefab, typeof(GameObject)), at, Quaternion.identity);

    // Buys a rose for space 0, waits until it is planted, and moves the mouse off the space.
    public static PlantParent PlantRose()
    {
        Do("drag -7 3 -3 -1.5", "wait 10", "click 0 0");
        return Space(0).getPlant().GetComponent<PlantParent>();
    }

    public static T Find<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();

    public static string Score => Find<Text>("Score").text;

    public static int Points => Find<ClickManagerScript>("ClickManager").getPoints();

    public static float Bar(string name) => Find<Slider>(name).value;

    public static string EvilIcon => Find<Image>("EvilIcon").sprite.name;

    public static PlantSpaceScript Space(int n) => Find<PlantSpaceScript>("PlantSpace (" + n + ")");

    public static bool Carries(string icon) => GameObject.Find(icon) != null;
}
