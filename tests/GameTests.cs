/*
 * Each fact builds a fresh game through GameTest's helpers, drives it with Host commands (click,
 * tap, drag, touch between two named objects, wait for seconds) and then reads the scene back by
 * object name to check texts, positions, animator triggers, static counters and printed output.
 * Time moves only through "wait" commands or direct Engine.Frame calls, so asserts placed between
 * waits see timed effects part way through. Some tests write static or script fields directly,
 * such as GamePlayManager.phase or Firesec, to reach a state quickly and then check that losing
 * resets it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : GameTest
{
    /// <summary>
    /// The two places the first target may appear. Assert.Contains accepts either one; at 555 they
    /// are compared after taking off the camera's height, so they hold relative to the view.
    /// </summary>
    static readonly Vector3[] easyFirstSteps = { new Vector3(0, 0, 0), new Vector3(-2, 1, 0) };

    [Fact]
    public void The_first_game_shows_the_tutorial_once_and_places_the_first_step()
    {
        // Host.Start is called here without StartGame, so the tutorial flag is never cleared and
        // this run is a true first launch.
        Host.Start();
        Run("click MenuManager.PlayButton");
        Assert.True(Named("TutorialPanel").activeSelf);
        Assert.False(Named("TouchPanel").activeSelf);
        Assert.Equal("0", Text("Score"));
        Assert.Contains(PlacedTarget().transform.position, easyFirstSteps);

        // Reloading the Game scene after leaving the tutorial shows the touch panel and not the
        // tutorial, which is what makes the tutorial appear only once.
        Run("click TutorialPanel.ExitPanel", "click LevelManager.LoadLevel Game");
        Assert.False(Named("TutorialPanel").activeSelf);
        Assert.True(Named("TouchPanel").activeSelf);
    }

    [Fact]
    public void A_tap_starts_the_arrow_a_drag_aims_it_and_the_ball_fires_along_it()
    {
        StartGame();
        Run("tap", "drag 300 1500");
        Assert.Equal("Play", Get<Animator>("Arrow").lastTrigger);
        Vector3 toFinger = Camera.main.ScreenToWorldPoint(new Vector3(300, 1500, 0)) - Named("Ball").transform.position;
        Vector3 toTip = Named("ArrowImage").transform.position - Named("Ball").transform.position;
        Assert.Equal(Math.Atan2(toFinger.y, toFinger.x), Math.Atan2(toTip.y, toTip.x), 3);
        // A vertical velocity of zero shows the ball has not been fired while the arrow is still
        // aiming.
        Assert.Equal(0, Get<Rigidbody2D>("Ball").velocity.y);

        Run("wait 1");
        Vector2 velocity = Get<Rigidbody2D>("Ball").velocity;
        Assert.Equal(12, Math.Sqrt(velocity.x * velocity.x + velocity.y * velocity.y), 3);
        Assert.Equal(Math.Atan2(toTip.y, toTip.x), Math.Atan2(velocity.y, velocity.x), 3);
        Assert.False(Named("Arrow").activeSelf);
    }

    [Fact]
    public void A_target_hit_scores_parks_the_ball_places_the_next_step_and_pools_the_target()
    {
        StartGame();
        Run("touch Ball Walls");
        GameObject target = PlacedTarget();
        Run("touch Ball Target", "wait 0.1");

        Assert.Equal("10", Text("Score"));
        // Color32 bytes become floats by dividing by 255: for example, 241 gives about 0.945.
        Assert.Equal((Color)new Color32(241, 66, 58, 255), Get<Text>("Score").color);
        Assert.Equal(new Vector3(target.transform.position.x, target.transform.position.y, -1), Named("Ball").transform.position);
        Assert.NotSame(target, PlacedTarget());
        Assert.Equal(WallManager.States.wallGreen, WallManager.wallState);
        Assert.Equal("GreenWall", Host.Find("Walls").GetComponent<SpriteRenderer>().sprite.name);
        // After 0.1 s the target is still active. After one more second it is pooled, which means
        // inactive and scaled to zero.
        Assert.True(target.activeSelf);

        Run("wait 1");
        Assert.False(target.activeSelf);
        Assert.Equal(Vector3.zero, target.transform.localScale);
    }

    [Fact]
    public void A_cleared_layout_wins_the_phase_pans_the_camera_and_reuses_what_was_pooled()
    {
        StartGame();
        GameObject firstTarget = PlacedTarget();
        Transform camera = Camera.main.transform;
        HitTarget();
        // The second hit clears the layout. Half a second in, the camera is still panning
        // (strictly between its old and new heights) and TopCollider is off. At one second the
        // camera settles at the ball's height plus 6.
        Run("touch Ball " + PlacedTarget().tag, "wait 0.5");
        Assert.Equal(2, GamePlayManager.phase);
        Assert.False(Named("TopCollider").activeSelf);
        Assert.InRange(camera.position.y, 0.1f, Named("Ball").transform.position.y + 5.9f);

        Run("wait 0.5");
        Assert.Equal(Named("Ball").transform.position.y + 6, camera.position.y, 3);
        Assert.True(Named("TopCollider").activeSelf && Named("Arrow").activeSelf);
        // The first target comes back as the same object, taken from the pool and not made again.
        Assert.Same(firstTarget, PlacedTarget());
        Assert.Contains(PlacedTarget().transform.position - new Vector3(0, camera.position.y, 0), easyFirstSteps);
        Assert.Contains(Engine.Objects, o => o.tag == "GamePlayTool" && o.activeInHierarchy && o.transform.position.y == 19.2f);

        GameObject firstSection = Host.Find("GamePlayTool");
        // A pooled section is deactivated. Playing through phase 2 brings it back, placed at 38.4,
        // which is one 19.2 step above the section at 19.2.
        Run("touch GameplayPool GamePlayTool");
        Assert.False(firstSection.activeSelf);
        while (GamePlayManager.phase == 2) HitTarget();
        Assert.True(firstSection.activeSelf);
        Assert.Equal(38.4f, firstSection.transform.position.y, 3);
    }

    [Fact]
    public void Walls_lose_on_the_second_touch_red_obstacles_and_the_lose_collider_at_once()
    {
        StartGame();
        // The first wall touch only swaps the sprite to RedWall with no animator trigger. The
        // second touch triggers Lose.
        Run("touch Ball Walls");
        Assert.Equal("RedWall", Host.Find("Walls").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Null(Get<Animator>("Ball").lastTrigger);
        Run("touch Ball Walls");
        Assert.Equal("Lose", Get<Animator>("Ball").lastTrigger);

        // The scene is reloaded for each case. A green obstacle only plays the HitWall clip, while
        // a red obstacle or the lose collider loses on the first touch.
        foreach (string loser in new[] { "RedSmall", "LoseCollider" })
        {
            Run("click LevelManager.LoadLevel Game");
            FromPrefab("GreenSmall", 0, 0);
            FromPrefab("RedSmall", 0, 2);
            Run("touch Ball GreenSmall");
            Assert.Null(Get<Animator>("Ball").lastTrigger);
            Assert.Equal("HitWall", Get<AudioSource>("GamePlayAudio").clip.name);
            Run("touch Ball " + loser);
            Assert.Equal("Lose", Get<Animator>("Ball").lastTrigger);
        }
    }

    [Fact]
    public void Losing_shakes_the_camera_resets_the_phase_saves_the_best_and_opens_the_panel()
    {
        StartGame();
        HitTarget();
        GamePlayManager.phase = 5;
        Script<GamePlayManager>().Firesec = 0.5f;
        Vector3 cameraPlace = Camera.main.transform.position;

        // The timings add up as follows. At 0.4 s the shake is still moving the camera, and at 0.5
        // s the camera is back. At 0.85 s the panel is still hidden, and by 0.95 s it is open.
        Run("touch Ball LoseCollider", "wait 0.4");
        Assert.Equal("Lose", Get<Animator>("Ball").lastTrigger);
        Assert.False(Get<CircleCollider2D>("Ball").enabled);
        Assert.NotEqual(cameraPlace, Camera.main.transform.position);
        Assert.Equal(1, GamePlayManager.phase);
        Assert.Equal(1, Script<GamePlayManager>().Firesec);
        Assert.Equal(10, PlayerPrefsManager.GetHighScore());
        // PlayGamesPlatform keeps the best score for each board, so the single 10 reported lands
        // under this key.
        Assert.Equal(10, PlayGamesPlatform.Instance.bestScores["YOUR_LEADERBOARD_ID"]);

        Run("wait 0.1");
        Assert.Equal(cameraPlace, Camera.main.transform.position);
        Run("wait 0.35");
        Assert.False(Named("LosePanel").activeSelf);
        Run("wait 0.1");
        Assert.True(Named("LosePanel").activeSelf);
        Assert.Equal("Open", Get<Animator>("LosePanel").lastTrigger);
        Assert.Equal(new[] { "10", "10" }, new[] { "BestScore", "LoseScore" }.Select(Text));
    }

    [Fact]
    public void The_third_loss_shows_an_interstitial_ad_and_zeroes_the_counters()
    {
        StartGame();
        // Before each loss the loop checks that no ad has been printed yet, so the ad can only
        // come with the third loss. After it, both counters are back near zero.
        for (int loss = 1; loss <= 3; loss++)
        {
            Assert.DoesNotContain("Interstitial ad shown", Output);
            Run("click LevelManager.LoadLevel Game", "touch Ball LoseCollider");
        }
        Assert.Contains("Interstitial ad shown", Output);
        Assert.Equal(0, AddMobManager.loseStreak);
        Assert.InRange(AddMobManager.gameTime, 0, 0.05f);
    }

    [Fact]
    public void Moving_targets_go_between_their_bounds_and_the_arrow_turns_on_the_top_collider()
    {
        StartGame();
        Transform sideways = FromPrefab("movTarget", 0, 2).transform, upDown = FromPrefab("vertTarget", 0, 1).transform;
        List<Vector3> sidewaysPath = new List<Vector3>(), upDownPath = new List<Vector3>();
        for (int frame = 0; frame < 300; frame++)
        {
            Engine.Frame();
            sidewaysPath.Add(sideways.position);
            upDownPath.Add(upDown.position);
        }
        // The first frame moves the sideways target left by speed × Step. Over 300 frames both
        // targets reach their bounds to within one decimal: x from −3 to 3 and y from −1 to 3.
        Assert.Equal(-Targets.speed * Engine.Step, sidewaysPath[1].x - sidewaysPath[0].x, 4);
        Assert.Equal(-3, sidewaysPath.Min(p => p.x), 1);
        Assert.Equal(3, sidewaysPath.Max(p => p.x), 1);
        Assert.Equal(-1, upDownPath.Min(p => p.y), 1);
        Assert.Equal(3, upDownPath.Max(p => p.y), 1);

        Run("touch Arrow TopCollider");
        // When the arrow touches the top collider, it is turned to a z angle of 180 degrees.
        Assert.Equal(180, Named("Arrow").transform.eulerAngles.z);
    }

    [Fact]
    public void Backgrounds_alternate_and_the_fade_panel_clears_then_hides()
    {
        StartGame();
        // The fade alpha starts near 1, is about half after 0.5 s, and the panel is hidden by 1 s.
        Assert.InRange(Get<Image>("FadePanel").color.a, 0.9f, 1);
        Run("wait 0.5");
        Assert.InRange(Get<Image>("FadePanel").color.a, 0.4f, 0.6f);
        Run("wait 0.5");
        Assert.False(Named("FadePanel").activeSelf);

        // A section's background is the sprite on its third child (index 2).
        Func<GameObject, string> background = section => section.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite.name;
        GameObject first = FromPrefab("Section", 0, 0);
        Run("wait 0");
        GameObject second = FromPrefab("Section", 0, 0);
        Run("wait 0");
        Assert.NotEqual(background(first), background(second));
        first.SetActive(false);
        first.SetActive(true);
        // The two sections still differ after the first one is disabled and enabled again.
        Assert.NotEqual(background(second), background(first));
    }
}
