/*
 * Runs level seven's scripts in a stepped test world. Each fact creates the objects it needs by
 * name, sets the fields of the script under test and steps the world. It then asserts on spawned
 * clones, health, the blood meter, the time scale, stored progress and the loaded scene. Bear
 * assembles the demonic bear with a child hit box and push collider, an orb prefab and an inactive
 * blue gem. It returns the three scripts so a fact can tune their timers and read their state. The
 * bear facts create the manager, level object, player and camera before calling Bear.
 */
using UnityEngine;
using Xunit;

/// <summary>Level seven, its bee waves, the demonic bear and the blue gem.</summary>
public class LevelSevenTests : WorldTest
{
    /// <summary>
    /// The spawner's camera sits at x 5, between the start spot at x 1 and the end spot at x 17.
    /// The bee prefab has health 3 with its explosion and both power drops set, so the effects of a
    /// kill can be checked.
    /// </summary>
    [Fact]
    public void BeesComeWhileTheCameraIsBetweenTheSpotsAndAShotBeeFillsBloodAndDropsPoints()
    {
        var gm = Manager<GMLevelSeven>();
        var level = Make("LevelSeven").transform;
        var player = Player();
        var spawner = Make<BeeSpawner>("BeeSpawner");
        spawner.cameraRB = Camera(5).transform;
        spawner.startSpot = Marker(1);
        spawner.endSpot = Marker(17);
        var bee = Prefab("Bee", "Enemy", typeof(CircleCollider2D), typeof(Health)).GetComponent<Health>();
        bee.health = 3;
        bee.levelSevenObject = level;
        bee.explosion = World.Prefab("Explosion");
        bee.powerThingBig = PowerDrop(true);
        bee.powerThingSmall = PowerDrop(false);
        spawner.newEnemyOne = bee.gameObject;

        // No bee may exist after 55 steps, and one must exist by step 65, more than 12 units right
        // of the camera's x; the count must be two by step 165 and still two after 200 more steps.
        World.Step(55);
        Assert.Equal(0, Count("Bee(Clone)"));
        World.Step(10);
        var first = GameObject.Find("Bee(Clone)");
        Assert.True(first.transform.position.x > spawner.cameraRB.position.x + 12);
        World.Step(100);
        Assert.Equal(2, Count("Bee(Clone)"));
        World.Step(200);
        Assert.Equal(2, Count("Bee(Clone)"));

        // Assert.False on a Unity object passes once it has been destroyed, because Unity's bool
        // conversion treats destroyed objects as false. One laser must kill the bee, set the blood
        // meter to 2, leave one explosion and drop a power.
        Shoot("Lazer", first.transform.position);
        Assert.False(first);
        Assert.Equal(2, gm.myBloodGUI.value);
        Assert.Equal(1, Count("Explosion(Clone)"));
        Assert.True(Drop());

        // Removing the player must load main_menu within two steps.
        Object.Destroy(player.gameObject);
        World.Step(2);
        Assert.Equal("main_menu", World.SceneName);
    }

