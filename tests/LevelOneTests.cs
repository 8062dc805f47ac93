/*
 * Level one tests: a camera path that starts the bat waves, the bald wizard's battle, shield and
 * sonic boom, bats and row spikes, the damage spots shared by two bosses, and the second player's
 * movement and firing. LevelOne sets up the manager, the level markers and a player moved out of
 * the bats' way, and Bat and Wizard fill in public fields with small values. Tests step the world
 * and assert on clone counts, health, score, the "Kills" pref, the time scale and the loaded
 * scene.
 */
using UnityEngine;
using Xunit;

/// <summary>Level one, its bat waves and its boss, the bald wizard.</summary>
public class LevelOneTests : WorldTest
{
    /// <summary>Level one's manager and markers, and the player out of the bats' way.</summary>
    private static (GameManagerLevelOne, MyController) LevelOne()
    {
        var gm = Manager<GameManagerLevelOne>();
        Make("LevelOne");
        Make("LeaveLevel");
        var player = Player();
        player.transform.position = new Vector3(0, -20);
        return (gm, player);
    }

    /// <summary>A bat that flies in from one side, as the wizard spawns it.</summary>
    private static GameObject Bat<T>(string name, int moveSpeed) where T : MonoBehaviour
    {
        var bat = Prefab(name, "Enemy", typeof(BoxCollider2D), typeof(T));
        // Fields are set by name through reflection, so each bat class needs public fields with
        // these names; GetField returns null for a missing one and SetValue then throws.
        foreach (var (field, value) in new (string, object)[] {
            ("moveSpeed", moveSpeed), ("health", 3), ("warning", World.Prefab("Warning")), ("blood", World.Prefab("Blood")),
            ("powerThingBig", PowerDrop(true)), ("powerThingSmall", PowerDrop(false)), ("powerForPlayer", World.Prefab("Medalion")) })
            typeof(T).GetField(field).SetValue(bat.GetComponent<T>(), value);
        return bat;
    }

    /// <summary>"BaldWizGlow" with its health bar, the camera it watches, its bats, shots and markers.</summary>
    private static BossWizard Wizard(GameObject cam, float x, int health)
    {
        var wizard = Body("BaldWizGlow", "Boss1", x, 0, 2).AddComponent<BossWizard>();
        wizard.health = health;
        wizard.bossHealthBar = Meter("BossHealth");
        wizard.cameraRB = cam;
        wizard.moveSpeed = 100;
        wizard.cutSceneTimer = 10;
        wizard.startBothTimer = 300;
        wizard.enemyRight = Bat<EnemyControllerLevelOne>("EnemyRight", -100);
        wizard.enemyLeft = Bat<EnemyControllerLeftLevelOne>("EnemyLeft", 100);
        wizard.topRedBat = Marker(0, 0.5f);
        wizard.bottomRedBat = Marker(0, -0.5f);
        // The wizard's end spot is a marker named "bossEndSpot" at x 1000.
        Marker(1000).name = "bossEndSpot";
        var boom = Prefab("BossSonicBoom", "BossSonicBoom", typeof(BoxCollider2D), typeof(BossSonicBoom));
        // A negative moveSpeed sends the sonic boom toward lower x.
        boom.GetComponent<BossSonicBoom>().moveSpeed = -300;
        wizard.sonicBoom = boom;
        var shield = Prefab("WizardShield", "Untagged", typeof(BoxCollider2D), typeof(ShieldScript)).GetComponent<ShieldScript>();
        // The shield starts with health 20; each Lazer takes 3 from it, as the shield test checks.
        shield.health = 20;
        shield.lightSpark = World.Prefab("LightSpark");
        wizard.shieldImage = shield.gameObject;
        wizard.explosion = World.Prefab("Explosion");
        wizard.explosionNew = World.Prefab("ExplosionNew");
        return wizard;
    }

