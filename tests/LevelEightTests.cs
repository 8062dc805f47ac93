/*
 * Checks level eight through its manager GMLevelEight: turrets appear when the player passes below
 * their spawner, spinners move, die and drop powers, and the boss patrols and flashes red. Beating
 * the boss saves StageNine and loads the menu, while losing the player loads the menu without
 * saving it. A theory runs every listed manager through the case of the player and its boss going
 * in the same step.
 */
using UnityEngine;
using Xunit;

/// <summary>Level eight, its turrets, spinners and boss, and its manager GMLevelEight.</summary>
public class LevelEightTests : WorldTest
{
    private static LEFirstBoss Boss(float x, float top, float bottom)
    {
        // The boss gets a collider of size 2, health 6, and top and bottom stop marks on its own
        // x.
        var boss = Body("EightBossLeft", "Boss", x, 0, 2).AddComponent<LEFirstBoss>();
        boss.health = 6;
        boss.topStop = Marker(x, top).transform;
        boss.bottomStop = Marker(x, bottom).transform;
        return boss;
    }

    [Fact]
    public void TurretsRiseAsThePlayerPassesShotSpinnersCountAndTheBossGoneOpensLevelNine()
    {
        var gm = Manager<GMLevelEight>();
        Make("LevelEight");
        var player = Player(0, 6);
        var camera = Camera(5);
        var turrets = Make<LEspawnturrents>("TurrentSpawner");
        turrets.transform.position = new Vector3(3, 0);
        turrets.turrents = World.Prefab("Turrent");
        Make("SpawnTurrents");
        for (int i = 0; i < 6; i++)
        {
            var spinner = Body("Spinner", "Enemy", 20 + 2 * i, 3).AddComponent<SpinnerHealth>();
            spinner.gameObject.AddComponent<Animator>();
            spinner.health = 3;
            spinner.cameraGO = camera;
            spinner.blood = World.Prefab("Blood");
            spinner.powerThingBig = PowerDrop(true);
            spinner.powerThingSmall = PowerDrop(false);
            spinner.powerForPlayer = World.Prefab("Medalion");
        }
        var boss = Boss(30, 2, -2);
        Make<LEightBossLazer>("BossLazer").transform.parent = boss.transform;

        World.Step(25);
        Assert.Equal(0, Count("Turrent(Clone)"));
        World.Step(10);
        // No turrets have spawned by step 25; by step 35 there are four, and the SpawnTurrents
        // object has been removed.
        Assert.Equal(4, Count("Turrent(Clone)"));
        Assert.False(GameObject.Find("SpawnTurrents"));
        var first = GameObject.Find("Spinner");
        Assert.False(first.GetComponent<Animator>().GetBool("moving"));
        World.Step(70);
        // The first spinner is still at step 35 and moving by step 105.
        Assert.True(first.GetComponent<Animator>().GetBool("moving"));

        Shoot("Lazer", first.transform.position);
        Assert.False(first);
        // One Lazer kills a spinner of health 3, adding one kill to both the score text and the
        // saved Kills, and spawning one blood clone.
        Assert.Equal("1", gm.myScoreGUI.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Kills"));
        Assert.Equal(1, Count("Blood(Clone)"));

        // Nine kills in ten drop a power; spinners are shot until one does.
        StepUntil(() => Drop(), "a spinner's dropped power", 50, () => Shoot("Lazer", GameObject.Find("Spinner").transform.position));
        // Standing on the dropped power for 3 steps fills some blood and adds points, while
        // leaving the turrets and StageNine untouched.
        player.transform.position = Drop().transform.position;
        World.Step(3);
        Assert.True(gm.myBloodGUI.value > 0);
        Assert.NotEqual("0", gm.myPointsGUI.text);
        Assert.Equal(4, Count("Turrent(Clone)"));
        Assert.Equal(0, PlayerPrefs.GetInt("StageNine"));

        Shoot("Lazer", boss.transform.position);
        Shoot("Lazer", boss.transform.position);
        // Two Lazers take the boss's health of 6; one step later StageNine is saved, the player is
        // marked bossDead and the menu is loaded.
        Assert.False(boss);
        World.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("StageNine"));
        Assert.True(player.bossDead);
        Assert.Equal("main_menu", World.SceneName);
    }

