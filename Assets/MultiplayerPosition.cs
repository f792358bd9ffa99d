/*
 * Plain data holder pairing a player id with position and rotation.
 */
using UnityEngine;

public class MultiplayerPosition
{
    public int PlayerId;
    public Vector3 Rotation;
    public Vector3 Position;

    public MultiplayerPosition()
    {
    }
}
