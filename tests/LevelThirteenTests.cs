/*
 * Level thirteen tests that build each scene from helpers, step the world frame by frame, then
 * check positions, GUI values, PlayerPrefs keys and the loaded scene. The FireBat and Boss helpers
 * fill the prefab and camera references that the bat and boss components need. The first test
 * walks through the whole level: bats arrive after a wait, kills add score and blood, and a
 * dropped power fills the blood meter. After that, destroying the boss saves the attack choice
 * under "Normal" and loads "main_menu".
 */
using UnityEngine;
using Xunit;

/// <summary>Level thirteen, its fire bat waves, its boss and its manager GMTHIRTEEN.</summary>
public class LevelThirteenTests : WorldTest
{
    /// <summary>
    /// When at is null the bat is built on World.Prefab(name); otherwise the given object is reused
    /// and renamed. The red bat test waits 30 steps after a hit, the same as pusleTime, before it
    /// checks that the scale is back to 1.
    /// </summary>
    static SkullyFireBats FireBat(GameObject at, string name)
    {
        var go = at ?? World.Prefab(name);
        go.name = name;
        foreach (var type in new[] { typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(CircleCollider2D) }) go.AddComponent(type);
        var bat = go.AddComponent<SkullyFireBats>();
        bat.health = 3;
        bat.pusleTime = 30;
        bat.blood = World.Prefab("Blood");
        bat.hitSparkBlue = World.Prefab("HitSparkBlue");
        bat.powerThingBig = PowerDrop(true);
        bat.powerThingSmall = PowerDrop(false);
        bat.powerForPlayer = World.Prefab("Medalion");
        return bat;
    }

