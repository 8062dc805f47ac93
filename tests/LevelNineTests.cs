/*
 * Level nine tests: bat waves that follow the player past four spawn spots, enemies that turn
 * toward the camera, mini bats that switch from straight flight to a zigzag, the two skull masks
 * with their volcano, and the volcano alone. Level puts the LeaveLevel marker where a test wants
 * it and returns the manager, and Stuff ties the level script to that manager, the player and the
 * camera. Bat, Enemy and Mask build the enemies with small health and short timers, so each fight
 * fits in a few hundred steps.
 */
using UnityEngine;
using Xunit;

/// <summary>Level nine, its bat waves, its enemies, the two skull masks and their volcano.</summary>
public class LevelNineTests : WorldTest
{
    private static GMLevelNine Level(float leaveX)
    {
        // The LeaveLevel marker goes at leaveX: x 40 keeps it out of the player's reach, and x 3
        // is where the mask test walks the player to leave.
        Marker(leaveX).name = "LeaveLevel";
        Make("LevelNine");
        return Manager<GMLevelNine>();
    }

    private static GameObject Bat<T>(string name) where T : MonoBehaviour
    {
        var bat = Prefab(name, "Enemy", typeof(CircleCollider2D), typeof(T));
        // Fields are set through dynamic, so both mini-bat classes need public fields with these
        // names; stageTwoTimer 20 is the step at which the zigzag starts in the mini-bat test.
        dynamic script = bat.GetComponent<T>();
        script.health = 3;
        script.stageTwoTimer = 20;
        script.blood = World.Prefab("Blood");
        script.powerThingBig = PowerDrop(true);
        script.powerThingSmall = PowerDrop(false);
        script.powerForPlayer = World.Prefab("Medalion");
        return bat;
    }

    private static LevelNineEnemy Enemy(float x, float y)
    {
        var enemy = Body("NineEnemy", "Enemy", x, y).AddComponent<LevelNineEnemy>();
        enemy.health = 3;
        enemy.blood = World.Prefab("Blood");
        return enemy;
    }

    private static LNineStuff Stuff(GMLevelNine gm, MyController player, GameObject camera)
    {
        var level = Make<LNineStuff>("LevelStuff");
        level.player = player.gameObject;
        // The level script gets both the camera's Rigidbody2D and its GameObject; the mask test
        // reads that body's velocity to see the camera stop and restart.
        level.cameraRB = camera.GetComponent<Rigidbody2D>();
        level.cameraT = camera;
        level.gmlNine = gm;
        return level;
    }

    [Fact]
    public void BatWavesFollowThePlayerPastTheSpotsAndShotEnemiesAddKillsAndBlood()
    {
        var gm = Level(40);
        var player = Player();
        var camera = Camera();
        var level = Stuff(gm, player, camera);
        // Four spawn spots at x 2, 6, 8 and 12, with the boss fight far off at x 100.
        level.spawnerSpotOne = Marker(2);
        level.spawnerSpotTwo = Marker(6);
        level.spawnerSpotThree = Marker(8);
        level.spawnerSpotFour = Marker(12);
        level.bossFight = Marker(100);
        level.bossFight.name = "BossFight";
        level.purpleBat = Bat<FinalMiniBatRightS>("PurpleBat");
        level.grayBat = Bat<FinalMiniBatLeftS>("GrayBat");
        World.Step();

        // With the player at spot one, no purple bat comes in the first 95 steps; after 105 there
        // are two, left of x 14, and after 50 more there are four.
        player.transform.position = new Vector3(2, 0);
        World.Step(95);
        Assert.Equal(0, Count("PurpleBat(Clone)"));
        World.Step(10);
        Assert.Equal(2, Count("PurpleBat(Clone)"));
        Assert.True(GameObject.Find("PurpleBat(Clone)").transform.position.x < 14);
        World.Step(50);
        Assert.Equal(4, Count("PurpleBat(Clone)"));
        // Moving to spot two keeps the purple count at four for 150 steps.
        player.transform.position = new Vector3(6, 0);
        World.Step(150);
        Assert.Equal(4, Count("PurpleBat(Clone)"));

        // Spot three brings a gray bat from the left side, right of x -14; at spot four there is
        // still just one gray bat after 200 steps.
        player.transform.position = new Vector3(8, 0);
        World.Step(55);
        var gray = GameObject.Find("GrayBat(Clone)");
        Assert.True(gray.transform.position.x > -14);
        player.transform.position = new Vector3(12, 0);
        World.Step(200);
        Assert.Equal(1, Count("GrayBat(Clone)"));

        // One Lazer kills the gray bat (health 3), scoring "1" and leaving one Blood.
        Shoot("Lazer", gray.transform.position);
        Assert.False(gray);
        Assert.Equal("1", gm.myScoreGUI.text);
        Assert.Equal(1, Count("Blood(Clone)"));

        // The enemy needs two Lazers; after it dies the score text, the "Kills" pref and the blood
        // meter are all 2, with two Blood clones.
        var enemy = Enemy(20, 3);
        World.Step();
        Shoot("Lazer", enemy.transform.position);
        Shoot("Lazer", enemy.transform.position);
        Assert.False(enemy);
        Assert.Equal("2", gm.myScoreGUI.text);
        Assert.Equal(2, PlayerPrefs.GetInt("Kills"));
        Assert.Equal(2, gm.myBloodGUI.value);
        Assert.Equal(2, Count("Blood(Clone)"));
    }

