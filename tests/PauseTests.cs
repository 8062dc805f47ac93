/*
 * These tests cover LevelManager's pause handling inside a level. Level builds a manager with
 * music playing, a visible Pause button and four hidden pause-screen buttons, and resets the
 * static paused flag first. Press holds a button for one frame and then releases it. Tests check
 * time scale, music state, which buttons show and the saved attack choice. They also check that
 * Menu or LoadScene returns to main_menu with time running.
 */
using UnityEngine;
using Xunit;

/// <summary>Pause, resume and back to the menu inside a level.</summary>
public class PauseTests : WorldTest
{
    /// <summary>A level's LevelManager with its music playing, the pause button shown and the pause screen's buttons hidden.</summary>
    static LevelManager Level()
    {
        PlayerPrefs.SetInt("Thanks", 1);
        // paused is static, so a value left by an earlier test would otherwise carry over into
        // this one.
        LevelManager.paused = false;
        World.RegisterScene("main_menu", 0, () => Make<LevelManager>("LevelManager"));
        var gm = Make("LevelManager", typeof(AudioSource)).AddComponent<LevelManager>();
        gm.GetComponent<AudioSource>().Play();
        gm.pause = Make("Pause");
        // Only these four button fields are filled by reflection, each starting hidden.
        foreach (var field in new[] { "unPause", "gameMainMenu", "unPausePC", "gameMainMenuPC" })
        {
            var button = Make(field);
            button.SetActive(false);
            typeof(LevelManager).GetField(field).SetValue(gm, button);
        }
        return gm;
    }

    static void Press(string button)
    {
        World.SetButton(button, true);
        World.Step();
        // Releasing after the step keeps the button from still being held on the next frame.
        World.SetButton(button, false);
    }

    [Fact]
    public void PauseStopsTimeAndMusicPlayResumesAndMenuGoesBack()
    {
        Player();
        var gm = Level();
        var music = gm.GetComponent<AudioSource>();
        var bat = Body("Bat", "Enemy", 10, 0);
        bat.GetComponent<Rigidbody2D>().velocity = new Vector2(-5, 0);
        World.Step();

        // The Pause button shows the PC buttons, hides pause, and stops time and music. With
        // timeScale 0 the bat keeps the same x for 25 frames.
        Press("Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(music.paused);
        Assert.False(gm.pause.activeSelf);
        Assert.True(gm.unPausePC.activeSelf);
        Assert.True(gm.gameMainMenuPC.activeSelf);
        float x = bat.transform.position.x;
        World.Step(25);
        Assert.Equal(x, bat.transform.position.x);

        // UnPauseGame restores timeScale 1 and the music, shows the pause button again and lets
        // the bat move on left.
        gm.UnPauseGame();
        World.Step();
        Assert.Equal(1, Time.timeScale);
        Assert.True(music.isPlaying);
        Assert.True(gm.pause.activeSelf);
        Assert.False(gm.gameMainMenu.activeSelf);
        Assert.True(bat.transform.position.x < x);

        // Menu loads main_menu, and the level's bat goes with the old scene.
        Press("Menu");
        Assert.Equal("main_menu", World.SceneName);
        Assert.False(bat);
    }

    [Fact]
    public void StartPausesEvenWhenAnEarlierPauseLeftTheSharedFlagSet()
    {
        Player();
        var gm = Level();
        // The flag is already true, yet StartButton still pauses instead of reading it as a
        // resume.
        LevelManager.paused = true;
        World.Step();
        Press("StartButton");
        Assert.True(LevelManager.paused);
        Assert.Equal(0, Time.timeScale);
        Assert.True(gm.GetComponent<AudioSource>().paused);
        Assert.False(gm.pause.activeSelf);
        Assert.False(gm.gameMainMenu.activeSelf);
        Assert.True(gm.unPausePC.activeSelf);
    }

    [Fact]
    public void WhilePausedPlayResumesStartTogglesAndMenuGoesBack()
    {
        Player();
        var gm = Level();
        World.Step();
        Press("Pause");
        Press("Play");
        Assert.Equal(1, Time.timeScale);
        Assert.True(gm.GetComponent<AudioSource>().isPlaying);

        // StartButton toggles: one press pauses and a later press resumes, showing the pause
        // button again.
        Press("StartButton");
        Assert.Equal(0, Time.timeScale);
        World.Step();
        Press("StartButton");
        Assert.Equal(1, Time.timeScale);
        Assert.True(gm.pause.activeSelf);

        Press("Pause");
        Press("Menu");
        Assert.Equal("main_menu", World.SceneName);
    }

    [Fact]
    public void TheOnScreenPauseSetsTheSharedFlagAndSavesThePlayersAttack()
    {
        var player = Player();
        var gm = Level();
        World.Step();
        // With secondAttack chosen, pausing saves Normal as 1.
        player.firstAttack = false;
        player.secondAttack = true;
        // The on-screen PauseGame shows unPause and gameMainMenu rather than the PC buttons.
        gm.PauseGame();
        Assert.True(LevelManager.paused);
        Assert.Equal(1, PlayerPrefs.GetInt("Normal"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(gm.unPause.activeSelf);
        Assert.True(gm.gameMainMenu.activeSelf);
        Assert.False(gm.pause.activeSelf);

        gm.UnPauseGame();
        Assert.False(LevelManager.paused);
        Assert.Equal(1, Time.timeScale);
        Assert.True(gm.GetComponent<AudioSource>().isPlaying);
        Assert.False(gm.unPause.activeSelf);
    }

    [Fact]
    public void BackToTheMenuFromThePauseScreenStartsTimeAgain()
    {
        Player();
        var gm = Level();
        World.Step();
        Press("Pause");
        // LoadScene works from the paused state. The level's player is gone, and a frame later
        // timeScale is back at 1.
        gm.LoadScene("main_menu");
        World.Step();
        Assert.Equal("main_menu", World.SceneName);
        Assert.False(GameObject.Find("BlueHeadPlayer"));
        World.Step();
        Assert.Equal(1, Time.timeScale);
    }
}
