/*
 * Checks the HUD kept by the level managers: saved PlayerPrefs counts shown as text, kills and
 * blood added through manager calls, and extra lives granted as score milestones are crossed. Each
 * milestone is checked against the CheckRetrys count, which caps how many lives can still be
 * granted.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The HUD, blood meter and extra-life milestones that every level manager keeps.</summary>
public class HudTests : WorldTest
{
    [Fact]
    public void SavedCountsShowAndKillsAndBloodAddUp()
    {
        PlayerPrefs.SetInt("Kills", 7);
        PlayerPrefs.SetInt("Points", 300);
        PlayerPrefs.SetInt("Retrys", 2);
        PlayerPrefs.SetInt("Diamonds", 4);
        var gm = Manager<GameManagerLevelFour>();
        Player();
        World.Step();
        // One step is enough for the four saved counts to appear in the kills, points, retries and
        // coins texts.
        Assert.Equal(("7", "300", "2", "4"), (gm.myScoreGUI.text, gm.myPointsGUI.text, gm.myRetrysGUI.text, gm.myCoinGUI.text));

        gm.GmAddScore();
        Assert.Equal("8", gm.myScoreGUI.text);
        Assert.Equal(8, PlayerPrefs.GetInt("Kills"));

        // Sixty blood additions, each followed by a step, bring both the meter and the slider to
        // exactly 100.
        for (int i = 0; i < 60; i++) { gm.AddBloodPoints(); World.Step(); }
        Assert.Equal(100, gm.myBloodMeter);
        Assert.Equal(100, gm.myBloodGUI.value);
    }

    [Fact]
    public void EachMilestoneGrantsOneLifeInTurn()
    {
        PlayerPrefs.SetInt("CheckRetrys", 4);
        PlayerPrefs.SetInt("Points", 9990);
        var gm = Manager<GameManagerLevelFour>();
        Player();
        World.Step();
        gm.AddScorePointsSmall();
        World.Step();
        // From 9990 points the first small addition reaches the first milestone on the next step;
        // the second grants the life, taking CheckRetrys from 4 to 3.
        Assert.True(gm.rewardOne);
        gm.AddScorePointsSmall();
        Assert.Equal(1, PlayerPrefs.GetInt("Retrys"));
        Assert.Equal("1", gm.myRetrysGUI.text);
        Assert.Equal(3, PlayerPrefs.GetInt("CheckRetrys"));

        gm.AddScorePointsBig();
        World.Step();
        // A big addition moves past both milestones' flags without granting another life.
        Assert.False(gm.rewardOne);
        Assert.False(gm.rewardTwo);
        Assert.Equal(1, PlayerPrefs.GetInt("Retrys"));
    }

    [Theory]
    [InlineData(typeof(GameManagerLevelThree))]
    [InlineData(typeof(GMELEVEN))]
    public void TheFourthMilestoneGrantsOneLifeOnly(Type manager)
    {
        PlayerPrefs.SetInt("CheckRetrys", 1);
        PlayerPrefs.SetInt("Points", 40000);
        Player();
        Make("DeathBat");
        dynamic gm = Manager(manager);
        gm.cameraRB = Camera().transform;
        // The level-eleven manager gets its shark boss, and the level-three one a red gem and a
        // boss-fight mark at x 100, so each starts with those references set.
        if (gm is GMELEVEN) gm.bossEleven = Make("SharkBoss");
        else { gm.redGem = Make("RedGem"); gm.bossFightStart = Marker(100).transform; }
        World.Step();
        for (int i = 0; i < 3; i++) { gm.AddScorePointsSmall(); World.Step(); }
        // With CheckRetrys at 1, three small additions from 40000 points grant only one life and
        // leave CheckRetrys at 0.
        Assert.Equal(1, PlayerPrefs.GetInt("Retrys"));
        Assert.Equal(0, PlayerPrefs.GetInt("CheckRetrys"));
    }
}
