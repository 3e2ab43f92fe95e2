// Stand-in for the part Unity itself plays: the build's scene list, loading a scene at the end of a
// frame, and the frame step that runs Awake, OnEnable, Start and Update, coroutines, tweens and
// animations. Errors a script throws are logged and the frame goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Player
{
    internal sealed class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator body;
        public long frame;
        public double until;
    }

    /// <summary>The scene names in build order.</summary>
    public static readonly List<string> Build = new List<string>();
    /// <summary>For a scene name, the code that fills that scene with its objects.</summary>
    public static readonly Dictionary<string, Action> Fillers = new Dictionary<string, Action>();
    public static readonly List<string> Urls = new List<string>();
    public static readonly List<string> Errors = new List<string>();
    internal static readonly List<Routine> routines = new List<Routine>();
    internal static int pending = -1;
    static bool loading;
    static long frame;
    static double now;

    /// <summary>A fresh run: no objects, build, saved values, tweens or input.</summary>
    public static void Reset()
    {
        foreach (var gameObject in GameObject.all.ToList()) UnityEngine.Object.Destroy(gameObject);
        Build.Clear();
        Fillers.Clear();
        Urls.Clear();
        Errors.Clear();
        routines.Clear();
        DG.Tweening.DOTween.Reset();
        PlayerPrefs.DeleteAll();
        Input.held.Clear();
        Input.before.Clear();
        Input.mouseDown = false;
        Application.loadedLevel = pending = -1;
        frame = 0;
        now = 0;
    }

    /// <summary>Loads a scene now, as if a frame had just ended with LoadLevel(name).</summary>
    public static void Load(string name)
    {
        Application.LoadLevel(name);
        LoadPending();
    }

    /// <summary>Plays frames of 1/60 s until the given time has passed.</summary>
    public static void Run(double seconds)
    {
        for (double end = now + seconds - 1e-6; now < end;) Frame();
    }

    public static void Frame(float seconds = 1f / 60)
    {
        frame++;
        now += seconds;
        Time.deltaTime = seconds;
        DG.Tweening.DOTween.Step(seconds);
        var live = GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
        foreach (var behaviour in live.Where(b => b.awoken && !b.started && Running(b)))
        {
            behaviour.started = true;
            Send(behaviour, "Start");
        }
        foreach (var behaviour in live.Where(b => b.started && Running(b))) Send(behaviour, "Update");
        foreach (var routine in routines.ToList())
            if (routines.Contains(routine) && routine.frame < frame && routine.until <= now + 1e-6) Step(routine);
        Input.mouseDown = false;
        Input.before = new HashSet<KeyCode>(Input.held);
        LoadPending();
    }

    static bool Running(MonoBehaviour behaviour)
    {
        return behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeSelf;
    }

    static void LoadPending()
    {
        if (pending < 0) return;
        int index = pending;
        pending = -1;
        foreach (var gameObject in GameObject.all.Where(g => !g.kept).ToList()) UnityEngine.Object.Destroy(gameObject);
        Application.loadedLevel = index;
        Console.WriteLine("Loaded scene " + Build[index]);
        if (!Fillers.TryGetValue(Build[index], out var fill)) return;
        loading = true;
        try { fill(); }
        finally { loading = false; }
        // As after a scene's objects are read in: every field is set before any Awake runs.
        foreach (var behaviour in GameObject.all.ToList().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            Wake(behaviour);
    }

    internal static void Wake(MonoBehaviour behaviour)
    {
        if (loading || behaviour.destroyed || !behaviour.gameObject.activeSelf) return;
        if (!behaviour.awoken)
        {
            behaviour.awoken = true;
            Send(behaviour, "Awake");
        }
        if (behaviour.enabled && behaviour.gameObject.activeSelf) Send(behaviour, "OnEnable");
    }

    internal static void Step(Routine routine)
    {
        bool more;
        try { more = routine.body.MoveNext(); }
        catch (Exception e) { Error(e.ToString()); more = false; }
        if (!more)
        {
            routines.Remove(routine);
            return;
        }
        routine.frame = frame;
        routine.until = now + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
    }

    internal static MethodInfo Method(MonoBehaviour behaviour, string name)
    {
        return behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
    }

    internal static void Send(MonoBehaviour behaviour, string name, object value = null)
    {
        var method = Method(behaviour, name);
        if (method == null) return;
        try { method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value }); }
        catch (TargetInvocationException e) { Error(e.InnerException.ToString()); }
    }

    internal static void Error(string message)
    {
        Errors.Add(message);
        Console.WriteLine("Error: " + message);
    }
}