    [Fact]
    public void TheCameraStartsTheBatsAKillScoresAndTheWizardsDeathEndsTheLevel()
    {
        var (gm, player) = LevelOne();
        var cam = Camera();
        var move = cam.AddComponent<CameraMovement>();
        move.moveSpeed = 250;
        // The camera path starts with a marker at x 3, then (0, 1), then (0, 0).
        move.firstObject = Marker(3);
        move.firstSpot = move.firstObject.transform;
        move.secondObject = Marker(0, 1);
        move.secondSpot = move.secondObject.transform;
        move.thirdObject = Marker(0, 0);
        move.thirdSpot = move.thirdObject.transform;
        var wizard = Wizard(cam, 44, 30);
        wizard.bossBattle = Marker(40);

        // Right, up, down: the bats come one second after the camera turns right again.
        World.Step(60);
        Assert.Equal(0, Count("EnemyRight(Clone)"));
        World.Step(60);
        Assert.True(Count("EnemyRight(Clone)") >= 1);
        Assert.True(GameObject.Find("Warning(Clone)"));
        // Until the camera reaches the battle the wizard takes no damage.
        Shoot("Lazer", wizard.transform.position);
        Assert.Equal(30, wizard.bossHealthBar.value);

        // One Lazer kills a right bat, so the score text and the "Kills" pref are both 1.
        Shoot("Lazer", GameObject.Find("EnemyRight(Clone)").transform.position);
        Assert.Equal("1", gm.myScoreGUI.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Kills"));
        // Keeps killing right bats until one leaves a power drop, waiting up to 100 rounds of 5
        // steps for each new bat.
        StepUntil(() => Drop(), "a bat's dropped power", 50, () =>
        {
            StepUntil(() => GameObject.Find("EnemyRight(Clone)"), "a right bat", 100, () => World.Step(5));
            Shoot("Lazer", GameObject.Find("EnemyRight(Clone)").transform.position);
        });
        // Collecting the drop raises blood and points, and the player then goes back out of the
        // way.
        player.transform.position = Drop().transform.position;
        World.Step(3);
        Assert.True(gm.myBloodGUI.value > 0);
        Assert.NotEqual("0", gm.myPointsGUI.text);
        player.transform.position = new Vector3(0, -20);

        // Waits for the bossBattle marker to be destroyed; after that the bat count may not grow
        // over 50 steps.
        StepUntil(() => !wizard.bossBattle, "the end of the wizard's battle", 1000);
        int bats = Count("EnemyRight(Clone)") + Count("EnemyLeft(Clone)");
        World.Step(50);
        Assert.True(Count("EnemyRight(Clone)") + Count("EnemyLeft(Clone)") <= bats);

        // Ten Lazers take the bar from 30 to 0, three each.
        for (int i = 0; i < 10; i++) Shoot("Lazer", wizard.transform.position);
        Assert.Equal(0, wizard.bossHealthBar.value);
        // 20 steps after the killing shot, an explosion is out and time runs at 1, but the wizard
        // is gone only after 100 more steps, when the boss is marked dead and "main_menu" loads.
        World.Step(20);
        Assert.True(Count("Explosion(Clone)") > 0);
        Assert.Equal(1, Time.timeScale);
        Assert.True(wizard);
        World.Step(100);
        Assert.False(wizard);
        Assert.True(player.bossDead);
        Assert.Equal("main_menu", World.SceneName);
    }

    [Fact]
    public void APlayerKilledInLevelOneTakesTheRunBackToTheMenu()
    {
        var (_, player) = LevelOne();
        Make("BaldWizGlow");
        World.Step();
        // With health 1, one hit from an Enemy-tagged body at the player's spot, (0, -20), kills
        // the player and takes the run back to the main menu.
        player.health = 1;
        Body("Bat", "Enemy", 0, -20);
        StepUntil(() => World.SceneName == "main_menu", "the main menu", 100);
        Assert.False(player);
    }

    [Fact]
    public void BatsWarnAheadScoreOnceAndFlyOffWhileRowSpikesStay()
    {
        var (gm, _) = LevelOne();
        Make("BaldWizGlow");
        var right = Object.Instantiate(Bat<EnemyControllerLevelOne>("EnemyRight", -100), new Vector3(10, 0), Quaternion.identity);
        var left = Object.Instantiate(Bat<EnemyControllerLeftLevelOne>("EnemyLeft", 100), new Vector3(-10, 5), Quaternion.identity);
        // A bat with moveSpeed 0 named "RowSpikes" stands for the spikes, at (0, 10).
        var spikes = Object.Instantiate(Bat<EnemyControllerLeftLevelOne>("EnemyLeft", 0), new Vector3(0, 10), Quaternion.identity);
        spikes.name = "RowSpikes";
        // After one step the bats have warnings at x 4 and x -4 and have moved inward from x 10
        // and x -10.
        World.Step();
        var warnings = World.FindAll("Warning(Clone)");
        Assert.Contains(warnings, w => w.transform.position.x == 4);
        Assert.Contains(warnings, w => w.transform.position.x == -4);
        Assert.True(right.transform.position.x < 10);
        Assert.True(left.transform.position.x > -10);

        // Two shots in one step: the kill counts once.
        Body("Shot", "PowerLazer", left.transform.position.x, 5, 0.2f);
        Shoot("TornadoBlast", left.transform.position);
        Assert.False(left);
        Assert.Equal(1, PlayerPrefs.GetInt("Kills"));
        Assert.Equal(1, Count("Blood(Clone)"));

        // A Lazer leaves the spikes alive and drops no Blood; the score text then reads "2".
        Shoot("Lazer", spikes.transform.position);
        World.Step(5);
        Assert.True(spikes);
        Assert.Equal(1, Count("Blood(Clone)"));
        Assert.Equal("2", gm.myScoreGUI.text);

        // The right bat leaves and is removed within 750 steps.
        World.Step(750);
        Assert.False(right);

        Camera(0);
        Marker(2).name = "DisAppearSpot";
        // The monster has moveSpeed 5 and a disappear spot at x 2; after 10 steps it is between x
        // 0.5 and 1.5, and 15 steps later it is gone.
        var monster = Body("Monster", "Enemy", 0, 20).AddComponent<MonsterLevelOne>();
        monster.moveSpeed = 5;
        World.Step(10);
        Assert.InRange(monster.transform.position.x, 0.5f, 1.5f);
        World.Step(15);
        Assert.False(monster);
    }

    [Fact]
    public void TheWizardsShieldTakesTheTornadoForHimAndBreaks()
    {
        LevelOne();
        var wizard = Wizard(Camera(), 0, 200);
        wizard.move = true;
        // The shield appears at step 450, not at 449, and 20 steps later it is within 0.1 of the
        // wizard in x.
        World.Step(449);
        Assert.Equal(0, Count("WizardShield(Clone)"));
        World.Step();
        var shield = GameObject.Find("WizardShield(Clone)");
        Assert.True(shield);
        World.Step(20);
        Assert.InRange(shield.transform.position.x - wizard.transform.position.x, -0.1f, 0.1f);

        // A Lazer takes 3 from both the wizard (200 to 197) and the shield (20 to 17).
        Shoot("Lazer", wizard.transform.position);
        Assert.Equal(197, wizard.health);
        Assert.Equal(17, shield.GetComponent<ShieldScript>().health);
        // The shield takes the first TornadoBlast whole and breaks with a spark; the second one
        // takes 25 from the wizard, from 197 to 172.
        Shoot("TornadoBlast", wizard.transform.position);
        Assert.Equal(197, wizard.health);
        Assert.False(shield);
        Assert.True(GameObject.Find("LightSpark(Clone)"));
        Shoot("TornadoBlast", wizard.transform.position);
        Assert.Equal(172, wizard.health);
    }

    [Fact]
    public void TheWizardsSonicBoomHitsThePlayerAndFades()
    {
        var (_, player) = LevelOne();
        var wizard = Wizard(Camera(), 0, 200);
        // A battle marker at x -100 is already behind the camera, so the wizard is in its first
        // stage after one step and has a boom out by step 200.
        wizard.bossBattle = Marker(-100);
        World.Step();
        Assert.True(wizard.firstStage);
        World.Step(199);
        var boom = GameObject.Find("BossSonicBoom(Clone)");
        Assert.True(boom);
        // The player waits 3 units left of the boom; 30 steps later the boom has passed the
        // wizard's x, the player is at 4 health and "HealthImageFive" is gone.
        player.transform.position = boom.transform.position - new Vector3(3, 0);
        World.Step(30);
        Assert.True(boom.transform.position.x < wizard.transform.position.x);
        Assert.Equal(4, player.health);
        Assert.False(GameObject.Find("HealthImageFive"));
        World.Step(70);
        Assert.False(boom);
    }

    [Fact]
    public void TheDamageSpotsHurtBothBossesAndALazerKillGivesTheSlash()
    {
        var player = Player();
        player.slashIcon = new Sprite();
        var wizard = Make<BossWizard>("BaldWizGlow");
        // Both bosses have their scripts off, so only the damage spots change their health (13 and
        // 11).
        wizard.enabled = false;
        wizard.health = 13;
        var bat = Make<GreenBatOne>("GreenBat");
        bat.enabled = false;
        bat.health = 11;
        Body("DamageSpots", "Boss1", 20, 20, 2).AddComponent<HurtBoss>();
        World.Step();

        // A regular sonic boom on the spots does nothing; a power one takes 10 from each boss,
        // leaving 3 and 1.
        Shoot("RegSonicBoom", new Vector3(20, 20));
        Assert.Equal((13, 11), (wizard.health, bat.health));
        Shoot("PowerSonicBoom", new Vector3(20, 20));
        Assert.Equal((3, 1), (wizard.health, bat.health));
        Assert.True(bat);
        // A Lazer then kills both, sets playerBeatFirstBoss and puts the player's slash icon on
        // "PlayerBeatFirstBoss".
        Shoot("Lazer", new Vector3(20, 20));
        Assert.False(bat);
        Assert.False(wizard);
        Assert.True(player.playerBeatFirstBoss);
        Assert.Same(player.slashIcon, GameObject.Find("PlayerBeatFirstBoss").GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void TheSecondPlayerWalksInMovesFiresAndFallsToEnemies()
    {
        var (gm, _) = LevelOne();
        Make("BaldWizGlow");
        var p2 = Body("Player2", "Player", 0, 0).AddComponent<Player2Controller>();
        // The intro ends at the marker at x 1; meanwhile the player walks right, whatever the
        // Horizontal2 axis says.
        p2.moveSpeed = 5;
        p2.endIntro = Marker(1).transform;
        p2.laserSpot = Make("LaserSpot2").transform;
        p2.laserSpot.parent = p2.transform;
        p2.redLaser = Prefab("RedLaser", "Lazer");
        p2.redLaserLeft = Prefab("RedLaserLeft", "Lazer");
        p2.hitSpark = World.Prefab("HitSpark");
        World.SetAxis("Horizontal2", -1);
        World.Step(5);
        Assert.True(p2.transform.position.x > 0);
        // After the intro, axis -1 gives x velocity -5 and flips the sprite to face left.
        World.Step(10);
        Assert.Equal(-5, p2.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(-1, p2.transform.localScale.x);

        // Fire11 fires one left laser in 3 steps; Fire1 fires nothing at first, and after 20 added
        // kills it fires one laser a step for 3 steps.
        World.SetButton("Fire11", true);
        World.Step(3);
        Assert.Equal(1, Count("RedLaserLeft(Clone)"));
        World.SetButton("Fire11", false);
        World.SetButton("Fire1", true);
        World.Step(3);
        Assert.Equal(1, Count("RedLaserLeft(Clone)"));
        for (int kill = 0; kill < 20; kill++) gm.GmAddScore();
        World.Step(3);
        Assert.Equal(4, Count("RedLaserLeft(Clone)"));
        World.SetButton("Fire1", false);
        World.SetAxis("Horizontal2", 0);

        // An enemy placed on the second player costs one health, fades the sprite to alpha 0.2 and
        // leaves a spark; the player is gone within 1000 steps.
        Body("Bat", "Enemy", p2.transform.position.x, 0);
        World.Step();
        Assert.Equal(4, p2.health);
        Assert.Equal(0.2f, p2.GetComponent<SpriteRenderer>().color.a);
        Assert.True(GameObject.Find("HitSpark(Clone)"));
        World.Step(1000);
        Assert.False(p2);
    }

    [Fact]
    public void TheSecondPlayersPressFiresOnceInAFrameWithNoPhysicsStepOrWithTwo()
    {
        LevelOne();
        Make("BaldWizGlow");
        var p2 = Body("Player2", "Player", 0, 0).AddComponent<Player2Controller>();
        p2.endIntro = Marker(0).transform;
        p2.laserSpot = p2.transform;
        p2.redLaser = Prefab("P2Laser", "Lazer");
        World.Step(2);
        // A press held over a long frame and then a short one fires once; after a release and a
        // step, a press held over two short frames fires once more, for two lasers in all.
        World.SetButton("Fire11", true);
        World.Frame(0.04f);
        World.Frame(0.02f);
        Assert.Equal(1, Count("P2Laser(Clone)"));

        World.SetButton("Fire11", false);
        World.Step();
        World.SetButton("Fire11", true);
        World.Frame(0.01f);
        World.Frame(0.01f);
        Assert.Equal(2, Count("P2Laser(Clone)"));
    }
}