    [Fact]
    public void TheBossPatrolsBetweenItsStopsAndFlashesRedWhenHit()
    {
        var boss = Boss(5, 0.5f, -0.5f);
        World.Step(20);
        // The boss rises from 0 and is at 0.4 twenty steps in.
        Assert.Equal(0.4f, boss.transform.position.y, 3);
        World.Step(10);
        // By step 30 it has reached the top stop at 0.5 and moves down at 1; by step 85 it is
        // below 0 and heading up again.
        Assert.Equal(-1, boss.GetComponent<Rigidbody2D>().velocity.y);
        World.Step(55);
        Assert.True(boss.transform.position.y < 0);
        Assert.Equal(1, boss.GetComponent<Rigidbody2D>().velocity.y);

        Shoot("PowerLazer", boss.transform.position);
        // A PowerLazer takes the health from 6 to 2, and the red flash fades back to white within
        // 5 steps.
        Assert.Equal(2, boss.health);
        Assert.Equal(Color.red, boss.GetComponent<SpriteRenderer>().color);
        World.Step(5);
        Assert.Equal(Color.white, boss.GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void TurretsWaitForThePlayerBelowTheSpawnerAndTheSecretAreaFadesItsBricks()
    {
        Manager<GMLevelEight>();
        Boss(30, 2, -2);
        var player = Player();
        var turrets = Make<LEspawnturrents>("TurrentSpawner");
        turrets.transform.position = new Vector3(3, 0);
        turrets.turrents = World.Prefab("Turrent");
        Make("SpawnTurrents");
        var secret = Body("SecretArea", "Untagged", -5, 0).AddComponent<SecretAreaEightOne>();
        secret.brickOne = Body("Brick", "Untagged", -20, 0);
        secret.brickTwo = Body("Brick", "Untagged", -22, 0);
        secret.brickTwo.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.2f, 0.1f);
        World.Step();

        player.transform.position = new Vector3(4, 1.5f);
        World.Step(3);
        // At y 1.5 beside the spawner at x 3 no turrets come, while at y 1 they spawn at once.
        Assert.Equal(0, Count("Turrent(Clone)"));
        player.transform.position = new Vector3(4, 1);
        World.Step();
        Assert.Equal(4, Count("Turrent(Clone)"));

        // A Lazer-tagged body on the secret area leaves the bricks opaque.
        Body("Shot", "Lazer", -5, 0);
        World.Step();
        Assert.Equal(1f, secret.brickOne.GetComponent<SpriteRenderer>().color.a);
        player.transform.position = new Vector3(-5, 0);
        World.Step();
        // The player entering sets both bricks' alpha to 150/255 and keeps each brick's own
        // colour.
        Assert.Equal(new Color(1, 1, 1, 150 / 255f), secret.brickOne.GetComponent<SpriteRenderer>().color);
        Assert.Equal(new Color(0.5f, 0.2f, 0.1f, 150 / 255f), secret.brickTwo.GetComponent<SpriteRenderer>().color);

        Object.Destroy(player.gameObject);
        World.Step(2);
        // With the player gone, the menu loads within two steps and StageNine stays 0.
        Assert.Equal("main_menu", World.SceneName);
        Assert.Equal(0, PlayerPrefs.GetInt("StageNine"));
    }

    [Theory]
    [InlineData(typeof(GameManagerLevelOne), "BaldWizGlow")]
    [InlineData(typeof(GameManagerLevelTwo), "GreenBat")]
    [InlineData(typeof(GameManagerLevelThree), "DeathBat")]
    [InlineData(typeof(GameManagerLevelFive), "BlueBoss")]
    [InlineData(typeof(GMLevelEight), "EightBossLeft")]
    [InlineData(typeof(GMLevelNine), "SkullMaskLeft")]
    [InlineData(typeof(GMLevelTen), "FinalBoss")]
    [InlineData(typeof(GMELEVEN), "bossEleven")]
    [InlineData(typeof(GMTWELVE), "bossTwelve")]
    [InlineData(typeof(GMTHIRTEEN), "bossThirteen")]
    public void ThePlayerAndTheBossGoneInOneStepLoadTheMenu(System.Type manager, string bossName)
    {
        Make("LeaveLevel");
        // The manager is dynamic so that fields which only some managers have can be set; GetField
        // returns null on managers without the field, and the ?. then skips the set.
        dynamic gm = Manager(manager);
        var boss = Make(bossName);
        manager.GetField(bossName)?.SetValue(gm, boss);
        manager.GetField("cameraRB")?.SetValue(gm, Camera().transform);
        if (gm is GameManagerLevelThree) gm.bossFightStart = Marker(100).transform;
        if (gm is GameManagerLevelFive) gm.stopSpawning = Marker(100);
        var player = Player();
        World.Step();
        Object.Destroy(player.gameObject);
        Object.Destroy(boss);
        // Destroying the player and its boss together must load the menu within five steps.
        StepUntil(() => World.SceneName == "main_menu", "the main menu", 5);
    }
}
