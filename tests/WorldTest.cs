using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty world and builds the objects its scene would hold.</summary>
public abstract class WorldTest
{
    protected WorldTest() => World.Reset();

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

    protected static Text Label(string name = "Label") => Make<Text>(name);

    protected static Slider Meter(string name = "Meter") => Make<Slider>(name);

    protected static void NoErrors() => Assert.Empty(World.Errors);
}
