// Stand-in for the iTween plug-in: MoveTo, ScaleTo and RotateTo from a Hash, run as tweens on the
// engine stand-in's frame clock (the DOTween stand-in's tweens). Keys are read case-insensitively.
using System;
using System.Collections;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear, easeOutBounce, easeOutBack, easeOutSine, easeOutElastic, easeOutExpo }

    public enum LoopType { none, pingPong }

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>Moves the world position to "position", or to the given x, y and z.</summary>
    public static void MoveTo(GameObject target, Hashtable args) =>
        Start(target, args, "move", t => t.position, (t, v) => t.position = v);

    public static void ScaleTo(GameObject target, Hashtable args) =>
        Start(target, args, "scale", t => t.localScale, (t, v) => t.localScale = v);

    public static void RotateTo(GameObject target, Hashtable args) =>
        Start(target, args, "rotate", t => t.eulerAngles, (t, v) => t.eulerAngles = v);

    public static void Pause(GameObject target)
    {
        foreach (var t in Tween.all.Where(t => t.kind != null && t.target == target.transform)) t.paused = true;
    }

    /// <summary>A new tween of a kind replaces the one of that kind already running on the object.</summary>
    static void Start(GameObject target, Hashtable args, string kind, Func<Transform, Vector3> get, Action<Transform, Vector3> set)
    {
        var tr = target.transform;
        Tween.all.RemoveAll(t => t.target == tr && t.kind == kind);
        Vector3 from = default, to = default;
        Tween tween = null;
        tween = new Tween(tr, args.ContainsKey("time") ? Number(args["time"]) : 1f, () =>
        {
            from = to = get(tr);
            if (args["position"] is Vector3 p) to = p;
            if (args.ContainsKey("x")) to.x = Number(args["x"]);
            if (args.ContainsKey("y")) to.y = Number(args["y"]);
            if (args.ContainsKey("z")) to.z = Number(args["z"]);
            if (args.ContainsKey("speed")) tween.duration = (to - from).magnitude / Number(args["speed"]);
        }, p => set(tr, Vector3.LerpUnclamped(from, to, p)));
        tween.kind = kind;
        tween.move = kind == "move";
        tween.ease = Eases.Get(args["easetype"]?.ToString() ?? "easeOutExpo");
        tween.yoyo = args["looptype"]?.ToString().ToLowerInvariant() == "pingpong";
    }

    static float Number(object value) => Convert.ToSingle(value);
}
