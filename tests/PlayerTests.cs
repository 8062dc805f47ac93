/*
 * Drives the player script through the shared test world. Each test builds a player with
 * WorldTest.Player, steps the world, sets input axes and buttons, and asserts on the player's
 * fields, its spawned shots, the HUD icons and the scene name. Steps run in order, so each assert
 * depends on the state left by the steps before it in the same test.
 */
using UnityEngine;
using Xunit;

/// <summary>The player on "BlueHeadPlayer".</summary>
public class PlayerTests : WorldTest
{
    [Fact]
    public void WalksInThenMovesTurnsAndFiresTheWayItFaces()
    {
        // The player starts at x 0 with its intro end marker at x 2. The intro is still running
        // after 10 steps and over by step 30, by which time the player has reached x 2.
        var player = Player(0, 2);
        World.Step(10);
        Assert.True(player.intro);
        World.Step(20);
        Assert.False(player.intro);
        Assert.True(player.transform.position.x >= 2);

        // Player sets moveSpeed to 5, so a full left input gives a velocity of -5, and facing left
        // flips localScale x to -1.
        World.SetAxis("Horizontal", -1);
        World.Step();
        Assert.Equal(-5, player.GetComponent<Rigidbody2D>().velocity.x);
        Assert.True(player.facingLeft);
        Assert.Equal(-1, player.transform.localScale.x);

        World.SetButton("Fire1", true);
        World.Step();
        // The laser spot sits at local x 1. With scale -1 it lands one unit behind the player's x,
        // so the left laser must spawn left of the player and within 0.2 of that spot.
        var laser = GameObject.Find("RedLaserLeft(Clone)");
        Assert.True(laser);
        Assert.InRange(laser.transform.position.x, player.laserSpot.position.x - 0.2f, player.laserSpot.position.x + 0.2f);
        Assert.True(laser.transform.position.x < player.transform.position.x);
        // Holding Fire1 for another step must not fire again, so the count stays at 1.
        World.Step();
        Assert.Equal(1, Count("RedLaserLeft(Clone)"));
    }

    [Fact]
    public void APressFiresOnceInAFrameWithNoPhysicsStepOrWithTwo()
    {
        Player();
        World.Step(2);
        World.SetButton("Fire1", true);
        // Frames of 0.04 and 0.02 are run while the button is held, and the press must still give
        // exactly one RedLaser clone.
        World.Frame(0.04f);
        World.Frame(0.02f);
        Assert.Equal(1, Count("RedLaser(Clone)"));

        // Releasing the button for one step re-arms it. The two 0.01 frames of the next press then
        // add exactly one shot, for 2 in all.
        World.SetButton("Fire1", false);
        World.Step();
        World.SetButton("Fire1", true);
        World.Frame(0.01f);
        World.Frame(0.01f);
        Assert.Equal(2, Count("RedLaser(Clone)"));
    }

    [Fact]
    public void EnemyHitsCostHealthAndIconsUntilTheLevelReturnsToTheMenu()
    {
        // This is created before Player, so Player finds this GameManager and does not make a bare
        // one.
        Manager<GMLevelSeven>();
        var player = Player();
        World.Step();
        // A bat on the player costs one health. Since 1 + 4 hits later reach 0, health starts at
        // 5, and the fifth icon goes with the first hit.
        var enemy = Body("Bat", "Enemy", 0, 0);
        World.Step(6);
        Assert.Equal(4, player.health);
        Assert.False(GameObject.Find("HealthImageFive"));
        Assert.True(player.invincible);
        Assert.Equal(0.5f, player.GetComponent<SpriteRenderer>().color.a);

        // Re-entering while the player is still invincible costs nothing.
        enemy.SetActive(false);
        World.Step();
        enemy.SetActive(true);
        World.Step();
        Assert.Equal(4, player.health);

        World.Step(50);
        Assert.False(player.invincible);
        // Each pass hides the enemy for 50 steps, so invincibility can lapse, then shows it again
        // for a fresh contact. Four passes take health from 4 to 0.
        for (int hit = 0; hit < 4; hit++)
        {
            enemy.SetActive(false);
            World.Step(50);
            enemy.SetActive(true);
            World.Step();
        }
        Assert.Equal(0, player.health);
        Assert.False(GameObject.Find("HealthImageOne"));
        // Within 90 steps of the last hit the player object is destroyed and the scene has
        // switched to main_menu.
        World.Step(90);
        Assert.False(player);
        Assert.Equal("main_menu", World.SceneName);
    }

    [Fact]
    public void TheChosenAttackSetsItsFlag()
    {
        // An attack choice of 2 under "Normal" sets firstAttack and leaves secondAttack false.
        PlayerPrefs.SetInt("Normal", 2);
        var player = Player();
        World.Step();
        Assert.Equal((true, false), (player.firstAttack, player.secondAttack));
    }

    [Fact]
    public void TheThirdBossGivesAShieldAndABossGoneLeavesTheLevel()
    {
        var player = Player();
        // With a BossThree object assigned, one step gives the player a shield renderer and sets
        // cHECK.
        player.bossThreeObject = Make("BossThree");
        player.playerShield = World.Prefab("WPlayerShield", typeof(SpriteRenderer));
        World.Step();
        Assert.True(player.shieldSR);
        Assert.True(player.cHECK);

        // Setting bossDead leaves for main_menu within a single step.
        player.bossDead = true;
        World.Step();
        Assert.Equal("main_menu", World.SceneName);
    }
}
