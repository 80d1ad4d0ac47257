// The host's part: plays the typed commands (world coordinates) through the engine stand-in's input,
// and prints the screen as text.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        float[] n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0f).ToArray();
        switch (words[0])
        {
            case "press":
                Press(line.Substring(line.IndexOf("press", StringComparison.Ordinal) + 5).Trim());
                break;
            case "click":
                Mouse(n[0], n[1], true, 1);
                Mouse(n[0], n[1], false, 1);
                break;
            case "drag":
                Mouse(n[0], n[1], true, 1);
                for (int i = 1; i <= 20; i++) Mouse(n[0] + (n[2] - n[0]) * i / 20, n[1] + (n[3] - n[1]) * i / 20, true, 1);
                Mouse(n[2], n[3], true, 1);
                Mouse(n[2], n[3], false, 1);
                break;
            case "key":
                Key(words[1], true);
                Key(words[1], false);
                break;
            case "keydown":
            case "keyup":
                Key(words[1], words[0] == "keydown");
                break;
            case "wait":
                Run(n[0]);
                break;
            case "show":
                Console.Write(Screen());
                break;
            default:
                Console.WriteLine("unknown command: " + words[0] + " (press, click, drag, key, keydown, keyup, wait, show)");
                break;
        }
    }

    public static void Run(float seconds)
    {
        for (int i = (int)Math.Round(seconds / Host.DeltaTime); i > 0; i--) Host.Step();
    }

    // Invokes the onClick of the active button whose child Text reads the label.
    private static void Press(string label)
    {
        Button button = Host.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Button>())
            .FirstOrDefault(b => b != null && b.GetComponentInChildren<Text>()?.text == label);
        if (button == null)
        {
            Console.WriteLine("no button reads " + label);
            return;
        }
        button.onClick.Invoke();
        Host.Step();
    }

    private static void Mouse(float x, float y, bool held, int frames)
    {
        Host.Mouse(UnityEngine.Camera.main.WorldToScreenPoint(new Vector3(x, y, 0f)), held);
        for (int i = 0; i < frames; i++) Host.Step();
    }

    private static void Key(string name, bool held)
    {
        Host.Key(Enum.Parse<KeyCode>(name, true), held);
        Host.Step();
    }

    private static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;

    // One line per active object that shows something; the main camera's line, with its rotation, always.
    public static string Screen()
    {
        var screen = new System.Text.StringBuilder();
        foreach (GameObject g in Host.Objects.Where(o => o.activeInHierarchy))
        {
            string shown = string.Concat(
                g.GetComponent<Text>() is Text t ? " text \"" + t.text + "\"" : "",
                g.GetComponent<Slider>() is Slider s ? $" slider {s.value:0.#} of {s.maxValue:0.#}" : "",
                g.GetComponent<Image>() is Image i && i.sprite != null ? " image " + i.sprite.name : "",
                g.GetComponent<SpriteRenderer>() is SpriteRenderer r && r.enabled ? " sprite " + r.sprite?.name : "",
                g.GetComponent<ParticleSystem>() is ParticleSystem p ? " particles" + (p.isPlaying ? " playing" : "") : "",
                g == UnityEngine.Camera.main?.gameObject ? " rotation " + g.transform.eulerAngles : "",
                string.Concat(g.GetComponents<AudioSource>().Where(a => a.isPlaying).Select(a => " playing " + a.clip.name)));
            if (shown != "") screen.AppendLine(Path(g.transform) + " " + g.transform.position + ":" + shown);
        }
        return screen.ToString();
    }
}
