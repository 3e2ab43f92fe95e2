using System;
using DG.Tweening;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a fresh run with the example's build list and scenes.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Player.Reset();
        Game.SetUp(null);
    }

    /// <summary>Loads the named scene, filled by fill.</summary>
    protected static void Open(string scene, Action fill)
    {
        Player.Fillers[scene] = fill;
        Player.Load(scene);
    }

    protected static GameObject Make(string name, params Type[] components)
    {
        var made = new GameObject(name);
        foreach (var type in components) made.AddComponent(type);
        return made;
    }

    /// <summary>Plain objects, each at the given scale.</summary>
    protected static void Parts(float scale, string names)
    {
        foreach (var name in names.Split(' ')) Make(name).transform.localScale = new Vector3(scale, scale, scale);
    }

    /// <summary>The effects most scenes have: particles sp and np, sound mg, and an orthographic camera.</summary>
    protected static void Effects()
    {
        Make("sp", typeof(ParticleSystem));
        Make("np", typeof(ParticleSystem));
        Make("mg", typeof(AudioSource));
        Make("Main Camera", typeof(Camera)).transform.position = new Vector3(0, 0, -10);
    }

    protected static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    protected static float Scale(string name) { return GameObject.Find(name).transform.localScale.x; }
    protected static bool Played(string id) { return DOTween.Playing.TryGetValue(id, out var played) && played; }
    protected static string Scene() { return Player.Build[Application.loadedLevel]; }

    /// <summary>Sends a button's message to the object, then plays a frame.</summary>
    protected static void Tap(string target, string message, object value = null)
    {
        GameObject.Find(target).SendMessage(message, value);
        Player.Frame();
    }

    /// <summary>The screen pixel over a world point, for the camera of Effects.</summary>
    protected static Vector3 Pixel(float x, float y)
    {
        float unit = 2 * Camera.main.orthographicSize / Screen.height;
        return new Vector3(Screen.width / 2f + x / unit, Screen.height / 2f + y / unit);
    }

    protected static void Near(float expected, float actual, float within = 0.02f)
    {
        Assert.InRange(actual, expected - within, expected + within);
    }
}
