/*
 * Checks walls, rocks, traps and moving props by building each from the shared World's helpers,
 * stepping it and reading positions, velocities, colours and clone counts. Shots, touching tags
 * and player contact are the inputs. Several expectations scale a set speed by one fiftieth; for
 * example, the rock's leftSpeed -100 is expected as a velocity of -2, and the orb's moveSpeed -250
 * as -5. Saved scores, scene changes and managers play no part here.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Hazards, traps and moving props.</summary>
public class HazardTests : WorldTest
{
    /// <summary>
    /// Builds a named object with a Rigidbody2D and a SpriteRenderer at x,y and returns the added
    /// component. A square BoxCollider2D of side collider is added only when collider is above
    /// zero, so props left at 0 have no collider of their own.
    /// </summary>
    static T Prop<T>(string name, float x, float y, float collider = 0) where T : Component
    {
        var go = Make(name, typeof(Rigidbody2D), typeof(SpriteRenderer));
        go.transform.position = new Vector3(x, y);
        if (collider > 0) go.AddComponent<BoxCollider2D>().size = new Vector2(collider, collider);
        return go.AddComponent<T>();
    }

    /// <summary>
    /// A rock prefab with health 3, its crumble effect set to the given prefab, and big, small and
    /// medallion drops plus a splash prefab to spawn.
    /// </summary>
    static FallingRocksFinal RockPrefab(GameObject krumble)
    {
        var rock = Prefab("Rock", "Untagged", typeof(BoxCollider2D), typeof(FallingRocksFinal)).GetComponent<FallingRocksFinal>();
        rock.health = 3;
        rock.leftSpeed = -100;
        rock.krumble = krumble;
        rock.powerThingBig = PowerDrop(true);
        rock.powerThingSmall = PowerDrop(false);
        rock.powerForPlayer = World.Prefab("Medalion");
        rock.splash = World.Prefab("Splash");
        return rock;
    }

    [Fact]
    public void ShotsCrumbleAWallAndTheRockAWarningDropsAsTheViewScrolls()
    {
        Player();
        var cam = Camera(2);
        var wall = Body("Wall", "Untagged", 4, 0).AddComponent<BreakableEnvironment>();
        wall.health = 6;
        wall.krumble = World.Prefab("Krumble");
        var warning = Prop<FallingRocksWarning>("RockWarning", 8, 3);
        warning.rocksFall = RockPrefab(wall.krumble).gameObject;
        warning.stageTwoTimer = 20;
        warning.makeRock = 30;

        // Wall health 6: the first Lazer leaves the wall standing and the second destroys it,
        // leaving exactly one crumble clone.
        Shoot("Lazer", wall.transform.position);
        Assert.True(wall);
        Shoot("Lazer", wall.transform.position);
        Assert.False(wall);
        Assert.Equal(1, Count("Krumble(Clone)"));
        // The warning's x stays at its offset of 8 from the camera, so it moves with the scrolling
        // view.
        Assert.Equal(8 + cam.transform.position.x, warning.transform.position.x, 3);

        World.Step(16);
        float stop = warning.transform.position.x;
        // By step 16 the warning has stopped following the view; its x is the same 15 steps later,
        // and no rock exists yet at step 31.
        World.Step(15);
        Assert.Equal(stop, warning.transform.position.x);
        Assert.Equal(0, Count("Rock(Clone)"));

        // By step 51 the warning is destroyed and a rock stands in its place at the stopped x,
        // below the warning's y of 3.
        World.Step(20);
        Assert.False(warning);
        var rock = GameObject.Find("Rock(Clone)");
        Assert.Equal(stop, rock.transform.position.x);
        Assert.InRange(rock.transform.position.y, 0, 3.9f);
        // The rock's health 3 falls to one Lazer, which adds a second crumble clone from the
        // rock's krumble prefab.
        Shoot("Lazer", rock.transform.position);
        Assert.False(rock);
        Assert.Equal(2, Count("Krumble(Clone)"));
    }

    [Fact]
    public void TouchesCrumbleWallsWhateverTheirHealthAndVinesSwallowShots()
    {
        Make("BlueHeadPlayer");
        var krumble = World.Prefab("Krumble");
        var walls = new BreakableEnvironment[3];
        var touching = new[] { "Ground", "PurpleMini", "Enemy" };
        for (int i = 0; i < 3; i++)
        {
            walls[i] = Body("Wall", "Untagged", 10 * i, 0).AddComponent<BreakableEnvironment>();
            walls[i].health = 100;
            walls[i].krumble = krumble;
            // Each wall at x 0, 10 and 20 gets a body one unit below it, tagged Ground, PurpleMini
            // and Enemy in that order.
            Body("Touch", touching[i], 10 * i, -1);
        }
        Make("Vines", typeof(BoxCollider2D), typeof(VinesPlatform)).transform.position = new Vector3(40, 0);
        var shots = new[] { "Lazer", "PowerLazer", "RegSonicBoom", "PowerSonicBoom", "ElectaLazer", "TornadoBlast", "PowerBlast" };
        // Seven small shot bodies, each tagged and named for its shot type, are placed on the
        // vines at x 40.
        foreach (var tag in shots) Body(tag, tag, 40, 0, 0.2f);
        World.Step(2);

        // Health 100 doesn't save the walls touched by Ground or PurpleMini, but the Enemy-tagged
        // body leaves the third wall standing; only the two crumbled walls add krumble clones.
        Assert.False(walls[0]);
        Assert.False(walls[1]);
        Assert.True(walls[2]);
        Assert.Equal(2, Count("Krumble(Clone)"));
        // The vines destroy five shot types; only TornadoBlast and PowerBlast are still found
        // afterwards.
        Assert.Equal(new[] { "TornadoBlast", "PowerBlast" }, Array.FindAll(shots, tag => (bool)GameObject.Find(tag)));
    }

    [Fact]
    public void AnUnshotRockSplashesOnceAtTheWaterLineSlidesAndGoes()
    {
        Camera();
        var rock = UnityEngine.Object.Instantiate(RockPrefab(World.Prefab("Krumble")), new Vector3(0, 0), Quaternion.identity);
        World.Step(20);
        // After 20 steps the unshot rock is still falling straight down at 10 and no splash has
        // spawned yet.
        Assert.Equal(new Vector2(0, -10), rock.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(0, Count("Splash(Clone)"));
        World.Step(10);
        // By step 30 it has hit the water line and slides left at -2 with a single splash, and
        // since it was never shot, no crumble appears.
        Assert.Equal(new Vector2(-2, 0), rock.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(1, Count("Splash(Clone)"));
        Assert.Equal(0, Count("Krumble(Clone)"));
        // Still one splash at step 255 after the rock is destroyed, so the splash fires once and
        // does not repeat while sliding.
        World.Step(225);
        Assert.False(rock);
        Assert.Equal(1, Count("Splash(Clone)"));
    }

    [Fact]
    public void TrapsSpringWhenThePlayerTouchesThem()
    {
        var player = Body("BlueHeadPlayer", "Player", -20, 0);
        var spike = Prop<SpikeTrap>("SpikeTrap", 0, 3, 1);
        spike.finished = 25;
        spike.finishedForever = 25;
        var arrows = Prop<SpawnArrows>("ArrowSpawner", 10, 0, 3);
        arrows.arrowObject = World.Prefab("Arrow");
        arrows.setShootTime = 10;
        var down = Prop<TornHead>("TornHead", 20, 0, 1);
        var up = Prop<TornHeadGoUp>("TornHeadGoUp", 30, 0, 1);
        // The player starts at x -20, touching nothing, so 30 steps leave the spike at y 3 and
        // spawn no arrows.
        World.Step(30);
        Assert.Equal(3, spike.transform.position.y);
        Assert.Equal(0, Count("Arrow(Clone)"));
        // Called directly, ArrowSpawnersOne fires one arrow without any touch.
        arrows.ArrowSpawnersOne();
        Assert.Equal(1, Count("Arrow(Clone)"));

        player.transform.position = new Vector3(10, 0);
        // Standing on the spawner, whose collider is 3 wide, adds three more arrows over 25 steps.
        World.Step(25);
        Assert.Equal(4, Count("Arrow(Clone)"));

        player.transform.position = new Vector3(20, 0);
        World.Step(2);
        // Touching each head starts it moving at a fixed velocity: -4,-2 for TornHead and -3,2 for
        // TornHeadGoUp.
        Assert.Equal(new Vector2(-4, -2), down.GetComponent<Rigidbody2D>().velocity);
        player.transform.position = new Vector3(30, 0);
        World.Step(2);
        Assert.Equal(new Vector2(-3, 2), up.GetComponent<Rigidbody2D>().velocity);

        // A single step of contact at the spike's spot is enough; the player is then moved away
        // again.
        player.transform.position = new Vector3(0, 3);
        World.Step();
        player.transform.position = new Vector3(-20, 0);
        // After 25 steps the spike has dropped from 3 to about 0, 30 steps later it is back near 3
        // and at rest, and 700 more steps see it destroyed.
        World.Step(25);
        Assert.InRange(spike.transform.position.y, -0.01f, 0.01f);
        World.Step(30);
        Assert.InRange(spike.transform.position.y, 2.8f, 3.01f);
        Assert.Equal(Vector2.zero, spike.GetComponent<Rigidbody2D>().velocity);
        World.Step(700);
        Assert.False(spike);
    }

    [Fact]
    public void PlatformsBatsAndCrystalsBounceBetweenTheirMarks()
    {
        var platform = Prop<FloatingPlatform>("Platform", 0, 0);
        platform.moveSpeed = 3;
        platform.top = Marker(0, 2).transform;
        platform.bottom = Marker(0, -2).transform;
        var bat = Prop<BatSpinMove>("BatSpin", 10, 0);
        bat.oneSpot = Marker(12);
        bat.twoSpot = Marker(8);
        var batTwo = Prop<BatSpinMoveTwo>("BatSpinTwo", 20, 0);
        batTwo.threeSpot = Marker(22);
        batTwo.fourSpot = Marker(18);
        var batUp = Prop<BatSpinUp>("BatSpinUp", 30, 0);
        batUp.topSpot = Marker(30, 2);
        batUp.bottomSpot = Marker(30, -2);
        var crystal = Prop<OmegaAlphaCrystal>("Crystal", 40, 0);
        crystal.moveSpeed = 200;
        crystal.topStop = Marker(40, 2).transform;
        crystal.bottomStop = Marker(40, -2).transform;

        // Each entry records whether the prop moves along y or x and its centre, which is 0 for
        // vertical props and the start x for horizontal bats.
        var props = new (Component prop, bool vertical, float centre)[]
            { (platform, true, 0), (bat, false, 10), (batTwo, false, 20), (batUp, true, 0), (crystal, true, 0) };
        var low = new float[props.Length];
        var high = new float[props.Length];
        for (int step = 0; step < 300; step++)
        {
            World.Step();
            for (int i = 0; i < props.Length; i++)
            {
                var at = props[i].prop.transform.position;
                // low and high start at 0, so they track the farthest reach on each side of the
                // centre over 300 steps.
                float v = (props[i].vertical ? at.y : at.x) - props[i].centre;
                low[i] = Math.Min(low[i], v);
                high[i] = Math.Max(high[i], v);
            }
        }
        for (int i = 0; i < props.Length; i++)
        {
            // Every prop must reach its marks at ±2 and overshoot them by no more than 0.21.
            Assert.InRange(low[i], -2.21f, -1.99f);
            Assert.InRange(high[i], 1.99f, 2.21f);
        }
    }

    [Fact]
    public void TheSpikeMouthTintsAsTheViewPassesMarksAndBobsWhileInView()
    {
        var cam = Camera(10);
        var mouth = Make("SpikeMouthFirstMove", typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(Animator)).AddComponent<SpikeMouth>();
        mouth.transform.position = new Vector3(20, 0);
        var sprite = mouth.GetComponent<SpriteRenderer>();
        var anim = mouth.GetComponent<Animator>();
        sprite.enabled = anim.enabled = false;
        mouth.cameraObject = cam;
        mouth.centerScreen = Marker(0, 0);
        mouth.colorChange = Marker(4);
        mouth.changeBack = Marker(14);

        // The bob range is only recorded while firstSpike is true, so positions from before the
        // mouth starts moving are left out.
        float low = 0, high = 0;
        void Run(int steps)
        {
            for (int step = 0; step < steps; step++)
            {
                World.Step();
                if (!mouth.firstSpike) continue;
                low = Math.Min(low, mouth.transform.position.y);
                high = Math.Max(high, mouth.transform.position.y);
            }
        }
        Run(10);
        // After 10 steps the view has not yet passed the colour-change mark at x 4, so the tint is
        // still white.
        Assert.Equal(Color.white, sprite.color);
        Run(20);
        // By step 30 the sprite has a blue tint, with full blue and reduced red, but it is still
        // hidden.
        Assert.True(sprite.color.b == 1 && sprite.color.r < 1);
        Assert.False(sprite.enabled);
        Run(20);
        Assert.True(sprite.enabled && anim.enabled);
        float red = sprite.color.r;
        // Red rising again after the view has passed changeBack at x 14 means the tint is easing
        // back towards white.
        Run(30);
        Assert.True(sprite.color.r > red);
        Run(100);
        // While in view the mouth bobs from about -2.8 up to about 1.5, and by step 180 both
        // sprite and animator are off again.
        Assert.InRange(low, -2.86f, -2.79f);
        Assert.InRange(high, 1.5f, 1.56f);
        Assert.False(sprite.enabled || anim.enabled);
    }

    [Fact]
    public void BabyBatsKeepBesideThePlayerOnTheSideItFaces()
    {
        var player = Body("BlueHeadPlayer", "Player", 0, 0);
        var bats = new[] { "OB", "OLB", "OG", "Other" };
        foreach (var name in bats) Prop<BabyBatFlyers>(name, 5, 5);
        // The first three bats keep fixed offsets from the player at 0,0; the fourth, "Other", is
        // a name the script does not place, so it stays at its start of 5,5.
        var beside = new[] { new Vector2(1, 1), new Vector2(1.6f, 0), new Vector2(1, -1), new Vector2(5, 5) };
        foreach (float facing in new[] { 1f, -1f })
        {
            player.transform.localScale = new Vector3(facing, 1, 1);
            World.Step(150);
            for (int i = 0; i < bats.Length; i++)
            {
                var at = GameObject.Find(bats[i]).transform;
                // Facing -1 mirrors only the x offsets, so "OLB" moves from 1.6,0 to -1.6,0.
                var want = i < 3 ? new Vector2(beside[i].x * facing, beside[i].y) : beside[i];
                Assert.True(((Vector2)at.position - want).magnitude < 0.01f, bats[i]);
                // The placed bats also flip to 0.6 times the facing in scale; "Other" keeps scale
                // 1.
                Assert.Equal(i < 3 ? 0.6f * facing : 1, at.localScale.x);
            }
        }
    }

    [Fact]
    public void BossPropsRunTheirCourseAndTintWhenHit()
    {
        var cam = Camera();
        var spikeBoss = Prop<SpikeBoss>("SpikeBoss", 0, 0, 1);
        spikeBoss.moveSpeed = 100;
        spikeBoss.health = 5;
        spikeBoss.bDisappearSpot = Marker(3).transform;
        spikeBoss.bossBattle = Marker(20, 2).transform;
        spikeBoss.bDisappearLocation = Marker(30);
        var orb = Prop<SparkOrbBossGoLeft>("SparkOrb", 50, 0);
        orb.moveSpeed = -250;
        var thrust = Prop<ThurstSpaceMovement>("Thrust", 70, 0, 1);
        thrust.health = 2;

        Shoot("Lazer", spikeBoss.transform.position);
        var bossBody = spikeBoss.GetComponent<Rigidbody2D>();
        // One Lazer leaves health at 299 instead of 4, and the boss then moves at 2, which is
        // moveSpeed 100 scaled by one fiftieth.
        Assert.Equal(299, spikeBoss.health);
        Assert.Equal(2, bossBody.velocity.x, 3);
        // At zero health another hit sends it on at 6 after one step.
        spikeBoss.health = 0;
        Shoot("Lazer", spikeBoss.transform.position);
        World.Step();
        Assert.Equal(6, bossBody.velocity.x, 3);
        World.Step(30);
        // Thirty steps later it sits on the bossBattle mark's y of 2 just past its x of 20, and
        // the disappear marker has been destroyed.
        Assert.Equal(2, spikeBoss.transform.position.y);
        Assert.InRange(spikeBoss.transform.position.x, 20, 21.5f);
        Assert.False(spikeBoss.bDisappearLocation);
        World.Step(50);
        Assert.False(spikeBoss);

        var thrustBody = thrust.GetComponent<Rigidbody2D>();
        // Either speed is accepted, since the test allows both -5 and -2 for the thrust.
        Assert.Contains(thrustBody.velocity.x, new[] { -5f, -2f });
        var sprite = thrust.GetComponent<SpriteRenderer>();
        Shoot("Lazer", thrust.transform.position);
        Assert.Equal(Color.red, sprite.color);
        // The Lazer turns it red for under 3 steps but leaves health 2 standing; a PowerLazer then
        // destroys it.
        World.Step(3);
        Assert.Equal(Color.white, sprite.color);
        Assert.True(thrust);
        Shoot("PowerLazer", thrust.transform.position);
        Assert.False(thrust);

        Assert.Equal(-5, orb.GetComponent<Rigidbody2D>().velocity.x, 3);
        // The orb is gone within 170 more steps.
        World.Step(170);
        Assert.False(orb);
    }
}