    /// <summary>The bear with its hit box and push collider as children, its orb, bees and gem, as level seven holds them.</summary>
    private static (BearBossSeven bear, HurtBossLSeven hurt, GemBlue gem) Bear(float x, float battleX)
    {
        // Markers are placed from the bear's x: the right corner 4 past it, the center at x 5 and
        // the left corner at x -5. Bear(10, …) therefore puts the right corner at x 14, and the
        // bite fact moves it back to x 14 for a bear at 15.
        Make("RightBCorner").transform.position = new Vector3(x + 4, 0);
        Make("CenterScreen").transform.position = new Vector3(5, 0);
        Make("LeftCorner").transform.position = new Vector3(-5, 0);
        var body = Body("DemonicBear", "Boss", x, 0, 2);
        body.AddComponent<Animator>();
        var bear = body.AddComponent<BearBossSeven>();
        bear.battleStart = Marker(battleX);
        bear.shotSpot = Make("ShotSpot").transform;
        bear.shotSpot.parent = body.transform;
        bear.shotSpot.localPosition = new Vector3(-2, 0);
        bear.sTime = 10;
        bear.timeToBite = 450;
        var orb = Prefab("OrbObject", "Untagged", typeof(CircleCollider2D), typeof(OrbLSevenBoss));
        // The orb fact expects this speed of -400 to come out as a velocity x of -8, even in 0.05
        // s frames.
        orb.GetComponent<OrbLSevenBoss>().moveSpeed = -400;
        bear.orbBall = orb;
        Make("Push", typeof(BoxCollider2D)).transform.parent = body.transform;

        var box = Make("BearHitBox", typeof(CircleCollider2D));
        box.transform.parent = body.transform;
        box.transform.localPosition = new Vector3(1, 0);
        var hurt = bear.hurtMESeven = box.AddComponent<HurtBossLSeven>();
        // The death fact expects slow motion one step after the kill and normal time 30 steps
        // later, the length set here in cutSceneTimer.
        hurt.health = 1500;
        hurt.cutSceneTimer = 30;
        hurt.healthBar = Meter("BearHealth");
        // The death fact expects at least one Bee clone by the time the bear dies.
        hurt.beesObject = World.Prefab("Bee");
        hurt.explosion = World.Prefab("Explosion");
        hurt.explosionNew = World.Prefab("ExplosionNew");

        var gemBody = Body("BlueGem", "Untagged", 0, 0);
        var gem = gemBody.AddComponent<GemBlue>();
        gem.center = Marker(0, 2);
        gem.newPartical = World.Prefab("GemSparkle");
        gem.leaveLevelTimer = 20;
        gem.gemAmulet = Make("GemAmulet");
        gem.clearPurple = Make("ClearPurple");
        gem.clearGreen = Make("ClearGreen");
        gem.clearRed = Make("ClearRed");
        gem.purpleGem = Make("PurpleGem");
        gem.greenGem = Make("GreenGem");
        gem.redGem = Make("RedGem");
        // The gem body and every crest piece start inactive. The death fact checks that the bear's
        // death activates the gem and that its pickup shows only some of the pieces.
        foreach (var hidden in new[] { gem.gemAmulet, gem.clearPurple, gem.clearGreen, gem.clearRed, gem.purpleGem, gem.greenGem, gem.redGem, gemBody })
            hidden.SetActive(false);
        hurt.blueGem = gemBody;
        return (bear, hurt, gem);
    }

    /// <summary>
    /// The bear starts at x 10 with its battle start at x 2 and a shot timer of 60. The fact
    /// follows it from intro through walking, shooting, death and slow motion to the gem pickup
    /// that ends the level.
    /// </summary>
    [Fact]
    public void TheBearShootsOrbsAndDiesLeavingTheBlueGemThatOpensLevelEightAndEndsTheLevel()
    {
        // With RedDiamond stored, the pickup must show redGem and keep clearRed hidden, while
        // purple and green show their clear slots.
        PlayerPrefs.SetInt("RedDiamond", 1);
        Manager<GMLevelSeven>();
        Make("LevelSeven");
        var player = Player();
        var camera = Camera(5);
        var (bear, hurt, gem) = Bear(10, 2);
        var box = hurt.transform.position;
        bear.timeToShoot = 60;

        // Five steps in, a tornado blast at the hit box must leave health at 1500. By step 25
        // intro is false and the bear has walked right of x 10; by step 45 it shoots, and by step
        // 85 orbs have cost the player health.
        World.Step(5);
        Shoot("TornadoBlast", box);
        Assert.Equal(1500, hurt.health);

        World.Step(20);
        camera.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        Assert.False(bear.intro);
        Assert.True(bear.GetComponent<Animator>().GetBool("Walking"));
        Assert.True(bear.transform.position.x > 10);
        World.Step(20);
        Assert.True(bear.GetComponent<Animator>().GetBool("Shoot"));
        Assert.True(Count("OrbObject(Clone)") >= 1);
        World.Step(40);
        Assert.True(player.health < 5);

        player.transform.position = new Vector3(0, 8);
        // A tornado blast is fired at the hit box on each step, for up to 200 steps, until health
        // reaches zero.
        StepUntil(() => hurt.health <= 0, "the bear's death", 200, () => Shoot("TornadoBlast", hurt.transform.position));
        Assert.True(Count("Bee(Clone)") >= 1);
        // One step after the kill the bar reads 0, time runs at 0.3 and the gem is active; 30
        // steps on, time is back to 1.
        World.Step();
        Assert.Equal(0, hurt.healthBar.value);
        Assert.Equal(0.3f, Time.timeScale);
        Assert.True(gem.gameObject.activeSelf);
        World.Step(30);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Count("Explosion(Clone)") >= 1);
        // After 100 more steps the bear is gone but bossDead is still false, so the level does not
        // end on the kill itself.
        World.Step(100);
        Assert.False(bear);
        Assert.False(player.bossDead);

