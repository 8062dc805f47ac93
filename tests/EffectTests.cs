/*
 * Checks timed effects by stepping the shared World and reading positions, active flags, colours
 * and animator values. Boss blasts cross the screen and are destroyed on their own timers. A hit
 * spark's timer starts over when the spark is shown again, and two blink scripts swap white and
 * red every step in opposite phase.
 */
using UnityEngine;
using Xunit;

/// <summary>Timed effects that fly, hide, blink or go.</summary>
public class EffectTests : WorldTest
{
    [Fact]
    public void BossBlastsCrossTheScreenAndGo()
    {
        var big = Prefab("BossBigBlast", "Enemy", typeof(BossBigBlast)).GetComponent<BossBigBlast>();
        big.moveX = -300;
        big.moveY = 100;
        var bigBlast = Object.Instantiate(big.gameObject, new Vector3(10, 0), Quaternion.identity);
        var blast = Object.Instantiate(Prefab("Blast", "Enemy", typeof(BlastScript)), new Vector3(0, 0), Quaternion.identity);

        World.Step(50);
        // From 10,0 to 4,2 is a shift of -6,2, which keeps the same -3:1 ratio as moveX -300 and
        // moveY 100.
        Assert.Equal(new Vector3(4, 2), bigBlast.transform.position);
        Assert.Equal(new Vector3(8, 0), blast.transform.position);

        World.Step(201);
        // The plain blast is gone by step 251, while the big one lasts past that and is gone by
        // step 401.
        Assert.False(blast);
        Assert.True(bigBlast);
        World.Step(150);
        Assert.False(bigBlast);
    }

    [Fact]
    public void ASparkShownAgainCountsAfreshAndBlinkersAlternateWhiteAndRed()
    {
        var spark = Make("HitSpark", typeof(DisableTimer));
        spark.GetComponent<DisableTimer>().howMuchTime = 0.5f;
        World.Step(20);
        spark.SetActive(false);
        spark.SetActive(true);
        // The 20 steps run before the toggle don't count: the spark stays active for 24 more steps
        // and goes inactive on the 25th.
        World.Step(24);
        Assert.True(spark.activeSelf);
        World.Step();
        Assert.False(spark.activeSelf);

        var blink = Make("Blink", typeof(SpriteRenderer), typeof(BlastBlink)).GetComponent<SpriteRenderer>();
        var final = Make("FinalScene", typeof(SpriteRenderer), typeof(FinalScene)).GetComponent<SpriteRenderer>();
        var gone = Make("BlastGone", typeof(Animator), typeof(BlastBeGone)).GetComponent<Animator>();
        for (int step = 1; step <= 6; step++)
        {
            World.Step();
            Assert.Equal(step % 2 == 1 ? Color.red : Color.white, blink.color);
            Assert.Equal(step % 2 == 1 ? Color.white : Color.red, final.color);
        }
        World.Step(223);
        // The Gone flag is still false after 229 steps in all (6 in the loop plus 223) and turns
        // true on the 230th.
        Assert.False(gone.GetBool("Gone"));
        World.Step();
        Assert.True(gone.GetBool("Gone"));
    }
}
