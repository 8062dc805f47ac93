/*
 * Level four tests: stars spawned while the camera is between two markers, an eye star that
 * splits, a diving mini flyer, kills that must score once across a slow frame, and the final boss
 * with its purple orb and its cut scene. Enemy puts a LevelFourEnemy with shared defaults on a
 * prefab or a scene object, and FinalBoss builds the boss with its orb prefab and a start marker.
 * Every test builds its scene, steps it, and asserts on clone counts, score, blood, player prefs,
 * time scale and player state.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Level four, its stars and flyers, and its final boss with the purple orbs.</summary>
public class LevelFourTests : WorldTest
{
    [Fact]
    public void StarsFlyInOnceTheCameraPassesAndAShotStarAddsAKillAndBlood()
    {
        var gm = Manager<GameManagerLevelFour>();
        var cam = Camera(5);
        Player(-20, -20);
        var stuff = Make<LEVELFOURSTUFF>("LevelStuff");
        stuff.cameraObject = cam;
        // Stars are meant to come while the camera is between x 1 and x 10; the camera starts at x
        // 5, inside that range.
        stuff.startStarRight = Marker(1);
        stuff.stopStarRight = Marker(10);
        stuff.starRight = Enemy(Prefab("StarRight", "Enemy", typeof(BoxCollider2D))).gameObject;

        // The first star arrives between step 55 and step 65, with one warning, and within 40 more
        // steps it has fired at least one BulletRight.
        World.Step(55);
        Assert.Equal(0, Count("StarRight(Clone)"));
        World.Step(10);
        Assert.Equal(1, Count("StarRight(Clone)"));
        Assert.Equal(1, Count("Warning(Clone)"));
        World.Step(40);
        Assert.True(Count("BulletRight(Clone)") >= 1);

        // One Lazer kills the star (health 3), which puts the score text at "1" and the blood
        // meter at 2.
        Shoot("Lazer", GameObject.Find("StarRight(Clone)").transform.position);
        Assert.Equal(0, Count("StarRight(Clone)"));
        Assert.Equal("1", gm.myScoreGUI.text);
        Assert.Equal(2, gm.myBloodGUI.value);

        // The camera passed the stop marker before the next star was due.
        World.Step(300);
        Assert.Equal(0, Count("StarRight(Clone)"));
    }

    [Fact]
    public void AnEyeStarTakesNoHitsUntilItSensesThePlayerAndSplitsWhenKilled()
    {
        var gm = Manager<GameManagerLevelFour>();
        Camera();
        var player = Player();
        var eye = Enemy(Body("EyeStar", "Enemy", 8, 1));
        eye.miniStars = Enemy(Prefab("EyeMiniStar", "Enemy", typeof(BoxCollider2D))).gameObject;
        // The Sense child sits 4 units left of the eye star, so in world space it is at (4, 1).
        var sense = Make("Sense", typeof(BoxCollider2D), typeof(LevelFourEnemyChild));
        sense.transform.parent = eye.transform;
        sense.transform.localPosition = new Vector3(-4, 0);

        // Before the player is sensed, the eye star's warning is out and a Lazer leaves its health
        // at 3.
        World.Step(5);
        Assert.Equal(1, Count("Warning(Clone)"));
        Shoot("Lazer", eye.transform.position);
        Assert.Equal(3, eye.health);

        // Moving the player onto the Sense spot at (4, 1) destroys the sense object and sends the
        // eye star straight down at 5.
        player.transform.position = new Vector3(4, 1);
        World.Step(2);
        Assert.False(sense);
        Assert.Equal(new Vector2(0, -5), eye.GetComponent<Rigidbody2D>().velocity);

        // Once awake, one Lazer kills the eye star and spawns a mini star, which then moves left.
        Shoot("Lazer", eye.transform.position);
        Assert.False(eye);
        Assert.Equal("1", gm.myScoreGUI.text);
        var mini = GameObject.Find("EyeMiniStar(Clone)");
        float x = mini.transform.position.x;
        World.Step(10);
        Assert.True(mini.transform.position.x < x);
    }

    [Fact]
    public void AMiniFlyerDivesAcrossTheCameraLineTurnsBackAndIsShotDown()
    {
        var gm = Manager<GameManagerLevelFour>();
        Camera();
        Player(-20, -20);
        // The flyer starts at (10, 3) with its Animator off; its start marker is at x -1.
        var go = Body("FlyingThingStage", "Enemy", 10, 3);
        go.AddComponent<Animator>().enabled = false;
        var flyer = go.AddComponent<FourMiniFlyers>();
        flyer.health = 3;
        flyer.startGoingSpot = Marker(-1);
        flyer.warningOBJ = World.Prefab("Warning");
        flyer.powerThingBig = PowerDrop(true);
        flyer.powerThingSmall = PowerDrop(false);
        flyer.powerForPlayer = World.Prefab("Medalion");
        var body = go.GetComponent<Rigidbody2D>();

        // After one step the Animator is on, a warning is out, and the flyer moves left at 2.
        World.Step();
        Assert.True(go.GetComponent<Animator>().enabled);
        Assert.Equal(1, Count("Warning(Clone)"));
        Assert.Equal(new Vector2(-2, 0), body.velocity);

        // Waits up to 300 steps for the flyer to start climbing, which it does at (-5, 5) once it
        // is at or below y -2.
        StepUntil(() => body.velocity.y > 0, "the flyer's climb", 300);
        Assert.Equal(new Vector2(-5, 5), body.velocity);
        Assert.True(go.transform.position.y <= -2);

        // One Lazer kills the flyer (health 3): score "1" and blood 2.
        Shoot("Lazer", go.transform.position);
        Assert.False(go);
        Assert.Equal("1", gm.myScoreGUI.text);
        Assert.Equal(2, gm.myBloodGUI.value);
    }

    [Fact]
    public void AFlyerAndAStarShotDownBeforeASlowFrameAreScoredOnceEach()
    {
        var gm = Manager<GameManagerLevelFour>();
        Camera();
        Player(-20, -20);
        var flyer = Body("FlyingThing", "Enemy", 5, 3).AddComponent<FourMiniFlyers>();
        flyer.health = 3;
        flyer.powerThingBig = PowerDrop(true);
        flyer.powerThingSmall = PowerDrop(false);
        flyer.powerForPlayer = World.Prefab("Medalion");
        var star = UnityEngine.Object.Instantiate(Enemy(Prefab("EyeMiniStar", "Enemy", typeof(BoxCollider2D))), new Vector3(5, -3), Quaternion.identity);

        World.Step();
        // Each target gets a small Lazer-tagged body at its own position, so both hits land in the
        // same physics step.
        foreach (var target in new Component[] { flyer, star })
            Body("Shot", "Lazer", target.transform.position.x, target.transform.position.y, 0.2f);
        World.Step();
        // The long frame after the hits must not score either kill again; score "2" and blood 4
        // are the single-kill amounts doubled.
        World.Frame(0.04f);
        Assert.False(flyer);
        Assert.False(star);
        Assert.Equal("2", gm.myScoreGUI.text);
        Assert.Equal(4, gm.myBloodGUI.value);
    }

    [Fact]
    public void TheBossIgnoresShotsInItsIntroThenCatchesThePlayerWithAnOrbAndItsDashFreesThem()
    {
        Camera(3);
        var player = Player();
        // The boss is at x 9, and its battle marker at x 3 is where the camera starts.
        var boss = FinalBoss(9, 3);
        boss.timeToShoot = 601;

        // During the intro a Lazer leaves health at 300.
        World.Step(10);
        Shoot("Lazer", boss.transform.position);
        Assert.Equal(300, boss.health);

        // Waits up to 100 steps for the first orb; bats come with it, and from then on each Lazer
        // takes 3, and the health bar follows (300 to 297).
        StepUntil(() => Count("PurpleOrb(Clone)") > 0, "the boss's orb", 100);
        Assert.Equal(1, Count("PurpleOrb(Clone)"));
        Assert.True(Count("SwarmBats(Clone)") >= 1);
        Shoot("Lazer", boss.transform.position);
        Assert.Equal(297, boss.health);
        Assert.Equal(297, boss.healthBar.value);

        World.Step(40);
        // Standing on the orb catches the player on the next step.
        player.transform.position = GameObject.Find("PurpleOrb(Clone)").transform.position;
        World.Step();
        Assert.True(player.caught);

        // The player is released within 400 steps with moveSpeed 6, and the orb is gone 5 steps
        // later.
        StepUntil(() => !player.caught, "the player's release", 400);
        Assert.False(player.caught);
        Assert.Equal(6, player.moveSpeed);
        World.Step(5);
        Assert.Equal(0, Count("PurpleOrb(Clone)"));
    }

    [Fact]
    public void TheFallenBossSlowsTimeShowsTheGemThenSavesStageFiveAndGoes()
    {
        var scroll = Camera().AddComponent<CameraMovement>();
        // The camera scrolls at moveSpeed 500 toward a level marker at x 100; the boss starts at x
        // 5.5 with health 3 and a cut scene of 20 steps.
        scroll.moveSpeed = 500;
        scroll.levelFourFirstObject = Marker(100);
        Player();
        var boss = FinalBoss(5.5f, -1);
        boss.health = 3;
        boss.cutSceneTimer = 20;
        var gem = Make("GreenGem");
        gem.SetActive(false);
        boss.greenGem = gem;

        World.Step(30);
        // One Lazer kills the boss: time slows to 0.3 and the gem shows, but StageFive is not
        // saved yet.
        Shoot("Lazer", boss.transform.position);
        Assert.Equal(0.3f, Time.timeScale);
        Assert.True(gem.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("StageFive"));

        // In slow motion the boss keeps pace with the scrolling camera through the cut scene.
        World.Step(19);
        // Once the cut scene ends, StageFive is 1, the time scale is back to 1 and an explosion
        // has spawned; the boss itself is gone 101 steps later.
        Assert.Equal(1, PlayerPrefs.GetInt("StageFive"));
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Count("Explosion(Clone)") >= 1);
        World.Step(101);
        Assert.False(boss);
    }

    /// <summary>
    /// Used on both prefabs and scene objects; it adds an Animator and a LevelFourEnemy with health
    /// 3 and the shared warning, bullets and drops.
    /// </summary>
    static LevelFourEnemy Enemy(GameObject go)
    {
        go.AddComponent<Animator>();
        var enemy = go.AddComponent<LevelFourEnemy>();
        enemy.health = 3;
        enemy.howMuchTime = 50;
        enemy.warning = World.Prefab("Warning");
        enemy.bullet = World.Prefab("Bullet");
        enemy.bulletRight = World.Prefab("BulletRight");
        enemy.powerThingBig = PowerDrop(true);
        enemy.powerThingSmall = PowerDrop(false);
        enemy.powerForPlayer = World.Prefab("Medalion");
        return enemy;
    }

    /// <summary>"FinalBossFour" at x, its fight starting once the camera reaches startX.</summary>
    static LevelFourFinalBoss FinalBoss(float x, float startX)
    {
        var go = Body("FinalBossFour", "Untagged", x, 0);
        go.AddComponent<Animator>().enabled = false;
        var boss = go.AddComponent<LevelFourFinalBoss>();
        boss.healthBar = Meter();
        boss.startBattle = Marker(startX);
        // The orb prefab is named "PurpleOrb", so its clones are the "PurpleOrb(Clone)" the boss
        // test counts.
        boss.purpleOrb = Prefab("PurpleOrb", "Untagged", typeof(CircleCollider2D), typeof(OrbPurpleBoss));
        boss.sTime = 10000;
        boss.swarmBats = World.Prefab("SwarmBats");
        boss.startSeconds = 500;
        boss.explosion = World.Prefab("Explosion");
        boss.explosionNew = World.Prefab("ExplosionNew");
        return boss;
    }
}