        // Touching the gem must store StageEight and BlueDiamond within two steps and show the
        // amulet. bossDead and main_menu follow within 30 steps, past the gem's leaveLevelTimer of
        // 20.
        player.transform.position = gem.transform.position;
        World.Step(2);
        Assert.Equal(1, PlayerPrefs.GetInt("StageEight"));
        Assert.Equal(1, PlayerPrefs.GetInt("BlueDiamond"));
        Assert.True(gem.gemAmulet.activeSelf);
        Assert.True(gem.clearPurple.activeSelf && gem.clearGreen.activeSelf && gem.redGem.activeSelf);
        Assert.False(gem.clearRed.activeSelf || gem.purpleGem.activeSelf);
        World.Step(30);
        Assert.True(player.bossDead);
        Assert.Equal("main_menu", World.SceneName);
    }

    /// <summary>
    /// A shot timer of 1 and frames of 0.05 s make the bear fire early. The orb's velocity x must
    /// be -8 to three decimal places, whatever frame it was created in.
    /// </summary>
    [Fact]
    public void TheBearsOrbFliesAtItsSpeedWhateverTheFrameItIsShotIn()
    {
        Manager<GMLevelSeven>();
        Make("LevelSeven");
        Player();
        Camera();
        var (bear, _, _) = Bear(10, -100);
        bear.timeToShoot = 1;
        StepUntil(() => GameObject.Find("OrbObject(Clone)"), "the bear's orb", 10, () => World.Frame(0.05f));
        Assert.Equal(-8, GameObject.Find("OrbObject(Clone)").GetComponent<Rigidbody2D>().velocity.x, 3);
    }

    /// <summary>
    /// For 10 steps there must be no bite, no damage and no bear movement. Within 400 steps a bite
    /// must take one health, move the bear left of x 15 and put the player at an x between 3.9 and
    /// 4.2.
    /// </summary>
    [Fact]
    public void ALongTouchMakesTheBearBiteThePlayerBackToTheLeft()
    {
        Manager<GMLevelSeven>();
        Make("LevelSeven");
        var player = Player(13.6f, 13.6f);
        Camera();
        var (bear, hurt, _) = Bear(15, 0);
        bear.timeToShoot = 1000;
        GameObject.Find("RightBCorner").transform.position = new Vector3(14, 0);
        World.Step(10);
        Assert.False(bear.biting);
        Assert.Equal(5, player.health);
        Assert.Equal(15, bear.transform.position.x);

        StepUntil(() => player.health != 5, "the bear's bite", 400);
        Assert.True(bear.GetComponent<Animator>().GetBool("Biting"));
        Assert.True(bear.transform.position.x < 15);
        Assert.Equal(4, player.health);
        Assert.InRange(player.transform.position.x, 3.9f, 4.2f);
    }

    /// <summary>
    /// BearBossSeven is reused for a bear named DemonicBearTen, with a bite box at x 4 and the left
    /// corner at x -6. While biting is false, touching the box leaves health at 5. The player then
    /// leaves the box for a step before biting is set, and re-entering must cost one health and put
    /// the player at x -1.
    /// </summary>
    [Fact]
    public void LevelTensBiteBoxHurtsOnlyWhileItsBearBites()
    {
        Make("LeftCorner").transform.position = new Vector3(-6, 0);
        var bear = Make("DemonicBearTen", typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(Animator)).AddComponent<BearBossSeven>();
        Body("BiteBox", "Untagged", 4, 0).AddComponent<HurtBossLSevenBox>();
        var player = Player();
        World.Step();

        player.transform.position = new Vector3(4, 0);
        World.Step();
        Assert.Equal(5, player.health);
        player.transform.position = Vector3.zero;
        World.Step();
        bear.biting = true;
        player.transform.position = new Vector3(4, 0);
        World.Step();
        Assert.Equal(4, player.health);
        Assert.Equal(-1, player.transform.position.x, 3);
    }
}
