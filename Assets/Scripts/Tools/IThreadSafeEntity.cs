/*
 * Exposes an entity's position and rotation through read-only properties.
 */
using UnityEngine;

namespace Assets.Scripts.Tools
{
    internal interface IThreadSafeEntity
    {
        Vector3 Position { get; }

        Quaternion SafeRotation { get; }
    }
}
