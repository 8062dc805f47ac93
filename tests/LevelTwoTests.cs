using UnityEngine;
using Xunit;

/// <summary>Job 10: level two and its boss, the green bat.</summary>
public class LevelTwoTests : WorldTest
{
    [Fact]
    public void TheGreenBatFiresTeleportsAndDiesEndingTheLevel()
    {
        Manager<GameManagerLevelTwo>();
        var player = Player();
        Make<BossWizard>("BaldWizGlow").enabled = false;
        var left = Make("LeftCorner").transform;
        left.position = new Vector3(-6, 3);
        var leftB = Make("LeftBottomCorner").transform;
        leftB.position = new Vector3(-6, -3);
        Make("RightCorner").transform.position = new Vector3(6, 3);

        var bat = Make("GreenBat", typeof(Rigidbody2D), typeof(SpriteRenderer)).AddComponent<GreenBatOne>();
        bat.transform.position = new Vector3(6, 3);
        bat.health = 306;
        bat.sonicBoom = World.Prefab("GreenBatSonicBoom", typeof(Rigidbody2D), typeof(GreenBatSonicBoom));
        for (int i = 0; i < 4; i++)
            World.Prefab("Part", typeof(SpriteRenderer)).transform.parent = bat.sonicBoom.transform;

        var hitBox = Body("GreenBatHitBox", "Boss1", 20, 20, 2);
        hitBox.AddComponent<HurtBoss>();
        var tele = hitBox.AddComponent<GreenBatTele>();
        tele.leftCorner = left;
        tele.leftBCorner = leftB;
        World.Step();

        Shoot("Lazer", hitBox.transform.position);
        Assert.Equal(303, bat.health);
        Assert.Equal(6, bat.transform.position.x);
        Shoot("Lazer", hitBox.transform.position);
        Assert.Equal(-6, bat.transform.position.x);
        Assert.True(bat.GetComponent<SpriteRenderer>().flipX);

        World.Step(200);
        Assert.True(Count("GreenBatSonicBoom(Clone)") >= 1);
        Assert.True(GameObject.Find("GreenBatSonicBoom(Clone)").GetComponentInChildren<SpriteRenderer>().flipX);

        for (int i = 0; i < 30; i++) Shoot("PowerLazer", hitBox.transform.position);
        Assert.False(bat);
        World.Step();
        Assert.Equal("main_menu", World.SceneName);
    }
}
