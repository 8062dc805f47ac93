/*
 * Level five tests: each fact builds its scene from named objects, markers and prefabs, steps the
 * world, and then asserts on clone counts, GUI values, player prefs, time scale and the loaded
 * scene. The first test runs bat waves against a moving camera. The theory runs the same chase,
 * fire and orb cycle for each of the three boss classes through dynamic and reflection. The other
 * tests check that the level ends only after all three bosses die, and cover flying rocks, the
 * fire and the boss bars. Boss and Parked find fields by names built from the colour, so each boss
 * class needs public fields named after its colour in lower case.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Level five, its waves and rocks, and its three bosses with their orbs.</summary>
public class LevelFiveTests : WorldTest
{
    [Fact]
    public void EnemiesComeUntilTheCameraPassesTheStopAndShotOnesAddKillsAndDropBlood()
    {
        var gm = Manager<GameManagerLevelFive>();
        Make("FIVE");
        Make("LevelFive");
        // Plain objects named after the three bosses are made alongside the level objects; the
        // test reads nothing from them.
        foreach (var name in new[] { "BlueBoss", "GreenBoss", "PurpleBoss" }) Make(name);
        var player = Player();
        var cam = Camera(5);
        gm.cameraRB = cam.transform;
        // The stop marker at x 40 is the same x the StepUntil below waits for, so the loop runs
        // until the camera passes the point where spawning should end.
        gm.stopSpawning = Marker(40);
        var bat = Prefab("Bat", "Enemy", typeof(Animator), typeof(BoxCollider2D), typeof(LevelFiveEnemy)).GetComponent<LevelFiveEnemy>();
        bat.health = 2;
        bat.warning = World.Prefab("Warning");
        bat.blood = World.Prefab("Blood");
        bat.powerThingBig = PowerDrop(true);
        bat.powerThingSmall = PowerDrop(false);
        bat.powerForPlayer = World.Prefab("Medalion");
        // The manager spawns copies of this prefab, which Unity names "Bat(Clone)", the name the
        // counts below look for.
        gm.newEnemyOne = bat.transform;

        // No bat may appear in the first 45 steps.
        World.Step(45);
        Assert.Equal(0, Count("Bat(Clone)"));
        int kills = 0;
        GameObject drop = null;
        // Each step every bat on screen gets one Lazer and one kill, so kills matches the score of
        // 4 only if each shot bat is gone by the next step.
        StepUntil(() => cam.transform.position.x >= 40, "the camera at x 40", 1000, () =>
        {
            World.Step();
            foreach (var one in World.FindAll("Bat(Clone)"))
            {
                Shoot("Lazer", one.transform.position);
                kills++;
            }
            // Keeps the first power drop found and stops looking once one is held.
            drop = drop ?? Drop();
        });
        Assert.Equal(4, kills);
        Assert.Equal("4", gm.myScoreGUI.text);
        Assert.Equal(4, Count("Blood(Clone)"));
        // Another 150 steps with no bats left shows that spawning has stopped, and not merely
        // paused between waves.
        World.Step(150);
        Assert.Equal(0, Count("Bat(Clone)"));

        // Standing on the drop collects it, which raises the blood meter and moves the points text
        // off "0".
        player.transform.position = drop.transform.position;
        World.Step(3);
        Assert.True(gm.myBloodGUI.value > 0);
        Assert.NotEqual("0", gm.myPointsGUI.text);
    }

    [Theory]
    [InlineData(typeof(BlueBoss), "Blue")]
    [InlineData(typeof(NewGreenBoss), "Green")]
    [InlineData(typeof(PurpleBoss), "Purple")]
    public void EachBossChasesAndFiresThenWaitsByItsOrbUntilTheOrbIsShot(Type type, string colour)
    {
        Camera();
        Player();
        Make("LevelFourthObject");
        // Each boss starts at y 3 with health 6, and its orb prefab is "<colour>Object", so clones
        // are counted under the name built on the next line.
        dynamic boss = Boss(type, colour, 3);
        var orb = colour + "Object(Clone)";

        // A Lazer 30 steps in leaves health at 6, and within the next 30 steps the boss has fired
        // exactly one left ball.
        World.Step(30);
        Shoot("Lazer", boss.transform.position);
        Assert.Equal(6, boss.health);
        World.Step(30);
        Assert.Equal(1, Count("BallLeft(Clone)"));

        // After 100 more steps the orb is out and the boss's "<colour>ObjectIsThere" flag shows it
        // waiting by it.
        World.Step(100);
        Assert.Equal(1, Count(orb));
        Assert.True(Parked(boss, colour));
        // PowerBlasts at the orb are retried for up to 20 steps until it is gone.
        StepUntil(() => Count(orb) == 0, "the orb shot away", 20, () => Shoot("PowerBlast", GameObject.Find(orb).transform.position));
        Assert.Equal(0, Count(orb));
        // One step after the orb goes, the boss stops waiting; within 51 more steps it fires
        // exactly one more ball, and its health is still 6.
        World.Step();
        Assert.False(Parked(boss, colour));
        int balls = Count("BallLeft(Clone)");
        World.Step(51);
        Assert.Equal(balls + 1, Count("BallLeft(Clone)"));
        Assert.Equal(6, boss.health);
    }

    [Fact]
    public void TheLevelEndsWithStageSixOnlyOnceAllThreeBossesHaveFallen()
    {
        var gm = Manager<GameManagerLevelFive>();
        gm.cameraRB = Camera().transform;
        gm.stopSpawning = Marker(-1);
        Player();
        Make("LevelFourthObject");
        // The bosses are spaced three units apart in y so that each Lazer below lands on only the
        // boss it aims at.
        dynamic blue = Boss(typeof(BlueBoss), "Blue", 3), green = Boss(typeof(NewGreenBoss), "Green", 0), purple = Boss(typeof(PurpleBoss), "Purple", -3);
        foreach (var boss in new[] { blue, green, purple }) { boss.health = 3; boss.goBackTimer = 1000; }

        World.Step(61);
        Shoot("Lazer", blue.transform.position);
        // The first boss to fall slows time to 0.3.
        Assert.Equal(0.3f, Time.timeScale);
        Shoot("Lazer", green.transform.position);
        World.Step(65);
        // With two bosses gone, StageSix is still unsaved and no scene has loaded.
        Assert.False(blue);
        Assert.False(green);
        Assert.Equal(0, PlayerPrefs.GetInt("StageSix"));
        Assert.Null(World.SceneName);

        // Only the third death saves StageSix as 1, restores the time scale to 1 and loads
        // "main_menu".
        Shoot("Lazer", purple.transform.position);
        World.Step(65);
        Assert.Equal(1, PlayerPrefs.GetInt("StageSix"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("main_menu", World.SceneName);
    }

    [Fact]
    public void ARockFliesLeftIsKnockedBackByAHitAndCrumblesAndOnesLeftBehindGo()
    {
        Make("LevelFive");
        Make("GameManager");
        Camera();
        // The rock starts at x 10 and moves left at moveSpeed -200; the second rock, at x -20,
        // starts behind the camera.
        var rock = Body("Rock", "Enemy", 10, 2).AddComponent<FlyingRocks>();
        rock.health = 6;
        rock.moveSpeed = -200;
        rock.hitSpeed = 100;
        rock.warningDis = 12;
        rock.warning = World.Prefab("RockWarning");
        rock.krumble = World.Prefab("Krumble");
        rock.powerThingBig = PowerDrop(true);
        rock.powerThingSmall = PowerDrop(false);
        rock.powerForPlayer = World.Prefab("Medalion");
        var behind = Body("Rock", "Enemy", -20, 0).AddComponent<FlyingRocks>();
        behind.warning = rock.warning;
        behind.health = 6;

        // After 50 steps both rocks have made warnings, the first at warningDis 12; the rock left
        // behind is gone and the first rock has reached x 6.
        World.Step(50);
        Assert.Equal(2, Count("RockWarning(Clone)"));
        Assert.Equal(12, GameObject.Find("RockWarning(Clone)").transform.position.x);
        Assert.False(behind);
        Assert.Equal(6, rock.transform.position.x, 3);

        // The first hit turns the rock's x velocity to 2, pushing it right; the second destroys it
        // (health 6) and leaves one Krumble.
        Shoot("Lazer", rock.transform.position);
        Assert.Equal(2, rock.GetComponent<Rigidbody2D>().velocity.x);
        Shoot("Lazer", rock.transform.position);
        Assert.False(rock);
        Assert.Equal(1, Count("Krumble(Clone)"));
    }

    [Fact]
    public void FireWakesAndGoesWithTheCameraAndEachBossBarDropsToItsPlace()
    {
        var cam = Camera(10);
        var fire = Make("Fire", typeof(Animator)).AddComponent<FireLevelFive>();
        // The fire starts at x 20 with its Animator off, ten units ahead of the camera at x 10.
        fire.transform.position = new Vector3(20, 0);
        fire.GetComponent<Animator>().enabled = false;
        fire.cTrans = cam.transform;
        var boss = Make("BlueBoss");
        var bars = new[] { "BlueBoss", "GreenBoss", "PurpleBoss" };
        // All three bars share one boss and one drop spot, marker x 5, and differ only by tag, yet
        // they settle at different heights.
        foreach (var tag in bars)
        {
            var bar = new GameObject(tag + "Bar", typeof(RectTransform)) { tag = tag }.AddComponent<MoveObject>();
            bar.levelFiveBoss = boss;
            bar.dropSpot = Marker(5);
        }

        // After 20 steps the fire is still off and every bar is still at y 0; by step 60 the fire
        // is on and the bars sit at -60, -100 and -140.
        World.Step(20);
        Assert.False(fire.GetComponent<Animator>().enabled);
        Assert.All(bars, tag => Assert.Equal(0, GameObject.Find(tag + "Bar").transform.position.y));
        World.Step(40);
        Assert.True(fire.GetComponent<Animator>().enabled);
        Assert.Equal(new[] { -60f, -100f, -140f }, Array.ConvertAll(bars, tag => GameObject.Find(tag + "Bar").transform.position.y));
        // The fire follows the camera and is destroyed within 120 more steps.
        World.Step(120);
        Assert.Null(GameObject.Find("Fire"));
    }

    /// <summary>
    /// Reads the boss's public "&lt;colour&gt;ObjectIsThere" field by reflection, for example
    /// "blueObjectIsThere"; a missing field leaves GetField with null and the call throws.
    /// </summary>
    static bool Parked(dynamic boss, string colour) =>
        (bool)boss.GetType().GetField(colour.ToLower() + "ObjectIsThere").GetValue(boss);

    /// <summary>A level-five boss named and tagged after its colour, with its orb prefab and its orb's spot.</summary>
    static MonoBehaviour Boss(Type type, string colour, float y)
    {
        // The boss object is named and tagged "<colour>Boss" and placed at x 6 and the given y.
        var go = Body(colour + "Boss", colour + "Boss", 6, y, 2);
        dynamic boss = go.AddComponent(type);
        boss.healthBar = Meter();
        boss.health = 6;
        // The chained assignment sets countDown and countDownTime both to 1000.
        boss.countDownTime = boss.countDown = 1000;
        boss.goBackTimer = 100;
        boss.fireSpot = go;
        boss.bossBallLeft = World.Prefab("BallLeft");
        boss.bossBallRight = World.Prefab("BallRight");
        boss.explosion = World.Prefab("Explosion");
        boss.explosionNew = World.Prefab("ExplosionNew");
        // Finds the orb script by name, such as "GreenOrb", in the assembly that holds BlueOrb.
        var orbType = typeof(BlueOrb).Assembly.GetType(colour + "Orb");
        var orb = Prefab(colour + "Object", colour + "BossObject", typeof(CircleCollider2D), orbType);
        // Field names are built from the colour, so "Purple" fills purpleObject and
        // purpleObjectSpot.
        type.GetField(colour.ToLower() + "Object").SetValue(boss, orb);
        type.GetField(colour.ToLower() + "ObjectSpot").SetValue(boss, Marker(-3, -4).transform);
        return boss;
    }
}
