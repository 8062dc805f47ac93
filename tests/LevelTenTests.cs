/*
 * Covers level ten: the manager's skull bats and the level's end, the bear before the final bat,
 * the wolf, the storm and light effects, the flyer with its shield, the green gem and the boss
 * blast ball. Small helpers place objects in the world or as camera children and build effect and
 * skull bat prefabs. They also list live bats and build the final bat and the wolf with common
 * fields, so each fact adds only what it tests. Facts step the world in whole steps or timed
 * frames. They assert on positions, velocities, health, colours, clone counts, stored progress and
 * the scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>Level ten, its bosses and their blasts.</summary>
public class LevelTenTests : WorldTest
{
    /// <summary>
    /// Creates a named object with the given components at a world position.
    /// </summary>
    static GameObject At(string name, float x, float y, params Type[] types)
    {
        var go = Make(name, types);
        go.transform.position = new Vector3(x, y);
        return go;
    }

    /// <summary>
    /// Objects made here are children of the camera at a local offset, so they move with it; the
    /// wolf's rightSideMid and finalSpot sit 6 and 14 right of the camera.
    /// </summary>
    static GameObject OnCamera(GameObject cam, string name, float x, float y)
    {
        var go = Make(name);
        go.transform.parent = cam.transform;
        go.transform.localPosition = new Vector3(x, y);
        return go;
    }

    /// <summary>
    /// Effect prefabs carry a Lighting component.
    /// </summary>
    static GameObject Effect(string name) => Prefab(name, "Untagged", typeof(Lighting));

    /// <summary>
    /// dynamic sets the shared field names on whichever bat type is passed. Each bat gets health 3,
    /// blood, both power drops and a medallion.
    /// </summary>
    static GameObject SkullBat(string name, Type type)
    {
        var go = Prefab(name, "Enemy", typeof(CircleCollider2D), type);
        dynamic bat = go.GetComponent<MonoBehaviour>();
        bat.health = 3;
        bat.blood = World.Prefab("Blood");
        bat.powerThingBig = PowerDrop(true);
        bat.powerThingSmall = PowerDrop(false);
        bat.powerForPlayer = World.Prefab("Medalion");
        return go;
    }

    /// <summary>
    /// Lists live purple and grey bats together.
    /// </summary>
    static List<GameObject> Bats() => World.FindAll("SkullBatPurple(Clone)").Concat(World.FindAll("SkullBatGrey(Clone)")).ToList();

    /// <summary>
    /// The final bat starts with health 3000, a bar, the camera's rigidbody and the player; facts
    /// add the fields their stage needs.
    /// </summary>
    static FinalBatMovement FinalBoss(GameObject cam, MyController player, float x)
    {
        var bat = At("FinalBoss", x, 0, typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(Animator)).AddComponent<FinalBatMovement>();
        bat.healthBar = Meter();
        bat.cameraRB = cam.GetComponent<Rigidbody2D>();
        bat.player = player.gameObject;
        bat.health = 3000;
        return bat;
    }

    /// <summary>
    /// The wolf starts with health 3100 and a leave marker at x 10000, which the skull bat fact
    /// moves to x 2. All three bullet fields share one WolfBlast prefab. leech is the final bat,
    /// whose health the wolf fact sets by hand.
    /// </summary>
    static WolfBossMovement Wolf(GameObject cam, MyController player, FinalBatMovement leech)
    {
        var go = At("WolfBoss", 20, 0, typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(Animator), typeof(EdgeCollider2D));
        var wolf = go.AddComponent<WolfBossMovement>();
        wolf.health = 3100;
        wolf.startAttackTime = 150;
        wolf.cutSceneTimer = 10;
        wolf.mySR = go.GetComponent<SpriteRenderer>();
        wolf.myAnim = go.GetComponent<Animator>();
        wolf.player = player.gameObject;
        wolf.cameraGO = cam;
        wolf.cameraRB = cam.GetComponent<Rigidbody2D>();
        wolf.rightSideMid = OnCamera(cam, "RightSideMid", 6, 0);
        wolf.finalSpot = OnCamera(cam, "FinalSpot", 14, 0);
        wolf.startFirstBossSpot = Marker(1);
        wolf.leave = Marker(10000);
        wolf.blastBallOneP = Make("BlastBallOne");
        wolf.blastBallTwoP = Make("BlastBallTwo");
        wolf.blastBallThreeP = Make("BlastBallThree");
        wolf.bulletOne = wolf.bulletThree = wolf.bulletFour = Prefab("WolfBlast", "Untagged", typeof(WolfBlastAttack));
        wolf.explosion = World.Prefab("WolfExplosion");
        wolf.leech = leech;
        return wolf;
    }

    /// <summary>
    /// The manager's bats must come once the wolf reaches its last stage and stop once the camera
    /// passes endSpawn at x 100. A bat kill must score, a bat's drop must add blood, and the final
    /// bat's removal must end the level.
    /// </summary>
    [Fact]
    public void SkullBatsComeWithTheWolfsLastStageUntilTheEndSpotAndTheFinalBossGoneEndsTheLevel()
    {
        var gm = Manager<GMLevelTen>();
        Make("LevelTen");
        var player = Player();
        var cam = Camera(5);
        gm.cameraRB = cam.transform;
        gm.lightingShock = Effect("LightingShock");
        gm.lightingShockA = Effect("LightingShockA");
        gm.skullBatPurple = SkullBat("SkullBatPurple", typeof(FinalMiniBatRightS));
        gm.skullBatGrey = SkullBat("SkullBatGrey", typeof(FinalMiniBatLeftS));
        gm.endSpawn = Marker(100);
        var boss = FinalBoss(cam, player, 10);
        boss.introBoss = true;
        var wolf = Wolf(cam, player, boss);
        wolf.leave = Marker(2);

        // Past the leave spot the wolf backs off; five seconds later it takes its last stage and the bats come.
        StepUntil(() => wolf.finalStage, "the wolf's last stage", 800);
        Assert.Empty(Bats());
        // 52 steps into the last stage two bats exist and lightning has struck.
        World.Step(52);
        Assert.Equal(2, Bats().Count);
        Assert.NotEqual(0, Count("LightingShock(Clone)") + Count("LightingShockA(Clone)"));

        // One laser kills one bat, setting the score text and the stored Kills count to 1.
        Shoot("Lazer", Bats()[0].transform.position);
        Assert.Single(Bats());
        Assert.Equal("1", gm.myScoreGUI.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Kills"));

        // Nine kills in ten drop a power; later bats are shot until one does.
        StepUntil(() => Drop(), "a bat's dropped power", 50, () =>
        {
            // Each outer round waits up to 500 steps for a bat and shoots it; up to 50 rounds are
            // allowed for a drop to appear.
            StepUntil(() => Bats().Count > 0, "a bat", 500);
            Shoot("Lazer", Bats()[0].transform.position);
        });
        // Moving the player onto the drop must raise the blood meter within three steps.
        player.transform.position = Drop().transform.position;
        World.Step(3);
        Assert.True(gm.myBloodGUI.value > 0);

        // Once the camera reaches x 100, the endSpawn marker, the live bats are removed and no new
        // bat may come in 250 steps.
        StepUntil(() => cam.transform.position.x >= 100, "the camera at x 100", 2000);
        foreach (var bat in Bats()) Object.Destroy(bat);
        World.Step(250);
        Assert.Empty(Bats());

        // Destroying the final bat must set bossDead and load main_menu within two steps.
        Object.Destroy(boss.gameObject);
        World.Step(2);
        Assert.True(player.bossDead);
        Assert.Equal("main_menu", World.SceneName);
    }

    /// <summary>
    /// Both lightning fields share one prefab, and a bare FinalBoss object stays in the scene.
    /// Destroying the player must still load main_menu within two steps.
    /// </summary>
    [Fact]
    public void ALostPlayerEndsTheLevel()
    {
        var gm = Manager<GMLevelTen>();
        gm.cameraRB = Camera().transform;
        gm.lightingShock = gm.lightingShockA = Effect("LightingShock");
        gm.endSpawn = Marker(100);
        var player = Player();
        Make("FinalBoss");
        World.Step();
        Object.Destroy(player.gameObject);
        World.Step(2);
        Assert.Equal("main_menu", World.SceneName);
    }

    /// <summary>
    /// While the bear lives, shots at it and at the final bat do nothing. Once the bear is level
    /// with the screen it can be killed, after which the bat can be hurt and moves on to its last
    /// stand.
    /// </summary>
    [Fact]
    public void TheBearMustFallBeforeTheFinalBatTakesShotsAndTheBatsDeathBringsItsLastStand()
    {
        Make("LevelTen");
        var cam = Camera();
        var player = Player(-8, -8);
        player.transform.position = new Vector3(-8, -4);
        var center = At("CenterScreen", 0, 0);
        At("RightBCorner", 4, 2);
        At("FirstBearStartSpot", -1, 0);
        // The Push collider lies at y -20, and it must be disabled once the bear is hit.
        var push = At("Push", 0, -20, typeof(BoxCollider2D));
        var bear = At("DemonicBearTen", 2, 0, typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(Animator)).AddComponent<BearBossSeven>();
        bear.timeToShoot = 100000;
        var bearBox = At("BearHitBox", 2, 0, typeof(CircleCollider2D)).AddComponent<HurtBossLTen>();
        bearBox.transform.parent = bear.transform;
        // The bear's hit box has health 3 and is parented to the bear, so it follows the rising
        // bear.
        bearBox.health = 3;
        bearBox.explosion = World.Prefab("BearExplosion");
        bear.hurtMETen = bearBox;

        var bat = FinalBoss(cam, player, -5);
        bat.health = 6;
        bat.moveSpeed = 200;
        // The bat has health 6 and a win delay of 1, and its own transform serves as the shot
        // spot.
        bat.winDelayTimer = 1;
        bat.bear = bear.gameObject;
        bat.center = center;
        bat.goldThunder = Make("GoldThunder", typeof(Rigidbody2D));
        bat.wingAttack = Prefab("WingAttack", "Untagged", typeof(WingAttack));
        bat.shotSpot = bat.transform;
        bat.explosionFX = World.Prefab("ExplosionFX");
        bat.explosionBomb = World.Prefab("ExplosionBomb");
        var shield = Make("Shield", typeof(SpriteRenderer), typeof(FBShield));
        // The shield starts inactive. It must be shown after the bat is hit while the bear lives,
        // and its alpha must change on the next step.
        shield.SetActive(false);
        var batBox = At("FinalBatHitBox", -5, 0, typeof(BoxCollider2D)).AddComponent<HurtLastBoss>();
        batBox.GetComponent<BoxCollider2D>().size = new Vector2(2, 2);
        batBox.transform.parent = bat.transform;
        batBox.bossScript = bat;
        batBox.shield = shield;

        // The bear rises to the screen's corner and is out of reach until it gets there; the bat's shield only shows.
        World.Step(5);
        Shoot("Lazer", bearBox.transform.position);
        Shoot("Lazer", batBox.transform.position);
        Assert.Equal(3, bearBox.health);
        Assert.Equal(6, bat.health);
        // The bat's bar must stay at its maximum while the bat cannot be hurt.
        Assert.Equal(bat.healthBar.maxValue, bat.healthBar.value);
        Assert.True(shield.activeSelf);
        var alpha = shield.GetComponent<SpriteRenderer>().color.a;
        World.Step();
        Assert.NotEqual(alpha, shield.GetComponent<SpriteRenderer>().color.a);

        // Within 200 steps the bear must be level with the screen. One laser then disables Push,
        // and 100 steps later the bear is gone and an explosion has been left.
        StepUntil(() => bear.levelWithScreen, "the bear level with the screen", 200);
        Shoot("Lazer", bearBox.transform.position);
        Assert.False(push.GetComponent<BoxCollider2D>().enabled);
        World.Step(100);
        Assert.False(bear);
        Assert.NotEqual(0, Count("BearExplosion(Clone)"));

        // With the bear gone the bat flies its first stage and sends wing attacks to the left.
        World.Step(210);
        Assert.True(GameObject.Find("WingAttack(Clone)").GetComponent<Rigidbody2D>().velocity.x < 0);
        // Two lasers destroy the shield and take the bat from 6 health to 0.
        Shoot("Lazer", batBox.transform.position);
        Shoot("Lazer", batBox.transform.position);
        Assert.False(shield);
        Assert.Equal(0, bat.health);

        // 300 steps later the bat is in its final fight, scaled to 3.5 in x, with explosion
        // effects spawned.
        World.Step(300);
        Assert.True(bat.finalFight);
        Assert.Equal(3.5f, bat.transform.localScale.x);
        Assert.NotEqual(0, Count("ExplosionFX(Clone)"));
        // Its last stand ends its move at center + 7 and stays there.
        World.Step(100);
        // Assert.Equal on two floats with no precision compares exactly, so the move must stop on
        // center + 7 itself; winLevel is still false.
        Assert.Equal(center.transform.position.x + 7, bat.transform.position.x);
        Assert.False(bat.winLevel);
    }

    /// <summary>
    /// The wolf's brain takes hits without harming the wolf. The wolf comes in, fires, backs off
    /// when hurt and takes its last stage, then returns after the leech bat's health drops and dies
    /// to tornado blasts.
    /// </summary>
    [Fact]
    public void TheWolfComesInFiresVolleysBacksOffWhenHurtAndReturnsOnceTheBatWeakensThenDies()
    {
        var cam = Camera(5);
        var player = Player();
        var leech = FinalBoss(cam, player, 0);
        // The leech bat is disabled, so it does not act while its health is set by hand later.
        leech.enabled = false;
        var wolf = Wolf(cam, player, leech);
        wolf.health = 1003;
        // The brain at (-20, 5) loses 3 of its 10 health to a laser, turns red and is white again
        // three steps later; the wolf's health of 1003 is untouched.
        var brain = At("WolfBrain", -20, 5, typeof(BoxCollider2D), typeof(SpriteRenderer)).AddComponent<WolfBrain>();
        brain.health = 10;

        World.Step();
        Shoot("Lazer", brain.transform.position);
        Assert.Equal(7, brain.health);
        Assert.Equal(Color.red, brain.GetComponent<SpriteRenderer>().color);
        World.Step(3);
        Assert.Equal(Color.white, brain.GetComponent<SpriteRenderer>().color);
        Assert.Equal(1003, wolf.health);

        // Within 300 steps the wolf must start coming in and stop within 0.3 of rightSideMid. 300
        // steps later a WolfBlast flies left at 6 units per second.
        StepUntil(() => wolf.startMovingInOne, "the wolf coming in", 300);
        Assert.InRange(wolf.transform.position.x - wolf.rightSideMid.transform.position.x, -0.3f, 0.3f);
        World.Step(300);
        Assert.Equal(new Vector2(-6, 0), GameObject.Find("WolfBlast(Clone)").GetComponent<Rigidbody2D>().velocity);

        // A laser at the wolf must turn off its edge collider and send it right at 6. Within 300
        // steps it must take its last stage, at finalSpot.
        Shoot("Lazer", wolf.transform.position);
        Assert.False(wolf.GetComponent<EdgeCollider2D>().enabled);
        Assert.Equal(6, wolf.GetComponent<Rigidbody2D>().velocity.x);
        StepUntil(() => wolf.finalStage, "the wolf's last stage", 300);
        World.Step();
        Assert.True(wolf.finalStage);
        Assert.InRange(wolf.transform.position.x - wolf.finalSpot.transform.position.x, -0.2f, 0.2f);

        // The last fight waits for the bat to weaken; the wolf is not sent back to its final spot again.
        leech.health = 2000;
        // 20 steps after the leech drops to 2000, the wolf must be more than 1 unit left of
        // finalSpot.
        World.Step(20);
        Assert.True(wolf.transform.position.x < wolf.finalSpot.transform.position.x - 1);
        World.Step(300);
        // After the return the edge collider is on again, and tornado blasts are fired each step
        // until the wolf's health reaches zero.
        StepUntil(() => wolf.startMovingInLast, "the wolf's return", 500);
        Assert.True(wolf.GetComponent<EdgeCollider2D>().enabled);
        StepUntil(() => wolf.health <= 0, "the wolf's death", 200, () => Shoot("TornadoBlast", wolf.transform.position));
        // Slow motion at 0.3 must be over within 15 steps, with cutSceneTimer at 10, and the wolf
        // must be gone 110 steps later.
        Assert.Equal(0.3f, Time.timeScale);
        World.Step(15);
        Assert.Equal(1, Time.timeScale);
        Assert.NotEqual(0, Count("WolfExplosion(Clone)"));
        World.Step(110);
        Assert.False(wolf);
    }

    /// <summary>
    /// Before the going-up spot the sky must flash and return, with no intro and no far bolts.
    /// After it, the intro must start and lightning bolts must spawn and fade away.
    /// </summary>
    [Fact]
    public void PassingTheGoingUpSpotStartsTheStormAndTheFinalBatsIntroWhileTheSkyFlashes()
    {
        var cam = Camera(5);
        OnCamera(cam, "CenterScreen", 0, 0);
        var player = Player(3, 0);
        var boss = FinalBoss(cam, player, 10);
        // The boss script is disabled, so only its introBoss flag is read here.
        boss.enabled = false;
        var level = Make<LevelTenStuff>("LevelTenStuff");
        level.cameraRB = cam.GetComponent<Rigidbody2D>();
        level.cameraObject = cam;
        level.playerObject = player.gameObject;
        level.flashScreen = cam.GetComponent<Camera>();
        level.lightingSpot = OnCamera(cam, "LightingSpot", 0, 4);
        level.spawnMultiBlastSpot = Marker(1);
        level.goingUpSpot = Marker(25);
        level.lightingBlue = Effect("LightingBlue");
        level.lightingBlueFar = Effect("LightingBlueFar");
        level.lightingBVeryFar = Effect("LightingBVeryFar");
        level.lightingShock = Effect("LightingShock");
        level.lightingShockA = Effect("LightingShockA");

        World.Step();
        // After one step the LevelTenStuff object sits at x -7 and the spawnMultiBlastSpot marker
        // has been destroyed.
        Assert.Equal(-7, level.transform.position.x);
        Assert.False(level.spawnMultiBlastSpot);
        var sky = level.flashScreen.backgroundColor;
        bool flashed = false;
        // flashed records whether any of the 205 steps showed the flash colour. Afterwards the sky
        // must be back to its first colour, with no intro and no very far bolt yet.
        for (int i = 0; i < 205; i++, World.Step())
            flashed |= level.flashScreen.backgroundColor == new Color(255, 255, 255, 1);
        Assert.True(flashed);
        Assert.Equal(sky, level.flashScreen.backgroundColor);
        Assert.False(boss.introBoss);
        Assert.Equal(0, Count("LightingBVeryFar(Clone)"));

        // The camera must reach the going-up spot at x 25 within 300 steps, and 60 steps later the
        // intro has started.
        StepUntil(() => cam.transform.position.x >= 25, "the camera at the going-up spot", 300);
        World.Step(60);
        Assert.True(boss.introBoss);
        // The storm's spawners start once: the two very far spawners have each sent one bolt.
        Assert.Equal(2, Count("LightingBVeryFar(Clone)"));
        var bolt = GameObject.Find("LightingBVeryFar(Clone)");
        // The bolt is still fading in alpha and must be gone 50 steps later.
        Assert.True(bolt.GetComponent<SpriteRenderer>().color.a < 1);
        Assert.NotEqual(0, Count("LightingShock(Clone)") + Count("LightingShockA(Clone)"));
        World.Step(50);
        Assert.False(bolt);
    }

    /// <summary>
    /// The light ball must fade in and then out, and the mini ball must travel and vanish. The bat
    /// image must fly right, and the wings must settle onto the camera's line.
    /// </summary>
    [Fact]
    public void TheLightBallsFadeAndGoAndTheBatImagesFlyTheirPaths()
    {
        var cam = Camera();
        OnCamera(cam, "CenterScreen", 0, 0);
        var player = Player();
        var ball = Make("LightBall", typeof(SpriteRenderer)).AddComponent<LightBallScript>();
        // The ball starts at alpha 0.2 and must be fully opaque after 50 steps.
        ball.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.2f);
        ball.player = player.gameObject;
        ball.bossIntroSpot = Marker(2);
        // The mini ball starts at x -5 with distance 3 and travelSpeed 0.1. After 50 steps it is
        // at x 3 to one decimal, and it is gone 60 steps later.
        var mini = At("LightBallMini", -5, 0, typeof(SpriteRenderer)).AddComponent<LightBallMini>();
        mini.distance = 3;
        mini.travelSpeed = 0.1f;
        var image = Make("FinalBatImage", typeof(Rigidbody2D)).AddComponent<FinalBatImage>();
        var wings = Make("FINALbatWINGS", typeof(Rigidbody2D)).AddComponent<FINALbatWINGS>();
        wings.cameraRB = cam.GetComponent<Rigidbody2D>();

        World.Step(50);
        Assert.Equal(1, ball.GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(3, mini.transform.position.x, 1);
        Assert.Equal(new Vector2(4, 0), image.GetComponent<Rigidbody2D>().velocity);
        World.Step(60);
        Assert.False(mini);

        // With the player moved to x 3, past bossIntroSpot at x 2, the ball's green must drop
        // below 1 within 50 steps, and the ball must be gone 680 steps later.
        player.transform.position = new Vector3(3, 0);
        World.Step(50);
        Assert.True(ball.GetComponent<SpriteRenderer>().color.g < 1);
        // The wings fly out left, level off, turn back to the camera's line and then fly right along it.
        World.Step(180);
        Assert.Equal(new Vector2(4, 0), wings.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(0, wings.transform.position.y, 1);
        World.Step(500);
        Assert.False(ball);
    }

    /// <summary>
    /// Frames of 0.05 s are run until a wing attack exists, for up to 200 frames. Its velocity must
    /// be exactly (-3, 0), and the image's (4, 0), the same values seen with normal steps.
    /// </summary>
    [Fact]
    public void TheBatsWingAttackAndImageKeepTheirSpeedOnLongFrames()
    {
        var cam = Camera();
        var player = Player();
        var bat = FinalBoss(cam, player, 10);
        bat.moveSpeed = 200;
        bat.wingAttack = Prefab("WingAttack", "Untagged", typeof(WingAttack));
        bat.shotSpot = bat.transform;
        var image = Make("FinalBatImage", typeof(Rigidbody2D)).AddComponent<FinalBatImage>();

        StepUntil(() => Count("WingAttack(Clone)") > 0, "a wing attack", 200, () => World.Frame(0.05f));
        Assert.Equal(new Vector2(-3, 0), GameObject.Find("WingAttack(Clone)").GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(new Vector2(4, 0), image.GetComponent<Rigidbody2D>().velocity);
    }

    /// <summary>
    /// The flyer must follow the player's height and then hold still to shoot. After its shield
    /// breaks, a new shield must come back after a pause.
    /// </summary>
    [Fact]
    public void TheFylerTracksThePlayersHeightAndItsShieldComesBackAfterItBreaks()
    {
        var cam = Camera();
        var player = Player(-5, -5);
        player.transform.position = new Vector3(-5, 4);
        var fyler = At("BossFyler", 5, 0, typeof(Rigidbody2D)).AddComponent<LevelTenBossFyler>();
        fyler.cameraRB = cam.GetComponent<Rigidbody2D>();
        fyler.player = player.gameObject;
        fyler.shootTimer = fyler.timeTillShoot = 30;
        fyler.goToStageOne = fyler.timeTillStageOne = 20;
        fyler.shieldComeBackTimer = 5;
        fyler.shieldBlockObject = Prefab("FylerShield", "Untagged", typeof(BossFylerShield));
        fyler.shieldBlockObject.GetComponent<BossFylerShield>().health = 5;

        // With the player at y 4, after 10 steps the flyer's y must lie between 1 and 3. Its
        // shield must sit one unit left of it at the same height.
        World.Step(10);
        Assert.InRange(fyler.transform.position.y, 1, 3);
        var shield = GameObject.Find("FylerShield(Clone)").GetComponent<BossFylerShield>();
        Assert.Equal(new Vector3(4, fyler.transform.position.y), shield.transform.position);
        // By step 35 it stops to shoot, and it keeps its height for the next 5 steps.
        World.Step(25);
        Assert.True(fyler.stopAndShoot);
        var y = fyler.transform.position.y;
        World.Step(5);
        Assert.Equal(y, fyler.transform.position.y);

        // A shield at zero health is gone after one step and shieldBlock turns false. No shield
        // may return within 190 steps, and one must come in the next 15.
        shield.health = 0;
        World.Step();
        Assert.False(shield);
        Assert.False(fyler.shieldBlock);
        World.Step(190);
        Assert.Equal(0, Count("FylerShield(Clone)"));
        World.Step(15);
        Assert.Equal(1, Count("FylerShield(Clone)"));
    }

    /// <summary>
    /// Touching the green gem must store GreenDiamond, show the crest with the stored purple gem
    /// and place it, then end the level.
    /// </summary>
    [Fact]
    public void TheGreenGemSavesItselfLaysOutTheCrestAndEndsTheLevel()
    {
        // With PurpleDiamond stored, the pickup must show purpleGem rather than clearPurple.
        PlayerPrefs.SetInt("PurpleDiamond", 1);
        var player = Player(-5, -5);
        var gem = At("GemGreen", 8, 0, typeof(Rigidbody2D), typeof(CircleCollider2D)).AddComponent<GemGreen>();
        gem.center = Marker(0);
        gem.leaveLevelTimer = 20;
        gem.newPartical = World.Prefab("GreenFX");
        var crest = new[] { "GemAmulet", "ClearPurple", "ClearRed", "ClearBlue", "PurpleGem", "RedGem", "BlueGem" }.Select(name => Make(name)).ToArray();
        foreach (var piece in crest) piece.SetActive(false);
        (gem.gemAmulet, gem.clearPurple, gem.clearRed, gem.clearBlue) = (crest[0], crest[1], crest[2], crest[3]);
        (gem.purpleGem, gem.redGem, gem.blueGem) = (crest[4], crest[5], crest[6]);

        World.Step();
        player.transform.position = gem.transform.position;
        World.Step(2);
        Assert.Equal(1, PlayerPrefs.GetInt("GreenDiamond"));
        // The flags follow the crest order: the amulet, clear red, clear blue and purple gem on;
        // clear purple, the red gem and the blue gem off.
        Assert.Equal(new[] { true, false, true, true, true, false, false }, crest.Select(piece => piece.activeSelf));
        // The purple gem is moved to (1.8, 1), with the center marker at the origin.
        Assert.Equal(new Vector3(1.8f, 1), gem.purpleGem.transform.position);
        Assert.Equal(1, Count("GreenFX(Clone)"));
        Assert.False(player.bossDead);
        // bossDead and main_menu follow within 25 steps, past leaveLevelTimer 20.
        World.Step(25);
        Assert.True(player.bossDead);
        Assert.Equal("main_menu", World.SceneName);
    }

    /// <summary>
    /// One PowerSonicBoom must take moveSpeed from -300 to -275.
    /// </summary>
    [Fact]
    public void APowerSonicBoomSlowsTheBossBlastBall()
    {
        var ball = Make("FinalBossBlastBall", typeof(Rigidbody2D), typeof(CircleCollider2D)).AddComponent<FinalBossBlastBall>();
        ball.transform.localScale = new Vector3(0.1f, 0.1f, 1);
        ball.moveSpeed = ball.origMoveSpeed = -300;
        ball.lightingBlackOne = Make("LightingBlackOne");
        ball.lightingBlackTwo = Make("LightingBlackTwo");
        ball.lightingRedOne = Make("LightingRedOne");
        ball.lightingRedTwo = Make("LightingRedTwo");
        World.Step();
        Shoot("PowerSonicBoom", ball.transform.position);
        Assert.Equal(-275, ball.moveSpeed);
    }
}
