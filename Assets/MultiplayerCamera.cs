using UnityEngine;

public class MultiplayerCamera
{
    public int playerId; // player entity id
    public Vector3 eye; // eye position
    public Vector3 at; // look point

    public MultiplayerCamera()
    {
    }
}