    /// <summary>A skull mask, hidden until the fight, with its bar, its blast, and its three spots all where its entry ends.</summary>
    private static T Mask<T>(string name, float x, System.Type blast) where T : MonoBehaviour
    {
        var go = Make(name, typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(Animator), typeof(CircleCollider2D));
        go.transform.position = new Vector3(x, 6);
        dynamic head = go.AddComponent<T>();
        head.health = 30;
        head.healthBar = Meter(name + "Health");
        head.explosion = World.Prefab("Explosion");
        head.explosionNew = World.Prefab("ExplosionNew");
        head.stageOneSpeed = 0.1f;
        // The chained assignment sets countDown and all three countDownTime fields to 60.
        head.countDown = head.countDownTimeOne = head.countDownTimeTwo = head.countDownTimeThree = 60;
        head.stageThreeCounter = 10;
        head.backToStageOne = 10;
        head.bossNewBlast = Prefab(blast.Name, "Untagged", blast);
        head.shootSpot = go.transform;
        var spot = Marker(x, 0).transform;
        // Only one pattern matches, so the head's three spots are all the same marker at (x, 0),
        // where its entry ends.
        if (head is EpicHeadLeft left) left.topLeft = left.middleLeft = left.bottomLeft = spot;
        if (head is EpicHeadRight right) right.topRight = right.middleRight = right.bottomRight = spot;
        // The mask starts inactive, and the boss-fight marker brings it in.
        go.SetActive(false);
        return (T)head;
    }

