/*
 * Exercises the ram boss, its RamGlow blasts, the RamBlast shot, and the purple ram with its horn.
 * Ram builds the boss with every field the tests rely on, and Blast makes the prefabs it fires.
 * Each test moves the camera, hits targets through WorldTest.Shoot, and counts clones by name.
 * Damage is read from the boss slider and from glow health: a Lazer costs 3, and a TornadoBlast
 * takes what is left.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The ram boss, its glowing blasts, and the purple ram with its horn.</summary>
public class RamBossTests : WorldTest
{
    /// <summary>
    /// Each blast gets a RamGlow with a moveSpeed of -300 and two separate materials, so a hit
    /// flash can be seen as a swap from spriteMaterial to material and back.
    /// </summary>
    static GameObject Blast(string name, Color color = default)
    {
        var blast = Prefab(name, "Untagged", typeof(CircleCollider2D), typeof(RamGlow));
        blast.GetComponent<SpriteRenderer>().color = color;
        var glow = blast.GetComponent<RamGlow>();
        glow.moveSpeed = -300;
        glow.material = new Material();
        glow.spriteMaterial = new Material();
        return blast;
    }

    /// <summary>The ram boss at x 10, waiting for the camera to pass x 2, with 20 health on "RAMBOSSHP".</summary>
    internal static RAMBoss Ram(GameObject cam)
    {
        // The collider radius of 2 at x 10 is what the Shoot calls below aim at.
        var ram = Make("RAMBoss", typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(Animator), typeof(CircleCollider2D)).AddComponent<RAMBoss>();
        ram.transform.position = new Vector3(10, 0);
        ram.GetComponent<CircleCollider2D>().radius = 2;
        ram.health = 20;
        ram.healthBar = Meter("RAMBOSSHP");
        ram.jawCollider = Make("Jaw", typeof(BoxCollider2D));
        ram.ramGlowStart = Make("RamGlowStart");
        ram.ramGlowStart.SetActive(false);
        ram.explosion = World.Prefab("Explosion");
        ram.explosionNew = World.Prefab("ExplosionNew");
        ram.material = new Material();
        ram.spriteMaterial = new Material();
        // howFastToShoot is 20, which matches the 20-step gaps between the up, middle and down
        // blasts in the first test.
        ram.openTimer = 300;
        ram.goBack = 100;
        ram.howFastToShoot = 20;
        ram.introTimer = 50;
        ram.cameraGO = cam;
        ram.startBattleSpot = Marker(2);
        ram.ramUpBlast = Blast("RamUpBlast");
        ram.ramMiddleBlast = Blast("RamMiddleBlast");
        ram.ramDownBlast = Blast("RamDownBlast");
        return ram;
    }

    [Fact]
    public void TheRamWaitsForTheViewChargesGlowsBlastsInTurnAndDiesOffTheHealthBar()
    {
        var cam = Camera();
        var ram = Ram(cam);
        var bar = ram.healthBar;
        var sprite = ram.GetComponent<SpriteRenderer>();
        var anim = ram.GetComponent<Animator>();

        // With the camera still at x 0, short of the start spot at x 2, 400 steps pass with no
        // glow, jaw or blast, and the bar stays at 20 of 20.
        World.Step(400);
        Assert.False(ram.ramGlowStart.activeSelf || ram.jawCollider.activeSelf);
        Assert.Equal(0, Count("RamUpBlast(Clone)"));
        Assert.Equal((20f, 20f), (bar.value, bar.maxValue));
        // One Lazer takes the bar from 20 to 17 and switches the sprite to material. It switches
        // back to spriteMaterial within 2 steps.
        Shoot("Lazer", ram.transform.position);
        Assert.Equal(17, bar.value);
        Assert.Same(ram.material, sprite.material);
        World.Step(2);
        Assert.Same(ram.spriteMaterial, sprite.material);

        // Once the camera moves at 5 units per second, the glow appears after 115 to 125 steps and
        // the first blast after 249 to 251.
        cam.GetComponent<Rigidbody2D>().velocity = new Vector2(5, 0);
        Assert.InRange(StepUntil(() => ram.ramGlowStart.activeSelf, "the ram's glow", 400), 115, 125);
        Assert.InRange(StepUntil(() => Count("RamUpBlast(Clone)") > 0, "a ram blast", 400), 249, 251);
        Assert.False(ram.ramGlowStart.activeSelf);
        Assert.True(ram.jawCollider.activeSelf && anim.GetBool("Blasting"));
        var up = GameObject.Find("RamUpBlast(Clone)");
        // The up blast spawns within 0.2 of (7, 3) and moves at (-6, 5). The middle blast follows
        // 20 steps later at (-6, 0), and the down blast 20 steps after that at (-6, -5).
        Assert.True((up.transform.position - new Vector3(7, 3)).magnitude < 0.2f);
        World.Step();
        Assert.Equal(new Vector2(-6, 5), up.GetComponent<Rigidbody2D>().velocity);
        World.Step(19);
        Assert.Equal(new Vector2(-6, 0), GameObject.Find("RamMiddleBlast(Clone)").GetComponent<Rigidbody2D>().velocity);
        World.Step(20);
        Assert.Equal(new Vector2(-6, -5), GameObject.Find("RamDownBlast(Clone)").GetComponent<Rigidbody2D>().velocity);
        // After 61 more steps a second middle blast exists, and both the jaw and Blasting are off.
        World.Step(61);
        Assert.Equal(2, Count("RamMiddleBlast(Clone)"));
        Assert.False(ram.jawCollider.activeSelf || anim.GetBool("Blasting"));

        // A TornadoBlast empties the remaining 17 and slows time to 0.3. Two steps later the bar
        // is gone, time is back at 1 and explosions exist. The ram itself is gone 101 steps after
        // that.
        Shoot("TornadoBlast", ram.transform.position);
        Assert.Equal(0, bar.value);
        Assert.Equal(0.3f, Time.timeScale);
        World.Step();
        Assert.True(bar);
        World.Step();
        Assert.False(bar);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Count("Explosion(Clone)") > 0 && Count("ExplosionNew(Clone)") > 0);
        World.Step(101);
        Assert.False(ram);
    }

    [Fact]
    public void BlastsFlashWhenShotLiveTheirTimeAndOnlyNamedOnesFly()
    {
        // The blast gets a non-white colour so the test can show the flash puts it back.
        var purple = new Color(0.5f, 0, 1, 1);
        var middle = UnityEngine.Object.Instantiate(Blast("RamMiddleBlast", purple));
        var up = UnityEngine.Object.Instantiate(Blast("RamUpBlast"), new Vector3(0, 10), Quaternion.identity);
        var stray = UnityEngine.Object.Instantiate(Blast("RamOtherBlast"), new Vector3(0, -10), Quaternion.identity);
        var glow = middle.GetComponent<RamGlow>();
        var sprite = middle.GetComponent<SpriteRenderer>();

        // The hit takes 3 off the blast's health, leaving -3. It flashes white with material, then
        // returns to purple and spriteMaterial on the next step.
        Shoot("Lazer", middle.transform.position);
        Assert.Equal(-3, glow.health);
        Assert.Same(glow.material, sprite.material);
        Assert.Equal(Color.white, sprite.color);
        World.Step();
        Assert.Same(glow.spriteMaterial, sprite.material);
        Assert.Equal(purple, sprite.color);

        // The up blast is gone within 99 steps and the middle one within 199. The stray blast,
        // under a name that is not one of the three, stays and never moves.
        World.Step(98);
        Assert.False(up);
        Assert.True(middle);
        World.Step(100);
        Assert.False(middle);
        Assert.True(stray);
        Assert.Equal(Vector2.zero, stray.GetComponent<Rigidbody2D>().velocity);

        // All three RamBlast timers are set to 10.
        var shot = Prefab("RamShot", "Untagged", typeof(RamBlast)).GetComponent<RamBlast>();
        shot.middleTimer = shot.bottomTimer = shot.bottomSecondTimer = 10;
        var body = UnityEngine.Object.Instantiate(shot.gameObject).GetComponent<Rigidbody2D>();
        World.Step();
        // On the first step the shot moves at x -4, and either 0 or -8 is accepted for y. Ten
        // steps later its velocity is (-4, 0), and the shot is gone within 256 steps.
        Assert.Equal(-4, body.velocity.x, 3);
        Assert.Contains(body.velocity.y, new[] { 0f, -8f });
        World.Step(10);
        Assert.Equal(new Vector2(-4, 0), body.velocity);
        World.Step(245);
        Assert.False(body);
    }

    [Fact]
    public void ThePurpleRamAndItsHornRideWithTheViewAndFlashRedWhenShot()
    {
        var cam = Camera();
        // After 2 steps both the ram and its horn take the camera's velocity of (3, 1).
        cam.GetComponent<Rigidbody2D>().velocity = new Vector2(3, 1);
        var ram = Body("MonsterRamPurple", "Enemy", 0, 0).AddComponent<MonsterRamPurple>();
        ram.gotHit = 2;
        ram.redTime = 5;
        var horn = Body("RamHorn", "Enemy", 1, 0).AddComponent<RamHorn>();
        var sprite = ram.GetComponent<SpriteRenderer>();
        World.Step(2);
        Assert.Equal(new Vector2(3, 1), ram.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(new Vector2(3, 1), horn.GetComponent<Rigidbody2D>().velocity);

        // Shoot itself runs 2 steps. The first hit must stay red for 2 steps and the second for 5,
        // turning white on the step after.
        foreach (int redSteps in new[] { 2, 5 })
        {
            Shoot("Lazer", ram.transform.position);
            Assert.Equal(Color.red, sprite.color);
            World.Step(redSteps - 2);
            Assert.Equal(Color.red, sprite.color);
            World.Step();
            Assert.Equal(Color.white, sprite.color);
        }
    }
}
