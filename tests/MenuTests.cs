/*
 * These tests cover the menu's LevelManager and the scripts that sit beside it in the menu scene,
 * with PlayerPrefs holding the save. Menu fills every public GameObject, Text and Slider field, so
 * tests can read activeSelf, text and values directly. Tests set PlayerPrefs keys, step frames so
 * the menu reads them, call the button handlers, and assert on saved keys and on which panels
 * show. Registered scenes let LoadScene rebuild the menu or a level. The last tests drive the
 * loading screen, the lair diamond and boss key, the animated backdrop and the wind.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The main menu, LevelManager and the scripts beside it.</summary>
public class MenuTests : WorldTest
{
    /// <summary>A LevelManager with a fresh object, text or slider in every field a scene would fill.</summary>
    static LevelManager Menu()
    {
        var menu = Make<LevelManager>("LevelManager");
        // GetFields() with no flags returns public fields only, so only public fields of these
        // three types are filled; each gets a new object named after the field.
        foreach (var field in typeof(LevelManager).GetFields())
            if (field.FieldType == typeof(GameObject)) field.SetValue(menu, Make(field.Name));
            else if (field.FieldType == typeof(Text)) field.SetValue(menu, Label(field.Name));
            else if (field.FieldType == typeof(Slider)) field.SetValue(menu, Meter(field.Name));
        return menu;
    }

    /// <summary>The menu scene: its LevelManager in the main area.</summary>
    static LevelManager MenuScene()
    {
        Make("MainArea");
        return Menu();
    }

    [Fact]
    public void TheMenuShowsSavedCoinsAndTheHealthTierAndSellsTheUpgradesForDiamonds()
    {
        // Thanks set to 1 skips the first-visit thanks screen.
        PlayerPrefs.SetInt("Thanks", 1);
        PlayerPrefs.SetInt("Diamonds", 7600);
        PlayerPrefs.SetInt("MaxHealth", 5);
        // Registering main_menu lets the LoadScene call below rebuild the menu with a fresh
        // MenuScene.
        World.RegisterScene("main_menu", 0, () => MenuScene());
        var menu = MenuScene();
        // One frame shows the 7600 diamonds in both coin texts. MaxHealth 5 is the first tier, so
        // only hpOne shows.
        World.Step();
        Assert.Equal("7600", menu.myCoinGUI.text);
        Assert.Equal("7600", menu.myCoinGUITwo.text);
        Assert.True(menu.hpOne.activeSelf);
        Assert.False(menu.hpTwo.activeSelf);
        Assert.False(menu.maximumHEALTH.activeSelf);

        // Tier one costs 3000, taking 7600 to 4600. It raises MaxHealth from 5 to 8 and moves the
        // shown button to hpTwo.
        menu.UpgradeHealthOne();
        World.Step();
        Assert.Equal(8, PlayerPrefs.GetInt("MaxHealth"));
        Assert.Equal("4600", menu.myCoinGUI.text);
        Assert.False(menu.hpOne.activeSelf);
        Assert.True(menu.hpTwo.activeSelf);

        // Buying tier three out of order changes neither MaxHealth nor Diamonds.
        menu.UpgradeHealthThree();
        Assert.Equal(8, PlayerPrefs.GetInt("MaxHealth"));
        Assert.Equal(4600, PlayerPrefs.GetInt("Diamonds"));

        // Tier two costs 4000, taking 4600 to 600, and raises MaxHealth to 10.
        menu.UpgradeHealthTwo();
        World.Step();
        Assert.Equal(10, PlayerPrefs.GetInt("MaxHealth"));
        Assert.Equal("600", menu.myCoinGUI.text);
        Assert.True(menu.hpThree.activeSelf);

        // Back from a level with more diamonds: the menu loads again and reads the new balance.
        PlayerPrefs.SetInt("Diamonds", 5200);
        menu.LoadScene("main_menu");
        World.Step(2);
        // Two frames after LoadScene this menu is destroyed, so the new LevelManager is looked up
        // by name.
        Assert.False(menu);
        menu = GameObject.Find("LevelManager").GetComponent<LevelManager>();
        Assert.Equal("5200", menu.myCoinGUI.text);
        Assert.True(menu.hpThree.activeSelf);
        // Tier three costs 5000, taking 5200 to 200. It raises MaxHealth to 15, which hides the
        // upgrade button and shows the maximum-health labels.
        menu.UpgradeHealthThree();
        World.Step();
        Assert.Equal(15, PlayerPrefs.GetInt("MaxHealth"));
        Assert.Equal("200", menu.myCoinGUI.text);
        Assert.False(menu.hpUPGRADE.activeSelf);
        Assert.True(menu.maximumHEALTH.activeSelf);
        Assert.True(menu.maxHealthNumber.activeSelf);
    }

    [Fact]
    public void AFreshSaveShowsOnlyTheThanksButtonAndResetWipesTheSave()
    {
        // With no Thanks key saved, only the thanks button shows.
        var menu = MenuScene();
        World.Step();
        Assert.True(menu.thankYouButton.activeSelf);
        Assert.False(menu.mainMenuHUDa.activeSelf);
        Assert.False(menu.mainMenuHUDd.activeSelf);

        // ThanksForPlaying sets Retrys to 1, even from 3. After one frame the thanks button gives
        // way to the main HUD, and hpOne shows with no MaxHealth saved.
        PlayerPrefs.SetInt("Retrys", 3);
        menu.ThanksForPlaying();
        Assert.Equal(1, PlayerPrefs.GetInt("Retrys"));
        World.Step();
        Assert.False(menu.thankYouButton.activeSelf);
        Assert.True(menu.mainMenuHUDa.activeSelf);
        Assert.True(menu.mainMenuHUDc.activeSelf);
        Assert.False(menu.mainMenuHUDd.activeSelf);
        Assert.True(menu.hpOne.activeSelf);

        foreach (var key in new[] { "Diamonds", "Kills", "StageThree", "RedDiamond", "Retrys" })
            PlayerPrefs.SetInt(key, 3);
        PlayerPrefs.SetInt("MaxHealth", 15);
        // ResetStats clears Thanks and the diamond, kill and stage keys, puts Retrys to 1 and
        // MaxHealth to 5, and brings back the thanks screen at once.
        menu.ResetStats();
        Assert.Equal(0, PlayerPrefs.GetInt("Thanks"));
        Assert.Equal(0, PlayerPrefs.GetInt("Diamonds") + PlayerPrefs.GetInt("Kills") + PlayerPrefs.GetInt("StageThree") + PlayerPrefs.GetInt("RedDiamond"));
        Assert.Equal(1, PlayerPrefs.GetInt("Retrys"));
        Assert.Equal(5, PlayerPrefs.GetInt("MaxHealth"));
        Assert.True(menu.thankYouButton.activeSelf);
        Assert.False(menu.mainMenuHUDa.activeSelf);
    }

    [Fact]
    public void TheLairShowsTheCrestsTheHeartAndBlinkingKillBadges()
    {
        PlayerPrefs.SetInt("RedDiamond", 1);
        PlayerPrefs.SetInt("GreenDiamond", 1);
        PlayerPrefs.SetInt("MaxHealth", 10);
        PlayerPrefs.SetInt("Kills", 600);
        var menu = MenuScene();
        menu.blinkingTime = 6;
        World.Step();
        // Outside the lair the red crest stays hidden and the big skull shows.
        Assert.False(menu.redCrest.activeSelf);
        Assert.True(menu._BIGSKULL.activeSelf);

        menu.LairSection();
        Assert.True(menu.lair.activeSelf);
        Assert.False(menu.main.activeSelf);
        // darkBlink alternates on and off for the first six frames, matching blinkingTime 6, then
        // stays off. At 600 kills megaBlink never shows.
        var dark = new bool[8];
        for (int i = 0; i < 8; i++)
        {
            World.Step();
            dark[i] = menu.darkBlink.activeSelf;
            Assert.False(menu.megaBlink.activeSelf);
        }
        Assert.Equal(new[] { true, false, true, false, true, false, false, false }, dark);
        // Saved RedDiamond and GreenDiamond show their crests, while purple and blue show only
        // outlines. MaxHealth 10 shows the white heartbeat, and 600 kills fill a 1000-max meter.
        Assert.True(menu.redCrest.activeSelf);
        Assert.False(menu.redCrestOutline.activeSelf);
        Assert.True(menu.greenCrest.activeSelf);
        Assert.False(menu.purpleCrest.activeSelf);
        Assert.True(menu.purpleCrestOutline.activeSelf);
        Assert.True(menu.blueCrestOutline.activeSelf);
        Assert.True(menu.bossKey.activeSelf);
        Assert.True(menu.heartBeatWhite.activeSelf);
        Assert.False(menu.heartBeatRed.activeSelf);
        Assert.True(menu.TwoOK.activeSelf);
        Assert.False(menu._BIGSKULL.activeSelf);
        Assert.Equal(1000, menu.bloodMeter.maxValue);
        Assert.Equal(600, menu.bloodMeter.value);

        // Leaving hides the lair and rearms the badges: at 1000 kills both blink on the next visit.
        menu.MainSection();
        World.Step();
        Assert.True(menu.main.activeSelf);
        Assert.False(menu.redCrest.activeSelf);
        Assert.False(menu.heartBeatWhite.activeSelf);
        Assert.True(menu._BIGSKULL.activeSelf);
        PlayerPrefs.SetInt("Kills", 1000);
        menu.LairSection();
        World.Step();
        Assert.True(menu.megaBlink.activeSelf);
        Assert.True(menu.darkBlink.activeSelf);
    }

    [Fact]
    public void TheLevelSelectOpensTheLevelsWhoseStageIsCleared()
    {
        var stages = new[] { "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten", "Eleven", "Twelve" };
        var menu = Menu();
        var buttons = new Button[12];
        for (int i = 0; i < 12; i++) buttons[i] = Make<Button>("Level" + (i + 1));
        World.Step();
        // Two passes use opposite patterns, so each button must follow its own Stage key both
        // ways. For example, with odd 0, StageTwo is 1, so Level2 is interactable and Level1 is
        // not.
        foreach (int odd in new[] { 0, 1 })
        {
            for (int i = 0; i < 12; i++) PlayerPrefs.SetInt("Stage" + stages[i], (i + odd) % 2);
            // Developer reads the stage keys when called, shows devMode and hides main, lair and
            // imageNine.
            menu.Developer();
            for (int i = 0; i < 12; i++) Assert.Equal((i + odd) % 2 == 1, buttons[i].interactable);
        }
        Assert.True(menu.devMode.activeSelf);
        Assert.False(menu.main.activeSelf);
        Assert.False(menu.lair.activeSelf);
        Assert.False(menu.imageNine.activeSelf);
    }

    [Fact]
    public void InfoHidesTheMenuAndTheStageSelectUntilBack()
    {
        PlayerPrefs.SetInt("Thanks", 1);
        PlayerPrefs.SetInt("StageSelect", 1);
        var menu = MenuScene();
        World.Step();
        Assert.True(menu.mainMenuHUDd.activeSelf);

        menu.Info();
        World.Step();
        Assert.True(menu.info.activeSelf);
        Assert.True(menu.infoExit.activeSelf);
        Assert.False(menu.mainMenuHUDa.activeSelf);
        Assert.False(menu.mainMenuHUDe.activeSelf);
        Assert.False(menu.mainMenuHUDd.activeSelf);

        menu.InfoExit();
        World.Step();
        Assert.False(menu.info.activeSelf);
        Assert.True(menu.mainMenuHUDa.activeSelf);
        Assert.True(menu.mainMenuHUDe.activeSelf);
        Assert.True(menu.mainMenuHUDd.activeSelf);

        PlayerPrefs.SetInt("StageSelect", 0);
        World.Step();
        Assert.False(menu.mainMenuHUDd.activeSelf);
    }

    [Fact]
    public void TheSecondAttackNeedsMoreThan200Kills()
    {
        var menu = Menu();
        World.Step();
        // One frame saves Normal as 2. ChangePlayerPrefs(1) sets it to 1 only when Kills is above
        // 200, so 200 leaves it at 2 and 201 switches it.
        Assert.Equal(2, PlayerPrefs.GetInt("Normal"));
        PlayerPrefs.SetInt("Kills", 200);
        menu.ChangePlayerPrefs(1);
        Assert.Equal(2, PlayerPrefs.GetInt("Normal"));
        PlayerPrefs.SetInt("Kills", 201);
        menu.ChangePlayerPrefs(1);
        Assert.Equal(1, PlayerPrefs.GetInt("Normal"));
    }

    [Fact]
    public void TheChosenSecondAttackStaysAndTheNextLevelPlaysIt()
    {
        PlayerPrefs.SetInt("Kills", 750);
        // level_one builds only a player, so the loaded scene shows whether the saved choice
        // reaches MyController.
        World.RegisterScene("level_one", 1, () => Player());
        var menu = MenuScene();
        World.Step();
        menu.LairSection();
        // At 750 kills the switch works, and the lair marks OneOK instead of TwoOK.
        menu.ChangePlayerPrefs(1);
        World.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("Normal"));
        Assert.True(menu.OneOK.activeSelf);
        Assert.False(menu.TwoOK.activeSelf);

        menu.LoadScene("level_one");
        World.Step(2);
        Assert.True(GameObject.Find("BlueHeadPlayer").GetComponent<MyController>().secondAttack);
    }

    [Fact]
    public void ScenesLoadByIndexWithTheirProgress()
    {
        PlayerPrefs.SetInt("Thanks", 1);
        World.RegisterScene("level_one", 1, () => Make<LevelManager>("LevelManager"));
        var menu = Menu();
        var loading = Make<LoadingScreen>("LoadingScreen");
        loading.loadingSpot = Make("LoadingSpot");
        loading.loadingSpot.SetActive(false);
        loading.slider = Meter();
        World.Step();

        // LoadLevel(1) shows loadingSpot at once. After two frames the slider reads 0.5 while the
        // old menu still exists, and one more frame finishes the load and destroys it.
        loading.LoadLevel(1);
        Assert.True(loading.loadingSpot.activeSelf);
        World.Step(2);
        Assert.Equal(0.5f, loading.slider.value, 3);
        Assert.True(menu);
        World.Step();
        Assert.Equal("level_one", World.SceneName);
        Assert.False(menu);
    }

    [Fact]
    public void TheLairDiamondCirclesDropsTheBossKeyOnceAndTheKeyShowsItsCrest()
    {
        var diamond = Make<RedDiamond>("SpecialDiamondRed");
        diamond.transform.position = new Vector3(-1, 0);
        diamond.moveSpeed = 0.5f;
        diamond.down = Marker(0, -2);
        diamond.right = Marker(2, -2);
        diamond.up = Marker(2, 2);
        diamond.left = Marker(-2, 2);
        diamond.introBossKey = World.Prefab("IntroBossKey");

        var key = Make("BossKey", typeof(Rigidbody2D)).AddComponent<BossKey>();
        key.moveSpeed = 50;
        key.origTUP = Marker(0, 0.5f).transform;
        key.origTDOWN = Marker(0, -0.5f).transform;
        key.redCrest = Make("RedCrest");
        key.purpleCrest = Make("PurpleCrest");
        key.greenCrest = Make("GreenCrest");
        key.blueHorns = Make("BlueHorns");

        // Bounds of the diamond's path and of the key's height over 120 frames; starting them at 0
        // works because both paths cross zero.
        float left = 0, right = 0, bottom = 0, top = 0, low = 0, high = 0;
        for (int i = 0; i < 120; i++)
        {
            World.Step();
            var at = diamond.transform.position;
            (left, right, bottom, top) = (System.Math.Min(left, at.x), System.Math.Max(right, at.x), System.Math.Min(bottom, at.y), System.Math.Max(top, at.y));
            low = System.Math.Min(low, key.transform.position.y);
            high = System.Math.Max(high, key.transform.position.y);
        }
        // The diamond reaches all four markers, so its path spans -2 to 2 on both axes. Exactly
        // one IntroBossKey is spawned, at (0, -0.5).
        Assert.Equal(new[] { -2f, 2f, -2f, 2f }, new[] { left, right, bottom, top });
        Assert.Equal(1, Count("IntroBossKey(Clone)"));
        Assert.Equal(new Vector3(0, -0.5f), GameObject.Find("IntroBossKey(Clone)").transform.position);
        // The key bobs between its markers at ±0.5, overshooting by at most 0.05.
        Assert.InRange(low, -0.55f, -0.5f);
        Assert.InRange(high, 0.5f, 0.55f);
        // While the red diamond exists only the red crest shows; two frames after it is destroyed
        // the red crest hides as well.
        Assert.True(key.redCrest.activeSelf);
        Assert.False(key.purpleCrest.activeSelf);
        Assert.False(key.greenCrest.activeSelf);
        Assert.False(key.blueHorns.activeSelf);

        Object.Destroy(diamond.gameObject);
        World.Step(2);
        Assert.False(key.redCrest.activeSelf);
    }

    [Fact]
    public void TheMenuBackdropSwaysBobsBlinksAndCyclesColours()
    {
        Make("CenterScreen");
        var skull = Make("SKULL", typeof(Rigidbody2D), typeof(SpriteRenderer));
        skull.transform.position = new Vector3(0, 0.2f);
        skull.AddComponent<MenuSKULL>();
        var eyes = Make<SpriteRenderer>("Eyes");
        var grey = new Color(0.2f, 0.2f, 0.2f);
        eyes.color = grey;
        var blink = eyes.gameObject.AddComponent<MenuSKULL>();
        // This second MenuSKULL, on the eyes with change 1, blinks: its colour changes for a
        // moment and then goes back to grey.
        blink.change = 1;
        blink.blinkStartTimer = 5;
        blink.alpha = 0.5f;
        var sign = Make("Sign", typeof(Rigidbody2D)).AddComponent<MenuMove>();
        var planet = Make("Planet", typeof(SpriteRenderer)).AddComponent<PlanetColors>().GetComponent<SpriteRenderer>();

        World.Step();
        // The first frame sets red 255 and the 0.5 alpha from the field; by frame 5 the eyes are
        // grey again.
        Assert.Equal(new Color(255, 0, 0, 0.5f), eyes.color);
        World.Step(2);
        // PlanetColors shows cyan at frame 3, blue at 10, red at 13 and cyan again at 17.
        Assert.Equal(Color.cyan, planet.color);
        World.Step(2);
        Assert.Equal(grey, eyes.color);
        World.Step(5);
        Assert.Equal(Color.blue, planet.color);
        // The sign first moves to negative x and is past zero by frame 97.
        Assert.True(sign.transform.position.x < 0);
        World.Step(3);
        Assert.Equal(Color.red, planet.color);
        World.Step(4);
        Assert.Equal(Color.cyan, planet.color);
        World.Step(80);
        Assert.True(sign.transform.position.x > 0);
        World.Step(100);
        // By frame 197 the eyes have faded part way, with alpha between 0.5 and 0.99, while red
        // stays at 0.2.
        Assert.InRange(eyes.color.a, 0.5f, 0.99f);
        Assert.Equal(0.2f, eyes.color.r, 3);

        World.Step(250);
        // At frame 447 the skull is rising and lies between y -0.5 and 0, below its 0.2 start.
        Assert.True(skull.GetComponent<Rigidbody2D>().velocity.y > 0);
        Assert.InRange(skull.transform.position.y, -0.5f, 0);
    }

    [Fact]
    public void TheWindStaysInTheMenuAndFollowsThePlayerElsewhere()
    {
        var area = Make("MainArea");
        var menuWind = Make("Wind", typeof(Rigidbody2D)).AddComponent<WorldWindScript>();
        menuWind.transform.position = new Vector3(3, 3);
        World.Step();
        // The first wind had its first frame with MainArea active; it stays at (3, 3) even after
        // MainArea is hidden.
        area.SetActive(false);

        var player = Body("BlueHeadPlayer", "Player", 1, 1);
        player.transform.localScale = new Vector3(-1, 1, 1);
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(5, 0);
        var wind = Make("Wind", typeof(Rigidbody2D)).AddComponent<WorldWindScript>();
        wind.playerRB = player.GetComponent<Rigidbody2D>();
        wind.playerT = player.transform;
        World.Step(10);
        Assert.Equal(new Vector3(3, 3), menuWind.transform.position);
        // The second wind trails the moving player by at most 0.11 in x and copies its -1 x scale.
        Assert.InRange(player.transform.position.x - wind.transform.position.x, 0, 0.11f);
        Assert.Equal(-1, wind.transform.localScale.x);
    }
}