    [Fact]
    public void TheMasksComeAtTheFightSpotAndShootAndBothGoneLetThePlayerLeaveWithStageTwelve()
    {
        // LeaveLevel at x 3 is where the player is moved at the end; the fight marker at x 1 is
        // behind the camera at x 5.
        var gm = Level(3);
        var player = Player();
        var camera = Camera(5);
        var level = Stuff(gm, player, camera);
        level.bossFight = Marker(1);
        level.bossFight.name = "BossFight";
        var left = Mask<EpicHeadLeft>("SkullMaskLeft", -4, typeof(BossNewBlastRight));
        var right = Mask<EpicHeadRight>("SkullMaskRight", 8, typeof(BossNewBlastLeft));
        level.leftBoss = left.gameObject;
        level.rightBoss = right.gameObject;
        var volcano = Make<Volcano>("VolcanoBossLeft");
        volcano.ballSpot = volcano.transform;
        volcano.lavaBall = World.Prefab("LavaBall");
        volcano.lavaSplash = World.Prefab("LavaSplash");
        volcano.leftBoss = left;
        volcano.rightBoss = right;
        volcano.shotTimer = 101;

        // After 20 steps both masks are active and the camera has stopped, but a TornadoBlast
        // still leaves the right mask at 30.
        World.Step(20);
        Assert.True(left.gameObject.activeSelf && right.gameObject.activeSelf);
        Assert.Equal(Vector2.zero, camera.GetComponent<Rigidbody2D>().velocity);
        Shoot("TornadoBlast", right.transform.position);
        Assert.Equal(30, right.health);

        // After 250 steps the right mask has reached its spots at y 0 and fires BossNewBlastLeft
        // clones left of x 8; the volcano has erupted once with two splashes.
        World.Step(250);
        Assert.Equal(0, right.transform.position.y, 1);
        Assert.True(Count("BossNewBlastLeft(Clone)") >= 1);
        Assert.True(GameObject.Find("BossNewBlastLeft(Clone)").transform.position.x < 8);
        Assert.Equal(1, Count("LavaBall(Clone)"));
        Assert.Equal(2, Count("LavaSplash(Clone)"));
        World.Step(20);
        Assert.True(Count("BossNewBlastRight(Clone)") >= 1);

        // Two TornadoBlasts per mask empty both bars from 30.
        foreach (var head in new MonoBehaviour[] { left, right })
            for (int i = 0; i < 2; i++) Shoot("TornadoBlast", head.transform.position);
        Assert.Equal((0f, 0f), (left.healthBar.value, right.healthBar.value));
        Assert.True(Count("Explosion(Clone)") > 2);
        // endStage stays false while the masks explode, and is set one step after both are
        // destroyed; the camera then moves right again.
        Assert.False(gm.endStage);
        World.Step(150);
        Assert.False(left || right);
        World.Step();
        Assert.True(gm.endStage);
        Assert.True(camera.GetComponent<Rigidbody2D>().velocity.x > 0);
        Assert.Equal(0, PlayerPrefs.GetInt("StageTwelve"));

        // Reaching LeaveLevel saves StageTwelve, marks the boss dead and loads "main_menu".
        player.transform.position = new Vector3(3, 0);
        World.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("StageTwelve"));
        Assert.True(player.bossDead);
        Assert.Equal("main_menu", World.SceneName);
    }

    [Fact]
    public void EnemiesTurnTowardTheCameraAndPayOnceWhenShotBelowZero()
    {
        var gm = Level(40);
        Player();
        Camera();
        // Two enemies at x 5.5, one 3 above and one 3 below y 0.
        var above = Enemy(5.5f, 3);
        var below = Enemy(5.5f, -3);
        // First they fly left at 4; ten steps later each also moves toward y 0, the upper one down
        // at 2 and the lower one up at 2.
        World.Step();
        Assert.Equal(new Vector2(-4, 0), above.GetComponent<Rigidbody2D>().velocity);
        World.Step(10);
        Assert.Equal(new Vector2(-4, -2), above.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(new Vector2(-4, 2), below.GetComponent<Rigidbody2D>().velocity);

        // One Lazer brings health to 0 but leaves the enemy alive; the next hit, a body and a
        // Lazer in the same step, kills it.
        Shoot("Lazer", above.transform.position);
        Assert.True(above);
        Assert.Equal(0, above.health);
        Body("Shot", "Lazer", above.transform.position.x, above.transform.position.y, 0.2f);
        Shoot("Lazer", above.transform.position);
        Assert.False(above);
        // The double hit pays one kill: "Kills" 1, blood 2, one Blood clone.
        Assert.Equal(1, PlayerPrefs.GetInt("Kills"));
        Assert.Equal(2, gm.myBloodGUI.value);
        Assert.Equal(1, Count("Blood(Clone)"));
    }

    [Fact]
    public void MiniBatsFlyStraightUntilTheirTimerThenZigzag()
    {
        var gray = Object.Instantiate(Bat<FinalMiniBatLeftS>("GrayBat")).GetComponent<Rigidbody2D>();
        var purple = Object.Instantiate(Bat<FinalMiniBatRightS>("PurpleBat")).GetComponent<Rigidbody2D>();
        // Both bats fly straight for 19 steps, gray right at 6 and purple left at 4; at step 20
        // both gain an upward 2.
        World.Step(19);
        Assert.Equal((new Vector2(6, 0), new Vector2(-4, 0)), (gray.velocity, purple.velocity));
        World.Step();
        Assert.Equal((new Vector2(6, 2), new Vector2(-4, 2)), (gray.velocity, purple.velocity));
        // 49 steps later both go down at 2, with gray slowed to 4; 50 steps after that they are
        // back at their step-20 velocities.
        World.Step(49);
        Assert.Equal((new Vector2(4, -2), new Vector2(-4, -2)), (gray.velocity, purple.velocity));
        World.Step(50);
        Assert.Equal((new Vector2(6, 2), new Vector2(-4, 2)), (gray.velocity, purple.velocity));
        // The purple bat is gone within 200 more steps, while the gray one lasts until the next
        // 200.
        World.Step(200);
        Assert.False(purple);
        Assert.True(gray);
        World.Step(200);
        Assert.False(gray);
    }

    [Fact]
    public void TheVolcanoEruptsThreeTimesOnceThePlayerStepsInAndAGonePlayerEndsTheLevel()
    {
        Level(40);
        Make("BossFight");
        var player = Player(-5);
        // The volcano is at the origin and the player starts at x -5, outside its reach.
        var volcano = Body("Volcano", "Untagged", 0, 0).AddComponent<Volcano>();
        volcano.ballSpot = volcano.transform;
        volcano.lavaBall = World.Prefab("LavaBall");
        volcano.lavaSplash = World.Prefab("LavaSplash");
        volcano.shotTimer = 101;
        World.Step(10);
        Assert.Equal(0, Count("LavaBall(Clone)"));

        // With the player at the volcano, a ball comes within 2 steps; 150 steps later there are
        // three balls, two splashes each, and shotTimer has run down to 0.
        player.transform.position = Vector3.zero;
        World.Step(2);
        Assert.Equal(1, Count("LavaBall(Clone)"));
        World.Step(150);
        Assert.Equal(3, Count("LavaBall(Clone)"));
        Assert.Equal(6, Count("LavaSplash(Clone)"));
        Assert.Equal(0, volcano.shotTimer);

        // Destroying the player loads "main_menu" within 2 steps.
        Object.Destroy(player.gameObject);
        World.Step(2);
        Assert.Equal("main_menu", World.SceneName);
    }
}
