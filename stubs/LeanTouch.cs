// Stand-in for the Lean Touch plug-in (Lean.Touch): while enabled, LeanRotate twists and LeanScale
// pinches its object from the two touches that the host sets in Input.
using System;
using UnityEngine;

namespace Lean.Touch
{
    public class LeanRotate : MonoBehaviour
    {
        void Update()
        {
            if (Fingers.Pair(out var before, out var now))
                transform.Rotate(new Vector3(0, 0, (MathF.Atan2(now.y, now.x) - MathF.Atan2(before.y, before.x)) * 180 / MathF.PI));
        }
    }

    public class LeanScale : MonoBehaviour
    {
        void Update()
        {
            if (Fingers.Pair(out var before, out var now) && before.magnitude > 0)
                transform.localScale = transform.localScale * (now.magnitude / before.magnitude);
        }
    }

    static class Fingers
    {
        /// <summary>The gap between the two fingers in the last frame and in this one.</summary>
        internal static bool Pair(out Vector2 before, out Vector2 now)
        {
            before = now = Vector2.zero;
            if (Input.touchCount != 2) return false;
            UnityEngine.Touch a = Input.GetTouch(0), b = Input.GetTouch(1);
            before = (a.position - a.deltaPosition) - (b.position - b.deltaPosition);
            now = a.position - b.position;
            return true;
        }
    }
}
