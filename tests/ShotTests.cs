/*
 * Tests the player's projectile scripts against pooled hit sparks. Pools fills each GameObject
 * field of PRESPAWNOBJECTS with a prefab, and the pool lists fill on the first step. On a
 * qualifying hit, a shot script hides itself and shows a spark from the matching list. Sparks
 * finds only shown spark clones: the pool test sees 25 hidden sparks in a list and none found by
 * name.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The player's shots, the pooled hit sparks they leave, and the player's shield.</summary>
public class ShotTests : WorldTest
{
    /// <summary>"PRESPAWNOBJECTS" with a prefab in every field; the two hit sparks hide themselves after 0.2 s.</summary>
    static PRESPAWNOBJECTS Pools()
    {
        // Reflection walks the public fields, and only fields of type GameObject get a prefab
        // named after the field.
        var pools = Make<PRESPAWNOBJECTS>("PRESPAWNOBJECTS");
        foreach (var field in typeof(PRESPAWNOBJECTS).GetFields())
            if (field.FieldType == typeof(GameObject)) field.SetValue(pools, World.Prefab(field.Name));
        // These are renamed so their clones appear as "RegHitSpark(Clone)" and
        // "PowerHitSpark(Clone)", the names Sparks searches for.
        pools.regHitSpark.name = "RegHitSpark";
        pools.powerHitSpark.name = "PowerHitSpark";
        // The 0.2 s DisableTimer is why a shown spark is expected to be hidden again within 10
        // steps.
        pools.regHitSpark.AddComponent<DisableTimer>().howMuchTime = 0.2f;
        pools.powerHitSpark.AddComponent<DisableTimer>().howMuchTime = 0.2f;
        return pools;
    }

    /// <summary>A still shot of this name, tag and script, copied into the scene at x.</summary>
    static GameObject Fire<T>(string name, string tag, float x) where T : MonoBehaviour =>
        Object.Instantiate(Prefab(name, tag, typeof(BoxCollider2D), typeof(T)), new Vector3(x, 0), Quaternion.identity);

    static List<GameObject> Sparks(string name) => World.FindAll(name + "(Clone)");

    [Fact]
    public void TheYellowShotFliesHitsAndLeavesAPooledSparkThatHidesAgain()
    {
        Pools();
        var player = Player();
        // The player's shot is swapped for a yellow LaserMovement moving at 1000, aimed at a bat
        // at x 5.
        player.redLaser = Prefab("LaserYellowR", "Lazer", typeof(BoxCollider2D), typeof(LaserMovement));
        player.redLaser.GetComponent<LaserMovement>().moveSpeed = 1000;
        Body("Bat", "Enemy", 5, 0);
        World.Step(2);
        Assert.Empty(Sparks("RegHitSpark"));

        World.SetButton("Fire1", true);
        World.Step();
        var shot = GameObject.Find("LaserYellowR(Clone)");
        World.Step(2);
        // Two steps after firing, the shot is more than half a unit past the laser spot.
        Assert.True(shot.transform.position.x > player.laserSpot.position.x + 0.5f);
        World.Step(10);
        // The shot is hidden within 10 more steps, and exactly one regular spark shows 1 unit
        // ahead of it, within 0.5 of y 0.
        Assert.False(shot.activeSelf);
        var spark = Assert.Single(Sparks("RegHitSpark"));
        Assert.Equal(shot.transform.position.x + 1, spark.transform.position.x, 3);
        Assert.InRange(spark.transform.position.y, -0.5f, 0.5f);

        World.Step(10);
        Assert.Empty(Sparks("RegHitSpark"));
    }

    [Fact]
    public void ThePoolsHoldHiddenCopiesOfTheirPrefabs()
    {
        var pools = Pools();
        World.Step();
        // The pools hold 25, 25, 9 and 5 copies. Some lists hold clones of a prefab whose field
        // name differs from the list's own.
        Assert.Equal(25, pools.regHitSparkList.Count);
        Assert.Equal(25, pools.powerHitSparkList.Count);
        Assert.Equal(9, pools.electricBlastLeftList.Count);
        Assert.Equal(5, pools.bigRedCircleLeft.Count);
        Assert.All(pools.powerBlastRightList, o => Assert.Equal("playerBossBlastRightPower(Clone)", o.name));
        Assert.All(pools.redSonicBoomLeftList, o => Assert.Equal("playerBossSlashPower(Clone)", o.name));
        Assert.All(pools.yellowCircleLeftTop, o => Assert.Equal("yellowLaserLeftTop(Clone)", o.name));
        Assert.All(pools.regHitSparkList, o => Assert.False(o.activeSelf));
        Assert.Empty(Sparks("RegHitSpark"));
    }

    [Fact]
    public void AShotSparksOnlyUnderItsOwnNameAndTagAndWhileASparkIsFree()
    {
        var pools = Pools();
        Body("Bat", "Enemy", 0, 0);
        Body("Friend", "Player", 10, 0);
        World.Step();
        // Only "RedLaserR" tagged PowerLazer on an enemy hides itself and shows a power spark at 0
        // + 1. The same tag under other names, and a Lazer over a Player-tagged body, stay shown.
        var power = Fire<LaserMovement>("RedLaserR", "PowerLazer", 0);
        var otherName = Fire<LaserMovement>("RedLaser", "PowerLazer", 0);
        var otherTag = Fire<LaserMovement>("LaserYellowR", "PowerLazer", 0);
        var notAnEnemy = Fire<LaserMovement>("LaserYellowR", "Lazer", 10);
        World.Step();
        Assert.False(power.activeSelf);
        Assert.Equal(1, Assert.Single(Sparks("PowerHitSpark")).transform.position.x, 3);
        Assert.Empty(Sparks("RegHitSpark"));
        Assert.True(otherName.activeSelf && otherTag.activeSelf && notAnEnemy.activeSelf);

        // Showing every power spark leaves none free, so this PowerLazer shot stays shown.
        foreach (var spark in pools.powerHitSparkList) spark.SetActive(true);
        var noSpark = Fire<LaserMovement>("BigRedCircleRight", "PowerLazer", 0);
        World.Step();
        Assert.True(noSpark.activeSelf);
    }

    [Fact]
    public void TheClimbingShotSparksWhereItIsUnderAnyName()
    {
        Pools();
        Body("Bat", "Enemy", 0, 0);
        Body("Mole", "Mole", 5, 0);
        World.Step();
        // LaserMovement1 hits both the Enemy and Mole tags, under any name. It climbs, so y ends
        // above 0, and it sparks exactly where it hides: a Lazer gives a regular spark and a
        // PowerLazer gives a power spark.
        var reg = Fire<LaserMovement1>("AnyShot", "Lazer", 0);
        var power = Fire<LaserMovement1>("OtherShot", "PowerLazer", 5);
        World.Step();
        Assert.False(reg.activeSelf || power.activeSelf);
        Assert.True(reg.transform.position.y > 0);
        Assert.Equal(reg.transform.position, Assert.Single(Sparks("RegHitSpark")).transform.position);
        Assert.Equal(power.transform.position, Assert.Single(Sparks("PowerHitSpark")).transform.position);
    }

    [Fact]
    public void ASonicBoomEndsOnAnyHitWithASparkOfItsKindIfOneIsFree()
    {
        var pools = Pools();
        Body("Bat", "Enemy", 0, 0);
        Body("Boss", "Boss1", 5, 0);
        World.Step();
        // A RegSonicBoom on an Enemy gives a regular spark, and a PowerSonicBoom on a Boss1 gives
        // a power spark, each at the boom's own position.
        var reg = Fire<PlayerSonicBoom>("Slash", "RegSonicBoom", 0);
        var power = Fire<PlayerSonicBoom>("Slash", "PowerSonicBoom", 5);
        World.Step();
        Assert.False(reg.activeSelf || power.activeSelf);
        Assert.Equal(reg.transform.position, Assert.Single(Sparks("RegHitSpark")).transform.position);
        Assert.Equal(power.transform.position, Assert.Single(Sparks("PowerHitSpark")).transform.position);

        // With no power spark free, a PowerBlast still hides on its hit.
        foreach (var spark in pools.powerHitSparkList) spark.SetActive(true);
        var blast = Fire<PlayerSonicBoom>("Blast", "PowerBlast", 5);
        World.Step();
        Assert.False(blast.activeSelf);
    }

    [Fact]
    public void TheTornadoThrowsTwoSparksOnTheSideItFliesAndFliesOn()
    {
        Pools();
        Body("Bat", "Enemy", 0, 0);
        World.Step();
        // The tornado stays shown and throws two power sparks between x 0 and 2.
        var right = Fire<TornadoBlast>("TornadoBlast", "TornadoBlast", 0);
        World.Step();
        Assert.True(right.activeSelf);
        Assert.Equal(2, Sparks("PowerHitSpark").Count);
        Assert.All(Sparks("PowerHitSpark"), s => Assert.InRange(s.transform.position.x, 0f, 2f));

        // Ten steps let the first sparks' 0.2 s timers run out, so the left tornado's two sparks
        // are the only ones shown, between x -2 and 0 and within 1 of y 0.
        World.Step(10);
        var left = Fire<TornadoBlast>("TornadoBlastLeft", "TornadoBlast", 0);
        World.Step();
        Assert.Equal(2, Sparks("PowerHitSpark").Count);
        Assert.All(Sparks("PowerHitSpark"), s => Assert.InRange(s.transform.position.x, -2f, 0f));
        Assert.All(Sparks("PowerHitSpark"), s => Assert.InRange(s.transform.position.y, -1f, 1f));
    }

    [Fact]
    public void EachShotHidesAfterItsOwnTimeCountedAfreshWhenReused()
    {
        Pools();
        World.Step();
        // The null slot is filled with the slice only after the hide-and-show pass below.
        var shots = new[]
        {
            Fire<LaserMovement>("LaserYellowR", "Lazer", 0),
            Fire<LaserMovement1>("Shot", "Lazer", 0),
            Fire<PlayerSonicBoom>("Slash", "RegSonicBoom", 0),
            Fire<TornadoBlast>("TornadoBlast", "TornadoBlast", 0),
            null,
        };
        World.Step(10);
        // Hiding and showing each shot after 10 steps restarts its own countdown, so the times
        // below are counted from here.
        foreach (var shot in shots) { shot?.SetActive(false); shot?.SetActive(true); }
        // The slash has no OnDisable to drop its timer, so it is counted from its first showing.
        shots[4] = Object.Instantiate(World.Prefab("Slice", typeof(SliceAttack)));
        // A zero marks a shot not yet seen hidden; the first step it is inactive is recorded.
        var hiddenAt = new int[shots.Length];
        for (int step = 1; step <= 60; step++)
        {
            World.Step();
            for (int i = 0; i < shots.Length; i++)
                if (hiddenAt[i] == 0 && !shots[i].activeSelf) hiddenAt[i] = step;
        }
        // The laser, climbing shot and sonic boom hide at 25 steps, the tornado at 35 and the
        // slice at 50.
        Assert.Equal(new[] { 25, 25, 25, 35, 50 }, hiddenAt);
    }

    [Fact]
    public void TheShieldRidesWithThePlayerAndItsShockWaveAndBreaksOnAHit()
    {
        var player = Player();
        // The BossThree object makes the player spawn the shield prefab set on the next line.
        player.bossThreeObject = Make("BossThree");
        player.playerShield = Prefab("WPlayerShield", "Untagged", typeof(BoxCollider2D), typeof(ShieldPlayerScript));
        var script = player.playerShield.GetComponent<ShieldPlayerScript>();
        // With health at 1, a single enemy contact breaks the shield.
        script.health = 1;
        script.shieldSparksOne = World.Prefab("SparksOne");
        script.shieldSparksTwo = World.Prefab("SparksTwo");
        World.Step(2);
        var shield = GameObject.Find("WPlayerShield(Clone)");
        var wave = Object.Instantiate(Prefab("ShockWave", "Untagged", typeof(ShockWave)));
        World.Step();
        // The shock wave keeps 3.65 left of the shield's x and 0.6 above its y, even while the
        // shield moves.
        Assert.Equal(shield.transform.position.x - 3.65f, wave.transform.position.x, 3);

        World.SetAxis("Horizontal", -1);
        World.Step(10);
        // While facing left, the shield follows the player's x and flips to scale -1.
        Assert.Equal(player.transform.position.x, shield.transform.position.x, 3);
        Assert.Equal(-1, shield.transform.localScale.x);
        Assert.Equal(shield.transform.position.x - 3.65f, wave.transform.position.x, 3);
        Assert.Equal(shield.transform.position.y + 0.6f, wave.transform.position.y, 3);

        World.SetAxis("Horizontal", 0);
        // A bat on the player destroys the shield and throws one of each spark.
        Body("Bat", "Enemy", player.transform.position.x, 0);
        World.Step();
        Assert.False(shield);
        Assert.Equal((1, 1), (Count("SparksOne(Clone)"), Count("SparksTwo(Clone)")));
    }

    [Fact]
    public void AShieldWithNoHealthLeftHoldsAgainstHits()
    {
        Player();
        // This shield body has no health set here. A BossSonicBoom touch neither destroys it nor
        // throws sparks.
        var shield = Body("WPlayerShield(Clone)", "Untagged", 0, 0).AddComponent<ShieldPlayerScript>();
        shield.shieldSparksOne = World.Prefab("SparksOne");
        World.Step();
        Body("Fire", "BossSonicBoom", 0, 0);
        World.Step(2);
        Assert.True(shield);
        Assert.Equal(0, Count("SparksOne(Clone)"));
    }
}
