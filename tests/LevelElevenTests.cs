/*
 * Checks level eleven through its manager GMELEVEN. Water stars spawn as the camera scrolls, rise,
 * drift and chase the player, and die or drop powers when shot. The shark boss backs off, can be
 * hit only then, fires blasts that carry the player back to it, and is beaten over two lives,
 * which saves StageEleven and loads the menu. Losing the player loads the menu without saving it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Level eleven, its water stars, the shark boss and its manager GMELEVEN.</summary>
public class LevelElevenTests : WorldTest
{
    static WaterStar Star(GameObject go)
    {
        // Each star gets a Rigidbody2D, a SpriteRenderer, a CircleCollider2D and the Enemy tag,
        // with health 3, rise speed 3, and side speeds of 2 and -2.
        foreach (var type in new[] { typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(CircleCollider2D) }) go.AddComponent(type);
        go.tag = "Enemy";
        var star = go.AddComponent<WaterStar>();
        star.health = 3;
        star.goUPSpeed = 3;
        star.goRIGHTSpeed = 2;
        star.goLEFTSpeed = -2;
        star.blood = World.Prefab("Blood");
        star.powerThingBig = PowerDrop(true);
        star.powerThingSmall = PowerDrop(false);
        star.powerForPlayer = World.Prefab("Medalion");
        return star;
    }

    /// <summary>
    /// Returns the first clone of either star prefab, or null when none exists.
    /// </summary>
    static GameObject StarClone() => World.FindAll("WaterStar(Clone)").Concat(World.FindAll("WaterStarNew(Clone)")).FirstOrDefault();

    static SharkBoss Shark(GameObject cam, float x, float y)
    {
        var go = Body("SHARKBOSSHEAD", "Boss1", x, y, 2);
        go.AddComponent<Animator>();
        var shark = go.AddComponent<SharkBoss>();
        shark.healthBAR = Meter();
        shark.stageScreen = cam;
        shark.splashEffect = World.Prefab("Splash");
        shark.explosion = World.Prefab("Explosion");
        shark.explosionNew = World.Prefab("ExplosionNew");
        // The shark gets a health meter, the camera as its stage screen, effect prefabs, and a
        // blast prefab built with its own body, collider and SharkBlast script.
        shark.sharkBlast = World.Prefab("SharkBlast", typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(SharkBlast));
        return shark;
    }

    [Fact]
    public void StarsRiseAsTheCameraPassesAndTheBeatenSharkClearsTheStage()
    {
        var gm = Manager<GMELEVEN>();
        Make("LevelEleven");
        var player = Player();
        var cam = Camera(5);
        gm.cameraRB = cam.transform;
        var level = Make<LevelELEVENenemys>("LevelStuff");
        level.cameraGO = cam;
        level.spawnStarsSpot = Marker(0.5f);
        level.stopWaterStars = Marker(100);
        level.waterStars = Star(World.Prefab("WaterStar")).gameObject;
        level.waterStarsNew = Star(World.Prefab("WaterStarNew")).gameObject;
        var shark = Shark(cam, 0, -4);
        shark.lives = 2;
        shark.health = shark.maxHealth = 3;
        shark.startLowSeaStage = Marker(105);
        gm.bossEleven = shark.gameObject;
        var bat = Make("SharkBat", typeof(Rigidbody2D), typeof(Animator)).AddComponent<SharkBat>();
        bat.cameraGO = cam;

        World.Step(50);
        // No star has spawned by step 50; by step 60 one exists near y -6.
        Assert.Null(StarClone());
        World.Step(10);
        var star = StarClone();
        Assert.Equal(-6, star.transform.position.y, 0);
        Shoot("Lazer", star.transform.position);
        Assert.False(star);
        Assert.Equal("1", gm.myScoreGUI.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Kills"));

        // About one kill in two drops a power; later stars are shot until one does.
        StepUntil(() => Drop(), "a star's dropped power", 50, () =>
        {
            // Each try waits up to 300 steps for a fresh star before shooting it.
            StepUntil(() => StarClone(), "a star", 300);
            Shoot("Lazer", StarClone().transform.position);
        });
        player.transform.position = Drop().transform.position;
        World.Step(3);
        Assert.True(gm.myBloodGUI.value > 0);

        StepUntil(() => cam.transform.position.x >= 100, "the camera at x 100", 2000);
        // The stars left over when the camera reaches x 100 are cleared, and the next 100 steps
        // must add none, since stopWaterStars sits at x 100.
        foreach (var left in World.FindAll("WaterStar(Clone)").Concat(World.FindAll("WaterStarNew(Clone)"))) Object.Destroy(left);
        World.Step(100);
        Assert.Null(StarClone());
        Assert.Equal(0, bat.transform.position.x - cam.transform.position.x, 3);
        // The bat keeps to the camera's x with its animator switched off.
        Assert.False(bat.GetComponent<Animator>().enabled);

        // The shark is out of reach until it has come in and backed off to ten units behind the screen.
        Shoot("Lazer", shark.transform.position);
        Assert.Equal(3, shark.health);
        StepUntil(() => shark.lowSeaLevel, "the shark backing off", 300);
        // The shark stops ten units behind the camera's x.
        Assert.Equal(cam.transform.position.x - 10, shark.transform.position.x, 0);
        Shoot("Lazer", shark.transform.position);
        // One hit while it is backed off costs a life and sends it back in.
        Assert.Equal(1, shark.lives);
        Assert.False(shark.lowSeaLevel);
        StepUntil(() => shark.lowSeaLevel, "the shark backing off again", 500);
        World.Step(25);
        // Its health bar is back at maxHealth 3 for the second life, and it fires blasts.
        Assert.Equal(3, shark.healthBAR.value);
        Assert.True(Count("SharkBlast(Clone)") > 0);

        Shoot("Lazer", shark.transform.position);
        World.Step(145);
        // The last hit leaves the shark standing for 145 steps, and it is destroyed by step 155,
        // which saves StageEleven and loads the menu.
        Assert.True(shark);
        World.Step(10);
        Assert.False(shark);
        Assert.True(player.bossDead);
        Assert.Equal(1, PlayerPrefs.GetInt("StageEleven"));
        Assert.Equal("main_menu", World.SceneName);
    }

    [Fact]
    public void AStarRisesDriftsThenHeadsForThePlayerAndStaysRedAfterAHitWhileStrong()
    {
        Manager<GMELEVEN>().bossEleven = Make("SHARKBOSSHEAD");
        Camera();
        var player = Player(10, 0);
        var star = Star(Make("WaterStar(Clone)"));
        star.health = 20;
        star.GetComponent<SpriteRenderer>().color = Color.blue;
        World.Step(10);
        player.transform.position = new Vector3(10, 8);
        // Ten steps in, the star rises at goUPSpeed 3.
        Assert.Equal(new Vector2(0, 3), star.GetComponent<Rigidbody2D>().velocity);

        Shoot("Lazer", star.transform.position);
        World.Step(5);
        // With health 20, a Lazer leaves it red 5 steps later; after a PowerBlast it is back to
        // its blue.
        Assert.Equal(Color.red, star.GetComponent<SpriteRenderer>().color);
        Shoot("PowerBlast", star.transform.position);
        World.Step(5);
        Assert.Equal(Color.blue, star.GetComponent<SpriteRenderer>().color);

        World.Step(60);
        Assert.True(star.falling);
        // By step 80 it is falling and moves right at 2, towards the player's x of 10.
        Assert.Equal(new Vector2(2, 0), star.GetComponent<Rigidbody2D>().velocity);
        World.Step(150);
        // By step 230 it rises at 3 again, with health down from 20 to 7.
        Assert.Equal(new Vector2(0, 3), star.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(7, star.health);
    }

    [Fact]
    public void TheSharksBlastFliesAtItsSpeedWhateverTheFrameItIsShotIn()
    {
        Player().transform.position = new Vector3(0, 30);
        var shark = Shark(Camera(5), 0, -4);
        shark.lives = 2;
        shark.health = shark.maxHealth = 3;
        shark.startLowSeaStage = Marker(0);
        StepUntil(() => shark.lowSeaLevel, "the shark backing off", 300);
        // Frames of 0.05 are stepped until a blast appears; its x velocity must still be 5.
        StepUntil(() => GameObject.Find("SharkBlast(Clone)"), "a shark blast", 100, () => World.Frame(0.05f));
        Assert.Equal(5, GameObject.Find("SharkBlast(Clone)").GetComponent<Rigidbody2D>().velocity.x, 3);
    }

    [Fact]
    public void ASharkBlastCarriesTheCaughtPlayerBackToTheSharkAndLetsGo()
    {
        var cam = Camera();
        var player = Player(3, 0);
        var shark = Shark(cam, -6, 0);
        var blast = Make("SharkBlast", typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(CircleCollider2D)).AddComponent<SharkBlast>();
        blast.transform.position = new Vector3(1, 0);
        var other = Make("SharkBlast", typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(CircleCollider2D)).AddComponent<SharkBlast>();
        other.transform.position = new Vector3(-20, 40);

        World.Step(20);
        Assert.True(player.caught);
        Assert.True(shark.chewPlayerUp);
        // Within 20 steps the blast reaches the player at x 3 and holds them at its own position,
        // and the far blast's collider is disabled while the player is caught.
        Assert.Equal(blast.transform.position, player.transform.position);
        Assert.False(other.GetComponent<CircleCollider2D>().enabled);

        World.Step(200);
        Assert.False(blast);
        Assert.False(player.caught);
        Assert.True(shark.stopChewingHim);
        // Once released the player is near x -4, two units right of the shark at -6, and the other
        // blast's collider is back on.
        Assert.InRange(player.transform.position.x, -4.1f, -3.9f);
        Assert.True(other.GetComponent<CircleCollider2D>().enabled);
    }

    [Fact]
    public void ALostPlayerEndsTheLevel()
    {
        var gm = Manager<GMELEVEN>();
        var player = Player();
        gm.bossEleven = Make("SHARKBOSSHEAD");
        World.Step();
        Object.Destroy(player.gameObject);
        World.Step(2);
        // With the player gone, the menu loads within two steps and StageEleven stays 0.
        Assert.Equal("main_menu", World.SceneName);
        Assert.Equal(0, PlayerPrefs.GetInt("StageEleven"));
    }
}
