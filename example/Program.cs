// The start: does Unity's part for the game. It loads the Loading scene, then reads commands from
// standard input, one a line, turns them into taps, drags, button presses and contacts, and runs
// one frame after each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            Run(line);
        }
    }

    /// <summary>Loads the Loading scene and runs the frames that take it on to the Menu.</summary>
    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        Engine.Frame();
        Engine.Frame();
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "wait" when words.Length == 2 && float.TryParse(words[1], out float seconds):
                for (int frame = 0; frame < Math.Ceiling(seconds / Engine.Step - 0.001); frame++) Engine.Frame();
                break;
            case "click" when words.Length >= 2 && words[1].Contains('.'):
                string[] names = words[1].Split('.');
                Click(names[0], names[1], words.Length > 2 ? (int.TryParse(words[2], out int number) ? number : words[2]) : null);
                break;
            case "toggle" when words.Length == 3 && (words[1] == "music" || words[1] == "sound"):
                Toggle toggle = Find(words[1] == "music" ? "MusicToggle" : "SoundToggle")?.GetComponent<Toggle>();
                if (toggle == null) Console.WriteLine("No " + words[1] + " toggle on screen");
                else
                {
                    toggle.isOn = words[2] == "on";
                    Click("MenuManager", words[1] == "music" ? "SetMusicVolume" : "SetSoundVolume", null);
                }
                break;
            case "tap":
                Touch("OnMouseDown");
                break;
            case "drag" when words.Length == 3 && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y):
                Input.mousePosition = new Vector3(x, y, 0);
                Touch("OnMouseDrag");
                break;
            case "touch" when words.Length == 3:
                GameObject a = Find(words[1]), b = Find(words[2]);
                if (a == null || b == null) Console.WriteLine("No active object named or tagged " + (a == null ? words[1] : words[2]));
                else if (!Engine.Contact(a, b)) Console.WriteLine($"No contact: {words[1]} or {words[2]} has no enabled collider");
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("Unknown command: " + line);
                break;
        }
        Engine.Frame();
    }

    /// <summary>The first active object with that name or tag.</summary>
    public static GameObject Find(string nameOrTag) =>
        Engine.Objects.FirstOrDefault(o => o.activeInHierarchy && (o.name == nameOrTag || o.tag == nameOrTag));

    /// <summary>A UI button wired to that public method of that script in the loaded scene.</summary>
    static void Click(string type, string method, object argument)
    {
        MonoBehaviour script = Engine.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).FirstOrDefault(c => c.GetType().Name == type);
        MethodInfo target = script?.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).FirstOrDefault(m => m.Name == method
            && m.GetParameters().Length == (argument == null ? 0 : 1)
            && (argument == null || m.GetParameters()[0].ParameterType == argument.GetType()));
        if (script == null) Console.WriteLine("No " + type + " in this scene");
        else if (target == null) Console.WriteLine($"No button for {type}.{method}{(argument == null ? "" : " " + argument)}");
        else
        {
            try
            {
                target.Invoke(script, argument == null ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }

    static void Touch(string message)
    {
        TouchScreen panel = UnityEngine.Object.FindObjectOfType<TouchScreen>();
        if (panel == null) Console.WriteLine("No touch panel on screen");
        else Engine.Send(panel.gameObject, message);
    }

    /// <summary>What a player would see of each active object.</summary>
    static void Show()
    {
        Console.WriteLine("Scene " + SceneManager.GetActiveScene().name);
        foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            List<string> seen = new List<string>();
            if (o.GetComponent<Text>() is Text text)
                seen.Add($"\"{text.text?.Replace(Environment.NewLine, " / ")}\"" + (text.color.Equals(default(Color)) ? "" : " colour " + text.color));
            if (o.GetComponent<Image>() is Image image)
                seen.Add("image " + (image.sprite?.name ?? "none") + (image.color.Equals(default(Color)) ? "" : " colour " + image.color));
            if (o.GetComponent<Toggle>() is Toggle toggle) seen.Add(toggle.isOn ? "on" : "off");
            if (o.GetComponent<SpriteRenderer>() is SpriteRenderer sprite) seen.Add(sprite.enabled ? "sprite " + sprite.sprite?.name : "hidden");
            if (o.GetComponent<Animator>() is Animator animator && animator.lastTrigger != null) seen.Add("animation " + animator.lastTrigger);
            if (o.GetComponent<AudioSource>() is AudioSource audio)
                seen.Add($"{(audio.isPlaying ? "playing " + audio.clip?.name : "silent")}, volume {audio.volume}");
            if (o.GetComponent<Rigidbody2D>() is Rigidbody2D body) seen.Add("velocity " + body.velocity);
            if (o.GetComponent<SpriteRenderer>() != null || o.GetComponent<Rigidbody2D>() != null || o.GetComponent<Camera>() != null)
                seen.Add("at " + o.transform.position);
            if (seen.Count > 0) Console.WriteLine($"  {o.name}: {string.Join(", ", seen)}");
        }
    }
}
