/*
 * Checks the story intro and title screen by stepping fades, timers and movers and reading alpha
 * values, active flags, velocities and clone counts. Story texts are chained so that each waits
 * for the one before it to go. The skip button and the key appear on their own timers, independent
 * of that chain.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The story intro and the title.</summary>
public class IntroTests : WorldTest
{
    /// <summary>A story text of this name, unseen, fading in for 30 steps and out for 30 more.</summary>
    static Text StoryText(string name, GameObject after = null)
    {
        // Each text starts as fully transparent white, so only the fade can make it visible.
        var text = Label(name);
        text.color = new Color(1, 1, 1, 0);
        var fade = text.gameObject.AddComponent<IntroScreenText>();
        fade.fadeInSpeed = 0.1f;
        fade.fadeOutTimer = 30;
        fade.destroyTimer = 30;
        // The text passed as after must be gone before this one starts fading in; a null value
        // lets it start at once.
        fade.thisIsTheStory = after;
        return text;
    }

    [Fact]
    public void TheStoryFadesInAndOutThenTheFourDiamondsFollowWhileTheKeyAndSkipAppear()
    {
        var story = StoryText("ThisIsTheStory");
        var diamonds = StoryText("FourDiamonds", story.gameObject);
        var intro = Make<StoryIntroScript>("StoryIntro");
        intro.buttonSkip = Make("ButtonSkip");
        intro.showSkipTimer = 40;
        var key = Make<SpriteRenderer>("IntroKey");
        key.color = new Color(1, 1, 1, 0);
        key.gameObject.AddComponent<IntroScreenKey>().fadeStartTimer = 55;

        World.Step(20);
        // At step 20 the story text is nearly opaque while the diamonds text, waiting on it, is
        // still clear.
        Assert.True(story.color.a > 0.8f);
        Assert.Equal(0, diamonds.color.a);
        Assert.False(intro.buttonSkip.activeSelf);
        World.Step(25);
        Assert.True(story.color.a < 0.5f);
        // showSkipTimer 40 has passed by step 45, so the skip button shows, but the key's
        // fadeStartTimer 55 has not.
        Assert.True(intro.buttonSkip.activeSelf);
        Assert.Equal(0, key.color.a);
        World.Step(15);
        // At step 60 the story text is destroyed and both the diamonds text and the key are fading
        // in.
        Assert.False(story);
        Assert.True(diamonds.color.a > 0);
        Assert.True(key.color.a > 0);
        World.Step(70);
        Assert.False(diamonds);
        // By step 130 the diamonds text is gone too, and the key is partly visible at 0.3 to 0.9.
        Assert.InRange(key.color.a, 0.3f, 0.9f);
    }

    [Fact]
    public void TheGateWayClearsItsFadeScreenAndThrowsRedSparks()
    {
        var gate = Make<IntroGateWay>("GateWay");
        gate.fadeScreen = Make("FadeScreen", typeof(SpriteRenderer));
        var fade = gate.fadeScreen.GetComponent<SpriteRenderer>();
        fade.color = Color.black;
        gate.fadeScreenTimer = 50;
        gate.sparkRed = World.Prefab("SparkRed");

        World.Step(45);
        // The screen stays opaque for at least 45 steps, before fadeScreenTimer 50 runs out.
        Assert.Equal(1, fade.color.a);
        Assert.Equal(0, Count("SparkRed(Clone)"));
        World.Step(15);
        Assert.True(fade.color.a < 1);
        // Sparks accumulate to one by step 60, two by step 110 and three by step 260, while the
        // fade has cleared to 0.01 to 0.5.
        Assert.Equal(1, Count("SparkRed(Clone)"));
        World.Step(50);
        Assert.Equal(2, Count("SparkRed(Clone)"));
        World.Step(150);
        Assert.Equal(3, Count("SparkRed(Clone)"));
        Assert.InRange(fade.color.a, 0.01f, 0.5f);
        foreach (var spark in World.FindAll("SparkRed(Clone)"))
        {
            // Every spark lands between x -2 and 1 and y -3 and 6.
            Assert.InRange(spark.transform.position.x, -2, 1);
            Assert.InRange(spark.transform.position.y, -3, 6);
        }
    }

    [Fact]
    public void TheTitleBatsFlyOffThePicturesPanAndTheFireGlowBobs()
    {
        var spot = Marker(3).transform;
        var names = new[] { "DeathBat2glow", "SandBat3withGlow", "DarkWingBat2", "Pyramid" };
        foreach (var name in names)
            Make(name, typeof(Rigidbody2D)).AddComponent<PyramidIntro>().speedUpSpot = spot;
        var pics = Make("Pics", typeof(Rigidbody2D)).AddComponent<IntroPics>();
        pics.startSpeed = 50;
        var staged = Make("Pics", typeof(Rigidbody2D)).AddComponent<IntroPics>();
        (staged.moveFirstSpeed, staged.moveSecondSpeed, staged.firstStage, staged.secondStage) = (100, 200, true, true);
        var glow = Make("FireGlow", typeof(Rigidbody2D)).AddComponent<IntroFireGlow>();
        glow.fireTop = Marker(0, 0.1f);
        glow.fireBottom = Marker(0, -0.1f);

        World.Step(10);
        foreach (var name in names[..3])
            Assert.Equal(6, GameObject.Find(name).GetComponent<Rigidbody2D>().velocity.x);
        // startSpeed 50 scales to a velocity of 1.
        Assert.Equal(1, pics.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.Equal(4, staged.GetComponent<Rigidbody2D>().velocity.x, 3);
        World.Step(20);
        // By step 30 the first bat has passed the speed-up mark at x 3 and moves at 15.
        Assert.Equal(15, GameObject.Find("DeathBat2glow").GetComponent<Rigidbody2D>().velocity.x);

        float low = 0, high = 0;
        for (int i = 0; i < 70; i++)
        {
            World.Step();
            // low and high start at 0, so they record the glow's farthest bob on each side.
            low = System.Math.Min(low, glow.transform.position.y);
            high = System.Math.Max(high, glow.transform.position.y);
        }
        // After 100 steps the three bats have been destroyed but the pyramid remains, while the
        // glow bobs between its marks at ±0.1, overshooting them by at most 0.05.
        foreach (var name in names[..3]) Assert.False(GameObject.Find(name));
        Assert.True(GameObject.Find("Pyramid"));
        Assert.InRange(low, -0.15f, -0.1f);
        Assert.InRange(high, 0.1f, 0.15f);
    }
}
