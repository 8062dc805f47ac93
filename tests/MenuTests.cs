using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 1: the main menu, LevelManager and the scripts beside it.</summary>
public class MenuTests : WorldTest
{
    /// <summary>A LevelManager with a fresh object, text or slider in every field a scene would fill.</summary>
    static LevelManager Menu()
    {
        var menu = Make<LevelManager>("LevelManager");
        foreach (var field in typeof(LevelManager).GetFields())
            if (field.FieldType == typeof(GameObject)) field.SetValue(menu, Make(field.Name));
            else if (field.FieldType == typeof(Text)) field.SetValue(menu, Label(field.Name));
            else if (field.FieldType == typeof(Slider)) field.SetValue(menu, Meter(field.Name));
        return menu;
    }

    [Fact]
    public void ResetAndThanksLeaveOneRetry()
    {
        var menu = Menu();
        PlayerPrefs.SetInt("Retrys", 3);
        menu.ResetStats();
        Assert.Equal(1, PlayerPrefs.GetInt("Retrys"));
        PlayerPrefs.SetInt("Retrys", 3);
        menu.ThanksForPlaying();
        Assert.Equal(1, PlayerPrefs.GetInt("Retrys"));
    }
}
