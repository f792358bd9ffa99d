/*
 * Draws the twelve edges of an axis-aligned box as debug lines, visible in the Scene view, built
 * from its min and max corners offset by its size along x and z.
 */
using UnityEngine;

namespace Assets.Scripts.Tools
{
    public static class DrawBounds
    {
        /// <summary>
        /// A duration of 0 keeps the lines for a single frame, so call this every frame or pass a
        /// longer duration to keep the box on screen.
        /// </summary>
        public static void ForDebug(Bounds bounds, Color color, float duration = 0.0f)
        {
            //bottom
            Debug.DrawLine(bounds.min, bounds.min + new Vector3(bounds.size.x, 0, 0), color, duration);
            Debug.DrawLine(bounds.min, bounds.min + new Vector3(0, 0, bounds.size.z), color, duration);
            Debug.DrawLine(bounds.min + new Vector3(bounds.size.x, 0, 0), bounds.min + new Vector3(bounds.size.x, 0, bounds.size.z), color, duration);
            Debug.DrawLine(bounds.min + new Vector3(0, 0, bounds.size.z), bounds.min + new Vector3(bounds.size.x, 0, bounds.size.z), color, duration);

            //top
            Debug.DrawLine(bounds.max, bounds.max - new Vector3(bounds.size.x, 0, 0), color, duration);
            Debug.DrawLine(bounds.max, bounds.max - new Vector3(0, 0, bounds.size.z), color, duration);
            Debug.DrawLine(bounds.max - new Vector3(bounds.size.x, 0, 0), bounds.max - new Vector3(bounds.size.x, 0, bounds.size.z), color, duration);
            Debug.DrawLine(bounds.max - new Vector3(0, 0, bounds.size.z), bounds.max - new Vector3(bounds.size.x, 0, bounds.size.z), color, duration);

            //sides
            Debug.DrawLine(bounds.min, bounds.max - new Vector3(bounds.size.x, 0, bounds.size.z), color, duration);
            Debug.DrawLine(bounds.min + new Vector3(bounds.size.x, 0, 0), bounds.max - new Vector3(0, 0, bounds.size.z), color, duration);
            Debug.DrawLine(bounds.min + new Vector3(0, 0, bounds.size.z), bounds.max - new Vector3(bounds.size.x, 0, 0), color, duration);
            Debug.DrawLine(bounds.min + new Vector3(bounds.size.x, 0, bounds.size.z), bounds.max, color, duration);
        }
    }
}
