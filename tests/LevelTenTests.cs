using UnityEngine;
using Xunit;

/// <summary>Job 18: level ten, its bosses and their blasts.</summary>
public class LevelTenTests : WorldTest
{
    [Fact]
    public void APowerSonicBoomSlowsTheBossBlastBall()
    {
        var ball = Make("FinalBossBlastBall", typeof(Rigidbody2D), typeof(CircleCollider2D)).AddComponent<FinalBossBlastBall>();
        ball.transform.localScale = new Vector3(0.1f, 0.1f, 1);
        ball.moveSpeed = ball.origMoveSpeed = -300;
        ball.lightingBlackOne = Make("LightingBlackOne");
        ball.lightingBlackTwo = Make("LightingBlackTwo");
        ball.lightingRedOne = Make("LightingRedOne");
        ball.lightingRedTwo = Make("LightingRedTwo");
        World.Step();
        Shoot("PowerSonicBoom", ball.transform.position);
        Assert.Equal(-275, ball.moveSpeed);
    }
}
