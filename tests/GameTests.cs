/*
 * Drives the game through Game.Run commands, as a user of the example would, and at times through
 * Engine.Frame or static fields directly. It then checks the scene's objects, the last frame's GUI
 * records, PersonShootingController's static state and the stored table. The constructor resets
 * that state before Game.Start because the fields, the prefs and the engine all outlive a single
 * test. Most commands end in two frames, so a level change asked for during a command has already
 * loaded and been drawn when the command returns.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>What the game does, driven as a user drives the example: typed name, clicks, keys, axes,
/// collisions and leaving the view. Each test starts the game afresh with an empty table.</summary>
public class GameTests
{
    public GameTests()
    {
        // These statics belong to the game's script class, not the engine, so Engine.Start leaves
        // them as the last test left them.
        PersonShootingController.score = PersonShootingController.highscore = 0;
        PersonShootingController.playername = null;
        Table(new int[0]);
        Game.Start();
    }

    /// <summary>
    /// Scores and names are stored under separate keys, each with its own length, and are paired by
    /// index.
    /// </summary>
    private static void Table(int[] scores, params string[] names)
    {
        PlayerPrefsX.SetIntArray("Scores", scores);
        PlayerPrefsX.SetStringArray("playerNames", names);
    }

    private static void Run(params string[] commands)
    {
        foreach (var command in commands)
            Game.Run(command);
    }

    /// <summary>
    /// Runs two commands of two frames each: the name typed into the menu's text field, then the
    /// Play Game button, which loads level 1.
    /// </summary>
    private static void Play(string name = "Ann") => Run("type " + name, "click Play Game");

    private static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

    private static T Get<T>(string name) where T : Component => (T)Find(name).GetComponent(typeof(T));

    private static string Gui => string.Join("\n", GUI.drawn);

    /// <summary>The texts of the labels drawn after the high-score heading: score, name, score, name...</summary>
    private static IEnumerable<string> Rows =>
        GUI.drawn.Where(d => d.StartsWith("label")).Select(d => d.Split('"')[1]).SkipWhile(t => !t.StartsWith("High")).Skip(1);

    [Fact]
    public void MenuCutsTheNameShowsTheTableAndPlayGameRegistersTheName()
    {
        Table(new[] { 3, 9 }, "Bob", "Cid");
        // 45 characters are typed, and the text field keeps the first 40.
        Run("type " + new string('a', 45));
        Assert.Contains($"text field \"{new string('a', 40)}\"", Gui);
        Assert.Equal(new[] { " 9", " Cid", " 3", " Bob" }, Rows);
        Run("click Play Game");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(new[] { "Bob", "Cid", new string('a', 40) }, PlayerPrefsX.GetStringArray("playerNames"));
        Assert.Equal(new[] { 3, 9, 0 }, PlayerPrefsX.GetIntArray("Scores"));
    }

    [Theory]
    [InlineData(0)]
    [InlineData(4)]
    public void HighScoreTablesSortHighToLowKeepingNamesWithScoresAndTiesInStoredOrder(int level)
    {
        Table(new[] { 1, 5, 5, 2 }, "a", "b", "c", "d");
        // The load waits until the end of the first frame, and the second frame draws the new
        // scene's table, which is why the wait is 0.04 s.
        Application.LoadLevel(level);
        Run("wait 0.04");
        Assert.Equal(new[] { " 5", " b", " 5", " c", " 2", " d", " 1", " a" }, Rows);
    }

    [Fact]
    public void LoadScoreGivesAKnownNameItsHighScoreWithoutAddingIt()
    {
        Table(new[] { 6, 4 }, "Bob", "Ann");
        // Bob is in the table, so highscore is read from his stored 6 and nothing is appended.
        Play("Bob");
        Assert.Equal(6, PersonShootingController.highscore);
        Assert.Equal(new[] { "Bob", "Ann" }, PlayerPrefsX.GetStringArray("playerNames"));
        PersonShootingController.playername = "Dan";
        PersonShootingController.loadScore();
        Assert.Equal(0, PersonShootingController.highscore);
        Assert.Equal(new[] { "Bob", "Ann", "Dan" }, PlayerPrefsX.GetStringArray("playerNames"));
    }

    [Fact]
    public void SaveScoreStoresOnlyAScoreAtLeastTheHighScoreForEveryEntryOfTheName()
    {
        Table(new[] { 4, 1, 4 }, "Ann", "Bob", "Ann");
        PersonShootingController.playername = "Ann";
        PersonShootingController.highscore = 7;
        // 6 is below the high score of 7, so nothing is stored. 7 equals it and is written to both
        // of Ann's entries.
        PersonShootingController.score = 6;
        PersonShootingController.saveScore();
        Assert.Equal(new[] { 4, 1, 4 }, PlayerPrefsX.GetIntArray("Scores"));
        PersonShootingController.score = 7;
        PersonShootingController.saveScore();
        Assert.Equal(new[] { 7, 1, 7 }, PlayerPrefsX.GetIntArray("Scores"));
    }

    [Fact]
    public void SpaceBuildsForceAndTheEleventhReleaseMovesOnOneLevel()
    {
        Play();
        Run("hold space 1");
        // 2.1 game seconds held at 1 a second, times 1000, along the player's up
        Assert.Equal(2100f, Get<Rigidbody>("Canonball(Clone)").force.y, 0);
        // Nine more short presses make ten shots on level 1. The eleventh release loads level 2
        // and resets the count.
        for (int release = 2; release <= 10; release++)
            Run("hold space 0.02");
        Assert.Equal(10, PersonShootingController.attemptnumber);
        Assert.Equal(1, Application.loadedLevel);
        Run("hold space 0.02");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(0, PersonShootingController.attemptnumber);
    }

    [Fact]
    public void HorizontalAxisWalksThePlayerPushedBackPastFiveAndMinusThirteen()
    {
        Play();
        var player = Find("Player").transform;
        // The axis is held for 10 frames and dropped before the two closing frames. The expected
        // -1.9 is 2.1 units right of the start at -4.
        Run("axis Horizontal 1 0.2");
        Assert.Equal(-1.9f, player.position.x, 2);
        Run("axis Horizontal 1 3");
        Assert.InRange(player.position.x, 4.5f, 5.5f);
        Run("axis Horizontal -1 5");
        Assert.InRange(player.position.x, -13.5f, -12.5f);
    }

    [Fact]
    public void VerticalAxisAimsWithinAboutTenDegreesAndTurnsTheShot()
    {
        Play();
        var player = Find("Player").transform;
        Run("axis Vertical 1 1");
        Assert.InRange(player.eulerAngles.z, 9, 10);
        Run("hold space 0.2");
        // Rotating the upward force by a positive z angle gives x = -sin(angle), about -0.16 of
        // the force at 9.5 degrees.
        Assert.True(Get<Rigidbody>("Canonball(Clone)").force.x < 0);
        Run("axis Vertical -1 2");
        Assert.InRange(player.eulerAngles.z, 350, 351);
        // Faster than a degree a frame, the turn steps over 10 and 350 and is held all the same.
        Get<PivotController>("Player").rotationSpeed = 100;
        Run("axis Vertical 1 1");
        Assert.InRange(player.eulerAngles.z, 9, 10);
        Run("axis Vertical -1 1");
        Assert.InRange(player.eulerAngles.z, 350, 351);
    }

    [Theory]
    [InlineData(1, "RGBA(1, 1, 1, 1)")]
    [InlineData(2, "RGBA(1, 0, 0, 1)")]
    [InlineData(3, "RGBA(0, 0, 1, 1)")]
    public void HudShowsForceScoreHighScoreNameAndAttemptsInTheLevelsColour(int level, string colour)
    {
        Play();
        PersonShootingController.score = 4;
        Application.LoadLevel(level);
        // The key is added directly and never released, so force builds for 50 frames with no
        // shot. Engine.Start in the next test clears the key.
        Input.keys.Add("space");
        Run("wait 1");
        var force = Get<PersonShootingController>("Player").amountofForce;
        Assert.True(force > 2);
        // The HUD records are picked out by the level's colour at their end and compared in
        // drawing order.
        var hud = GUI.drawn.Where(d => d.EndsWith(colour)).Select(d => d.Split('"')[1]).Take(5);
        Assert.Equal(new[] { "Force: " + force, "Score: 4", "High Score: 0", "Player Name: Ann", "Attempts: 0/10" }, hud);
    }

    [Fact]
    public void SphereOnANetScoresOnePowerUpTwoTakingAPivotIfOneIsLeftFloorNothing()
    {
        Play();
        // An extra power-up with no pivot left once the first power-up takes one.
        new GameObject("SecondPowerUp") { tag = "powerup" };
        Run("wait 1.5", "hit Floor Sphere(Clone)");
        Assert.NotNull(Find("Sphere(Clone)"));
        Run("hit Net Sphere(Clone)");
        Assert.Equal(1, PersonShootingController.score);
        Assert.Null(Find("Sphere(Clone)"));
        // Each power-up scores 2. The first removes the pivot, and the second still scores with
        // none left.
        Run("hit SideNet PowerUp");
        Assert.Equal(3, PersonShootingController.score);
        Assert.Null(Find("PowerUp"));
        Assert.Null(Find("PowerUpPivot"));
        Run("hit Net SecondPowerUp");
        Assert.Equal(5, PersonShootingController.score);
        Assert.Null(Find("SecondPowerUp"));
    }

    [Fact]
    public void NetsBounceBetweenTheirTurningPointsChangeMaterialAndPlayTheClipOnASphere()
    {
        Play();
        Run("wait 1.5", "hit Net Sphere(Clone)");
        Assert.Equal("Test", Get<Animation>("Net").playing);
        // The bounds start at 0 and at the side net's start x of 8, so only movement widens them.
        float top = 0, bottom = 0, left = 8, right = 8;
        for (int frame = 0; frame < 600; frame++)
        {
            Engine.Frame();
            var net = Find("Net").transform.position;
            var side = Find("SideNet").transform.position;
            (top, bottom) = (System.Math.Max(top, net.y), System.Math.Min(bottom, net.y));
            (left, right) = (System.Math.Min(left, side.x), System.Math.Max(right, side.x));
            // Near y 0 the material may be switching, so only frames clearly above or below are
            // checked.
            if (System.Math.Abs(net.y) > 0.1f)
                Assert.Equal(net.y > 0 ? "NetUpMaterial" : "NetDownMaterial", Get<Renderer>("Net").sharedMaterial.name);
            if (System.Math.Abs(side.y) > 0.1f)
                Assert.Equal(side.y > 0 ? "NetUpMaterial" : "NetDownMaterial", Get<Renderer>("SideNet").sharedMaterial.name);
        }
        Assert.InRange(top, 4, 4.1f);
        Assert.InRange(bottom, -7.1f, -7);
        Assert.InRange(left, 4.89f, 5.01f);
        Assert.InRange(right, 12, 12.1f);
    }

    [Fact]
    public void SpheresFallInEveryDelayAtARandomXUpToMaxSpheres()
    {
        Play();
        Run("wait 1.5");
        var sphere = Find("Sphere(Clone)");
        Assert.Single(GameObject.FindGameObjectsWithTag("sphere"));
        // The camera's view spans about -13.3 to 13.3 in x.
        Assert.InRange(sphere.transform.position.x, -13, 13);
        Assert.InRange(((Rigidbody)sphere.GetComponent(typeof(Rigidbody))).drag, 3, 9);
        Assert.Contains("Number of spheres: 1/5", Gui);
        Run("wait 10");
        Assert.Equal(5, GameObject.FindGameObjectsWithTag("sphere").Length);
    }

    [Fact]
    public void HorizontalAxisMovesTheBasket()
    {
        Play();
        Run("axis Horizontal -1 0.2");
        Assert.Equal(-2.1f, Find("Basket").transform.position.x, 2);
    }

    [Fact]
    public void EachHitTogglesTheSticksMaterialCountsAndPushesAPlayerBack()
    {
        Play();
        var count = PersonShootingController.hittingobject;
        Run("hit Stick Player");
        Assert.Equal("BasketballStickMaterial", Get<Renderer>("Stick").sharedMaterial.name);
        // The Player is pushed from -4 to -5. The Target hit moves nothing and only toggles the
        // material back.
        Assert.Equal(-5, Find("Player").transform.position.x);
        Run("hit Stick Target");
        Assert.Equal("StickMaterial", Get<Renderer>("Stick").sharedMaterial.name);
        Assert.Equal(-5, Find("Player").transform.position.x);
        Assert.Equal(count - 2, PersonShootingController.hittingobject);
    }

    [Fact]
    public void CanonballOnATargetRemovesBothAndPlacesANewTargetAndGoesWhenOutOfView()
    {
        Play();
        Run("hold space 0.1", "hit Canonball(Clone) Net");
        Assert.NotNull(Find("Canonball(Clone)"));
        Run("hit Canonball(Clone) Target");
        Assert.Null(Find("Canonball(Clone)"));
        Assert.Null(Find("Target"));
        var target = Find("Target(Clone)").transform.position;
        Assert.InRange(target.x, -5, 4);
        Assert.InRange(target.y, 0, 5);
        Run("hold space 0.1", "out Canonball(Clone)");
        Assert.Null(Find("Canonball(Clone)"));
    }

    [Fact]
    public void GameTimeRunsFasterShowsAndStopsAtThirtySecondsOfTheLevel()
    {
        // 2000 frames pass on the menu first, so the timer must count from the level's load, not
        // from Time.time.
        Run("wait 40");
        Play();
        var timer = Get<timingScript>("Timer");
        Run("wait 1");
        Assert.Equal(2.1f, timer.gameDuration, 2);
        Assert.Contains("Time in seconds: " + timer.gameDuration, Gui);
        Run("wait 20");
        Assert.InRange(timer.gameDuration, 30, 30.05f);
        Run("wait 1");
        Assert.InRange(timer.gameDuration, 30, 30.05f);
    }

    [Fact]
    public void LevelStartsUnderAFadingOverlayRemovedAfterFadeTime()
    {
        Play();
        // The click frame loads the level at its end and one more frame follows, so the load was
        // one 0.02 s frame ago.
        var loaded = Time.time - 0.02f;
        Assert.Contains("texture \"Blank\" at (0, 0, 800, 600) in RGBA(1, 1, 1, 2.94)", Gui);
        Run("wait 0.5");
        Assert.Contains("texture \"Blank\" at (0, 0, 800, 600) in RGBA(1, 1, 1, 0)", Gui);
        while (Find("Fade") != null)
            Engine.Frame();
        Assert.InRange(Time.time - loaded, 2, 2.05f);
    }

    [Fact]
    public void EndScreenSavesTheScoreAndRestartGoesBackToTheMenuThatKeepsIt()
    {
        Table(new[] { 1 }, "Bob");
        Play();
        Run("hit Net PowerUp");
        // 11 releases a level for levels 1 to 3 make 33, which leads to the end screen, level 4.
        for (int release = 0; release < 33; release++)
            Run("hold space 0.02");
        Assert.Equal(4, Application.loadedLevel);
        // Ann's 2 from the power-up hit is stored in the entry that Play appended.
        Assert.Equal(new[] { 1, 2 }, PlayerPrefsX.GetIntArray("Scores"));
        Assert.Equal(new[] { " 2", " Ann", " 1", " Bob" }, Rows);
        // Restart returns to the menu and clears the name and score, while the stored table stays.
        Run("click Restart Game");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Null(PersonShootingController.playername);
        Assert.Equal(0, PersonShootingController.score);
        Assert.Equal(new[] { " 2", " Ann", " 1", " Bob" }, Rows);
    }
}
