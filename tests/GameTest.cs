using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine is one shared state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a first launch: no objects, empty prefs, an English system, the game's
/// static counters as a new process has them. It drives the example's scenes with its commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        Engine.Clear();
        PlayerPrefs.DeleteAll();
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        GamePlayManager.phase = 1;
        WallManager.wallState = WallManager.States.wallGreen;
        AddMobManager.loseStreak = 0;
        AddMobManager.gameTime = 0;
        PlayGamesPlatform.Instance.bestScores.Clear();
        PlayGamesPlatform.Instance.achievements.Clear();
    }

    /// <summary>What the game and the stand-ins printed; a script's exception fails the test.</summary>
    protected string Output => output.ToString();

    public void Dispose()
    {
        Console.SetOut(console);
        Assert.DoesNotContain("Exception", Output);
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands) Host.Run(command);
    }

    /// <summary>The Game scene, tutorial already seen, its first frame run.</summary>
    protected static void StartGame()
    {
        PlayerPrefsManager.SetTutorial(false);
        Host.Start();
        Run("click MenuManager.PlayButton", "wait 0");
    }

    protected static GameObject Named(string name) => Engine.Objects.First(o => o.name == name);
    protected static T Get<T>(string name) => Named(name).GetComponent<T>();
    protected static string Text(string name) => Get<Text>(name).text;
    protected static T Script<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    /// <summary>A copy of one of the scene's prefabs, as the spawners make them.</summary>
    protected static GameObject FromPrefab(string name, float x, float y) =>
        GameObject.Instantiate(Named("Prefabs").transform.Cast<Transform>().First(t => t.gameObject.name == name).gameObject,
            new Vector3(x, y, 0), Quaternion.identity);

    /// <summary>The target waiting to be hit: placed, its collider still on.</summary>
    protected static GameObject PlacedTarget() =>
        Engine.Objects.First(o => o.activeInHierarchy && o.GetComponent<Targets>() != null && o.GetComponent<Collider2D>().enabled);

    /// <summary>The ball reaches the placed target; a second later the target is back in the pool.</summary>
    protected static void HitTarget() => Run("touch Ball " + PlacedTarget().tag, "wait 1");
}
