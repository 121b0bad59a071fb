// Stand-in for the DOTween tween library: a small tween engine, only what the scripts call,
// advanced by the engine stand-in's frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening;

public enum LogBehaviour { ErrorsOnly }
public enum LoopType { Yoyo }
public enum Ease { OutQuad, OutBounce, InQuint }

public static class DOTween
{
    internal static List<Tween> tweens = new();

    // Recycling, safe mode and logging make no difference here
    public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null) { }
    public static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration) => new(() => Floats(getter()), v => setter(new(v[0], v[1], v[2])), Floats(endValue), duration);
    public static Tweener To(Func<Color> getter, Action<Color> setter, Color endValue, float duration) => new(() => Floats(getter()), v => setter(new(v[0], v[1], v[2], v[3])), Floats(endValue), duration);
    public static Sequence Sequence() => new();
    private static float[] Floats(Vector3 v) => new[] { v.x, v.y, v.z };
    private static float[] Floats(Color c) => new[] { c.r, c.g, c.b, c.a };
    internal static void Update() => tweens.ToList().ForEach(t => t.Step());
}

public abstract class Tween
{
    protected float _duration;
    private int _loops = 1, _steps = -1;
    private float _made = Time.time;
    private Action _onComplete;

    protected Tween(float duration = 0)
    {
        _duration = duration;
        DOTween.tweens.Add(this);
    }

    // One loop's length
    public float Duration() => _duration;
    internal abstract void Begin();
    internal abstract void Goto(float time);

    // -1 loops forever; Yoyo, the only loop type used, plays every other loop backwards
    public Tween SetLoops(int loops, LoopType loopType) { _loops = loops; return this; }
    public Tween OnComplete(Action action) { _onComplete = action; return this; }

    // Starts on the first frame after it is made, at time 0, reading its start value then
    internal void Step()
    {
        if(_made == Time.time)
            return;
        if(_steps++ < 0)
            Begin();
        // Elapsed time is the count of frames since the tween began times the current frame's
        // delta, whereas DOTween adds up each frame's own delta as it goes.
        float d = _duration, elapsed = _steps * Time.deltaTime;
        bool done = _loops >= 0 && elapsed >= d * _loops;
        int loop = done ? _loops - 1 : (int)(elapsed / d);
        float time = done ? d : elapsed - loop * d;
        Goto(loop % 2 == 1 ? d - time : time);
        if(done)
        {
            DOTween.tweens.Remove(this);
            _onComplete?.Invoke();
        }
    }
}

public class Tweener(Func<float[]> getter, Action<float[]> setter, float[] endValue, float duration) : Tween(duration)
{
    private float[] _from, _to;
    private bool _relative;
    private Ease _ease; // OutQuad, the default

    // The end value is added to the start value
    public Tweener SetRelative() { _relative = true; return this; }
    public Tweener SetEase(Ease ease) { _ease = ease; return this; }

    internal override void Begin()
    {
        _from = getter();
        _to = endValue.Select((e, i) => _relative ? _from[i] + e : e).ToArray();
    }

    internal override void Goto(float time)
    {
        float t = time / _duration, p = _ease == Ease.InQuint ? t * t * t * t * t : _ease == Ease.OutBounce ? Bounce(t) : t * (2 - t);
        setter(_from.Select((f, i) => f + (_to[i] - f) * p).ToArray());
    }

    // Four falling arcs, each lower than the last
    private static float Bounce(float t)
    {
        int k = t < 1 / 2.75f ? 0 : t < 2 / 2.75f ? 1 : t < 2.5f / 2.75f ? 2 : 3;
        t -= new[] { 0, 1.5f, 2.25f, 2.625f }[k] / 2.75f;
        return 7.5625f * t * t + new[] { 0, 0.75f, 0.9375f, 0.984375f }[k];
    }
}

// Its tweens play only as part of it, on one linear timeline
public class Sequence : Tween
{
    private List<(float at, Tween tween)> _items = new();

    public Sequence Append(Tween t) => Insert(Duration(), t);
    // At the start of the last one added
    public Sequence Join(Tween t) => Insert(_items.LastOrDefault().at, t);

    public Sequence Insert(float atPosition, Tween t)
    {
        DOTween.tweens.Remove(t);
        _items.Add((atPosition, t));
        _duration = Math.Max(_duration, atPosition + t.Duration());
        return this;
    }

    internal override void Begin() => _items.ForEach(i => i.tween.Begin());
    /// <summary>
    /// Nested tweens are driven straight through Goto, so their own loops and OnComplete callbacks
    /// never take effect in this stub, whereas in DOTween a nested tween's loops play out and its
    /// callbacks fire as the sequence plays it.
    /// </summary>
    internal override void Goto(float time) => _items.ForEach(i => i.tween.Goto(Math.Clamp(time - i.at, 0, i.tween.Duration())));
}

public static class ShortcutExtensions
{
    public static Tweener DOMove(this Transform t, Vector3 endValue, float duration) => DOTween.To(() => t.position, v => t.position = v, endValue, duration);
    public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration) => DOTween.To(() => t.localPosition, v => t.localPosition = v, endValue, duration);
    public static Tweener DORotate(this Transform t, Vector3 endValue, float duration) => DOTween.To(() => t.eulerAngles, v => t.eulerAngles = v, endValue, duration);
    public static Tweener DOMoveX(this Transform t, float endValue, float duration) => DOTween.To(() => t.position, v => t.position = new(v.x, t.position.y, t.position.z), new(endValue, 0, 0), duration);
    public static Tweener DOMoveY(this Transform t, float endValue, float duration) => DOTween.To(() => t.position, v => t.position = new(t.position.x, v.y, t.position.z), new(0, endValue, 0), duration);
    public static Tweener DOScaleY(this Transform t, float endValue, float duration) => DOTween.To(() => t.localScale, v => t.localScale = new(t.localScale.x, v.y, t.localScale.z), new(0, endValue, 0), duration);
}
