/*
 * Exercises level six: sand enemies spawned as the player walks, the sand boss handing over to the
 * final sand boss and its red gem, the boss's clones, snakes, a turret and the black screen's
 * fade. Facts build objects by name and set script fields, then step the world. They assert on
 * clone counts, the score text, the blood meter, the time scale, stored progress and the scene.
 * The helpers at the end build the two sand enemy prefabs, walk the player with the horizontal
 * axis, list live sand enemies and fill a script's empty GameObject fields by reflection.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level six, its sand enemies and snakes, the sand bosses and the red gem.</summary>
public class LevelSixTests : WorldTest
{
    /// <summary>
    /// Both sand kinds have health 3. Every kill must add one to the score text and leave one blood
    /// clone and one warning clone.
    /// </summary>
    [Fact]
    public void SandEnemiesComeWhileThePlayerIsBetweenTheSpotsAndShotOnesAddKillsAndDropBlood()
    {
        var gm = Manager<GMLevelSix>();
        Make("LevelSixObject");
        var cam = Camera();
        Player();
        Make("StartSpotOne").transform.position = new Vector3(1, 0);
        Make("EndSpotOne").transform.position = new Vector3(3, 0);
        var stuff = Make<LevelSixDoingStuff>("LevelStuff");
        stuff.cameraRB = cam.transform;
        stuff.newEnemyOne = Sand(typeof(SandSpawners), "SandUp");
        stuff.newEnemyTwo = Sand(typeof(SandSpawnersD), "SandDown");

        // Standing still for 150 steps brings no enemy; 15 steps with the horizontal axis at 1
        // start the spawns.
        World.Step(150);
        Assert.Empty(Enemies());
        Walk(15);
        int kills = 0;
        // Each round steps once and shoots every live enemy, counting each shot as a kill. kills
        // can therefore pass two in a single round, and the score text is compared against that
        // same count.
        StepUntil(() => kills >= 2, "two sand kills", 600, () =>
        {
            World.Step();
            foreach (var enemy in Enemies()) { Shoot("Lazer", enemy.transform.position); kills++; }
        });
        Assert.Equal(kills.ToString(), gm.myScoreGUI.text);
        Assert.Equal(kills, Count("Blood(Clone)"));
        Assert.Equal(kills, Count("SandWarning(Clone)"));

        // After 40 more steps of walking, the enemies left are shot, and none may appear in the
        // next 200 steps.
        Walk(40);
        foreach (var enemy in Enemies()) Shoot("Lazer", enemy.transform.position);
        World.Step(200);
        Assert.Empty(Enemies());
    }

    /// <summary>
    /// The big sand boss must fall before the final boss takes over. The final boss's PowerBlast
    /// death must then bring slow motion and the red gem, whose pickup ends the level.
    /// </summary>
    [Fact]
    public void TheSandBossFallsThenTheFinalBossFightsAndItsRedGemEndsTheLevel()
    {
        var gm = Manager<GMLevelSix>();
        var cam = Camera(5);
        gm.cameraRB = cam.transform;
        gm.snake = World.Prefab("Snake");
        var player = Player();

        var bigBar = new GameObject("BossHealthBarSIX", typeof(RectTransform), typeof(Slider), typeof(MoveObject));
        var big = Body("SandBossBigGuy", "Untagged", 10, 0, 2);
        // The animator starts disabled and must be enabled after the first step.
        big.AddComponent<Animator>().enabled = false;
        // Fill gives each empty GameObject field a prefab named after the field, which is why
        // blast clones are counted as greenBlast0(Clone) and greenBlast(Clone).
        var sand = Fill(big.AddComponent<SandBoss>(), n => World.Prefab(n));
        sand.healthBar = bigBar.GetComponent<Slider>();
        sand.endSpot = Marker(2).transform;
        sand.cameraT = cam.transform;
        sand.eyeSpot = big.transform;
        sand.health = 3;

        var finalBar = new GameObject("FinalBar", typeof(RectTransform), typeof(Slider));
        // The final boss waits at x 14 with its renderer off, and it must show by step 21.
        var final = Make("SandBoss", typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(Animator));
        final.transform.position = new Vector3(14, 0);
        final.GetComponent<SpriteRenderer>().enabled = false;
        var bar = finalBar.AddComponent<MoveObject>();
        bar.dropSpotTwo = Marker(0);
        bar.levelSixBoss = final;
        var boss = final.AddComponent<SandFinalBoss>();
        boss.healthBar = finalBar.GetComponent<Slider>();
        boss.cameraT = cam.transform;
        boss.top = Marker(0, 3).transform;
        boss.bottom = Marker(0, -3).transform;
        boss.health = 8;
        boss.cutSceneTimer = 5;
        var clone = Prefab("SandClone", "Enemy", typeof(BoxCollider2D), typeof(SandSpawnersBoss)).GetComponent<SandSpawnersBoss>();
        clone.health = 3;
        clone.blood = World.Prefab("Blood");
        clone.powerThingBig = PowerDrop(true);
        clone.powerThingSmall = PowerDrop(false);
        boss.cloneGuys = clone.gameObject;
        var gem = Body("RedGem", "Untagged", 0, 0).AddComponent<GemRed>();
        // The gem's crest fields get fresh inactive objects named after each field, so the pickup
        // can be checked through activeSelf.
        Fill(gem, n => { var o = Make(n); o.SetActive(false); return o; });
        gem.leaveLevelTimer = 5;
        gem.gameObject.SetActive(false);
        boss.redGem = gem.gameObject;
        // redGem and cloneGuys are already set, so Fill keeps them and fills only the boss's other
        // empty fields.
        Fill(boss, n => World.Prefab(n));

        // After one step a snake exists, and a laser at the big boss still leaves its health at 3.
        World.Step();
        Assert.True(big.GetComponent<Animator>().enabled);
        Assert.False(final.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(1, Count("Snake(Clone)"));
        Shoot("Lazer", big.transform.position);
        Assert.Equal(3, sand.health);

        World.Step(20);
        cam.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        Assert.True(final.GetComponent<SpriteRenderer>().enabled);
        // At step 101 one greenBlast0 clone exists. A laser and 151 steps later, the big boss and
        // its bar are gone and the final boss's bar stands at y -60.
        World.Step(80);
        Assert.Equal(1, Count("greenBlast0(Clone)"));
        Shoot("Lazer", big.transform.position);
        World.Step(151);
        Assert.False(big);
        Assert.False(bigBar);
        Assert.Equal(-60, finalBar.transform.position.y);

        // After 216 more steps there are at least four greenBlast clones and a clone guy; shooting
        // the clone must set the score text to 1.
        World.Step(216);
        Assert.True(Count("greenBlast(Clone)") >= 4);
        Shoot("Lazer", GameObject.Find("SandClone(Clone)").transform.position);
        Assert.Equal(0, Count("SandClone(Clone)"));
        Assert.Equal("1", gm.myScoreGUI.text);

        // One PowerBlast at the final boss, with health 8, brings slow motion and the red gem; 106
        // steps later the boss is gone and time is back to 1.
        Shoot("PowerBlast", final.transform.position);
        Assert.Equal(0.3f, Time.timeScale);
        Assert.True(gem.gameObject.activeSelf);
        World.Step(106);
        Assert.False(final);
        Assert.Equal(1f, Time.timeScale);

        // The pickup stores StageSeven and RedDiamond and shows the amulet; main_menu loads within
        // 6 more steps, past leaveLevelTimer 5.
        player.transform.position = gem.transform.position;
        World.Step(2);
        Assert.Equal(1, PlayerPrefs.GetInt("StageSeven"));
        Assert.Equal(1, PlayerPrefs.GetInt("RedDiamond"));
        Assert.True(gem.gemAmulet.activeSelf);
        World.Step(6);
        Assert.Equal("main_menu", World.SceneName);
    }

    /// <summary>
    /// The clone is created at the final boss's position, and after three steps its x scale must be
    /// -1.5.
    /// </summary>
    [Fact]
    public void TheWeakBossesCloneFacesThePlayerAndSandEnemiesShotBeforeASlowFrameScoreOnce()
    {
        var gm = Manager<GMLevelSix>();
        var cam = Camera();
        gm.cameraRB = cam.transform;
        gm.snake = World.Prefab("Snake");
        Player(6, 6);
        var final = Make("SandBoss", typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(Animator));
        var boss = Fill(final.AddComponent<SandFinalBoss>(), n => World.Prefab(n));
        boss.healthBar = Meter();
        boss.cameraT = cam.transform;
        boss.top = Marker(0, 3).transform;
        boss.bottom = Marker(0, -3).transform;
        boss.health = 800;
        var clone = Prefab("SandClone", "Enemy", typeof(BoxCollider2D), typeof(SandSpawnersBoss)).GetComponent<SandSpawnersBoss>();
        clone.health = 3;
        clone.blood = World.Prefab("Blood");
        clone.powerThingBig = PowerDrop(true);
        clone.powerThingSmall = PowerDrop(false);
        clone = UnityEngine.Object.Instantiate(clone, final.transform.position, Quaternion.identity);
        var sand = UnityEngine.Object.Instantiate(Sand(typeof(SandSpawnersD), "SandDown"), new Vector3(3, 2), Quaternion.identity);

        World.Step(3);
        Assert.Equal(-1.5f, clone.transform.localScale.x);

        // Each target gets a Lazer-tagged body at its position. After one normal step and one 0.04
        // s frame both targets are gone, and a score of 2 with two blood clones shows each kill
        // counted once.
        foreach (var target in new Component[] { clone, sand })
            Body("Shot", "Lazer", target.transform.position.x, target.transform.position.y, 0.2f);
        World.Step();
        World.Frame(0.04f);
        Assert.False(clone);
        Assert.False(sand);
        Assert.Equal("2", gm.myScoreGUI.text);
        Assert.Equal(2, Count("Blood(Clone)"));
    }

    /// <summary>
    /// Only one snake may exist at a time. It must rise and bite near the player, die to one laser,
    /// and be followed by another after a pause.
    /// </summary>
    [Fact]
    public void OneSnakeAtATimeBitesThePlayerAndIsShotDownThenAnotherComes()
    {
        var gm = Manager<GMLevelSix>();
        gm.cameraRB = Camera().transform;
        Player();
        Make("SandBoss");
        Make("RightBCorner").transform.position = new Vector3(10, 0);
        Make("LeftBCorner").transform.position = new Vector3(-10, 0);
        Make("Top").transform.position = new Vector3(0, -2);
        Make("Bottom").transform.position = new Vector3(0, -6);
        // The snake prefab has a tall 2 by 12 collider, and its child head carries the Enemy tag
        // and health 3.
        var snake = Prefab("Snake", "Untagged", typeof(Animator), typeof(SnakeFront));
        snake.AddComponent<BoxCollider2D>().size = new Vector2(2, 12);
        var head = World.Prefab("SnakeHead", typeof(BoxCollider2D), typeof(SnakeDestroy));
        head.tag = "Enemy";
        head.transform.parent = snake.transform;
        head.GetComponent<SnakeDestroy>().health = 3;
        head.GetComponent<SnakeDestroy>().blood = World.Prefab("Blood");
        gm.snake = snake;

        // After 150 steps a snake stands at x 3 and y -5.5 and is not yet seeking.
        World.Step(150);
        var front = GameObject.Find("Snake(Clone)").GetComponent<SnakeFront>();
        Assert.Equal(3, front.transform.position.x, 1);
        Assert.Equal(-5.5, front.transform.position.y, 3);
        Assert.False(front.seekingNow);

        // Within 300 steps it must rise to the Top marker's y of -2, with its bite flag on, within
        // 1 unit of x 0, and still alone.
        StepUntil(() => front.transform.position.y >= -2, "the snake's rise", 300);
        Assert.True(front.GetComponent<Animator>().GetBool("Bite"));
        Assert.True(Math.Abs(front.transform.position.x) < 1);
        Assert.Equal(1, Count("Snake(Clone)"));

        // One laser at the snake must destroy it and leave one blood clone. No snake may come
        // within 290 steps, and a new one must come in the next 15.
        Shoot("Lazer", front.transform.position);
        Assert.False(front);
        Assert.Equal(1, Count("Blood(Clone)"));
        World.Step(290);
        Assert.Equal(0, Count("Snake(Clone)"));
        World.Step(15);
        Assert.Equal(1, Count("Snake(Clone)"));
    }

    /// <summary>
    /// The player is kept at x -20, away from the turret at x 5. Killing the turret must set the
    /// blood meter to 2, leave one explosion and drop exactly one of the two powers. The opaque
    /// black screen must be partly faded, with alpha between 0.5 and 0.95, about 100 steps on.
    /// </summary>
    [Fact]
    public void AShotTurretAddsBloodAndDropsPowerWhileTheBlackScreenFades()
    {
        var gm = Manager<GMLevelSix>();
        Player(-20, -20);
        var six = Make("LevelSixObject");
        var turret = Body("Turret", "Enemy", 5, 0).AddComponent<Health>();
        turret.health = 3;
        turret.levelSixObject = six.transform;
        turret.explosion = World.Prefab("Explosion");
        turret.powerThingBig = PowerDrop(true);
        turret.powerThingSmall = PowerDrop(false);
        var screen = Make<SpriteRenderer>("BlackScreen");
        screen.color = Color.black;
        screen.gameObject.AddComponent<BlackFadeIn>().levelSixObject = six;

        World.Step();
        Shoot("Lazer", turret.transform.position);
        Assert.False(turret);
        Assert.Equal(2, gm.myBloodGUI.value);
        Assert.Equal(1, Count("Explosion(Clone)"));
        Assert.Equal(1, Count("PowerNewBig(Clone)") + Count("PowerNewSmall(Clone)"));

        World.Step(100);
        Assert.InRange(screen.color.a, 0.5f, 0.95f);
    }

    /// <summary>
    /// Lists live clones of both sand kinds together.
    /// </summary>
    static GameObject[] Enemies() => World.FindAll("SandUp(Clone)").Concat(World.FindAll("SandDown(Clone)")).ToArray();

    /// <summary>
    /// The axis is reset to 0 after stepping, so later steps leave the player still.
    /// </summary>
    static void Walk(int steps)
    {
        World.SetAxis("Horizontal", 1);
        World.Step(steps);
        World.SetAxis("Horizontal", 0);
    }

    /// <summary>
    /// dynamic lets one helper set the same-named fields on either SandSpawners or SandSpawnersD. A
    /// field missing on the type passed in throws at run time.
    /// </summary>
    static Transform Sand(Type type, string name)
    {
        dynamic sand = Prefab(name, "Enemy", typeof(BoxCollider2D), type).GetComponent<MonoBehaviour>();
        sand.health = 3;
        sand.disFromMe = 2;
        sand.WARNING = World.Prefab("SandWarning");
        sand.blood = World.Prefab("Blood");
        sand.powerThingBig = PowerDrop(true);
        sand.powerThingSmall = PowerDrop(false);
        sand.powerForPlayer = World.Prefab("Medalion");
        return sand.transform;
    }

    /// <summary>Gives each GameObject field the scene left empty an object of the field's name.</summary>
    static T Fill<T>(T script, Func<string, GameObject> make)
    {
        // GetFields() returns only public fields of T, so private fields are skipped, and fields
        // that already hold an object are left as they are.
        foreach (var field in typeof(T).GetFields())
            if (field.FieldType == typeof(GameObject) && field.GetValue(script) == null) field.SetValue(script, make(field.Name));
        return script;
    }
}
