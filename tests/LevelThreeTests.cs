using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 11: level three and its boss, the purple bat.</summary>
public class LevelThreeTests : WorldTest
{
    [Theory]
    [InlineData("PowerSonicBoom", 6)]
    [InlineData("PowerBlast", 10)]
    public void ThePurpleBatTakesEachPowerShotOnce(string tag, int damage)
    {
        Camera();
        var bat = Make("PurpleBat", typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(CircleCollider2D)).AddComponent<PurpleBatController>();
        bat.bossHealthBar = Meter();
        bat.health = 100;
        bat.intro = true;
        bat.battleStart = Marker(-10).transform;
        bat.rightCorner = Marker(0, 10).transform;
        bat.rightBCorner = Marker(0, -10).transform;
        bat.cantDestroySonicBoom = World.Prefab("CantDestroySonicBoom");
        bat.shieldImage = World.Prefab("WPurpleBatShield");
        World.Step();
        Shoot(tag, bat.transform.position);
        Assert.Equal(100 - damage, bat.health);
    }
}
