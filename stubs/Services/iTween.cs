// Small working replacement for the iTween tweening library: the calls the scripts make, moving,
// turning, scaling and colouring their targets over scaled time (linear easing), with delays, loops,
// ping-pong, punches, value callbacks ("onupdate"), Stop, Pause and Resume. Written from the
// scripts' calls; not iTween's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween
{
    /// <summary>Easing is linear here, whatever type is asked for.</summary>
    public enum EaseType { easeInBounce }

    public enum LoopType { none, loop, pingPong }

    internal static readonly List<iTween> tweens = new List<iTween>();

    private readonly GameObject _target;
    private readonly string _kind;
    private readonly Func<Action<float>> _begin;
    private readonly float _time, _delay;
    private readonly LoopType _loop;
    private Action<float> _apply;
    private float _elapsed;
    private bool _paused, _backwards;

    private iTween(GameObject target, string kind, Hashtable args, Func<Action<float>> begin)
    {
        _target = target;
        _kind = kind;
        _begin = begin;
        _time = Get(args, "time", 1f);
        _delay = Get(args, "delay", 0f);
        object loop = args["looptype"] ?? args["loopType"];
        _loop = loop is LoopType l ? l : loop is string s ? (LoopType)Enum.Parse(typeof(LoopType), s, true) : LoopType.none;
        tweens.Add(this);
    }

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => new iTween(target, "move", args, () =>
    {
        Vector3 from = target.transform.position, to = To(args, "position", from);
        return t => target.transform.position = Vector3.Lerp(from, to, t);
    });

    public static void RotateTo(GameObject target, Hashtable args) => new iTween(target, "rotate", args, () =>
    {
        Vector3 from = target.transform.eulerAngles, to = To(args, "rotation", from);
        for (int i = 0; i < 3; i++)
            to = Set(to, i, Get(from, i) + ((Get(to, i) - Get(from, i)) % 360f + 540f) % 360f - 180f);
        return t => target.transform.eulerAngles = Vector3.Lerp(from, to, t);
    });

    /// <summary>Turns by the given whole turns about each axis.</summary>
    public static void RotateBy(GameObject target, Hashtable args) => new iTween(target, "rotate", args, () =>
    {
        Vector3 from = target.transform.eulerAngles, to = from + To(args, "amount", Vector3.zero) * 360f;
        return t => target.transform.eulerAngles = Vector3.Lerp(from, to, t);
    });

    public static void ScaleTo(GameObject target, Hashtable args) => new iTween(target, "scale", args, () =>
    {
        Vector3 from = target.transform.localScale, to = To(args, "scale", from);
        return t => target.transform.localScale = Vector3.Lerp(from, to, t);
    });

    /// <summary>Tweens the colour of the target's renderer; a target without one keeps its look.</summary>
    public static void ColorTo(GameObject target, Hashtable args) => new iTween(target, "color", args, () =>
    {
        Renderer renderer = target.GetComponent<Renderer>();
        if (renderer == null)
            return t => { };
        Color from = renderer.material.color, to = (Color)args["color"];
        return t => renderer.material.color = Color.Lerp(from, to, t);
    });

    /// <summary>Sends each value between "from" and "to" to the target's "onupdate" method.</summary>
    public static void ValueTo(GameObject target, Hashtable args)
    {
        object from = args["from"], to = args["to"];
        string callback = (string)args["onupdate"];
        new iTween(target, "value", args, () => t => Engine.SendMessage(target, callback,
            from is Color c ? Color.Lerp(c, (Color)to, t)
            : from is Vector3 v ? Vector3.Lerp(v, (Vector3)to, t)
            : (object)(Convert.ToSingle(from) + (Convert.ToSingle(to) - Convert.ToSingle(from)) * t)));
    }

    /// <summary>Shakes the target by up to "amount", dying away, and leaves it where it was.</summary>
    public static void PunchPosition(GameObject target, Hashtable args) => new iTween(target, "punch", args, () =>
    {
        Vector3 from = target.transform.position, amount = To(args, "amount", Vector3.zero);
        return t => target.transform.position = from + amount * (Mathf.Sin(t * Mathf.PI * 4f) * (1f - t));
    });

    public static void Stop(GameObject target) => tweens.RemoveAll(tw => tw._target == target);

    /// <summary>Pauses every running tween; tweens started later run.</summary>
    public static void Pause() => tweens.ForEach(tw => tw._paused = true);

    public static void Resume() => tweens.ForEach(tw => tw._paused = false);

    /// <summary>The fade's screen overlay is not drawn here.</summary>
    public static void CameraFadeAdd() { }

    internal static void UpdateAll()
    {
        tweens.RemoveAll(tw => !tw._target);
        foreach (iTween tw in tweens.ToList())
            if (!tw._paused && tw._target.activeInHierarchy && tweens.Contains(tw))
                tw.Advance(Time.deltaTime);
    }

    private void Advance(float dt)
    {
        _elapsed += dt;
        if (_elapsed < _delay)
            return;
        if (_apply == null)
        {
            tweens.RemoveAll(tw => tw != this && tw._target == _target && tw._kind == _kind && tw._apply != null);
            _apply = _begin();
        }
        float t = _time <= 0f ? 1f : Math.Min(1f, (_elapsed - _delay) / _time);
        _apply(_backwards ? 1f - t : t);
        if (t < 1f)
            return;
        if (_loop == LoopType.none)
            tweens.Remove(this);
        _elapsed = _delay;
        _backwards = _loop == LoopType.pingPong && !_backwards;
    }

    private static float Get(Hashtable args, string key, float fallback) => args[key] == null ? fallback : Convert.ToSingle(args[key]);

    /// <summary>The Vector3 (or Vector2) under key, else start with any of "x", "y", "z" replaced.</summary>
    private static Vector3 To(Hashtable args, string key, Vector3 start)
    {
        if (args[key] is Vector3 v)
            return v;
        if (args[key] is Vector2 v2)
            return new Vector3(v2.x, v2.y, start.z);
        return new Vector3(Get(args, "x", start.x), Get(args, "y", start.y), Get(args, "z", start.z));
    }

    private static float Get(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;

    private static Vector3 Set(Vector3 v, int i, float f) => i == 0 ? new Vector3(f, v.y, v.z) : i == 1 ? new Vector3(v.x, f, v.z) : new Vector3(v.x, v.y, f);
}
