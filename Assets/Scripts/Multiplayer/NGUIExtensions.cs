/*
 * Extension methods that read or set an NGUI widget's width and height as a pair.
 */
using UnityEngine;

namespace Assets.Scripts.Multiplayer {
    public static class NGUIExtensions {
        public static Vector2 GetVector2Scale(this UIWidget widget) {
            return new Vector2(widget.width, widget.height);
        }

        public static void SetVector2Scale(this UIWidget widget, Vector2 scale) {
            // The casts truncate toward zero: 12.9 becomes 12.
            widget.width = (int)scale.x;
            widget.height = (int)scale.y;
        }

        public static void SetVector2Scale(this UIWidget widget, float x, float y) {
            widget.width = (int)x;
            widget.height = (int)y;
        }

        public static void SetVector2Scale(this UIWidget widget, float multiplier) {
            // Scales both sides with truncation: a width of 101 times 1.5 gives 151.
            widget.width = (int)(widget.width * multiplier);
            widget.height = (int)(widget.height * multiplier);
        }
    }
}
