using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: loads a scene of the build list and feeds it time, clicks, drags, holds and
/// two-finger touches, one command a line, printing what it is asked to show.
/// </summary>
public static class Host
{
    /// <summary>
    /// Drag and pinch are spread over this many frames, one Engine.Step each.
    /// </summary>
    const int DragFrames = 10;

    /// <summary>
    /// The build list must be set first, because Engine.Start lays the scene at once from
    /// Engine.levels.
    /// </summary>
    public static void Start(int level)
    {
        Engine.levels = Scenes.BuildList;
        Engine.Start(level);
    }

    public static void Run(string line)
    {
        // Runs of spaces give no empty words, and a blank line is ignored without being logged.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        Engine.Log("> " + line);
        // Invariant culture makes "0.5" parse the same under any locale.
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        switch (words[0])
        {
            case "wait": Engine.Run(Number(1)); break;
            // A gesture goes on only when Press hit something. A click is the down frame followed
            // by the up frame, two frames in all.
            case "click": if (Press(words[1])) Release(); break;
            case "drag": if (Press(words[1])) { MoveTo(Number(2), Number(3)); Release(); } break;
            // For example, "hold NAME 1" gives one OnMouseDown frame, then round(1 /
            // Time.deltaTime) frames of OnMouseDrag, then OnMouseUp.
            case "hold": if (Press(words[1])) { Engine.Run(Number(2)); Release(); } break;
            case "pinch": if (Press(words[1])) { Pinch(Number(2), Number(3)); Release(); } break;
            case "show": Show(words[1]); break;
            default: Engine.Log("commands: wait S | click NAME | drag NAME X Y | hold NAME S | pinch NAME SCALE DEGREES | show NAME"); break;
        }
    }

    static GameObject Find(string name)
    {
        var found = GameObject.Find(name);
        if (found == null) Engine.Log("no active object " + name);
        return found;
    }

    /// <summary>Puts the mouse on the object and presses it for one frame.</summary>
    public static bool Press(string name)
    {
        var target = Find(name);
        if (target == null) return false;
        // The mouse stays at this screen point after the press, so MoveTo and Pinch start from the
        // pressed object.
        Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
        if (!Engine.Press(target)) { Engine.Log("nothing to press on " + name); return false; }
        Engine.Step();
        return true;
    }

    /// <summary>Moves the held mouse to a world point over some frames.</summary>
    public static void MoveTo(float x, float y)
    {
        Vector3 from = Input.mousePosition, to = Camera.main.WorldToScreenPoint(new Vector3(x, y));
        for (int i = 1; i <= DragFrames; i++)
        {
            // i runs from 1 to 10, so every frame moves a tenth of the way and the last frame
            // lands exactly on the target: screen x 100 to 200 gives 110, 120, and so on up to
            // 200.
            Input.mousePosition = Vector3.LerpUnclamped(from, to, i / (float)DragFrames);
            Engine.Step();
        }
    }

    public static void Release()
    {
        // The following Step sends OnMouseUp and clears the press.
        Engine.Release();
        Engine.Step();
    }

    /// <summary>Two fingers around the mouse spread by scale and turn by degrees over some frames.</summary>
    static void Pinch(float scale, float degrees)
    {
        Vector2 centre = Input.mousePosition;
        Vector2 Finger(float t, float side)
        {
            // gap is each finger's distance from the centre, growing from 50 pixels to 50 × scale,
            // and side puts the two fingers opposite each other. With scale 2 and 90 degrees,
            // halfway through gives 75 pixels at 45 degrees.
            float gap = 50 * (1 + (scale - 1) * t) * side, angle = degrees * t * MathF.PI / 180;
            return centre + new Vector2(gap * MathF.Cos(angle), gap * MathF.Sin(angle));
        }
        for (int i = 1; i <= DragFrames; i++)
        {
            float before = (i - 1) / (float)DragFrames, now = i / (float)DragFrames;
            // deltaPosition holds only this frame's movement, so a reader can rebuild last frame's
            // gap between the fingers.
            Input.touches = new[] { 1f, -1f }.Select(side => new Touch { position = Finger(now, side), deltaPosition = Finger(now, side) - Finger(before, side) }).ToArray();
            Engine.Step();
        }
        // Cleared so that later frames stop seeing two fingers.
        Input.touches = new Touch[0];
    }

    static void Show(string name)
    {
        var go = Find(name);
        if (go == null) return;
        var t = go.transform;
        // The casts to Vector2 leave out z.
        string line = $"{name}: position {(Vector2)t.position} rotation {t.eulerAngles} scale {(Vector2)t.localScale}";
        if (go.GetComponent<SpriteRenderer>() is SpriteRenderer r) line += $" color {r.color} sprite {r.sprite?.name ?? "-"}";
        if (go.GetComponent<tk2dSprite>() is tk2dSprite s) line += $" color {s.color} sprite {s.CurrentSprite.name ?? "-"}";
        if (go.GetComponent<tk2dTextMesh>() is tk2dTextMesh m) line += $" text {m.text}";
        if (go.GetComponent<UnityEngine.UI.Text>() is UnityEngine.UI.Text u) line += $" text {u.text}";
        Engine.Log(line);
    }
}
