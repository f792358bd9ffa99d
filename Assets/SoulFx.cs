/*
 * Marks the prefab of the soul effect that EntityList holds; the effect itself is the particles
 * on its object.
 */
using UnityEngine;

public class SoulFx : MonoBehaviour
{
}
