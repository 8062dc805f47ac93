/*
 * Level two's tests run in a stepped world. They cover the green bat boss and its sonic boom, the
 * spider waves woken by the camera, a spider hanging on a web, and moles. LevelTwo, Arm, Spider
 * and Find build the shared parts: the manager with a GreenBat so the level goes on, the player
 * parked far below, and spiders armed with their drop prefabs. Each test then steps frames and
 * fires lasers or tornado blasts at positions. It asserts on health, positions, clone counts,
 * score text, saved kills and the blood meter.
 */
using UnityEngine;
using Xunit;

/// <summary>Level two and its boss, the green bat.</summary>
public class LevelTwoTests : WorldTest
{
    [Fact]
    public void TheGreenBatFiresTeleportsAndDiesEndingTheLevel()
    {
        Manager<GameManagerLevelTwo>();
        var player = Player();
        Make<BossWizard>("BaldWizGlow").enabled = false;
        var left = Make("LeftCorner").transform;
        left.position = new Vector3(-6, 3);
        var leftB = Make("LeftBottomCorner").transform;
        leftB.position = new Vector3(-6, -3);
        Make("RightCorner").transform.position = new Vector3(6, 3);

        var bat = Make("GreenBat", typeof(Rigidbody2D), typeof(SpriteRenderer)).AddComponent<GreenBatOne>();
        bat.transform.position = new Vector3(6, 3);
        bat.health = 306;
        bat.sonicBoom = World.Prefab("GreenBatSonicBoom", typeof(Rigidbody2D), typeof(GreenBatSonicBoom));
        // Four sprite children give the boom the renderer whose flipX is checked after it is
        // fired.
        for (int i = 0; i < 4; i++)
            World.Prefab("Part", typeof(SpriteRenderer)).transform.parent = bat.sonicBoom.transform;

        // The bat is hit through this separate Boss1-tagged body, which carries HurtBoss and the
        // teleport wired to the two left corners.
        var hitBox = Body("GreenBatHitBox", "Boss1", 20, 20, 2);
        hitBox.AddComponent<HurtBoss>();
        var tele = hitBox.AddComponent<GreenBatTele>();
        tele.leftCorner = left;
        tele.leftBCorner = leftB;
        World.Step();

        // A laser takes 3 health, 306 to 303, and leaves the bat at x 6. The second hit teleports
        // it to the left corner at x -6 and sets flipX.
        Shoot("Lazer", hitBox.transform.position);
        Assert.Equal(303, bat.health);
        Assert.Equal(6, bat.transform.position.x);
        Shoot("Lazer", hitBox.transform.position);
        Assert.Equal(-6, bat.transform.position.x);
        Assert.True(bat.GetComponent<SpriteRenderer>().flipX);

        // Within 200 frames the bat has fired, and a boom fired from the left side comes out
        // flipped as well.
        World.Step(200);
        Assert.True(Count("GreenBatSonicBoom(Clone)") >= 1);
        Assert.True(GameObject.Find("GreenBatSonicBoom(Clone)").GetComponentInChildren<SpriteRenderer>().flipX);

        // Thirty power lasers destroy the bat, and one more frame loads main_menu.
        for (int i = 0; i < 30; i++) Shoot("PowerLazer", hitBox.transform.position);
        Assert.False(bat);
        World.Step();
        Assert.Equal("main_menu", World.SceneName);
    }

    /// <summary>Level two's manager and marker, a green bat so the level goes on, and the player out of the way.</summary>
    private static (GameManagerLevelTwo, MyController) LevelTwo()
    {
        var gm = Manager<GameManagerLevelTwo>();
        Make("LevelTwo");
        Make("GreenBat", typeof(Rigidbody2D), typeof(SpriteRenderer));
        var player = Player();
        player.transform.position = new Vector3(0, -20);
        return (gm, player);
    }

    /// <summary>
    /// Fills a SpiderThing's speed and its blood, power, medallion and diamond prefabs, then
    /// returns it so the call can be chained.
    /// </summary>
    private static SpiderThing Arm(SpiderThing spider)
    {
        spider.moveSpeed = 100;
        spider.bloodSystem = World.Prefab("Blood");
        spider.powerThingBig = PowerDrop(true);
        spider.powerThingSmall = PowerDrop(false);
        spider.powerForPlayer = World.Prefab("Medalion");
        spider.diamond = World.Prefab("Diamond");
        return spider;
    }

