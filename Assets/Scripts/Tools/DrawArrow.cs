/*
 * Draws an arrow as debug lines, for OnDrawGizmos: the shaft from pos along direction, and two
 * head strokes of arrowHeadLength at the tip, each turned arrowHeadAngle degrees back from the shaft to
 * either side. The lines last one frame, so call it every frame.
 */
using UnityEngine;

namespace Assets.Scripts.Tools
{
    public static class DrawArrow
    {
        public static void ForGizmo(Vector3 pos, Vector3 direction, Color color, float arrowHeadLength, float arrowHeadAngle)
        {
            Debug.DrawRay(pos, direction, color, 0f);

            // A stroke along -direction, turned by the head angle either way about the vertical axis.
            var look = Quaternion.LookRotation(direction);
            var right = look * Quaternion.Euler(0, 180 + arrowHeadAngle, 0) * Vector3.forward;
            var left = look * Quaternion.Euler(0, 180 - arrowHeadAngle, 0) * Vector3.forward;
            Debug.DrawRay(pos + direction, right * arrowHeadLength, color, 0f);
            Debug.DrawRay(pos + direction, left * arrowHeadLength, color, 0f);
        }
    }
}