    /// <summary>
    /// The boss and its explosions component both get the same camera object.
    /// </summary>
    static GameObject Boss(GameObject cam, string name = "Boss")
    {
        var boss = Make(name, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Animator), typeof(LevelThirteenExplosions));
        boss.AddComponent<LevelThirteenBoss>().cameraGO = cam;
        boss.GetComponent<LevelThirteenExplosions>().cameraGO = cam;
        return boss;
    }

    [Fact]
    public void FireBatsComeOnceTheCameraPassesAndTheBossGoneSavesTheAttackAndLoadsTheMenu()
    {
        var gm = Manager<GMTHIRTEEN>();
        Make("LevelThirteen");
        var player = Player();
        var cam = Camera(5);
        gm.cameraRB = cam.transform;
        gm.bossThirteen = Boss(cam);
        var level = Make<LevelThirteenStuff>("LevelStuff");
        level.cameraGO = cam;
        level.spawnFireBatsSpot = Marker(1);
        level.fireBats = FireBat(null, "SkullyFireBat").gameObject;

        // No bat exists after 255 steps and one does after 265, so the first spawn falls between
        // those two steps. It appears 10 to 11 units left of the camera.
        World.Step(255);
        Assert.Equal(0, Count("SkullyFireBat(Clone)"));
        World.Step(10);
        var bat = GameObject.Find("SkullyFireBat(Clone)");
        Assert.InRange(bat.transform.position.x, cam.transform.position.x - 11, cam.transform.position.x - 10);

        // One Lazer hit removes a 3-health bat and gives score "1", one "Kills" and one Blood
        // clone.
        Shoot("Lazer", bat.transform.position);
        Assert.False(bat);
        Assert.Equal("1", gm.myScoreGUI.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Kills"));
        Assert.Equal(1, Count("Blood(Clone)"));

        // Nine kills in ten drop a power; later bats are shot until one does.
        StepUntil(() => Drop(), "a bat's dropped power", 50, () =>
        {
            StepUntil(() => GameObject.Find("SkullyFireBat(Clone)"), "a fire bat", 500);
            Shoot("Lazer", GameObject.Find("SkullyFireBat(Clone)").transform.position);
        });
        // Moving the player onto the drop collects it within three steps, which raises the blood
        // meter to 6 and moves the points text off "0".
        player.transform.position = Drop().transform.position;
        World.Step(3);
        Assert.Equal(6, gm.myBloodGUI.value);
        Assert.NotEqual("0", gm.myPointsGUI.text);

        // With only firstAttack set, destroying the boss stores 2 under "Normal".
        player.firstAttack = true;
        Object.Destroy(gm.bossThirteen);
        World.Step(2);
        Assert.Equal(2, PlayerPrefs.GetInt("Normal"));
        Assert.Equal("main_menu", World.SceneName);
    }

    [Theory]
    [InlineData(true, true, 1)]
    [InlineData(false, false, 7)]
    public void TheSecondAttackWinsAndNoChoiceLeavesTheSavedOne(bool first, bool second, int saved)
    {
        // The preset 7 lets the case with neither attack show that the saved value stays
        // untouched, while setting both attacks stores 1.
        PlayerPrefs.SetInt("Normal", 7);
        var gm = Manager<GMTHIRTEEN>();
        var player = Player();
        gm.bossThirteen = Make("Boss");
        World.Step();
        (player.firstAttack, player.secondAttack) = (first, second);
        Object.Destroy(gm.bossThirteen);
        World.Step(2);
        Assert.Equal(saved, PlayerPrefs.GetInt("Normal"));
        Assert.Equal("main_menu", World.SceneName);
    }

    [Fact]
    public void ALostPlayerEndsTheLevelWithTheBossStillThere()
    {
        var gm = Manager<GMTHIRTEEN>();
        var player = Player();
        gm.bossThirteen = Make("Boss");
        World.Step();
        // Losing the player still loads "main_menu", and "Normal" keeps its unset value of 0.
        Object.Destroy(player.gameObject);
        World.Step(2);
        Assert.Equal("main_menu", World.SceneName);
        Assert.Equal(0, PlayerPrefs.GetInt("Normal"));
    }

    [Fact]
    public void TheBossRidesWithTheCameraAndCanBeHitOnlyAfterItsIntro()
    {
        var cam = Camera(5);
        var boss = Boss(cam, "FINALBATBIG");
        // The boss starts 8 units right of the origin and is still 8 right of the camera after 50
        // steps. During its intro its collider is off and its animator runs at 0.5 speed.
        boss.transform.position = new Vector3(8, 0);
        World.Step(50);
        Assert.Equal(cam.transform.position.x + 8, boss.transform.position.x, 3);
        Assert.False(boss.GetComponent<CircleCollider2D>().enabled);
        Assert.Equal(0.5f, boss.GetComponent<Animator>().speed);

        boss.GetComponent<LevelThirteenBoss>().intro = false;
        World.Step();
        Assert.True(boss.GetComponent<CircleCollider2D>().enabled);
    }

    [Fact]
    public void TheRedBatPulsesWhenHitAndBurstsWithoutAKillWhileAGuardedBatTakesNoHarm()
    {
        var gm = Manager<GMTHIRTEEN>();
        Player(-5, -5);
        gm.bossThirteen = Make("Boss");
        var red = FireBat(Make("Red"), "SkullyFireBatRED");
        red.health = 5;
        var guarded = FireBat(Make("Guarded"), "SkullyFireBat(Clone)");
        // A bat with a fireBat leader set keeps all 3 health when a TornadoBlast hits it.
        guarded.fireBat = Make("Leader");
        guarded.transform.position = new Vector3(5, 0);
        World.Step();

        // The red bat has 5 health, yet its second hit removes it. That leaves one HitSparkBlue
        // clone and the score still at "0".
        Shoot("Lazer", red.transform.position);
        Assert.True(red.transform.localScale.x > 1.3f);
        World.Step(30);
        Assert.Equal(1, red.transform.localScale.x);
        Shoot("Lazer", red.transform.position);
        Assert.False(red);
        Assert.Equal(1, Count("HitSparkBlue(Clone)"));
        Assert.Equal("0", gm.myScoreGUI.text);

        Shoot("TornadoBlast", guarded.transform.position);
        Assert.Equal(3, guarded.health);
    }
}
