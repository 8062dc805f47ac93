/*
 * Checks power pickups against the level managers and the player. Drops built by
 * WorldTest.PowerDrop are pulled toward the player, add blood and points through the level
 * manager's slider and text and through PlayerPrefs, then disappear. Which level marker object
 * exists decides what a drop gives. The medallion's gem display, the gems that trail the player,
 * and the ultimate ball's build-up are covered too.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Pickups and power: enemy drops, the medallion, the gems and the ultimate ball.</summary>
public class PowerTests : WorldTest
{
    /// <summary>
    /// Copies the prefab into the scene at x on the ground line; the prefab itself stays outside
    /// the scene.
    /// </summary>
    static GameObject Drop(bool big, float x) =>
        Object.Instantiate(PowerDrop(big), new Vector3(x, 0), Quaternion.identity);

    [Fact]
    public void AnEnemysDropIsPulledToThePlayerAndFillsBloodAndPoints()
    {
        // With the LevelSeven object present, a small drop is expected to give 2 blood and 15
        // points.
        Make("LevelSeven");
        var gm = Manager<GMLevelSeven>();
        Player();
        World.Step();
        var prefab = PowerDrop(false);
        // Widening the prefab's circle to radius 3 lets a drop 3 units away reach the player.
        // After 2 steps it has been pulled below x 2 but not yet collected.
        prefab.GetComponent<CircleCollider2D>().radius = 3;
        var drop = Object.Instantiate(prefab, new Vector3(3, 0), Quaternion.identity);
        World.Step(2);
        Assert.True(drop);
        Assert.True(drop.transform.position.x < 2);
        Assert.Equal(0, gm.myBloodGUI.value);

        // By step 5 it is collected: one PowerFX, blood at 2, and 15 points both shown and saved
        // under "Points".
        World.Step(3);
        Assert.False(drop);
        Assert.Equal(1, Count("PowerFX(Clone)"));
        Assert.Equal(2, gm.myBloodGUI.value);
        Assert.Equal("15", gm.myPointsGUI.text);
        Assert.Equal(15, PlayerPrefs.GetInt("Points"));
    }

    [Fact]
    public void ABigDropGivesThreeBloodsByLevelSixsMarkerAndNothingWithoutAMarker()
    {
        // With LevelSixObject present, a big drop is expected to give 6 blood and 80 points. A
        // following small drop adds 2 and 15, for totals of 8 and 95.
        var marker = Make("LevelSixObject");
        var gm = Manager<GMLevelSix>();
        Player();
        World.Step();
        Drop(true, 0);
        World.Step(2);
        Assert.Equal(0, Count("PowerNewBig(Clone)"));
        Assert.Equal(6, gm.myBloodGUI.value);
        Assert.Equal("80", gm.myPointsGUI.text);
        Drop(false, 0);
        World.Step(2);
        Assert.Equal(8, gm.myBloodGUI.value);
        Assert.Equal("95", gm.myPointsGUI.text);

        // Once the marker is destroyed, a small drop is still taken and plays its PowerFX (the
        // third in all), but blood and points stay at 8 and 95.
        Object.Destroy(marker);
        World.Step();
        Drop(false, 0);
        World.Step(2);
        Assert.Equal(0, Count("PowerNewSmall(Clone)"));
        Assert.Equal(3, Count("PowerFX(Clone)"));
        Assert.Equal(8, gm.myBloodGUI.value);
        Assert.Equal("95", gm.myPointsGUI.text);
    }

    [Fact]
    public void AnUntouchedDropBlinksAndGoesAfterFifteenSeconds()
    {
        var drop = Drop(true, 20);
        // Alphas gathered over 15 steps must be exactly 0 and 1, which shows the drop blinking.
        var alphas = new HashSet<float>();
        for (int i = 0; i < 15; i++)
        {
            World.Step();
            alphas.Add(drop.GetComponent<SpriteRenderer>().color.a);
        }
        Assert.Equal(new HashSet<float> { 0, 1 }, alphas);
        Assert.True(drop.GetComponent<MovePower>().big);
        // A drop away from any player is still present after 745 steps and gone by 755.
        World.Step(730);
        Assert.True(drop);
        World.Step(10);
        Assert.False(drop);
    }

    [Fact]
    public void TheMedallionShowsTheSavedGemsAndPowersThePlayerWhoTakesIt()
    {
        // With RedDiamond saved as 1, the pickup shows only its red gem. The HUD hides red and
        // shows green until the medallion is taken.
        PlayerPrefs.SetInt("RedDiamond", 1);
        var player = Player();
        player.medalSprite = new Sprite();
        var hud = GameObject.Find("PlayerHasMedalion").AddComponent<Medalion>();
        hud.redGem = Make("HudRedGem");
        hud.greenGem = Make("HudGreenGem");
        var pickup = Body("Medalion", "PowerMedalion", 5, 0).AddComponent<Medalion>();
        pickup.medalionSpark = World.Prefab("MedalionSpark");
        pickup.redGem = Make("RedGem");
        pickup.greenGem = Make("GreenGem");
        pickup.purpleGem = Make("PurpleGem");
        pickup.blueGem = Make("BlueGem");
        World.Step();
        Assert.True(pickup.redGem.activeSelf);
        Assert.False(pickup.greenGem.activeSelf || pickup.purpleGem.activeSelf || pickup.blueGem.activeSelf);
        Assert.False(hud.redGem.activeSelf);
        Assert.True(hud.greenGem.activeSelf);
        Assert.False(player.power);

        // Moving the pickup onto the player collects it within 2 steps. This spawns one spark,
        // sets power, and puts the player's medalSprite on the HUD renderer.
        pickup.transform.position = player.transform.position;
        World.Step(2);
        Assert.False(pickup);
        Assert.Equal(1, Count("MedalionSpark(Clone)"));
        Assert.True(player.power);
        Assert.Same(player.medalSprite, GameObject.Find("PlayerHasMedalion").GetComponent<SpriteRenderer>().sprite);
        // The HUD's red gem turns on only after 50 more steps.
        World.Step(50);
        Assert.True(hud.redGem.activeSelf);

        // One enemy contact removes power and hides the HUD red gem again.
        Body("Bat", "Enemy", player.transform.position.x, player.transform.position.y);
        World.Step(2);
        Assert.False(player.power);
        Assert.False(hud.redGem.activeSelf);
    }

    [Fact]
    public void TheGemsTrailThePlayerOnTheSideItFaces()
    {
        var player = Player();
        // Each gem gets a body, a reference to the player and a followSpeed of 0.1.
        Gems Gem(string name)
        {
            var gem = Make(name, typeof(Rigidbody2D)).AddComponent<Gems>();
            gem.player = player.gameObject;
            gem.followSpeed = 0.1f;
            return gem;
        }
        var red = Gem("GEMRED");
        var green = Gem("GEMGREEN");
        World.Step(40);
        var at = player.transform.position;
        // Facing right after 40 steps, red sits 0.5 right of and 0.65 above the player at scale
        // 0.2, and green sits 1.1 straight below.
        Assert.Equal(new Vector3(at.x + 0.5f, at.y + 0.65f), red.transform.position);
        Assert.Equal(new Vector3(at.x, at.y - 1.1f), green.transform.position);
        Assert.Equal(0.2f, red.transform.localScale.x);

        // One step of left input turns the player. Red then moves to the left side, and green's
        // offset does not change.
        World.SetAxis("Horizontal", -1);
        World.Step();
        World.SetAxis("Horizontal", 0);
        World.Step(20);
        at = player.transform.position;
        Assert.Equal(new Vector3(at.x - 0.5f, at.y + 0.65f), red.transform.position);
        Assert.Equal(new Vector3(at.x, at.y - 1.1f), green.transform.position);
    }

    [Fact]
    public void TheUltimateBallBuildsUpOnceAndGrowsFlashingAlongWithTheCamera()
    {
        // The camera scrolls right at 2 units per second.
        var cam = Camera(2);
        var buildUp = Make("PowerBuildUp", typeof(Rigidbody2D)).AddComponent<PowerBuildUp>();
        // With createTimer at 10, no ball exists after 9 steps and one exists after the tenth.
        buildUp.createTimer = 10;
        buildUp.ultimateBall = Prefab("UltimateBall", "Untagged", typeof(UltimatePower));
        var stage = Make("PurpleBall", typeof(SpriteRenderer)).AddComponent<PurpleBallStage>();
        stage.reduceTime = stage.maxReduceTime = 60;
        var stageColour = stage.GetComponent<SpriteRenderer>();
        World.Step(9);
        Assert.Equal(0, Count("UltimateBall(Clone)"));
        Assert.True(stageColour.color.r < 255 && stageColour.color.a == 1);
        World.Step();
        var ball = GameObject.Find("UltimateBall(Clone)");
        // This offset is taken right after the ball spawns. It must match to 3 decimals 43 steps
        // later, so the ball keeps pace with the camera.
        float behind = cam.transform.position.x - ball.transform.position.x;

        var colours = new HashSet<Color>();
        // Six steps must show exactly three distinct colours.
        for (int i = 0; i < 6; i++) { World.Step(); colours.Add(ball.GetComponent<SpriteRenderer>().color); }
        Assert.Equal(3, colours.Count);
        // After 43 more steps there is still only one ball, and it has grown to a scale of 2.8 to
        // 3.
        World.Step(43);
        Assert.Equal(1, Count("UltimateBall(Clone)"));
        Assert.InRange(ball.transform.localScale.x, 2.8f, 3f);
        Assert.Equal(behind, cam.transform.position.x - ball.transform.position.x, 3);
        // The stage's alpha drops below 0.1 and then climbs above 0.3 within the next 10 steps.
        Assert.True(stageColour.color.a < 0.1f);
        World.Step(10);
        Assert.True(stageColour.color.a > 0.3f);
    }
}