    /// <summary>A spider prefab: its root, and the spider on a child whose name sets its kind.</summary>
    private static GameObject Spider(string root, string kind)
    {
        var top = World.Prefab(root);
        // The wave spawns the root, so counts use "root(Clone)". The spider child keeps its plain
        // name, which is how tests find it with GameObject.Find.
        var spider = Prefab(kind, "Enemy", typeof(Animator), typeof(BoxCollider2D), typeof(SpiderThing));
        Arm(spider.GetComponent<SpiderThing>());
        spider.transform.parent = top.transform;
        return top;
    }

    private static GameObject Find(string name)
    {
        // Steps five frames at a time until an object with this name exists, then returns it; used
        // to wait for the next spider of a wave.
        StepUntil(() => GameObject.Find(name), "a " + name, 100, () => World.Step(5));
        return GameObject.Find(name);
    }

    [Fact]
    public void TheCameraWakesTheSpiderWavesAndAKilledSpiderScoresAndBleeds()
    {
        var (gm, player) = LevelTwo();
        var cam = Camera();
        var move = cam.AddComponent<CameraMovement>();
        // The spawner starts inactive and becomes active once the camera has moved toward
        // levelTwoFirstSpot, which is checked after 60 frames.
        move.moveSpeed = 250;
        move.levelTwoFirstObject = Marker(0);
        move.levelTwoFirstSpot = Marker(3).transform;
        move.spawner = Make("Spawner");
        move.spawner.SetActive(false);
        var waves = move.spawner.AddComponent<GameManagerLevelTwoMain>();
        waves.cameraGO = cam;
        waves.warning = World.Prefab("Warning");
        waves.spidersGoLeft = Spider("SpidersGoLeft", "SpiderSpawnersGoLTRIPLE");

        World.Step(60);
        Assert.True(move.spawner.activeSelf);
        // The newly active spawner has spawned nothing yet. By frame 100 there are at least three
        // SpidersGoLeft roots, with the Warning left of the spider.
        Assert.Equal(0, Count("SpidersGoLeft(Clone)"));
        World.Step(40);
        Assert.True(Count("SpidersGoLeft(Clone)") >= 3);
        Assert.True(GameObject.Find("Warning(Clone)").transform.position.x < GameObject.Find("SpiderSpawnersGoLTRIPLE").transform.position.x);

        var spider = GameObject.Find("SpiderSpawnersGoLTRIPLE");
        float x = spider.transform.position.x;
        // One frame moves the spider to a smaller x.
        World.Step();
        Assert.True(spider.transform.position.x < x);
        // Two tornado blasts leave the spider alive. The third kills it, scores "1", saves Kills
        // as 1 and leaves a Blood clone.
        Shoot("TornadoBlast", spider.transform.position);
        Shoot("TornadoBlast", spider.transform.position);
        Assert.True(spider);
        Shoot("TornadoBlast", spider.transform.position);
        Assert.False(spider);
        Assert.Equal("1", gm.myScoreGUI.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Kills"));
        Assert.True(GameObject.Find("Blood(Clone)"));

        // Each round waits for the next spider and gives it three blasts, the count that killed
        // the first, until a power drop appears.
        StepUntil(() => Drop(), "a spider's dropped power", 50, () =>
        {
            for (int i = 0; i < 3; i++) Shoot("TornadoBlast", Find("SpiderSpawnersGoLTRIPLE").transform.position);
        });
        player.transform.position = Drop().transform.position;
        World.Step(3);
        Assert.True(gm.myBloodGUI.value > 0);
        Assert.NotEqual("0", gm.myPointsGUI.text);
    }

    [Fact]
    public void AHangingSpiderDropsWhenThePlayerPassesAndItsWebFadesWhenItDies()
    {
        var (gm, player) = LevelTwo();
        Camera();
        var root = Make("HangingSpider");
        var web = Body("Web", "Untagged", 0, 0, 4);
        web.transform.parent = root.transform;
        var spider = Body("SpiderThingBig", "Enemy", 0, 3);
        spider.AddComponent<Animator>();
        var thing = Arm(spider.AddComponent<SpiderThing>());
        spider.transform.parent = root.transform;
        var found = web.AddComponent<SpiderFoundPlayer>();
        found.spiderScript = thing;
        found.spider = spider;
        found.mainObject = root;

        // With the player far away, 20 frames leave the spider at y 3 and its health at 80.
        World.Step(20);
        Assert.Equal(3, spider.transform.position.y);
        Assert.Equal(80, thing.health);
        // Moving the player to (-1.2, -1) sets SpiderFoundPlayer off: one frame later the
        // animator's moving flag is set, and both spider and web then move down.
        player.transform.position = new Vector3(-1.2f, -1);
        World.Step();
        Assert.True(thing.myAnim.GetBool("moving"));
        World.Step(10);
        Assert.True(spider.transform.position.y < 3);
        Assert.True(web.transform.position.y < 0);
        // After 300 more frames the drop is over: moving is cleared and y holds still for the next
        // 10 frames.
        World.Step(300);
        Assert.False(thing.myAnim.GetBool("moving"));
        float y = spider.transform.position.y;
        World.Step(10);
        Assert.Equal(y, spider.transform.position.y);

        // Four tornado blasts kill the 80-health spider.
        for (int i = 0; i < 4; i++) Shoot("TornadoBlast", spider.transform.position);
        Assert.False(spider);
        Assert.Equal("1", gm.myScoreGUI.text);
        // The web then fades, with alpha below 1, while the root survives; within 250 more frames
        // the root is destroyed too.
        World.Step(10);
        Assert.True(web.GetComponent<SpriteRenderer>().color.a < 1);
        Assert.True(root);
        World.Step(250);
        Assert.False(root);
    }

    [Fact]
    public void AKilledMoleFillsTheBloodMeterAndAMoleLeftBehindGoes()
    {
        var (gm, _) = LevelTwo();
        Marker(0).name = "CenterScreen";
        MoleDie Mole(float x)
        {
            var mole = Body("Mole", "Enemy", x, 5).AddComponent<MoleDie>();
            mole.health = 6;
            mole.blood = World.Prefab("Blood");
            mole.powerThingBig = PowerDrop(true);
            mole.powerThingSmall = PowerDrop(false);
            mole.powerForPlayer = World.Prefab("Medalion");
            return mole;
        }
        var shot = Mole(2);
        // A mole at x -3.5, left of the CenterScreen marker, is removed on the first frame, while
        // the mole at x 2 stays.
        var behind = Mole(-3.5f);
        World.Step();
        Assert.False(behind);
        // With health 6 the mole takes two lasers. Its death leaves the blood meter at 16, the
        // score at "1" and one Blood clone.
        Shoot("Lazer", shot.transform.position);
        Assert.True(shot);
        Shoot("Lazer", shot.transform.position);
        Assert.False(shot);
        Assert.Equal(16, gm.myBloodGUI.value);
        Assert.Equal("1", gm.myScoreGUI.text);
        Assert.Equal(1, Count("Blood(Clone)"));
    }

    [Fact]
    public void TheGreenBatsBoomFromTheRightFliesLeftThenSplitsUpAndDown()
    {
        LevelTwo();
        Make("LeftCorner").transform.position = new Vector3(-6, 3);
        Make("RightCorner").transform.position = new Vector3(6, 3);
        var bat = GameObject.Find("GreenBat").AddComponent<GreenBatOne>();
        bat.transform.position = new Vector3(6, 3);
        bat.health = 500;
        var boom = World.Prefab("GreenBatSonicBoom", typeof(Rigidbody2D), typeof(GreenBatSonicBoom)).GetComponent<GreenBatSonicBoom>();
        // The boom moves at -300 leftward and 300 rightward, and the up and down shots at +300 and
        // -300 vertically.
        boom.moveSpeedLeft = -300;
        boom.moveSpeedRight = 300;
        for (int i = 0; i < 4; i++)
            World.Prefab("Part", typeof(SpriteRenderer)).transform.parent = boom.transform;
        GameObject Shot(string name, float speed)
        {
            var shot = Prefab(name, "BossSonicBoom", typeof(GreenBatUpSonicBoom));
            shot.GetComponent<GreenBatUpSonicBoom>().moveSpeed = speed;
            return shot;
        }
        boom.upShot = Shot("UpShot", 300);
        boom.downShot = Shot("DownShot", -300);
        bat.sonicBoom = boom.gameObject;

        // Fired from the right corner at x 6, the boom is not flipped. It moves left within 50
        // frames and is gone after 70 more, replaced by an UpShot and a DownShot.
        World.Step(200);
        var fired = GameObject.Find("GreenBatSonicBoom(Clone)");
        Assert.False(fired.GetComponentInChildren<SpriteRenderer>().flipX);
        World.Step(50);
        Assert.True(fired.transform.position.x < 6);
        World.Step(70);
        Assert.False(fired);
        var up = GameObject.Find("UpShot(Clone)");
        var down = GameObject.Find("DownShot(Clone)");
        // Twenty frames later the shots are above and below the bat's y of 3, and both are gone
        // within 85 more frames.
        World.Step(20);
        Assert.True(up.transform.position.y > 3);
        Assert.True(down.transform.position.y < 3);
        World.Step(85);
        Assert.False(up);
        Assert.False(down);
    }
}
