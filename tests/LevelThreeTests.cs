/*
 * Level three tests covering the purple bat boss, its shield and sonic booms, the falling rocks
 * and clone bats that follow the camera, the mini bats, the turret blasts and the purple gem that
 * ends the level. LevelThree builds the manager, camera, markers and player, and DeathBat builds
 * the boss with a breakable shield. The tests place objects, step the world and check velocities,
 * scales, health, GUI meters, PlayerPrefs keys and the scene name. Long phases are waited out with
 * StepUntil, so a change in boss timing shows up as a timeout instead of a wrong assertion.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level three and its boss, the purple bat.</summary>
public class LevelThreeTests : WorldTest
{
    /// <summary>
    /// A PowerSonicBoom takes 6 health and a PowerBlast takes 10. Each shot lowers health exactly
    /// once, even while intro is set.
    /// </summary>
    [Theory]
    [InlineData("PowerSonicBoom", 6)]
    [InlineData("PowerBlast", 10)]
    public void ThePurpleBatTakesEachPowerShotOnce(string tag, int damage)
    {
        Camera();
        var bat = Make("PurpleBat", typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(CircleCollider2D)).AddComponent<PurpleBatController>();
        bat.bossHealthBar = Meter();
        bat.health = 100;
        bat.intro = true;
        bat.battleStart = Marker(-10).transform;
        bat.rightCorner = Marker(0, 10).transform;
        bat.rightBCorner = Marker(0, -10).transform;
        bat.cantDestroySonicBoom = World.Prefab("CantDestroySonicBoom");
        bat.shieldImage = World.Prefab("WPurpleBatShield");
        World.Step();
        Shoot(tag, bat.transform.position);
        Assert.Equal(100 - damage, bat.health);
    }

    /// <summary>
    /// Level three's manager with the camera it spawns around, its markers and a gem so the level
    /// goes on, and the player out of the way.
    /// </summary>
    private static (GameManagerLevelThree, MyController, GameObject) LevelThree()
    {
        var gm = Manager<GameManagerLevelThree>();
        Make("LevelThree");
        var cam = Camera();
        gm.cameraRB = cam.transform;
        // bossFightStart shares the first-spot marker at x 1000. The walk-through test replaces
        // both with nearer markers.
        gm.levelThreeFirstSpot = Marker(1000).transform;
        gm.bossFightStart = gm.levelThreeFirstSpot;
        gm.rocksFalling = World.Prefab("RocksFalling").transform;
        gm.cloneBoss = World.Prefab("BatClone");
        gm.redGem = Make("PurpleGem");
        var player = Player();
        player.transform.position = new Vector3(0, -20);
        return (gm, player, cam);
    }

    /// <summary>"DeathBat", the boss, rising as soon as the camera is past its battle start.</summary>
    private static PurpleBatController DeathBat(float x, int health)
    {
        // The box collider from Body is swapped for a circle collider on the boss.
        var bat = Body("DeathBat", "Boss", x, 0).AddComponent<PurpleBatController>();
        Object.Destroy(bat.GetComponent<BoxCollider2D>());
        bat.gameObject.AddComponent<CircleCollider2D>();
        bat.bossHealthBar = Meter("BossHealth");
        bat.health = health;
        bat.cutSceneTimer = 10;
        bat.battleStart = Marker(-100).transform;
        bat.rightCorner = Marker(0, 2).transform;
        bat.rightBCorner = Marker(0, -2).transform;
        bat.cantDestroySonicBoom = World.Prefab("CantDestroySonicBoom");
        // The shield has 5 health and a LightSpark prefab. The shield test expects a LightSpark
        // clone once the shield breaks.
        var shield = Prefab("WPurpleBatShield", "Untagged", typeof(BoxCollider2D), typeof(ShieldScript)).GetComponent<ShieldScript>();
        shield.health = 5;
        shield.lightSpark = World.Prefab("LightSpark");
        bat.shieldImage = shield.gameObject;
        bat.explosion = World.Prefab("Explosion");
        bat.explosionNew = World.Prefab("ExplosionNew");
        return bat;
    }

    [Fact]
    public void RocksAndBatsComeWithTheCameraAndThePurpleGemUnlocksTheStages()
    {
        // With "RedDiamond" already set, the gem later shows redGem and hides clearRed.
        PlayerPrefs.SetInt("RedDiamond", 1);
        var (gm, player, cam) = LevelThree();
        var move = cam.AddComponent<CameraMovement>();
        // The camera moves at 250 from the marker at 0 toward the battle stop at 20. After 220
        // steps it sits between 20 and 20.2.
        move.moveSpeed = 250;
        move.levelThreeFirstObject = Marker(0);
        move.levelThreeFirstObject.name = "LevelThreeFirstObject";
        move.levelThreeBattleStop = Marker(20);
        gm.levelThreeFirstSpot = Marker(2).transform;
        gm.bossFightStart = move.levelThreeBattleStop.transform;
        var rock = Prefab("RocksFalling", "FallingFB", typeof(CircleCollider2D), typeof(FireBall)).GetComponent<FireBall>();
        rock.moveXspeed = -50;
        rock.moveYspeed = -250;
        gm.rocksFalling = rock.transform;
        var clone = Prefab("DeathBatClone", "Untagged", typeof(DeathBatScript)).GetComponent<DeathBatScript>();
        clone.moveSpeed = 250;
        clone.bossIntro = clone.gameObject;
        clone.centerSpot = Marker(0, 0);
        gm.cloneBoss = clone.gameObject;
        var boss = DeathBat(5, 30);
        boss.battleStart = Marker(0).transform;
        var gem = Body("GemPurple", "Untagged", 0, 0).AddComponent<GemPurple>();
        gem.center = cam;
        gem.leaveLevelTimer = 50;
        gem.newPartical = World.Prefab("GemSparkle");
        // Reflection sets each named public GemPurple field to an inactive object. This lets the
        // test check later which pieces the gem turns on.
        foreach (var piece in new[] { "gemAmulet", "clearRed", "clearGreen", "clearBlue", "redGem", "greenGem", "blueGem" })
        {
            var go = Make(piece);
            go.SetActive(false);
            typeof(GemPurple).GetField(piece).SetValue(gem, go);
        }
        // The gem stays inactive until the boss dies and activates it.
        gem.gameObject.SetActive(false);
        boss.purpleGem = gem.gameObject;
        gm.redGem = gem.gameObject;

        // At step 60 a rock is falling, at step 120 a clone bat is below 0, and by step 220 the
        // clone has risen to the centerSpot height.
        World.Step(60);
        var falling = GameObject.Find("RocksFalling(Clone)");
        Assert.True(falling);
        Assert.True(falling.GetComponent<Rigidbody2D>().velocity.y < 0);
        World.Step(60);
        var bat = GameObject.Find("DeathBatClone(Clone)").transform;
        Assert.True(bat.position.y < 0);
        World.Step(100);
        Assert.InRange(bat.position.y, 0, 0.1f);
        Assert.InRange(cam.transform.position.x, 20, 20.2f);

        // The boss is still in its intro when ten Lazer hits empty its health bar. The gem appears
        // on the next step, and 120 steps later the boss is gone and timeScale is back to 1.
        Assert.True(boss.intro);
        for (int i = 0; i < 10; i++) Shoot("Lazer", boss.transform.position);
        Assert.Equal(0, boss.bossHealthBar.value);
        World.Step();
        Assert.True(gem.gameObject.activeSelf);
        World.Step(120);
        Assert.False(boss);
        Assert.Equal(1, Time.timeScale);

        // Once the boss is dead, no new rocks spawn over 100 steps. The gem rests between x 21 and
        // 28.1, and "StageSelect" stays unset until the player touches the gem.
        int rocks = Count("RocksFalling(Clone)");
        World.Step(100);
        Assert.Equal(rocks, Count("RocksFalling(Clone)"));
        Assert.InRange(gem.transform.position.x, 21, 28.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("StageSelect"));

        // Touching the gem sets all six keys to 1. On the next step the gem shows its pieces and
        // places redGem 1.8 left of the camera.
        player.transform.position = gem.transform.position;
        World.Step();
        foreach (var key in new[] { "PurpleDiamond", "StageSelect", "StageOne", "StageTwo", "StageThree", "StageFour" })
            Assert.Equal(1, PlayerPrefs.GetInt(key));
        World.Step();
        Assert.True(gem.redGem.activeSelf);
        Assert.False(gem.clearRed.activeSelf);
        Assert.True(gem.clearBlue.activeSelf && gem.clearGreen.activeSelf && gem.gemAmulet.activeSelf);
        Assert.Equal(cam.transform.position.x - 1.8f, gem.redGem.transform.position.x, 3);
        Assert.True(GameObject.Find("GemSparkle(Clone)"));
        // No scene has loaded yet; "main_menu" loads only after the gem's leaveLevelTimer of 50
        // steps.
        Assert.Null(World.SceneName);
        World.Step(50);
        Assert.Equal("main_menu", World.SceneName);
    }

    [Fact]
    public void ThePurpleBatFiresAtThePlayerRestsAndHidesBehindAShieldThatComesBack()
    {
        var (_, player, _) = LevelThree();
        Make("LeftCorner").transform.position = new Vector3(-6, 3);
        Make("RightCorner").transform.position = new Vector3(6, 3);
        var bat = DeathBat(0, 100);
        var boom = World.Prefab("CantDestroySonicBoom", typeof(Rigidbody2D), typeof(PurpleBatBigSonicBoom));
        boom.GetComponent<PurpleBatBigSonicBoom>().moveSpeedRight = 300;
        for (int i = 0; i < 4; i++)
            World.Prefab("Part", typeof(SpriteRenderer)).transform.parent = boom.transform;
        bat.cantDestroySonicBoom = boom;
        // The player is right of the bat, so the fired boom moves right with its child sprites
        // flipped. Two booms are alive 20 steps after the first one.
        player.transform.position = new Vector3(8, -20);

        StepUntil(() => GameObject.Find("CantDestroySonicBoom(Clone)"), "the bat's first sonic boom", 600);
        var fired = GameObject.Find("CantDestroySonicBoom(Clone)").transform;
        float x = fired.position.x;
        World.Step(20);
        Assert.True(fired.position.x > x);
        Assert.True(fired.GetComponentInChildren<SpriteRenderer>().flipX);
        Assert.Equal(2, Count("CantDestroySonicBoom(Clone)"));

        StepUntil(() => GameObject.Find("WPurpleBatShield(Clone)"), "the bat's shield", 600);
        World.Step();
        var shield = GameObject.Find("WPurpleBatShield(Clone)");
        // The first Lazer is absorbed with health still at 100, and the second breaks the shield.
        // Only the third hit reaches the bat and brings it to 97.
        Assert.Equal(bat.transform.position, shield.transform.position);
        Shoot("Lazer", bat.transform.position);
        Assert.Equal(100, bat.health);
        Shoot("Lazer", bat.transform.position);
        Assert.False(shield);
        Assert.True(GameObject.Find("LightSpark(Clone)"));
        Shoot("Lazer", bat.transform.position);
        Assert.Equal(97, bat.health);

        // After two rounds of booms the bat rests, and a shield that comes back flies at the player.
        StepUntil(() => bat.thirdStage, "the bat's third stage", 1500);
        // The boom count at the start of the third stage is the baseline. 198 steps later the
        // stage is unchanged and fewer booms remain. The shield has come back more than 5 below
        // the bat, and one more step returns the bat to its first stage.
        int booms = Count("CantDestroySonicBoom(Clone)");
        World.Step(198);
        Assert.True(bat.thirdStage);
        Assert.True(Count("CantDestroySonicBoom(Clone)") < booms);
        shield = GameObject.Find("WPurpleBatShield(Clone)");
        Assert.True(shield.transform.position.y < bat.transform.position.y - 5);
        World.Step();
        Assert.True(bat.firstStage);
    }

    [Fact]
    public void TheMiniBatRidesAboveTheBatSweepsInFromTheLeftAndBlowsUpUnderFire()
    {
        var (_, player, cam) = LevelThree();
        Make("LeftCorner").transform.position = new Vector3(-6, 3);
        Make("LeftBCorner").transform.position = new Vector3(-6, -3);
        Make("CenterScreen");
        var boss = Body("PurpleBat", "Boss", 4, 0);
        // The boss rises at 1 unit per second. After 20 steps the mini bat sits 1 above it at the
        // boss's x of 4.
        boss.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 1);
        var mini = Body("PurpleBatMiniTop", "Enemy", 0, 0).AddComponent<PurpleBatMiniTop>();
        mini.moveXSpeed = 100;
        mini.moveYSpeed = 100;
        mini.timeToMoveCounter = 50;
        var hitBox = Body("MiniBatHitBox", "Untagged", 0, 0);
        hitBox.transform.parent = mini.transform;
        hitBox.transform.localPosition = Vector3.zero;
        var health = hitBox.AddComponent<PurplerBatHealth>();
        health.health = 6;
        health.miniBatRB = mini.GetComponent<Rigidbody2D>();
        health.cameraRB = cam.GetComponent<Rigidbody2D>();
        health.blood = World.Prefab("Blood");
        health.explosionBoom = World.Prefab("Boom");
        var flash = Make("explosion");
        var bottom = Body("PurpleBatMiniBottom", "Enemy", 30, -20).AddComponent<PurpleBatMiniBottom>();

        World.Step(20);
        Assert.Equal(boss.transform.position.y + 1, mini.transform.position.y, 3);
        Assert.Equal(4, mini.transform.position.x, 3);
        // Step 51 is past timeToMoveCounter's 50. By then the mini bat is flipped at the left
        // corner near x -6, and 50 steps later it has moved right of -5 and below 3.
        World.Step(31);
        Assert.True(mini.GetComponent<SpriteRenderer>().flipX);
        Assert.InRange(mini.transform.position.x, -6, -5.8f);
        World.Step(50);
        Assert.True(mini.transform.position.x > -5);
        Assert.True(mini.transform.position.y < 3);

        // A BreakableEnvironment rock at the mini bat's spot takes the first Lazer. The second
        // shot hits the hit box, which removes the mini bat, leaves Boom and Blood clones and sets
        // the "explosion" object's scale to 2.
        var rock = Body("Rock", "BreakableEnvironment", mini.transform.position.x, mini.transform.position.y);
        Shoot("Lazer", mini.transform.position);
        Assert.False(rock);
        Assert.True(mini);
        Shoot("Lazer", mini.transform.position);
        World.Step();
        Assert.False(mini);
        Assert.True(Count("Boom(Clone)") >= 1 && Count("Blood(Clone)") >= 1);
        Assert.Equal(2, flash.transform.localScale.x);

        // The bottom mini bat reports onPlayer once the player stands on it.
        player.transform.position = bottom.transform.position;
        World.Step();
        Assert.True(bottom.onPlayer);
    }

    [Fact]
    public void TurretBlastsFlyAtThePlayersSideAndAShotDownFireBlastAddsBlood()
    {
        var (gm, player, _) = LevelThree();
        Make("LevelThreeObject");
        // Each blast is built as a prefab with Spark and Explosion references and spawned at (5,
        // 0).
        GameObject Blast(string name)
        {
            var blast = Prefab(name, "Enemy", typeof(BoxCollider2D), typeof(TurrentBulletMovement)).GetComponent<TurrentBulletMovement>();
            blast.regSpark = World.Prefab("Spark");
            blast.explosion = World.Prefab("Explosion");
            return Object.Instantiate(blast.gameObject, new Vector3(5, 0), Quaternion.identity);
        }
        // With the player at (0, -20), a FireBlast flies at (-12, -3) with x scale 0.3. A 0.05
        // second frame gives the same velocity, so the speed does not depend on frame length.
        var low = Blast("FireBlast");
        World.Step();
        Assert.Equal(new Vector2(-12, -3), low.GetComponent<Rigidbody2D>().velocity);
        var slowFrame = Blast("FireBlast");
        World.Frame(0.05f);
        Assert.Equal(new Vector2(-12, -3), slowFrame.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(0.3f, low.transform.localScale.x);
        // With the player at (12, 1), a FireBlast flies at (10, 0) with x scale -0.3, and a
        // NewEnemyBlast turns to -0.5.
        player.transform.position = new Vector3(12, 1);
        var level = Blast("FireBlast");
        var other = Blast("NewEnemyBlast");
        World.Step();
        Assert.Equal(new Vector2(10, 0), level.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(-0.3f, level.transform.localScale.x);
        Assert.Equal(-0.5f, other.transform.localScale.x);

        // Shooting the FireBlast removes it, brings the blood meter to 2 and leaves Spark and
        // Explosion clones. The NewEnemyBlast survives a Lazer and adds no blood.
        Shoot("Lazer", level.transform.position);
        Assert.False(level);
        Assert.Equal(2, gm.myBloodGUI.value);
        Assert.True(GameObject.Find("Spark(Clone)") && GameObject.Find("Explosion(Clone)"));
        Shoot("Lazer", other.transform.position);
        Assert.True(other);
        Assert.Equal(2, gm.myBloodGUI.value);

        // The first blast is gone within 100 steps without being shot.
        World.Step(100);
        Assert.False(low);
    }
}
