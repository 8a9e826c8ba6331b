/*
 * Checks game rules below the UI: layout selection per phase, fire delay and target speed as
 * phases are won, the object pool, achievement thresholds and the time-based ad. Most tests call
 * component methods directly after StartGame and read static state such as GamePlayManager.phase
 * and Targets.speed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
    /// <summary>
    /// Sets the static phase, lets the spawner choose, then reads the private selectedVariation
    /// field through reflection and returns its name.
    /// </summary>
    static string Select(GameObjectsSpawner spawner, int phase)
    {
        GamePlayManager.phase = phase;
        spawner.SelectVariation();
        return ((Variation)typeof(GameObjectsSpawner).GetField("selectedVariation", BindingFlags.Instance | BindingFlags.NonPublic)
            .GetValue(spawner)).name;
    }

    [Theory]
    [InlineData(5, "Easy")]
    [InlineData(15, "EM")]
    [InlineData(25, "Medium")]
    [InlineData(45, "Medium EM")]
    [InlineData(55, "Hard")]
    [InlineData(75, "Medium Hard")]
    [InlineData(76, "Hard")]
    [InlineData(0, "Easy Medium Hard")]
    public void Each_phase_range_draws_its_layouts_from_its_sets(int phase, string sets)
    {
        StartGame();
        GameObjectsSpawner spawner = Script<GameObjectsSpawner>();
        for (int draw = 0; draw < 10; draw++)
            Assert.Contains(new string(Select(spawner, phase).TakeWhile(char.IsLetter).ToArray()), sets.Split(' '));
    }

    [Fact]
    public void A_set_repeats_no_layout_until_it_is_used_up()
    {
        StartGame();
        GameObjectsSpawner spawner = Script<GameObjectsSpawner>();
        // After the reset the first two draws must be Easy1 and Easy2 in either order; sorting
        // removes the order. The third draw is still an Easy layout.
        spawner.ResetAllLists();
        Assert.Equal(new[] { "Easy1", "Easy2" }, new[] { Select(spawner, 1), Select(spawner, 1) }.OrderBy(name => name));
        Assert.StartsWith("Easy", Select(spawner, 1));
    }

    [Fact]
    public void The_fire_delay_falls_and_targets_speed_up_at_set_phases()
    {
        StartGame();
        GamePlayManager manager = Script<GamePlayManager>();
        List<int> fasterFire = new List<int>(), fasterTargets = new List<int>();
        // Each PhaseWon call raises the phase; a phase is recorded when the fire delay fell or the
        // target speed rose during that call.
        while (GamePlayManager.phase < 120)
        {
            float fireSec = manager.Firesec;
            int speed = Targets.speed;
            manager.PhaseWon();
            if (manager.Firesec < fireSec) fasterFire.Add(GamePlayManager.phase);
            if (Targets.speed > speed) fasterTargets.Add(GamePlayManager.phase);
        }
        Assert.Equal(new[] { 26, 36, 56, 66, 76, 90, 110 }, fasterFire);
        // After the last drop the fire delay must be 0.3, compared to four decimal places.
        Assert.Equal(0.3f, manager.Firesec, 4);
        Assert.Equal(new[] { 26, 36 }, fasterTargets);
    }

    [Fact]
    public void The_pool_hands_back_the_oldest_of_a_tag_and_ignores_unknown_tags()
    {
        StartGame();
        GameObjectsPool pool = Script<GameObjectsPool>();
        // Target and RedLarge come from prefabs, while the stranger is a bare object whose tag is
        // "Walls".
        GameObject first = FromPrefab("Target", 0, 0), second = FromPrefab("Target", 0, 0), wall = FromPrefab("RedLarge", 0, 0);
        GameObject stranger = new GameObject("Stranger") { tag = "Walls" };
        foreach (GameObject returned in new[] { first, second, wall, stranger }) pool.TakeToThePool(returned);

        // Returned objects are deactivated; a Target is also shrunk to zero scale, a RedLarge
        // keeps scale 1, and the Walls object is left active.
        Assert.False(first.activeSelf || wall.activeSelf);
        Assert.Equal(Vector3.zero, first.transform.localScale);
        Assert.Equal(new Vector3(1, 1, 1), wall.transform.localScale);
        Assert.True(stranger.activeSelf);
        // Objects of one tag come back in the order they were returned; null means that tag is
        // empty or was never pooled.
        Assert.Same(first, pool.CheckPool("Target"));
        Assert.Same(second, pool.CheckPool("Target"));
        Assert.Null(pool.CheckPool("Target"));
        Assert.Same(wall, pool.CheckPool("RedLarge"));
        Assert.Null(pool.CheckPool("Walls"));
    }

    [Fact]
    public void Achievements_are_reported_at_their_scores()
    {
        StartGame();
        List<int> reportedAt = new List<int>();
        // The loop assumes each TargetPoints call adds 10 points, so score tracks the running
        // total; a score is recorded when the achievement count grows.
        for (int score = 10; score <= 1600; score += 10)
        {
            int before = PlayGamesPlatform.Instance.achievements.Count;
            ScoreMaster.instance.TargetPoints();
            if (PlayGamesPlatform.Instance.achievements.Count > before) reportedAt.Add(score);
        }
        Assert.Equal(new[] { 10, 50, 100, 250, 500, 750, 1000, 1250, 1500 }, reportedAt);
    }

    [Fact]
    public void The_ad_also_shows_after_two_minutes_of_play()
    {
        StartGame();
        // Two minutes of play and then a loss must show the ad and reset loseStreak to 0.
        Run("wait 120", "touch Ball LoseCollider");
        Assert.Contains("Interstitial ad shown", Output);
        Assert.Equal(0, AddMobManager.loseStreak);
    }
}
