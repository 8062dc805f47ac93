// The start. Unity would load the scenes and call the scripts; here this program does that part on
// the stand-in engine (stubs/UnityEngine): it registers how "main_menu" and level one are built
// (the objects their scripts look up, with blank placeholders for art), opens the menu, starts
// level one as the menu's level button does, plays it with scripted input and prints what a
// player would see change.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static void Main()
    {
        World.Reset();
        // The second argument is the build index. SceneManager.LoadSceneAsync maps an index back
        // to a name through World.NameOfScene, so main_menu is 0 and level_one is 1.
        World.RegisterScene("main_menu", 0, BuildMainMenu);
        World.RegisterScene("level_one", 1, BuildLevelOne);

        // A saved game: 3500 diamonds, the first health tier, the thank-you screen seen.
        PlayerPrefs.SetInt("Diamonds", 3500);
        PlayerPrefs.SetInt("MaxHealth", 5);
        PlayerPrefs.SetInt("Thanks", 1);

        // LoadLevel only takes effect at the end of a step, and new scripts wake at the start of
        // the next one. So two steps pass before the menu is looked up.
        Application.LoadLevel("main_menu");
        World.Step(2);
        // Find skips inactive objects and prefabs, so this gets the LevelManager that
        // BuildMainMenu put in the scene.
        var menu = GameObject.Find("LevelManager").GetComponent<LevelManager>();
        Console.WriteLine($"[{World.SceneName}] coins {menu.myCoinGUI.text}, health tier {HealthTier(menu)}");

        menu.LoadScene("level_one");
        World.Step();
        Console.WriteLine($"[{World.SceneName}] loaded");
        World.Step();

        var gm = GameObject.Find("GameManager").GetComponent<GameManagerLevelOne>();
        var player = GameObject.Find("BlueHeadPlayer").GetComponent<MyController>();
        string seen = "";
        for (int step = 1; step <= 400; step++)
        {
            // Steps 1 to 299 hold Horizontal at 1; steps 300 to 400 release it.
            World.SetAxis("Horizontal", step < 300 ? 1 : 0);
            // Fire1 is down only on every sixth step (6, 12, up to 396, so 66 presses). It is up
            // in the steps between, so Input.GetButtonDown reports each of these as a new press.
            World.SetButton("Fire1", step % 6 == 0);
            World.Step();
            string now = $"kills {gm.myScoreGUI.text}, points {gm.myPointsGUI.text}, blood {gm.myBloodGUI.value}, " +
                         $"health {(player ? player.health.ToString() : "gone")}, enemies left {World.FindAll("Enemy(Clone)").Count}";
            // seen starts empty, so step 1 always prints. After that a line appears only when some
            // value has changed.
            if (now != seen) Console.WriteLine($"step {step,3}: {now}");
            seen = now;
        }

        // The pause menu's Menu button goes back to the main menu.
        World.SetButton("Menu", true);
        World.Step();
        // Releasing after one step keeps GetButtonDown true for a single step, so the button acts
        // once.
        World.SetButton("Menu", false);
        World.Step(2);
        // The level's objects went with the load, so the new main menu's LevelManager is looked up
        // again. Kills comes from PlayerPrefs, which outlive the load.
        menu = GameObject.Find("LevelManager").GetComponent<LevelManager>();
        Console.WriteLine($"[{World.SceneName}] coins {menu.myCoinGUI.text}, kills saved {PlayerPrefs.GetInt("Kills")}");
        Console.WriteLine(World.Errors.Count == 0 ? "no script errors" : $"{World.Errors.Count} script errors");
    }

    /// <summary>
    /// Checks from the highest tier down, so the first active marker wins: with hpOne and hpTwo
    /// both active the answer is 8.
    /// </summary>
    static string HealthTier(LevelManager menu) =>
        menu.maximumHEALTH.activeSelf ? "15" : menu.hpThree.activeSelf ? "10" : menu.hpTwo.activeSelf ? "8" : menu.hpOne.activeSelf ? "5" : "none";

    /// <summary>Fills each unset object, text and slider field of a script with a blank scene object named after it.</summary>
    static T Fill<T>(T script) where T : Component
    {
        // GetFields returns public fields only. A field that already holds a value is kept, and
        // fields of any other type are left for the caller to set.
        foreach (var field in typeof(T).GetFields())
            if (field.GetValue(script) != null) continue;
            else if (field.FieldType == typeof(GameObject)) field.SetValue(script, new GameObject(field.Name));
            else if (field.FieldType == typeof(Text)) field.SetValue(script, new GameObject(field.Name).AddComponent<Text>());
            else if (field.FieldType == typeof(Slider)) field.SetValue(script, new GameObject(field.Name).AddComponent<Slider>());
        return script;
    }

    static void BuildMainMenu()
    {
        var menu = new GameObject("LevelManager", typeof(AudioSource)).AddComponent<LevelManager>();
        menu.mainMenu = new GameObject("MainMenu");
        // mainMenu is set before Fill, so Fill keeps the MainMenu object instead of making a
        // placeholder named mainMenu.
        Fill(menu);
    }

    static void BuildLevelOne()
    {
        new GameObject("LevelOne");
        new GameObject("LeaveLevel");
        new GameObject("bossEndSpot").transform.position = new Vector3(2000, 0);
        foreach (var name in new[] { "HealthImageOne", "HealthImageTwo", "HealthImageThree", "HealthImageFour", "HealthImageFive" })
            new GameObject(name);
        foreach (var name in new[] { "PlayerHasMedalion", "PlayerBeatFirstBoss", "PlayerHasShield" })
            new GameObject(name, typeof(SpriteRenderer));

        // The pause menu: its Menu button returns to main_menu.
        var pauseMenu = new GameObject("LevelManager", typeof(AudioSource)).AddComponent<LevelManager>();
        // Fill gives mainMenu a placeholder too, so it is cleared afterwards to leave it null in
        // the level.
        Fill(pauseMenu).mainMenu = null;

        var camera = new GameObject("Main Camera", typeof(Rigidbody2D), typeof(Camera)).AddComponent<CameraMovement>();
        camera.moveSpeed = 100;
        camera.firstObject = new GameObject("FirstStop");
        camera.firstSpot = new GameObject("FirstSpot").transform;
        camera.firstSpot.position = new Vector3(1000, 0);

        var gm = Fill(new GameObject("GameManager").AddComponent<GameManagerLevelOne>());
        // cameraRB gets the camera's transform by hand. Fill only fills GameObject, Text and
        // Slider fields.
        gm.cameraRB = camera.transform;

        var boss = new GameObject("BaldWizGlow", typeof(Rigidbody2D), typeof(SpriteRenderer)).AddComponent<BossWizard>();
        // Position and health are set before Fill, which changes only fields that are still null.
        boss.transform.position = new Vector3(60, 0);
        boss.health = 300;
        Fill(boss);

        // The pools the shots take their hit sparks from.
        var pools = new GameObject("PRESPAWNOBJECTS").AddComponent<PRESPAWNOBJECTS>();
        // Every GameObject field of PRESPAWNOBJECTS gets an untagged prefab named after the field.
        foreach (var field in typeof(PRESPAWNOBJECTS).GetFields())
            if (field.FieldType == typeof(GameObject)) field.SetValue(pools, Prefab(field.Name, "Untagged"));

        // The Player tag is set in the initializer, before MyController is added. The box collider
        // lets the player take part in the world's trigger overlaps.
        var player = new GameObject("BlueHeadPlayer", typeof(Rigidbody2D), typeof(SpriteRenderer)) { tag = "Player" }.AddComponent<MyController>();
        player.gameObject.AddComponent<BoxCollider2D>();
        player.moveSpeed = 3;
        player.endIntro = new GameObject("EndIntro").transform;
        player.endIntro.position = new Vector3(1, 0);
        player.laserSpot = new GameObject("LaserSpot").transform;
        // Parenting comes first because the parent setter keeps the world position. The
        // localPosition set next then puts the spot 0.8 along x from the player's origin, and it
        // follows the player.
        player.laserSpot.parent = player.transform;
        player.laserSpot.localPosition = new Vector3(0.8f, 0);
        // Each side uses one prefab as both red and power laser. The two speeds differ only in
        // sign.
        player.redLaser = player.powerLaser = Laser("LaserYellowR", 600);
        player.redLaserLeft = player.powerLaserLeft = Laser("LaserYellowL", -600);
        player.hitSpark = Prefab("HitSpark", "Untagged");

        var blood = Prefab("Blood", "Untagged");
        for (int i = 0; i < 4; i++)
        {
            // Each pass builds a fresh Enemy prefab tagged Enemy and clones it into the scene. The
            // four clones sit at x 8, 12, 16 and 20.
            var enemy = Prefab("Enemy", "Enemy").AddComponent<EnemyControllerLevelOne>();
            enemy.gameObject.AddComponent<BoxCollider2D>();
            enemy.moveSpeed = -50;
            enemy.health = 6;
            enemy.warning = Prefab("Warning", "Untagged");
            enemy.blood = blood;
            enemy.powerThingBig = PowerDrop("PowerNewBig", true);
            enemy.powerThingSmall = PowerDrop("PowerNewSmall", false);
            enemy.powerForPlayer = Prefab("PowerMedalion", "PowerMedalion");
            // Object is qualified because using System makes the bare name ambiguous with
            // System.Object.
            UnityEngine.Object.Instantiate(enemy.gameObject, new Vector3(8 + 4 * i, 0), Quaternion.identity);
        }
    }

    static GameObject Prefab(string name, string tag)
    {
        var prefab = World.Prefab(name, typeof(Rigidbody2D), typeof(SpriteRenderer));
        prefab.tag = tag;
        return prefab;
    }

    static GameObject Laser(string name, float speed)
    {
        // Lasers are tagged Lazer and get a thin 0.6 by 0.2 box for overlap tests.
        var laser = Prefab(name, "Lazer");
        laser.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.2f);
        laser.AddComponent<LaserMovement>().moveSpeed = speed;
        return laser;
    }

    /// <summary>The power an enemy drops; its child gives the level's manager blood and points.</summary>
    static GameObject PowerDrop(string name, bool big)
    {
        var drop = Prefab(name, "Untagged");
        drop.AddComponent<MovePower>();
        var give = World.Prefab("Give", typeof(BoxCollider2D));
        // Parenting under a prefab also marks Give as a prefab, since Transform.parent passes the
        // flag down.
        give.transform.parent = drop.transform;
        // A big drop gets GivePlayerBigPower and a small one gets GivePlayerSmallPower, each with
        // its own PowerFX prefab.
        if (big) give.AddComponent<GivePlayerBigPower>().powerFX = Prefab("PowerFX", "Untagged");
        else give.AddComponent<GivePlayerSmallPower>().powerFX = Prefab("PowerFX", "Untagged");
        return drop;
    }
}
