/*
 * Level twelve's tests run in a stepped world. The first test builds the level script with a
 * camera, spawn markers, a zombie bat and an UglyHeads prefab. It waits for the wave of heads,
 * shoots heads for score, saved kills and a power drop, and walks the player onto that drop. It
 * then checks that a single zombie bat appears and stays single once the heads are gone. The
 * second test shoots the ram boss dead and waits for main_menu and the player's bossDead flag.
 */
using UnityEngine;
using Xunit;

/// <summary>Level twelve, its waves and its manager GMTWELVE.</summary>
public class LevelTwelveTests : WorldTest
{
    [Fact]
    public void WavesFollowTheCameraAndAKilledHeadAddsAKillAndItsDropBlood()
    {
        var gm = Manager<GMTWELVE>();
        gm.bossTwelve = Make("RAMBoss");
        Make("LevelTwelve");
        var player = Player();
        var level = Make<LevelTwelveScript>("LevelStuff");
        level.cameraGO = Camera(5);
        level.secondZombieSpot = Marker(1);
        level.startZombieBats = Marker(2);
        level.stopZombieBats = Marker(8);
        level.thirdZombieSpot = Marker(9);
        level.zombieBat = World.Prefab("ZombieBat");
        var head = Prefab("UglyHead", "Enemy", typeof(CircleCollider2D), typeof(UglyHeads)).GetComponent<UglyHeads>();
        head.health = 3;
        head.leaveTimer = 400;
        head.powerThingBig = PowerDrop(true);
        head.powerThingSmall = PowerDrop(false);
        head.powerForPlayer = World.Prefab("Medalion");
        head.blood = World.Prefab("Blood");
        level.uglyHeads = head.gameObject;

        // Sixty-five frames are enough for the first wave, which must hold exactly six heads.
        World.Step(65);
        Assert.Equal(6, Count("UglyHead(Clone)"));

        Shoot("Lazer", GameObject.Find("UglyHead(Clone)").transform.position);
        Assert.Equal(5, Count("UglyHead(Clone)"));
        // One kill shows as "1" in the score text and is saved under the Kills key.
        Assert.Equal("1", gm.myScoreGUI.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Kills"));

        // Nine kills in ten drop a power; the rest of the wave is shot until one does.
        StepUntil(() => Drop(), "a head's dropped power", 50, () => Shoot("Lazer", GameObject.Find("UglyHead(Clone)").transform.position));
        player.transform.position = Drop().transform.position;
        // Three frames on the drop let the pickup land; the blood meter and the points text then
        // differ from zero.
        World.Step(3);
        Assert.True(gm.myBloodGUI.value > 0);
        Assert.NotEqual("0", gm.myPointsGUI.text);

        World.Step(60);
        Assert.Equal(1, Count("ZombieBat(Clone)"));
        // The remaining heads are removed directly, not shot. The next 300 frames show that no
        // further heads spawn and the bat count stays at one.
        foreach (var left in World.FindAll("UglyHead(Clone)")) Object.Destroy(left);
        World.Step(300);
        Assert.Equal(0, Count("UglyHead(Clone)"));
        Assert.Equal(1, Count("ZombieBat(Clone)"));
    }

    [Fact]
    public void TheRamShotDeadByThePlayerEndsTheLevel()
    {
        var gm = Manager<GMTWELVE>();
        var player = Player();
        var ram = RamBossTests.Ram(Camera());
        gm.bossTwelve = ram.gameObject;
        World.Step();
        // Lasers are fired at the ram until its health is zero or less.
        StepUntil(() => ram.health <= 0, "the ram's death", 10, () => Shoot("Lazer", ram.transform.position));
        // The level's end takes some frames before main_menu loads.
        StepUntil(() => World.SceneName == "main_menu", "the main menu", 300);
        Assert.True(player.bossDead);
    }
}
