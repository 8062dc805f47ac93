/*
 * Two players are stepped together, each with its controller disabled and a LocalPlayerScript.
 * Only the one marked local gets its controller back and finishes its intro. It alone answers
 * vertical input with velocity 5 and Fire1 with one red laser ahead of x 2, while the other stays
 * still at x -5.
 */
using UnityEngine;
using Xunit;

/// <summary>On a networked game only the player this machine owns runs its controller.</summary>
public class LocalPlayerTests : WorldTest
{
    [Fact]
    public void OnlyThePlayerThisMachineOwnsWalksInAndAnswersTheControls()
    {
        var mine = Player(0, 2);
        var theirs = Player(-5, 2);
        foreach (var (player, local) in new[] { (mine, true), (theirs, false) })
        {
            player.enabled = false;
            player.gameObject.AddComponent<LocalPlayerScript>().isLocalPlayer = local;
        }
        World.Step(30);
        Assert.True(mine.enabled);
        Assert.False(theirs.enabled);
        Assert.False(mine.intro);
        Assert.Equal(-5, theirs.transform.position.x);

        World.SetAxis("Vertical", 1);
        World.SetButton("Fire1", true);
        World.Step();
        Assert.Equal(5, mine.GetComponent<Rigidbody2D>().velocity.y);
        Assert.Equal(Vector2.zero, theirs.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(1, Count("RedLaser(Clone)"));
        Assert.True(GameObject.Find("RedLaser(Clone)").transform.position.x > 2);
    }
}
