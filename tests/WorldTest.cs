using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty world and builds the objects its scene would hold.</summary>
public abstract class WorldTest : IDisposable
{
    protected WorldTest() => World.Reset();

    /// <summary>No script threw during the test; a test that checks an error on purpose clears World.Errors.</summary>
    public void Dispose() => Assert.Empty(World.Errors);

    /// <summary>
    /// Runs each (one step unless given) until done holds and returns how many it took; fails,
    /// naming what it awaited, after most.
    /// </summary>
    protected static int StepUntil(Func<bool> done, string awaited, int most = 1000, Action each = null)
    {
        int steps = 0;
        for (; !done(); steps++)
        {
            Assert.True(steps < most, $"Awaited {awaited} for {most} steps");
            if (each != null) each(); else World.Step();
        }
        return steps;
    }

    protected static T Make<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    protected static GameObject Make(string name, params Type[] components) => new GameObject(name, components);

    /// <summary>A body with a box collider of the given size, where a scene would place it.</summary>
    protected static GameObject Body(string name, string tag, float x, float y, float size = 1f)
    {
        var go = new GameObject(name, typeof(Rigidbody2D), typeof(SpriteRenderer)) { tag = tag };
        go.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
        go.transform.position = new Vector3(x, y);
        return go;
    }

    /// <summary>A prefab (outside the scene) with a body and a sprite, copied by the scripts that fire or spawn it.</summary>
    protected static GameObject Prefab(string name, string tag, params Type[] components)
    {
        var go = World.Prefab(name, typeof(Rigidbody2D), typeof(SpriteRenderer));
        go.tag = tag;
        foreach (var type in components) go.AddComponent(type);
        return go;
    }

    /// <summary>The power an enemy drops: a blinking MovePower with the pickup that gives blood and points on a child.</summary>
    protected static GameObject PowerDrop(bool big)
    {
        var drop = Prefab(big ? "PowerNewBig" : "PowerNewSmall", "Untagged", typeof(CircleCollider2D), typeof(MovePower));
        var give = World.Prefab("Give", typeof(BoxCollider2D));
        give.transform.parent = drop.transform;
        var fx = World.Prefab("PowerFX");
        if (big) give.AddComponent<GivePlayerBigPower>().powerFX = fx;
        else give.AddComponent<GivePlayerSmallPower>().powerFX = fx;
        return drop;
    }

    /// <summary>The power an enemy dropped, if one lies in the scene.</summary>
    protected static GameObject Drop() => GameObject.Find("PowerNewBig(Clone)") ?? GameObject.Find("PowerNewSmall(Clone)");

    /// <summary>"Main Camera" with the body the scripts read, scrolling right at speed.</summary>
    protected static GameObject Camera(float speed = 0)
    {
        var cam = Make("Main Camera", typeof(Rigidbody2D), typeof(Camera));
        cam.GetComponent<Rigidbody2D>().velocity = new Vector2(speed, 0);
        return cam;
    }

    protected static GameObject Marker(float x, float y = 0)
    {
        var marker = Make("Marker");
        marker.transform.position = new Vector3(x, y);
        return marker;
    }

    /// <summary>
    /// "BlueHeadPlayer" with the HUD objects its Start looks up, a laser spot one unit ahead, its
    /// shot prefabs, and its intro walk ending at endIntroX.
    /// </summary>
    protected static MyController Player(float x = 0, float endIntroX = 0)
    {
        foreach (var icon in new[] { "HealthImageOne", "HealthImageTwo", "HealthImageThree", "HealthImageFour", "HealthImageFive" })
            Make(icon);
        foreach (var hud in new[] { "PlayerHasMedalion", "PlayerBeatFirstBoss", "PlayerHasShield" })
            Make<SpriteRenderer>(hud);
        if (!GameObject.Find("GameManager")) Make("GameManager");
        var go = Body("BlueHeadPlayer", "Player", x, 0);
        var player = go.AddComponent<MyController>();
        player.moveSpeed = 5;
        player.endIntro = Make("EndIntro").transform;
        player.endIntro.position = new Vector3(endIntroX, 0);
        player.laserSpot = Make("LaserSpot").transform;
        player.laserSpot.parent = go.transform;
        player.laserSpot.localPosition = new Vector3(1, 0);
        player.redLaser = Prefab("RedLaser", "Lazer", typeof(BoxCollider2D));
        player.redLaserLeft = Prefab("RedLaserLeft", "Lazer", typeof(BoxCollider2D));
        player.powerLaser = Prefab("PowerLaser", "PowerLazer", typeof(BoxCollider2D));
        player.powerLaserLeft = Prefab("PowerLaserLeft", "PowerLazer", typeof(BoxCollider2D));
        player.hitSpark = World.Prefab("HitSpark");
        return player;
    }

    protected static int Count(string name) => World.FindAll(name).Count;

    /// <summary>The level's manager on "GameManager", with a fresh text or slider in each of its HUD fields.</summary>
    protected static T Manager<T>() where T : MonoBehaviour => (T)Manager(typeof(T));

    protected static MonoBehaviour Manager(Type type)
    {
        var gm = Make("GameManager").AddComponent(type);
        foreach (var field in type.GetFields())
            if (field.FieldType == typeof(Text)) field.SetValue(gm, Label(field.Name));
            else if (field.FieldType == typeof(Slider)) field.SetValue(gm, Meter(field.Name));
        return (MonoBehaviour)gm;
    }

    /// <summary>A player's shot of this tag that appears at a point for one step and goes.</summary>
    protected static void Shoot(string tag, Vector3 at, int steps = 1)
    {
        var shot = Body("Shot", tag, at.x, at.y, 0.2f);
        World.Step(steps);
        UnityEngine.Object.Destroy(shot);
        World.Step();
    }

    protected static Text Label(string name = "Label") => Make<Text>(name);

    protected static Slider Meter(string name = "Meter") => Make<Slider>(name);
}
