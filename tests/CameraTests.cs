/*
 * xUnit tests that build small scenes in the stub World, step it in fixed steps and check what the
 * camera scripts do: how fast and where the camera scrolls, where it stops at level markers, the
 * game over fade and the return to the menu, bug spawning while the camera holds, and scenery and
 * warnings that follow the camera. Speeds are checked against moveSpeed × 0.02 units a second,
 * with 0.02 s per step.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The scrolling camera, its level markers, and the game over when the player falls behind.</summary>
public class CameraTests : WorldTest
{
    /// <summary>A camera body driven by CameraMovement at moveSpeed × 0.02 units a second.</summary>
    static CameraMovement Scroller(string name, float moveSpeed)
    {
        // Creates a GameManager only when none exists, so the two scrollers in the level three
        // test share one.
        if (!GameObject.Find("GameManager")) Make("GameManager");
        var scroll = Make(name, typeof(Rigidbody2D)).AddComponent<CameraMovement>();
        scroll.moveSpeed = moveSpeed;
        return scroll;
    }

    static Vector2 Velocity(Component c) => c.GetComponent<Rigidbody2D>().velocity;

    static GameOver Shown<T>(string name, Transform screen) where T : Graphic
    {
        var part = Make<T>(name);
        // Starts fully transparent, so the alpha checks later measure only the fading done by the
        // attached GameOver.
        part.color = new Color(1, 1, 1, 0);
        part.transform.parent = screen;
        return part.gameObject.AddComponent<GameOver>();
    }

    [Fact]
    public void ThePlayerLeftBehindByTheScrollEndsTheRunAndTheMenuLoads()
    {
        var player = Player();
        var scroll = Camera().AddComponent<CameraMovement>();
        scroll.transform.position = new Vector3(2, 0);
        scroll.gameObject.AddComponent<EdgeCollider2D>().points = new[] { new Vector2(-3, -5), new Vector2(-3, 5) };
        scroll.moveSpeed = 100;
        scroll.levelTwelveFirstObject = Marker(0);
        scroll.levelTwelveBossBattleStop = Marker(50);
        var screen = Make("GameOverScreen");
        var black = Shown<Image>("BlackScreen", screen.transform);
        var game = Shown<Text>("Game", screen.transform);
        game.fadeInTimer = 40;
        screen.SetActive(false);
        scroll.gameOverScreen = screen;

        World.Step(10);
        // moveSpeed 100 gives 100 × 0.02 = 2 units a second; 10 steps of 0.02 s are 0.2 s, so the
        // camera moves from x 2 by 0.4 to 2.4.
        Assert.Equal(2.4f, scroll.transform.position.x, 3);
        Assert.False(screen.activeSelf);
        StepUntil(() => screen.activeSelf, "the game over screen", 300);
        Assert.Equal(0.3f, Time.timeScale);
        // A destroyed Object reads as false, so this checks that the player still exists once the
        // game over screen shows.
        Assert.True(player);

        World.Step(40);
        Assert.True(game.GetComponent<Text>().color.a > 0.8f);
        Assert.True(black.GetComponent<Image>().color.a > 0.8f);
        World.Step(60);
        Assert.True(game.GetComponent<Text>().color.a < 0.2f);
        // Scene loads happen only at the end of a step, and this one comes after the fade, so no
        // scene has loaded yet.
        Assert.Null(World.SceneName);
        World.Step(20);
        Assert.Equal("main_menu", World.SceneName);
    }

    [Fact]
    public void LevelOnesMarkersTurnTheCameraAndStartTheFights()
    {
        var gm = Manager<GameManagerLevelOne>();
        Player(-20, -20);
        Make("LeaveLevel");
        var wizard = Make<BossWizard>("BaldWizGlow");
        // The wizard and the damage spots start disabled so the test can watch their flags change
        // as the camera reaches its markers.
        wizard.enabled = false;
        var damageSpots = Make<HurtBoss>("DamageSpots");
        damageSpots.enabled = false;
        damageSpots.intro = true;
        var scroll = Scroller("Main Camera", 500);
        scroll.firstObject = Marker(0);
        scroll.firstSpot = Marker(1).transform;
        scroll.secondObject = Marker(0);
        scroll.secondSpot = Marker(0, 1).transform;
        scroll.thirdObject = Marker(0);
        scroll.thirdSpot = Marker(0, 0).transform;
        scroll.battleObject = Marker(0);
        scroll.bossBattle = Marker(2).transform;
        scroll.EndObject = Marker(0);
        scroll.bossEndSpot = Marker(3).transform;

        StepUntil(() => gm.levelStarted, "the level to start", 300);
        // moveSpeed 500 gives 500 × 0.02 = 10 units a second, here straight up.
        Assert.Equal(new Vector2(0, 10), Velocity(scroll));
        // The first spot is at x 1, and one step at 10 units a second covers 0.2, so the range
        // allows up to one step past it.
        Assert.InRange(scroll.transform.position.x, 1f, 1.21f);
        StepUntil(() => wizard.spawnFirstRight, "the wizard's first spawns", 300);
        Assert.Equal(new Vector2(10, 0), Velocity(scroll));
        // The third spot is at y 0; the range again allows one step of 0.2 past it.
        Assert.InRange(scroll.transform.position.y, -0.21f, 0.01f);
        Assert.False(wizard.firstStage);
        StepUntil(() => wizard.firstStage, "the wizard's first stage", 300);
        Assert.True(wizard.move);
        Assert.False(damageSpots.intro);
        // EndObject reads as false once it is destroyed, so this waits until the camera has
        // reached its end marker.
        StepUntil(() => !scroll.EndObject, "the camera at the boss's end spot", 300);
        Assert.False(damageSpots.intro);
        World.Step(5);
        Assert.Equal(Vector2.zero, Velocity(scroll));
        Assert.InRange(scroll.transform.position.x, 3f, 3.2f);
    }

    [Fact]
    public void LevelTwoWarnsHoldsWhileBugsCrawlInThenMovesOn()
    {
        var scroll = Scroller("Main Camera", 500);
        scroll.levelTwoFirstObject = Marker(0);
        scroll.levelTwoFirstSpot = Marker(1).transform;
        scroll.levelTwoFirstStop = Marker(5);
        scroll.alertBox = Make("AlertBox");
        scroll.spawner = Make("Spawner");
        scroll.alertBox.SetActive(false);
        scroll.spawner.SetActive(false);
        var bugs = scroll.spawnerBugs = Make<SpawnerBugs>("SpawnerBugs");
        bugs.cameraGO = scroll.gameObject;
        // All three bug kinds share one prefab, so every spawn is named "Bug(Clone)" and one count
        // covers them all.
        bugs.spiderBugsDown = bugs.spiderBugsGoL = bugs.spiderBugsGoR = World.Prefab("Bug");

        StepUntil(() => scroll.alertBox.activeSelf, "the alert box", 300);
        Assert.InRange(scroll.transform.position.x, 3f, 5f);
        Assert.True(scroll.spawner.activeSelf);
        StepUntil(() => Velocity(scroll) == Vector2.zero, "the camera to stop", 300);
        float stop = scroll.transform.position.x;
        World.Step(200);
        // No bug clones have appeared yet, 200 steps after the camera stopped.
        Assert.Equal(0, Count("Bug(Clone)"));
        World.Step(100);
        Assert.True(Count("Bug(Clone)") > 0);
        // The camera stays at its stop while the bugs crawl in.
        Assert.Equal(stop, scroll.transform.position.x);

        World.Step(1200);
        Assert.True(scroll.transform.position.x > stop);
        int bugsSeen = Count("Bug(Clone)");
        World.Step(100);
        // Once the camera moves on, 100 more steps bring no new bugs.
        Assert.Equal(bugsSeen, Count("Bug(Clone)"));
    }

    [Fact]
    public void LevelThreeScrollsOnlyWhileTheDeathBatLivesAndElevenStopsForTheBoss()
    {
        var deathBat = Make("DeathBat");
        var three = Scroller("CameraThree", 100);
        three.levelThreeFirstObject = Marker(0);
        var eleven = Scroller("CameraEleven", 100);
        eleven.levelElevenFirstObject = Marker(0);
        eleven.levelElevenBossBattleStop = Marker(0.5f);
        World.Step(5);
        // Both cameras scroll at 100 × 0.02 = 2 units a second while the DeathBat exists.
        Assert.Equal(new Vector2(2, 0), Velocity(three));
        Assert.Equal(new Vector2(2, 0), Velocity(eleven));

        // Destroy takes effect at the end of the next step, after which both cameras stop.
        UnityEngine.Object.Destroy(deathBat);
        World.Step(30);
        Assert.Equal(Vector2.zero, Velocity(three));
        Assert.Equal(Vector2.zero, Velocity(eleven));
        // The boss stop is at x 0.5; one step at 2 units a second covers 0.04, so the range covers
        // that overshoot.
        Assert.InRange(eleven.transform.position.x, 0.5f, 0.6f);
    }

    [Fact]
    public void WarningsAndSceneryMoveWithTheCameraAndTheWaterWarningSplashesOnce()
    {
        var cam = Camera(2);
        var cloud = Make("Cloud", typeof(Rigidbody2D), typeof(FollowCameraX));
        GameObject Warning(string name)
        {
            var prefab = Prefab(name, "Untagged", typeof(FOLLOWCAMERASCRIPT));
            prefab.GetComponent<FOLLOWCAMERASCRIPT>().splash = World.Prefab("Splash");
            prefab.GetComponent<FOLLOWCAMERASCRIPT>().splashGameObjectTimer = 10;
            // Instantiate copies public fields, so each clone keeps its splash prefab and its
            // timer of 10.
            return UnityEngine.Object.Instantiate(prefab);
        }
        var sand = Warning("SandCloneWARNING");
        var water = Warning("WaterWARNING");
        World.Step(9);
        // With a timer of 10, no splash exists after 9 steps.
        Assert.Equal(0, Count("Splash(Clone)"));
        World.Step(30);
        // Only one splash exists after 39 steps, although both warnings were made the same way.
        Assert.Equal(1, Count("Splash(Clone)"));
        // The sand warning stays at x 0, while the cloud and the water warning follow the camera
        // on x.
        Assert.Equal(0, sand.transform.position.x);
        Assert.Equal(cam.transform.position.x, cloud.transform.position.x, 3);
        Assert.Equal(cam.transform.position.x, water.transform.position.x, 3);
    }
}
